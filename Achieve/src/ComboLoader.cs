using System;
using System.Collections;
using System.ComponentModel;

using Infragistics.Win.UltraWinEditors;

/// <summary>
/// Fills the list of a combo editor with the values of an enum or with records.
/// </summary>
public class ComboLoader
{
	/// <summary>
	/// Replaces the combo's items with the values of <paramref name="enumType"/>, each shown by
	/// its description.
	/// </summary>
	public static void FillEnum(UltraComboEditor combo, Type enumType)
	{
		combo.Items.Clear();
		foreach (Enum value in Enum.GetValues(enumType))
		{
			combo.Items.Add(value, EnumDescription.GetName(value));
		}
	}

	/// <summary>
	/// Adds one item per record: the record id as the value, the record's
	/// <paramref name="displayProperty"/> as the text.
	/// </summary>
	public static void FillRecords(UltraComboEditor combo, ICollection records, string displayProperty)
	{
		if (records == null)
			return;
		foreach (DataRecord record in records)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(record)[displayProperty];
			object text = (property != null) ? property.GetValue(record) : null;
			combo.Items.Add(record.RecordId, (text != null) ? text.ToString() : string.Empty);
		}
	}
}
