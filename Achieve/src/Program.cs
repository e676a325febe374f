/*
 * Entry point: initialises common controls, runs the application with its arguments on an STA
 * thread, and reports any escaping exception in a message box.
 */
using System;
using System.Windows.Forms;

public class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        try
        {
            AppInfo.InitCommonControls();

            PlaceholderMarker.Run(args);
        }
        catch (Exception e)
        {
            AppInfo.ShowMessageBox(Application.ProductName, Application.CompanyName, AppInfo.FormatExceptionMessage(e), e, true);
        }
    }
}
