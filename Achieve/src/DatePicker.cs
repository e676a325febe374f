using System;

/// <summary>
/// A date editor whose date may be missing: SetDate puts a date in, or empties the box (showing
/// NullText) when the record has no such date; GetDate reads it back with a fallback.
/// </summary>
public class DatePicker : Infragistics.Win.UltraWinEditors.UltraDateTimeEditor
{
	private bool allowNull = true;

	public DatePicker()
	{
	}

	/// <summary>
	/// Whether the user may leave the date empty; when not, an emptied box goes back to its date.
	/// </summary>
	public bool AllowNull
	{
		get { return allowNull; }
		set { allowNull = value; }
	}

	/// <summary>
	/// Whether the box holds a date.
	/// </summary>
	public bool HasDate
	{
		get { return Value is DateTime; }
	}

	/// <summary>
	/// Shows the date, or an empty box when hasDate is false.
	/// </summary>
	public void SetDate(DateTime date, bool hasDate)
	{
		if (hasDate)
			Value = date;
		else
			Value = DBNull.Value;
	}

	/// <summary>
	/// The date in the box, or fallback when the box is empty.
	/// </summary>
	public DateTime GetDate(DateTime fallback)
	{
		object current = Value;
		return current is DateTime ? (DateTime)current : fallback;
	}

	protected override void OnValueChanged(EventArgs e)
	{
		if (!allowNull && !(Value is DateTime))
		{
			Value = DateTime;
			return;
		}
		base.OnValueChanged(e);
	}
}
