using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A tooltip that displays the given lines of text
/// </summary>
public class MultiLineTooltip: UserControl
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private Container	components = null;
	Size			mTextSize;
	int				mFixedMaxWidth = 0;
	/// <summary>
	/// Holds strings only; OnPaint casts each item to string.
	/// </summary>
	ArrayList		mLines = new ArrayList();         
	int				mMaxLineLengthInChars = 25;
	bool			mMultipleLines = true;

	/// <summary>
	/// Creates the tooltip on the top-level control of the given parent
	/// </summary>
	public MultiLineTooltip(Control parent)
	{
		InitializeComponent();
		// Disabled so the tooltip does not take focus or mouse input from the control beneath it.
		Enabled = false;
		if (parent != null)
			Parent = parent.TopLevelControl;

		RecalcLayout();
		SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
			ControlStyles.UserPaint, true);
	}
                                                                                 
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing)
			if (components != null)
				components.Dispose();

		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		//
		// MultiLineTooltip
		//
		this.BackColor = SystemColors.Info;
		this.Enabled = false;
		this.ForeColor = SystemColors.InfoText;
		this.Name = "GISToolTip";
		this.Size= new Size(8, 8);
	}

	/// <summary>
	/// Adds a line of text and resizes the tooltip window
	/// </summary>
	public void AddLine(string text)
	{
		mLines.Add(text);
		RecalcLayout();
		Invalidate();
	}

	/// <summary>
	/// Replaces all lines with the given text and resizes the tooltip window
	/// </summary>
	public void ReplaceText(string text)
	{
		mLines.Clear();
		AddLine(text);
	}
                                                                                                     
	/// <summary>
	/// Replaces the line at the given index and resizes the tooltip window
	/// </summary>
	public void SetLine(int index, string text)
	{
		mLines[index] = text;
		RecalcLayout();
		Invalidate();
	}

	/// <summary>
	/// Removes all lines and resizes the tooltip window
	/// </summary>
	public void ClearLines()
	{
		mLines.Clear();
		RecalcLayout();
		Invalidate();
	}
                                             
	/// <summary>
	/// Shifts the tooltip to a new position
	/// </summary>
	public	void PositionAt(Point source)
	{
		// Without a parent the point is used as it is.
		Point leftTopPoint = Parent != null ? Parent.PointToClient(source) : source;        	

		int right	= leftTopPoint.X + Width; 
		int bottom	= leftTopPoint.Y + Height;

		if (Parent != null)
		{
			// Keeps a 4-pixel gap from each edge of the parent's client area; the left and top
			// checks run last, so they win when the tooltip is larger than the parent.
			if (right > Parent.ClientSize.Width - 4) 
				leftTopPoint.Offset(-(right - Parent.ClientSize.Width + 4), 0);
			if (bottom > Parent.ClientSize.Height - 4) 
				leftTopPoint.Offset(0,-(bottom - Parent.ClientSize.Height + 4));
			if (leftTopPoint.X < 4)
				leftTopPoint.Offset(4 - leftTopPoint.X, 0);
			if (leftTopPoint.Y < 4)
				leftTopPoint.Offset(0, 4 - leftTopPoint.Y);
		}

		Location = leftTopPoint;
	}
		        
	/// <summary>
	/// Paints the contents of the control.
	/// </summary>
	protected override void OnPaint(PaintEventArgs pe)
	{
		base.OnPaint(pe);
		Graphics g				= pe.Graphics;
		// Same line-wrap width as RecalcLayout, MaxWidth cap included, so lines are measured at
		// the width they are drawn in.
		int maxWidth			= mTextSize.Width * mMaxLineLengthInChars; 
		if (MaxWidth > 0)
			maxWidth = Math.Min(MaxWidth, maxWidth);
		RectangleF rect			= ClientRectangle;
		// A quarter of a character height as top margin; RecalcLayout reserves half a character
		// height in total.
		rect.Offset(0, mTextSize.Height / 4f);
		rect.Height				-= mTextSize.Height / 4f;
		Brush textBrush			= new SolidBrush(ForeColor);
		foreach (string line in mLines)
		{
			g.DrawString(line, Font, textBrush, rect);
			// Measuring at the wrap width gives each wrapped line's real height, so the next line
			// starts below it.
			SizeF measured = g.MeasureString(line,Font, maxWidth);
			rect.Offset(0, measured.Height);
			rect.Height -= measured.Height;
		}
		Pen toolTipPen = new Pen(textBrush);
		g.DrawRectangle(toolTipPen, RectangleUtil.ShrinkByOne(ClientRectangle));
	}

	/// <summary>
	/// Recalculates layout if the font changes.
	/// </summary>
	protected override void OnFontChanged(EventArgs e)
	{
		base.OnFontChanged(e);
		RecalcLayout();
	}       

	/// <summary>
	/// Recalculates layout after changing text is added to the tooltip.
	/// </summary>
	protected virtual void RecalcLayout()
	{
		// The average character size of the font; with the default 25 characters per line and a
		// 5x13 font the wrap width is 125 pixels.
		SizeF size		= Form.GetAutoScaleSize(Font);
		mTextSize		= new Size((int)size.Width, (int)size.Height);   
		int maxWidth	= mTextSize.Width * mMaxLineLengthInChars; 
		SizeF temp= new SizeF();
			
		// A MaxWidth of zero or less means no pixel cap, only the character limit applies.
		if (MaxWidth > 0)
			maxWidth = Math.Min(MaxWidth, maxWidth);

		Graphics g		= CreateGraphics();
		int height		= 0;
		int width		= mLines.Count > 0 ? 0 : maxWidth;
		foreach (string line in mLines)
		{
			temp	= g.MeasureString(line, Font, maxWidth);
			// Width fits the widest measured line plus half a character of padding, never
			// beyond the wrap width; with no lines it stays at the wrap width.
			width	= Math.Max(width, Math.Min(maxWidth, (int)(temp.Width + mTextSize.Width / 2)));
			height  += (int)temp.Height;
		}
		height	+= mTextSize.Height / 2;
		// Without AutoWidth every tooltip uses the full wrap width whatever its text.
		if (!AutoWidth)
			width = maxWidth;    										   
				
		Size = new Size(width, height);
	}

	#region properties
	///<summary>
	/// Max number of characters allowed per line before word-breaking
	///</summary>
	public int LineWidthChars
	{
		set {mMaxLineLengthInChars = value;}
		get {return mMaxLineLengthInChars; }
	}

	///<summary>
	/// Shrinks the tooltip to the width of its longest line
	///</summary>
	public bool AutoWidth
	{
		set {mMultipleLines= value;}
		get {return mMultipleLines;}
	}                 

	///<summary>
	/// Current font size of this control.
	///</summary>
	public Size TextSize
	{
		get{	return mTextSize;	}
	}

	///<summary>
	/// Can set a maximum fixed number of pixels if you want. Must be set before adding lines of text.
	///</summary>
	public int MaxWidth
	{
		get {return mFixedMaxWidth;}
		set {mFixedMaxWidth = value;}
	}
	#endregion
}
