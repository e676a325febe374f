using System;
using System.Reflection;

/// <summary>
/// Turns enum values into their display text and back. The display text of a member is the
/// description of its FieldName attribute; a member without one shows its own name.
/// </summary>
public class EnumDescription
{
	/// <summary>
	/// Display text of the value; a value that is no single member (a flag mix) shows as ToString().
	/// </summary>
	public static string GetName(Enum value)
	{
		if (value == null)
		{
			return String.Empty;
		}
		FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
		if (field != null)
		{
			FieldNameAttribute[] attributes = (FieldNameAttribute[])field.GetCustomAttributes(typeof(FieldNameAttribute), false);
			if (attributes.Length > 0 && attributes[0].HasName)
			{
				return attributes[0].Description;
			}
		}
		return value.ToString();
	}

	/// <summary>
	/// The member whose display text or name is the given text, ignoring case. Unknown text throws
	/// ArgumentException.
	/// </summary>
	public static object GetValue(Type enumType, string text)
	{
		object value = FindValue(enumType, text, true);
		if (value == null)
		{
			throw new ArgumentException(text);
		}
		return value;
	}

	public static object GetValue(Type enumType, string text, bool ignoreCase)
	{
		object value = FindValue(enumType, text, ignoreCase);
		if (value == null)
		{
			throw new ArgumentException(text);
		}
		return value;
	}

	/// <summary>
	/// Like GetValue, but empty or unknown text gives defaultValue.
	/// </summary>
	public static object GetValue(Type enumType, string text, bool ignoreCase, object defaultValue)
	{
		object value = FindValue(enumType, text, ignoreCase);
		return value == null ? defaultValue : value;
	}

	private static object FindValue(Type enumType, string text, bool ignoreCase)
	{
		if (text == null)
		{
			return null;
		}
		text = text.Trim();
		if (text.Length == 0)
		{
			return null;
		}
		foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			object value = field.GetValue(null);
			if (String.Compare(GetName((Enum)value), text, ignoreCase) == 0
				|| String.Compare(field.Name, text, ignoreCase) == 0)
			{
				return value;
			}
		}
		try
		{
			// A number or a comma list of names, as Enum.ToString() writes a flag mix.
			return Enum.Parse(enumType, text, ignoreCase);
		}
		catch (ArgumentException)
		{
			return null;
		}
	}
}
