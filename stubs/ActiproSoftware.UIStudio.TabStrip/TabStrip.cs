// Working replacement: a tab strip that shows one of its pages at a time under a row of tabs. Pages
// are TabStripPage controls added to Controls; clicking a tab, SelectedIndex, SelectedPage,
// SelectNext and SelectPrevious select a page. With AutoInternalDragDrop a tab can be dragged to
// another place in the row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.TabStrip
{
	public class TabStripPage : ContainerControl
	{
		private string key;

		public TabStripPage()
		{
			this.BackColor = SystemColors.Window;
		}

		/// <summary>A name the program gives the page to find it by.</summary>
		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}
	}

	public class TabStripPageCollection : IEnumerable
	{
		private List<TabStripPage> pages = new List<TabStripPage>();

		internal List<TabStripPage> List
		{
			get { return pages; }
		}

		public int Count
		{
			get { return pages.Count; }
		}

		public TabStripPage this[int index]
		{
			get { return pages[index]; }
		}

		public int IndexOf(TabStripPage page)
		{
			return pages.IndexOf(page);
		}

		public bool Contains(TabStripPage page)
		{
			return pages.Contains(page);
		}

		public IEnumerator GetEnumerator()
		{
			return pages.GetEnumerator();
		}
	}

	public class TabStrip : Control, ISupportInitialize
	{
		private const int TabPadding = 16;
		private const int MinimumTabWidth = 40;

		private TabStripPageCollection pages = new TabStripPageCollection();
		private int selectedIndex = -1;
		private TabStripRenderer renderer;
		private bool autoSetFocusOnClick;
		private bool autoInternalDragDrop;
		private bool initializing;
		private int dragIndex = -1;

		public TabStrip()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			renderer = new VisualStudio2005DocumentWindowTabStripRenderer();
		}

		public TabStripPageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>The position of the page shown, or -1 when there are no pages.</summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < -1 || value >= pages.Count)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				if (value != selectedIndex)
				{
					selectedIndex = value;
					ShowSelectedPage();
				}
			}
		}

		/// <summary>The page shown, or null; setting a page that is not in the strip is refused.</summary>
		public TabStripPage SelectedPage
		{
			get { return selectedIndex >= 0 ? pages[selectedIndex] : null; }
			set
			{
				if (value == null)
				{
					SelectedIndex = -1;
					return;
				}
				int index = pages.IndexOf(value);
				if (index < 0)
				{
					throw new ArgumentException("The page is not in this tab strip.");
				}
				SelectedIndex = index;
			}
		}

		public TabStripRenderer Renderer
		{
			get { return renderer; }
			set
			{
				renderer = value ?? new VisualStudio2005DocumentWindowTabStripRenderer();
				Invalidate();
			}
		}

		/// <summary>Whether clicking a tab moves the focus into its page.</summary>
		public bool AutoSetFocusOnClick
		{
			get { return autoSetFocusOnClick; }
			set { autoSetFocusOnClick = value; }
		}

		/// <summary>Whether tabs can be dragged to reorder the pages.</summary>
		public bool AutoInternalDragDrop
		{
			get { return autoInternalDragDrop; }
			set { autoInternalDragDrop = value; }
		}

		/// <summary>Selects the next page; past the last, wraps to the first when asked. Returns whether the page changed.</summary>
		public bool SelectNext(bool wrap)
		{
			if (pages.Count == 0)
			{
				return false;
			}
			int next = selectedIndex + 1;
			if (next >= pages.Count)
			{
				if (!wrap)
				{
					return false;
				}
				next = 0;
			}
			int old = selectedIndex;
			SelectedIndex = next;
			return old != next;
		}

		/// <summary>Selects the previous page; before the first, wraps to the last when asked. Returns whether the page changed.</summary>
		public bool SelectPrevious(bool wrap)
		{
			if (pages.Count == 0)
			{
				return false;
			}
			int previous = selectedIndex - 1;
			if (previous < 0)
			{
				if (!wrap)
				{
					return false;
				}
				previous = pages.Count - 1;
			}
			int old = selectedIndex;
			SelectedIndex = previous;
			return old != previous;
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			ShowSelectedPage();
		}

		private int HeaderHeight
		{
			get { return Font.Height + 10; }
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				int header = HeaderHeight;
				return new Rectangle(1, header, Math.Max(0, Width - 2), Math.Max(0, Height - header - 1));
			}
		}

		/// <summary>The bounds of each tab, left to right.</summary>
		private List<Rectangle> GetTabBounds()
		{
			List<Rectangle> bounds = new List<Rectangle>();
			int x = 2;
			int height = HeaderHeight;
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				foreach (TabStripPage page in pages.List)
				{
					int width = Math.Max(MinimumTabWidth, TextRenderer.MeasureText(page.Text ?? string.Empty, bold).Width + TabPadding);
					bounds.Add(new Rectangle(x, 2, width, height - 2));
					x += width;
				}
			}
			return bounds;
		}

		private int TabFromPoint(Point point)
		{
			List<Rectangle> bounds = GetTabBounds();
			for (int i = 0; i < bounds.Count; i++)
			{
				if (bounds[i].Contains(point))
				{
					return i;
				}
			}
			return -1;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			TabStripPage page = e.Control as TabStripPage;
			if (page != null && !pages.Contains(page))
			{
				pages.List.Add(page);
				page.TextChanged += new EventHandler(OnPageTextChanged);
				if (selectedIndex < 0)
				{
					selectedIndex = 0;
				}
				ShowSelectedPage();
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			TabStripPage page = e.Control as TabStripPage;
			int index = page != null ? pages.IndexOf(page) : -1;
			if (index >= 0)
			{
				page.TextChanged -= new EventHandler(OnPageTextChanged);
				pages.List.RemoveAt(index);
				if (selectedIndex >= pages.Count || index < selectedIndex)
				{
					selectedIndex--;
				}
				if (selectedIndex < 0 && pages.Count > 0)
				{
					selectedIndex = 0;
				}
				ShowSelectedPage();
			}
		}

		private void OnPageTextChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>Shows the selected page over the area under the tabs and hides the others.</summary>
		private void ShowSelectedPage()
		{
			Invalidate();
			if (initializing)
			{
				return;
			}
			Rectangle area = DisplayRectangle;
			for (int i = 0; i < pages.Count; i++)
			{
				TabStripPage page = pages[i];
				if (i == selectedIndex)
				{
					page.Bounds = area;
					page.Visible = true;
					page.BringToFront();
				}
				else
				{
					page.Visible = false;
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (!initializing && selectedIndex >= 0)
			{
				pages[selectedIndex].Bounds = DisplayRectangle;
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			PerformLayout();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			renderer.DrawHeaderBackground(g, new Rectangle(0, 0, Width, HeaderHeight));
			List<Rectangle> bounds = GetTabBounds();
			for (int i = 0; i < bounds.Count; i++)
			{
				if (i != selectedIndex)
				{
					renderer.DrawTab(g, bounds[i], pages[i].Text ?? string.Empty, Font, false, Enabled && pages[i].Enabled);
				}
			}
			// The selected tab is painted last so it stands over its neighbours.
			if (selectedIndex >= 0 && selectedIndex < bounds.Count)
			{
				Rectangle selected = bounds[selectedIndex];
				selected.Inflate(1, 0);
				selected.Height += 1;
				renderer.DrawTab(g, selected, pages[selectedIndex].Text ?? string.Empty, Font, true, Enabled);
			}
			ControlPaint.DrawBorder(g, new Rectangle(0, HeaderHeight - 1, Width, Height - HeaderHeight + 1), SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			int index = TabFromPoint(e.Location);
			if (index < 0 || !pages[index].Enabled)
			{
				return;
			}
			SelectedIndex = index;
			dragIndex = autoInternalDragDrop ? index : -1;
			if (autoSetFocusOnClick)
			{
				TabStripPage page = pages[index];
				if (!page.SelectNextControl(null, true, true, true, false))
				{
					page.Focus();
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragIndex < 0 || e.Button != MouseButtons.Left)
			{
				return;
			}
			int target = TabFromPoint(e.Location);
			if (target >= 0 && target != dragIndex)
			{
				// The dragged page changes place in the row and stays selected.
				TabStripPage page = pages[dragIndex];
				pages.List.RemoveAt(dragIndex);
				pages.List.Insert(target, page);
				selectedIndex = target;
				dragIndex = target;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragIndex = -1;
		}
	}
}
