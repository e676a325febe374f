/*
 * Returns a copy of a rectangle with its width and height each reduced by one.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public class RectangleUtil
{
	public static Rectangle ShrinkByOne(Rectangle rect)
	{
		rect.Width = rect.Width - 1;
		rect.Height = rect.Height - 1;
		return rect;
	}
}
