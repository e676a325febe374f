/*
 * Keeps an ordered list of alternative text lines and draws just one of them, centered in a
 * rectangle. DrawText picks the first line, in AddLine order, that measures narrower than the box,
 * otherwise the last line.
 */
using System.Drawing;

public class TextLabel
{
	private bool bWrapText = false;
	private bool bCenter = false;
	private System.Collections.ArrayList strings = new System.Collections.ArrayList();
	private System.Drawing.Color colFore = Color.Black;
	private System.Drawing.Color colBack;
	System.Drawing.StringFormat strFormat = new StringFormat();

	public TextLabel()
	{
		strFormat.Alignment = StringAlignment.Center;
		strFormat.LineAlignment = StringAlignment.Center;
	}

	public bool WrapText
	{
		get{return bWrapText;}
		set{bWrapText = value;}
	}
	public Color ForeColor
	{
		get{return colFore;}
		set{colFore = value;}
	}
	public bool Center
	{
		get{return bCenter;}
		set {bCenter = value;}
	}
	public Color BackColor
	{
		get{return colBack;}
		set{colBack = value;}
	}

	public void ClearLines()
	{
		strings.Clear();
	}
	public void AddLine ( string strNew)
	{
		strings.Add(strNew);
	}

	public void DrawText ( Graphics grfx, Font fnt, Rectangle box)
	{
		bool bDrewIt = false;
		SolidBrush br = new SolidBrush ( this.ForeColor);
		foreach ( string strLoop in strings)
		{
			SizeF szf = grfx.MeasureString ( strLoop, fnt);
			// Casting truncates the width, so 99.7 becomes 99, which fits a box 100 wide.
			int w = (int) szf.Width;
			if ( w < box.Width)
			{
				bDrewIt = true;
				grfx.DrawString (strLoop, fnt, br, box, strFormat);
				break;
			}
		}
		// When no line fits, the last one is drawn anyway, and an empty list draws nothing.
		if ( !bDrewIt && strings.Count > 0)
		{
			grfx.DrawString ( (string) strings[strings.Count - 1], fnt, br, box, strFormat);
		}

	}
}
