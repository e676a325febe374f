/*
 * Lets a PropertyBag show as expandable in a property grid while also converting to and from one
 * string. Both directions act on context.Instance rather than the value argument: GetValuesText
 * produces the text and SetValuesFromText parses it back into the same bag.
 */
using System;
using System.ComponentModel;

public class PropertySpecConverter : ExpandableObjectConverter
{
	/// <summary>
	/// Override CanConvertFrom.
	/// </summary>
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
	{
		if (typeof(string).Equals(srcType))
		{
			return true;
		}

		return base.CanConvertFrom (context, srcType);
	}

	/// <summary>
	/// Override CanConvertTo.
	/// </summary>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
	{
		if (typeof(string).Equals(destType))
		{
			return true;
		}

		return base.CanConvertTo(context, destType);
	}

	/// <summary>
	/// Override ConvertFrom.
	/// </summary>
	public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo ci, object o)
	{
		// context must be non-null. The text is applied to the existing bag in place, and that
		// same bag is returned.
		PropertyBag table = context.Instance as PropertyBag;
		if (table != null)
		{
			table.SetValuesFromText((string)o);
			return table;
		}

		// When the instance is not a PropertyBag, the text is discarded and the instance is
		// returned unchanged.
		return context.Instance;
	}

	/// <summary>
	/// Override ConvertTo.
	/// </summary>
	public override object ConvertTo(ITypeDescriptorContext context,
		System.Globalization.CultureInfo ci, object o, Type destType)
	{
		// A string request for anything other than a PropertyBag instance falls through to the
		// base converter.
		if (typeof(string).Equals(destType))
		{
			PropertyBag table = context.Instance as PropertyBag;
			if (table != null)
			{
				return table.GetValuesText();
			}
		}

		return base.ConvertTo(context, ci, o, destType);
	}
}
