using System.IO;
using System.Windows.Forms;

public partial class ViewFactory
{
    /// <summary>
    /// The full path of a report template file (the reports' templates are kept beside the program).
    /// </summary>
    public static string GetReportTemplatePath(string fileName)
    {
        return Path.Combine(Application.StartupPath, fileName);
    }
}
