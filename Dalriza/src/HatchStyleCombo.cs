using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// A combo listing the hatch styles, each item's value its HatchStyle; with a swatch size set, each
/// item shows a swatch of its pattern.
/// </summary>
public class HatchStyleCombo : AutoCompleteCombo
{
	public HatchStyleCombo()
	{
		// Several names stand for one style (e.g. Min and Max); each style is listed once.
		ArrayList listed = new ArrayList();
		foreach (HatchStyle style in Enum.GetValues(typeof(HatchStyle)))
		{
			if (!listed.Contains(style))
			{
				listed.Add(style);
				this.Items.Add(style, style.ToString());
			}
		}
	}

	public void SetSwatchSize(Size size)
	{
		for (int i = 0; i < this.Items.Count; i++)
		{
			Infragistics.Win.ValueListItem item = this.Items[i];
			item.Appearance.Image = (size.Width > 0 && size.Height > 0) ? CreateSwatch((HatchStyle)item.DataValue, size) : null;
		}
	}

	/// <summary>
	/// The hatch style of the selected item; null when none is selected.
	/// </summary>
	public object SelectedLabelValue
	{
		get { return this.GetSelectedValue(); }
	}

	private static Image CreateSwatch(HatchStyle style, Size size)
	{
		Bitmap bitmap = new Bitmap(size.Width, size.Height);
		using (Graphics g = Graphics.FromImage(bitmap))
		using (HatchBrush brush = new HatchBrush(style, Color.Black, Color.White))
		{
			g.FillRectangle(brush, 0, 0, size.Width, size.Height);
			g.DrawRectangle(Pens.Black, 0, 0, size.Width - 1, size.Height - 1);
		}
		return bitmap;
	}
}
