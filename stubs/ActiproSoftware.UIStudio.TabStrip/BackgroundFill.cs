// Working replacement: fills that paint the background of a part of a control.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
	public abstract class BackgroundFill
	{
		public abstract void Draw(Graphics g, Rectangle bounds);
	}

	public class SolidColorBackgroundFill : BackgroundFill
	{
		private Color color;

		public SolidColorBackgroundFill(Color color)
		{
			this.color = color;
		}

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public override void Draw(Graphics g, Rectangle bounds)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush, bounds);
			}
		}
	}
}
