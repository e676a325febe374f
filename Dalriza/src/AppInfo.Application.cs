using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The application's part: message boxes, the exception dialog, and the checksums, codecs and
/// storage of the registration (LicenseToken).
/// </summary>
public partial class AppInfo
{
	/// <summary>
	/// Turns on the visual styles of the common controls; called before the first form is made.
	/// </summary>
	public static void InitCommonControls()
	{
		Application.EnableVisualStyles();
	}

	/// <summary>
	/// Shows the form as a modal dialog over owner, or over the active window when owner is null.
	/// </summary>
	public static DialogResult ShowDialog(Form form, IWin32Window owner)
	{
		return owner != null ? form.ShowDialog(owner) : form.ShowDialog();
	}

	public static DialogResult ShowDialog(CommonDialog dialog, IWin32Window owner)
	{
		return owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
	}

	/// <summary>
	/// Tells the user of a failure.
	/// </summary>
	public static DialogResult ShowError(string text, string caption)
	{
		return ShowMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	public static DialogResult ShowMessage(string text, string caption)
	{
		return MessageBox.Show(text, caption);
	}

	public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		return MessageBox.Show(text, caption, buttons, icon);
	}

	public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
	{
		return MessageBox.Show(text, caption, buttons, icon, defaultButton);
	}

	/// <summary>
	/// Opens the address with the program the system has for it.
	/// </summary>
	public static void OpenUrl(string url)
	{
		Process.Start(url);
	}

	/// <summary>
	/// The exception dialog; canContinue shows the details and lets the user go on.
	/// </summary>
	public static void ShowMessageBox(string productName, string companyName, string message, Exception e, bool canContinue)
	{
		using (ExceptionDialog dialog = new ExceptionDialog(ErrorHandler.GetStandardExceptionId(e), e, message, productName, companyName))
		{
			dialog.SetDetailsVisible(canContinue);
			dialog.ShowDialog();
		}
	}

	public static string FormatExceptionMessage(Exception e)
	{
		return ErrorHandler.BuildErrorReport(e.Message, ErrorHandler.GetStandardExceptionId(e), e, string.Empty);
	}

	/// <summary>
	/// The text of the file; empty when there is no such file.
	/// </summary>
	public static string GetText(string fileName)
	{
		if (fileName == null || !File.Exists(fileName))
		{
			return string.Empty;
		}
		return File.ReadAllText(fileName);
	}

	#region Registration checksums, codecs and storage

	/// <summary>
	/// A 64-bit FNV-1a checksum of the bytes from offset on.
	/// </summary>
	public static long cyg(byte[] data, int offset)
	{
		ulong hash = 14695981039346656037UL;
		for (int i = offset; i < data.Length; i++)
		{
			hash ^= data[i];
			hash *= 1099511628211UL;
		}
		return (long)hash;
	}

	public static long a(byte[] data)
	{
		return cyg(data, 0);
	}

	/// <summary>
	/// The checksum of the key byte followed by the body, as cyg reads them back from offset 8.
	/// </summary>
	public static long a(byte key, byte[] body)
	{
		byte[] data = new byte[body.Length + 1];
		data[0] = key;
		Array.Copy(body, 0, data, 1, body.Length);
		return cyg(data, 0);
	}

	/// <summary>
	/// The registration text of the given slot in the user's roaming data; null when none is stored.
	/// </summary>
	public static string a(string name, int id)
	{
		return ReadSlot(Environment.SpecialFolder.ApplicationData, name, id);
	}

	public static bool a(string name, string data, int id)
	{
		return WriteSlot(Environment.SpecialFolder.ApplicationData, name, data, id);
	}

	/// <summary>
	/// The same in the user's local (not roaming) data.
	/// </summary>
	public static string b(string name, int id)
	{
		return ReadSlot(Environment.SpecialFolder.LocalApplicationData, name, id);
	}

	public static bool b(string name, string data, int id)
	{
		return WriteSlot(Environment.SpecialFolder.LocalApplicationData, name, data, id);
	}

	/// <summary>
	/// The encrypted registration text kept on this machine.
	/// </summary>
	public static string cyl(int id)
	{
		return ReadSlot(Environment.SpecialFolder.LocalApplicationData, "registration", id);
	}

	public static bool cyr(string data, int id)
	{
		return WriteSlot(Environment.SpecialFolder.LocalApplicationData, "registration", data, id);
	}

	/// <summary>
	/// The encrypted registration text kept with the user's profile.
	/// </summary>
	public static string cym(int id)
	{
		return ReadSlot(Environment.SpecialFolder.ApplicationData, "registration", id);
	}

	public static bool c(string data, int id)
	{
		return WriteSlot(Environment.SpecialFolder.ApplicationData, "registration", data, id);
	}

	/// <summary>
	/// Encrypts the text for this user and program, or decrypts it; null when it cannot be
	/// decrypted.
	/// </summary>
	public static string c(string text, bool decode)
	{
		return Protect(text, decode, Encoding.UTF8.GetBytes(Application.ProductName));
	}

	/// <summary>
	/// Encrypts the text for this user, or decrypts it; null when it cannot be decrypted.
	/// </summary>
	public static string b(string text, bool decode)
	{
		return Protect(text, decode, null);
	}

	/// <summary>
	/// The number a value string stands for: its checksum, or the number it spells.
	/// </summary>
	public static long cxx(string value)
	{
		long number;
		if (long.TryParse(value, out number))
		{
			return number;
		}
		return cyg(Encoding.UTF8.GetBytes(value ?? string.Empty), 0);
	}

	static string Protect(string text, bool decode, byte[] entropy)
	{
		try
		{
			if (decode)
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), entropy, DataProtectionScope.CurrentUser));
			}
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), entropy, DataProtectionScope.CurrentUser));
		}
		catch (CryptographicException)
		{
			return null;
		}
		catch (FormatException)
		{
			return null;
		}
	}

	static string SlotPath(Environment.SpecialFolder folder, string name, int id)
	{
		return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(folder), Application.CompanyName), Application.ProductName), name + "." + id.ToString());
	}

	static string ReadSlot(Environment.SpecialFolder folder, string name, int id)
	{
		string path = SlotPath(folder, name, id);
		return File.Exists(path) ? File.ReadAllText(path) : null;
	}

	static bool WriteSlot(Environment.SpecialFolder folder, string name, string data, int id)
	{
		try
		{
			string path = SlotPath(folder, name, id);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, data);
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (UnauthorizedAccessException)
		{
			return false;
		}
	}

	#endregion
}

public partial class FormatInfo
{
	static Random random = new Random();

	/// <summary>
	/// A random number: the nonce of a new registration.
	/// </summary>
	public static int a()
	{
		return random.Next();
	}

	public static int a(int maxValue)
	{
		return random.Next(maxValue);
	}
}
