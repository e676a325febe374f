/*
 * Combo editor that fills its list with fixed decoded entries and converts between its text and a
 * TimeDuration with units. RefreshListValues builds the list, GetTimeDuration parses the current
 * text, and SetTimeDuration writes a formatted duration back as text. The constructor does not
 * fill the list, so RefreshListValues must run before an empty box can fall back on the first
 * item.
 */
using System;

using Dalriza;

using Infragistics.Win;

#region class DurationComboEditor

/// <summary>
/// A combo editor offering common durations to choose from.
/// </summary>
public class DurationComboEditor : AutoCompleteCombo
{
	#region Constructors

	public DurationComboEditor()
	{
		this.DropDownStyle = DropDownStyle.Default;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Clears the list first, so calling it again rebuilds the items instead of duplicating them.
	/// </summary>
	public virtual void RefreshListValues()
	{
		this.Items.Clear();
		// Items are added in display order, and this first one is the fallback that
		// GetTimeDuration selects when the box is blank.
		this.Items.Add(StringDecoder.Decode("ᒙᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒞᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒙᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒞᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒜᒙᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒝᒞᒉᓖᓒᓗᓞᓝᓎᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒉᓑᓘᓞᓛ"));
		this.Items.Add(StringDecoder.Decode("ᒛᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒜᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒝᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒞᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒟᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒠᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒡᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒢᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒙᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒚᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒛᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒡᒉᓑᓘᓞᓛᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒉᓍᓊᓢ"));
		this.Items.Add(StringDecoder.Decode("ᒛᒉᓍᓊᓢᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒜᒉᓍᓊᓢᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒝᒉᓍᓊᓢᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒞᒉᓍᓊᓢᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒉᓠᓎᓎᓔ"));
		this.Items.Add(StringDecoder.Decode("ᒛᒉᓠᓎᓎᓔᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒜᒉᓠᓎᓎᓔᓜ"));
		this.Items.Add(StringDecoder.Decode("ᒚᒉᓖᓘᓗᓝᓑ"));
	}

	public virtual TimeDuration GetTimeDuration(out TimeDurationUnits units)
	{
		// An empty box selects the first list item, and its text is parsed in place of the blank.
		string text = this.Text.Trim();
		if (text == null || text.Length == 0)
		{
			base.SelectItemAt(0);
			// The text is read again because selecting the item replaced the blank text.
			text = this.Text.Trim();
		}
		// The parse fills units alongside the returned duration, so callers get both from a single
		// read of the text.
		return TimeDuration.ParseWithFlags(text, out units, false, false);
	}

	public virtual void SetTimeDuration(TimeDuration duration, TimeDurationUnits units)
	{
		// Only the text is replaced, and units decides which unit name the formatted duration
		// carries.
		this.Text = duration.FormatWithUnitNameDefault(units);
	}

	#endregion
}
#endregion
