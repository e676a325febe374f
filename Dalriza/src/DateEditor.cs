/*
 * A date editor that can be cleared to an empty value, clamps dates set in code to MinDate and
 * MaxDate, sets today when T is typed, and can keep focus while empty. SetDate, GetDate and
 * IsValidDate treat any non-DateTime value, such as DBNull, as no date.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Globalization;

public class DateEditor : UltraDateTimeEditor
{
	bool autoFormat = true;
	bool allowNull = true;
	bool escapeClosesDropDown;

	public DateEditor()
	{
		// NullText is what the control shows while it holds no date. Here it comes from a string
		// that StringDecryptor produces at run time.
		NullText = StringDecryptor.Decrypt("ᒷᓘᓗᓎ");
	}

	public virtual void SetDate(DateTime setDate, bool blnValid)
	{
		// With blnValid false the date argument is ignored and the value becomes DBNull. Otherwise
		// an out-of-range date is clamped, not rejected: a date before MinDate is stored as
		// MinDate.
		if (blnValid)
		{
			if (setDate < MinDate)
			{
				setDate = MinDate;
			}
			else if (setDate > MaxDate)
			{
				setDate = MaxDate;
			}
			DateTime = setDate;
		}
		else
		{
			Value = System.DBNull.Value;
		}
	}

	public virtual DateTime GetDate(DateTime dtDefault)
	{
		if (Value is DateTime)
		{
			return DateTime;
		}
		else
		{
			return dtDefault;
		}
	}

	public virtual bool IsValidDate(DateTime dt)
	{
		if ((Value is DateTime) && (IsDateValid))
		{
			// True only when a date is held and it differs from dt. An empty editor, or one
			// holding exactly dt, gives false.
			return !DateTime.Equals(dt);
		}

		return false;
	}

	protected override void OnCreateControl()
	{
		base.OnCreateControl ();

		// Runs after base creation, outside the designer, with autoFormat on and FormatString
		// still null, so an explicitly set format is never replaced.
		if (!DesignMode && autoFormat && FormatString == null && AppInfo.c())
		{
			// The test reads the UI culture's short date pattern, while the pattern inserted comes
			// from CurrentCulture.
			if (CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern.IndexOf(StringDecryptor.Decrypt("ᓍᓍᓍ")) < 0)
			{
				FormatString = string.Format(StringDecryptor.Decrypt("ᓍᓍᓍᒉᓤᒙᓦ"), CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
			}
		}
	}

	protected override void OnEditorKeyPress(KeyPressEventArgs e)
	{
		// Marking the key handled keeps it out of the text; the base handler is still called.
		if ((e.KeyChar == 't') || (e.KeyChar == 'T'))
		{
			SetDate(DateTime.Today, true);
			e.Handled = true;
		}

		base.OnEditorKeyPress (e);
	}

	public bool GetAutoFormat()
	{
		return autoFormat;
	}

	public void SetAutoFormat(bool value)
	{
		autoFormat = value;
	}

	public object GetEditorValue()
	{
		return Value;
	}

	public void SetEditorValue(object value)
	{
		Value = value;
	}

	/// <summary>
	/// With false, the editor cannot be left empty: leaving it without a date is refused.
	/// </summary>
	public void SetAllowNull(bool value)
	{
		allowNull = value;
	}

	/// <summary>
	/// With true, Escape closes the open calendar drop-down (the drop-down takes it before the
	/// dialog's Cancel button).
	/// </summary>
	public void SetEscapeClosesDropDown(bool value)
	{
		escapeClosesDropDown = value;
	}

	public bool GetEscapeClosesDropDown()
	{
		return escapeClosesDropDown;
	}

	protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
	{
		// A null or DBNull value counts as empty, and cancelling keeps focus here.
		if (!allowNull && !(Value is DateTime))
		{
			e.Cancel = true;
		}
		base.OnValidating(e);
	}
}
