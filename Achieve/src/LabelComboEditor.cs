using System;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// A combo of coloured labels: each item carries a value and shows a swatch of its colour (or its
/// hatch) before the text. The appointment page lists its calendar labels and show-time-as choices so.
/// </summary>
public class LabelComboEditor : AutoCompleteCombo
{
	private static readonly Size SwatchSize = new Size(16, 12);

	/// <summary>
	/// Adds an item shown with a solid swatch of the colour.
	/// </summary>
	public void AddLabel(string text, object value, Color color)
	{
		AddItem(text, value, CreateSwatch(color, color, HatchStyle.Horizontal, false, Color.Gray));
	}

	/// <summary>
	/// Adds an item shown with a hatch of the fore colour over the back colour.
	/// </summary>
	public void AddLabel(string text, object value, Color foreColor, Color backColor, HatchStyle hatchStyle)
	{
		AddItem(text, value, CreateSwatch(foreColor, backColor, hatchStyle, true, Color.Gray));
	}

	/// <summary>
	/// Adds an item shown with a diagonal hatch of the fore colour over the back colour, framed in the
	/// border colour.
	/// </summary>
	public void AddLabel(string text, object value, Color foreColor, Color borderColor, Color backColor)
	{
		AddItem(text, value, CreateSwatch(foreColor, backColor, HatchStyle.WideUpwardDiagonal, true, borderColor));
	}

	/// <summary>
	/// The value of the selected item; null when none is selected.
	/// </summary>
	public object SelectedLabelValue
	{
		get { return this.GetSelectedValue(); }
	}

	private void AddItem(string text, object value, Image swatch)
	{
		this.Items.Add(value, text).Appearance.Image = swatch;
	}

	private static Image CreateSwatch(Color fore, Color back, HatchStyle style, bool hatched, Color border)
	{
		Bitmap bitmap = new Bitmap(SwatchSize.Width, SwatchSize.Height);
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			Brush brush = hatched ? (Brush)new HatchBrush(style, fore, back) : new SolidBrush(fore);
			using (brush)
				g.FillRectangle(brush, 0, 0, SwatchSize.Width, SwatchSize.Height);
			using (Pen pen = new Pen(border))
				g.DrawRectangle(pen, 0, 0, SwatchSize.Width - 1, SwatchSize.Height - 1);
		}
		return bitmap;
	}
}
