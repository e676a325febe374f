// Working replacement: the renderers that paint a tab strip's header in the look of a tool
// window, a document window or Office 2003.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.TabStrip
{
	public abstract class TabStripRenderer
	{
		private BackgroundFill tabStripTabSelectedBackgroundFill;

		/// <summary>The fill of the selected tab; null paints it with the renderer's own look.</summary>
		public BackgroundFill TabStripTabSelectedBackgroundFill
		{
			get { return tabStripTabSelectedBackgroundFill; }
			set { tabStripTabSelectedBackgroundFill = value; }
		}

		protected abstract Color BackgroundColor { get; }

		protected abstract Color TabColor { get; }

		protected abstract Color SelectedTabColor { get; }

		protected virtual Color BorderColor
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>Paints the band behind the tabs and the line under them.</summary>
		public virtual void DrawHeaderBackground(Graphics g, Rectangle bounds)
		{
			using (SolidBrush brush = new SolidBrush(BackgroundColor))
			{
				g.FillRectangle(brush, bounds);
			}
			using (Pen pen = new Pen(BorderColor))
			{
				g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
			}
		}

		/// <summary>Paints one tab; the selected tab stands open to the page below it.</summary>
		public virtual void DrawTab(Graphics g, Rectangle bounds, string text, Font font, bool selected, bool enabled)
		{
			if (selected)
			{
				if (tabStripTabSelectedBackgroundFill != null)
				{
					tabStripTabSelectedBackgroundFill.Draw(g, bounds);
				}
				else
				{
					FillSelectedTab(g, bounds);
				}
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(TabColor))
				{
					g.FillRectangle(brush, bounds);
				}
			}
			using (Pen pen = new Pen(BorderColor))
			{
				g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Left, bounds.Top);
				g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right - 1, bounds.Top);
				g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
				if (!selected)
				{
					g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
				}
			}
			TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
			Color textColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
			using (Font tabFont = selected ? new Font(font, FontStyle.Bold) : (Font)font.Clone())
			{
				TextRenderer.DrawText(g, text, tabFont, bounds, textColor, flags);
			}
		}

		protected virtual void FillSelectedTab(Graphics g, Rectangle bounds)
		{
			using (SolidBrush brush = new SolidBrush(SelectedTabColor))
			{
				g.FillRectangle(brush, bounds);
			}
		}
	}

	public class VisualStudio2005ToolWindowTabStripRenderer : TabStripRenderer
	{
		protected override Color BackgroundColor
		{
			get { return SystemColors.Control; }
		}

		protected override Color TabColor
		{
			get { return SystemColors.Control; }
		}

		protected override Color SelectedTabColor
		{
			get { return SystemColors.Window; }
		}
	}

	public class VisualStudio2005DocumentWindowTabStripRenderer : TabStripRenderer
	{
		protected override Color BackgroundColor
		{
			get { return SystemColors.Control; }
		}

		protected override Color TabColor
		{
			get { return SystemColors.ControlLight; }
		}

		protected override Color SelectedTabColor
		{
			get { return SystemColors.Window; }
		}
	}

	public class Office2003DocumentWindowTabStripRenderer : TabStripRenderer
	{
		protected override Color BackgroundColor
		{
			get { return Color.FromArgb(195, 218, 249); }
		}

		protected override Color TabColor
		{
			get { return Color.FromArgb(221, 236, 254); }
		}

		protected override Color SelectedTabColor
		{
			get { return Color.FromArgb(255, 243, 206); }
		}

		protected override Color BorderColor
		{
			get { return Color.FromArgb(59, 97, 156); }
		}

		/// <summary>The selected tab fades from white into the selected colour.</summary>
		protected override void FillSelectedTab(Graphics g, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.White, SelectedTabColor, LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, bounds);
			}
		}
	}
}
