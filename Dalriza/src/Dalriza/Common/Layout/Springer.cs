using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dalriza.Common.Layout
{
	/// <summary>
	/// Lays the controls of a container out one after the other, top to bottom (Vertical) or left
	/// to right (Horizontal). A fixed control keeps its height (width); the other controls share
	/// the room that is left in proportion to their weights, and every control fills the
	/// container across. The layout runs again whenever the container is resized.
	/// </summary>
	public class Springer : Component
	{
		private class Entry
		{
			public Control Control;
			public double Weight;
			public bool Fixed;
		}

		private ArrayList entries = new ArrayList();
		private Control container;
		private SpringerOrientation orientation = SpringerOrientation.Vertical;
		private bool laying;

		public Springer()
		{
		}

		public Springer(IContainer components) : this()
		{
			if (components != null)
				components.Add(this);
		}

		public SpringerOrientation Orientation
		{
			get { return orientation; }
			set { orientation = value; PerformLayout(); }
		}

		/// <summary>
		/// The control whose client area is shared out.
		/// </summary>
		public Control ContainerControl
		{
			get { return container; }
			set
			{
				if (container != null)
					container.Resize -= new EventHandler(OnContainerResize);
				container = value;
				if (container != null)
					container.Resize += new EventHandler(OnContainerResize);
				PerformLayout();
			}
		}

		/// <summary>
		/// Adds a control that gets the share weight / (sum of weights) of the free room.
		/// </summary>
		public void AddControl(Control control, double weight)
		{
			Entry entry = new Entry();
			entry.Control = control;
			entry.Weight = weight;
			entries.Add(entry);
			PerformLayout();
		}

		/// <summary>
		/// Adds a control that keeps its own height (width).
		/// </summary>
		public void AddFixedControl(Control control)
		{
			Entry entry = new Entry();
			entry.Control = control;
			entry.Fixed = true;
			entries.Add(entry);
			PerformLayout();
		}

		private void OnContainerResize(object sender, EventArgs e)
		{
			PerformLayout();
		}

		/// <summary>
		/// Places the controls in the container now.
		/// </summary>
		public void PerformLayout()
		{
			if (container == null || laying || entries.Count == 0)
				return;
			laying = true;
			try
			{
				bool vertical = orientation == SpringerOrientation.Vertical;
				Rectangle area = container.DisplayRectangle;
				int total = vertical ? area.Height : area.Width;
				int fixedExtent = 0;
				double weights = 0;
				foreach (Entry entry in entries)
				{
					if (!entry.Control.Visible && entry.Control.Parent != null && entry.Control.Parent.Visible)
						continue;
					if (entry.Fixed)
						fixedExtent += vertical ? entry.Control.Height : entry.Control.Width;
					else
						weights += entry.Weight;
				}
				int free = Math.Max(0, total - fixedExtent);
				int position = vertical ? area.Top : area.Left;
				int placedWeighted = 0;
				double weightSoFar = 0;
				foreach (Entry entry in entries)
				{
					Control control = entry.Control;
					if (!control.Visible && control.Parent != null && control.Parent.Visible)
						continue;
					int extent;
					if (entry.Fixed)
					{
						extent = vertical ? control.Height : control.Width;
					}
					else
					{
						// Rounding is carried on, so the shares add up to the free room exactly.
						weightSoFar += entry.Weight;
						int end = weights > 0 ? (int)Math.Round(free * weightSoFar / weights) : 0;
						extent = end - placedWeighted;
						placedWeighted = end;
					}
					if (vertical)
						control.SetBounds(area.Left, position, area.Width, extent);
					else
						control.SetBounds(position, area.Top, extent, area.Height);
					position += extent;
				}
			}
			finally
			{
				laying = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ContainerControl = null;
			base.Dispose(disposing);
		}
	}
}
