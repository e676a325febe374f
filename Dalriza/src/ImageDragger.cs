using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the picture of a dragged appointment under the mouse. Like MultiLineTooltip it sits on
/// the top-level control of the given parent; it starts hidden and owns the bitmap it shows.
/// </summary>
public class ImageDragger : UserControl
{
	private Bitmap mImage;

	public ImageDragger(Control parent, Bitmap image)
	{
		mImage = image;
		// Disabled so it takes neither focus nor mouse input from the control beneath it.
		Enabled = false;
		Visible = false;
		Size = image.Size;
		SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
			ControlStyles.UserPaint, true);
		if (parent != null)
		{
			Parent = parent.TopLevelControl;
			BringToFront();
		}
	}

	/// <summary>
	/// Moves the picture so its top left corner is at the given screen point.
	/// </summary>
	public void UpdateDragPosition(Point screenPoint)
	{
		if (Parent != null)
			Location = Parent.PointToClient(screenPoint);
		else
			Location = screenPoint;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if (mImage != null)
			e.Graphics.DrawImageUnscaled(mImage, 0, 0);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && mImage != null)
		{
			mImage.Dispose();
			mImage = null;
		}
		base.Dispose(disposing);
	}
}
