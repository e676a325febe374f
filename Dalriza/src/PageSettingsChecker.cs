using System;
using System.Drawing.Printing;

/// <summary>
/// Tells whether page settings can be read: reading them asks their printer, which fails when no
/// printer is installed.
/// </summary>
public class PageSettingsChecker
{
	private PageSettingsChecker()
	{
	}

	public static bool CanRead(PageSettings settings)
	{
		if (settings == null)
		{
			return false;
		}
		try
		{
			return settings.PaperSize != null && settings.PaperSource != null && settings.PrinterResolution != null;
		}
		catch (InvalidPrinterException)
		{
			return false;
		}
	}
}
