using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

/// <summary>
/// The framework's part: its start-up checks. The checks make sure the framework
/// runs from its own unaltered assembly, under an application built with the same key, and with no
/// debugger attached; a failed check ends the process, as the debugger checks of ShortcutRouter do.
/// </summary>
public partial class AppInfo
{
	static Assembly checkedAssembly;

	/// <summary>
	/// Records the assembly the framework runs from (the first one given is kept).
	/// </summary>
	public static void a(Assembly assembly)
	{
		if (checkedAssembly == null)
		{
			checkedAssembly = assembly;
		}
	}

	/// <summary>
	/// The recorded framework assembly; the executing one when none was recorded.
	/// </summary>
	public static Assembly a()
	{
		return checkedAssembly != null ? checkedAssembly : Assembly.GetExecutingAssembly();
	}

	/// <summary>
	/// The checks at start: no debugger attached, and the recorded framework assembly intact.
	/// </summary>
	public static void cyd()
	{
		if (Debugger.IsAttached)
		{
			Environment.Exit(1);
		}
		cyb(a());
	}

	/// <summary>
	/// The framework assembly check: the assembly must be the one holding the framework's code; the
	/// file it was loaded from must carry the same identity (name, version, culture, public key
	/// token) as the loaded assembly; and a signed assembly's strong-name signature must verify
	/// where the system offers that check.
	/// </summary>
	public static void cyb(Assembly assembly)
	{
		if (assembly != typeof(AppInfo).Assembly)
		{
			Environment.Exit(1);
		}
		AssemblyName loaded = assembly.GetName();
		string location = assembly.Location;
		if (!string.IsNullOrEmpty(location) && File.Exists(location))
		{
			if (AssemblyName.GetAssemblyName(location).FullName != loaded.FullName)
			{
				Environment.Exit(1);
			}
			byte[] token = loaded.GetPublicKeyToken();
			if (token != null && token.Length > 0 && Environment.OSVersion.Platform == PlatformID.Win32NT
				&& !Win32Helper.VerifyStrongName(location, false))
			{
				Environment.Exit(1);
			}
		}
	}

	/// <summary>
	/// The application assembly check: the application that runs the framework must be signed with
	/// the framework's key (both unsigned counts as the same key).
	/// </summary>
	public static void b(Assembly applicationAssembly)
	{
		byte[] expected = a().GetName().GetPublicKeyToken() ?? new byte[0];
		byte[] actual = applicationAssembly.GetName().GetPublicKeyToken() ?? new byte[0];
		if (expected.Length != actual.Length)
		{
			Environment.Exit(1);
		}
		for (int i = 0; i < expected.Length; i++)
		{
			if (expected[i] != actual[i])
			{
				Environment.Exit(1);
			}
		}
	}

	/// <summary>
	/// True at run time; false while a designer hosts the control (where DesignMode is not yet set
	/// on nested controls).
	/// </summary>
	public static bool c()
	{
		return System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime;
	}
}
