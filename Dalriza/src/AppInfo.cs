using System;
using System.Text;

/// <summary>
/// Helpers of the data file's header. (The data layer's part; other parts add their members in
/// their own part of this class.)
/// </summary>
public partial class AppInfo
{
	/// <summary>
	/// The line break the program writes in text.
	/// </summary>
	public static readonly string LineSeparator = Environment.NewLine;

	public static string GetListSeparator()
	{
		return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
	}

	/// <summary>
	/// Gives the bytes from offset on in reverse order, each mixed with the key when mix is
	/// set. Doing it twice gives the bytes back (a byte and its mirror get the same mix).
	/// </summary>
	public static byte[] ReverseFillRight(byte[] data, int key, bool mix)
	{
		return ReverseFillRight(data, key, mix, 0);
	}

	public static byte[] ReverseFillRight(byte[] data, int key, bool mix, int offset)
	{
		int length = data.Length - offset;
		byte[] result = new byte[length];
		for (int i = 0; i < length; i++)
		{
			byte b = data[offset + length - 1 - i];
			result[i] = mix ? (byte)(b ^ (byte)(key + i * (length - 1 - i))) : b;
		}
		return result;
	}

	/// <summary>
	/// A 64-bit FNV-1a hash of the password's UTF-8 bytes; it does not contain the password.
	/// </summary>
	public static long CalculatePassTotal(string password)
	{
		ulong hash = 14695981039346656037UL;
		foreach (byte b in Encoding.UTF8.GetBytes(password ?? string.Empty))
		{
			hash ^= b;
			hash *= 1099511628211UL;
		}
		return (long)hash;
	}

	/// <summary>
	/// Reads eight bytes, lowest first, as a long.
	/// </summary>
	public static long GetInt64FromBytes(byte[] bytes)
	{
		return BitConverter.ToInt64(bytes, 0);
	}
}

/// <summary>
/// Version numbers of the stored formats.
/// </summary>
public partial class FormatInfo
{
	/// <summary>
	/// The version of the data model, written before the data file's header.
	/// </summary>
	public static int GetModelVersion()
	{
		return DatabaseContext.FileVersionMajor;
	}
}
