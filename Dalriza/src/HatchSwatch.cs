/*
 * A non-focusable control that paints a rectangle filled with either a solid fore color or a hatch
 * pattern of fore over back color, framed by a one-pixel border. Its colors, hatch flag and style
 * can be set one at a time, copied from a ColorRecord or another swatch, or captured in a
 * SwatchState value and restored from it. Callers attach handlers through AddValueChanged, and
 * those handlers hear about changes via OnValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

public class HatchSwatch : Control
{
	private Color m_borderColor = Color.Black;
	private Color m_foreColor = Color.Empty;
	private Color m_backColor = Color.Empty;
	private HatchStyle m_hatchStyle = HatchStyle.ForwardDiagonal;
	/// <summary>
	/// Chooses between a HatchBrush and a SolidBrush in OnPaint.
	/// </summary>
	private bool m_hatched;

	/// <summary>
	/// Delegate behind the value-changed notification; AddValueChanged and RemoveValueChanged lock
	/// the instance while combining, and OnValueChanged reads it without a lock.
	/// </summary>
	private EventHandler m_valueChanged;

	public HatchSwatch()
	{
		this.TabStop = false;
	}

	/// <summary>
	/// Copies fore color, back color, hatch flag and style but not the border color, and raises the
	/// change notification even when nothing differs.
	/// </summary>
	public virtual void FromLabelPickerEntry(ColorRecord entry)
	{
		this.m_foreColor = entry.ForeColor;
		this.m_hatched = entry.IsHatch;
		this.m_backColor = entry.BackColor;
		this.m_hatchStyle = entry.HatchStyle;
		base.Invalidate();
		this.OnValueChanged(EventArgs.Empty);
	}

	/// <summary>
	/// Like FromLabelPickerEntry, this leaves the border color unchanged.
	/// </summary>
	public virtual void CopyFrom(HatchSwatch source)
	{
		this.m_foreColor = source.GetForeColor();
		this.m_hatched = source.GetHatched();
		this.m_backColor = source.GetBackColor();
		this.m_hatchStyle = source.GetHatchStyle();
		base.Invalidate();
		this.OnValueChanged(EventArgs.Empty);
	}

	// Overrides
	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		// The rectangle is one pixel smaller because DrawRectangle's pen reaches one pixel past
		// the width and height; for a 20x10 client it becomes 19x9, and the border covers pixels 0
		// to 19 across and 0 to 9 down.
		Rectangle layoutRectangle = new Rectangle(this.ClientRectangle.Location, new Size(this.ClientSize.Width - 1, this.ClientSize.Height - 1));
		Brush brush = null;
		if (this.GetHatched())
		{
			brush = new HatchBrush(this.GetHatchStyle(), this.GetForeColor(), this.GetBackColor());
		}
		else
		{
			brush = new SolidBrush(this.GetForeColor());
		}
		try
		{
			e.Graphics.FillRectangle(brush, layoutRectangle);
		}
		finally
		{
			// The brush is disposed even if FillRectangle throws.
			if (brush != null)
			{
				((IDisposable)brush).Dispose();
			}
		}
		Pen pen = new Pen(this.GetBorderColor(), 1f);
		try
		{
			e.Graphics.DrawRectangle(pen, layoutRectangle);
		}
		finally
		{
			if (pen != null)
			{
				pen.Dispose();
			}
		}
	}

	// Methods
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddValueChanged(EventHandler handler)
	{
		this.m_valueChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveValueChanged(EventHandler handler)
	{
		this.m_valueChanged -= handler;
	}

	protected virtual void OnValueChanged(EventArgs e)
	{
		if (this.m_valueChanged != null)
		{
			this.m_valueChanged(this, e);
		}
	}


	// Properties
	public Color GetForeColor()
	{
		return this.m_foreColor;
	}

	public void SetForeColor(Color value)
	{
		// Assigning the color already held raises no notification; the other setters follow the
		// same rule.
		if (value != this.m_foreColor)
		{
			this.m_foreColor = value;
			this.OnValueChanged(EventArgs.Empty);
		}
	}

	public Color GetBackColor()
	{
		return this.m_backColor;
	}

	public void SetBackColor(Color value)
	{
		if (value != this.m_backColor)
		{
			this.m_backColor = value;
			this.OnValueChanged(EventArgs.Empty);
		}
	}

	public Color GetBorderColor()
	{
		return this.m_borderColor;
	}

	public void SetBorderColor(Color value)
	{
		if (value != this.m_borderColor)
		{
			this.m_borderColor = value;
			this.OnValueChanged(EventArgs.Empty);
		}
	}

	public bool GetHatched()
	{
		return this.m_hatched;
	}

	public void SetHatched(bool value)
	{
		if (value != this.m_hatched)
		{
			this.m_hatched = value;
			this.OnValueChanged(EventArgs.Empty);
		}
	}

	public HatchStyle GetHatchStyle()
	{
		return this.m_hatchStyle;
	}

	public void SetHatchStyle(HatchStyle value)
	{
		if (value != this.m_hatchStyle)
		{
			this.m_hatchStyle = value;
			this.OnValueChanged(EventArgs.Empty);
		}
	}

	/// <summary>
	/// SwatchState is a struct, so the returned object is a boxed snapshot that later setter calls
	/// do not alter.
	/// </summary>
	public object SaveState()
	{
		return new SwatchState(this);
	}

	public void RestoreState(object state)
	{
		// Any other object, including null, is ignored with no notification; unlike CopyFrom, a
		// restore also brings back the border color.
		if (state is SwatchState)
		{
			SwatchState saved = (SwatchState)state;
			this.m_foreColor = saved.GetForeColor();
			this.m_backColor = saved.GetBackColor();
			this.m_borderColor = saved.GetBorderColor();
			this.m_hatched = saved.GetHatched();
			this.m_hatchStyle = saved.GetHatchStyle();
			this.OnValueChanged(EventArgs.Empty);
		}
	}


	// Other
	protected struct SwatchState
	{
		private Color m_borderColor;
		private Color m_foreColor;
		private Color m_backColor;
		private bool m_hatched;
		private HatchStyle m_hatchStyle;

		public SwatchState(HatchSwatch owner)
		{
			this.m_borderColor = owner.GetBorderColor();
			this.m_foreColor = owner.GetForeColor();
			this.m_backColor = owner.GetBackColor();
			this.m_hatched = owner.GetHatched();
			this.m_hatchStyle = owner.GetHatchStyle();
		}

		// Properties
		public Color GetBorderColor()
		{
			return this.m_borderColor;
		}

		public void SetBorderColor(Color value)
		{
			this.m_borderColor = value;
		}

		public Color GetForeColor()
		{
			return this.m_foreColor;
		}

		public void SetForeColor(Color value)
		{
			this.m_foreColor = value;
		}

		public Color GetBackColor()
		{
			return this.m_backColor;
		}

		public void SetBackColor(Color value)
		{
			this.m_backColor = value;
		}

		public bool GetHatched()
		{
			return this.m_hatched;
		}

		public void SetHatched(bool value)
		{
			this.m_hatched = value;
		}

		public HatchStyle GetHatchStyle()
		{
			return this.m_hatchStyle;
		}

		public void SetHatchStyle(HatchStyle value)
		{
			this.m_hatchStyle = value;
		}
	}
}
