using System;
using System.Globalization;

/// <summary>
/// Builds user messages from a message key and the default text that stands for it; the default
/// text is used, formatted with the arguments.
/// </summary>
public class MessageFormatter
{
	public static string GetText(string key, string defaultText)
	{
		return defaultText;
	}

	public static string Format(string key, string defaultText, params object[] args)
	{
		string text = GetText(key, defaultText);
		if (args == null || args.Length == 0)
		{
			return text;
		}
		return string.Format(CultureInfo.CurrentCulture, text, args);
	}

	public static string FormatWithArguments(string key, string defaultText, object[] args)
	{
		return Format(key, defaultText, args);
	}
}
