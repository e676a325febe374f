using System;
using System.Text;

/// <summary>
/// Hex digits for the RTF reader and writer: one byte as two digits, one digit as its value.
/// </summary>
public class HexUtil
{
	private const string Digits = "0123456789abcdef";

	private HexUtil()
	{
	}

	/// <summary>
	/// Appends the byte as two hex digits, high digit first.
	/// </summary>
	public static void AppendHex(byte value, StringBuilder builder)
	{
		builder.Append(Digits[value >> 4]);
		builder.Append(Digits[value & 0x0f]);
	}

	public static bool IsHexDigit(char ch)
	{
		return HexDigitValue(ch) >= 0;
	}

	/// <summary>
	/// The value of a hex digit (either case), or -1 for any other character.
	/// </summary>
	public static int HexDigitValue(char ch)
	{
		if (ch >= '0' && ch <= '9')
		{
			return ch - '0';
		}
		if (ch >= 'a' && ch <= 'f')
		{
			return ch - 'a' + 10;
		}
		if (ch >= 'A' && ch <= 'F')
		{
			return ch - 'A' + 10;
		}
		return -1;
	}
}
