using System.Drawing;
using Infragistics.Win;

public partial class ViewFactory
{
    /// <summary>
    /// Draws a record's row in a detail list: completed or disabled records in grey, highlighted
    /// ones on the highlight colour, bold on request.
    /// </summary>
    public static void Style(DocumentModel document, DataRecord record, int priority, bool completed, bool highlighted, Appearance appearance, bool enabled, bool bold)
    {
        if (appearance == null || record == null)
            return;
        if (completed || !enabled)
            appearance.ForeColor = SystemColors.GrayText;
        else
            appearance.ForeColor = Color.Empty;
        if (highlighted)
            appearance.BackColor = SystemColors.Info;
        appearance.FontData.Bold = bold ? DefaultableBoolean.True : DefaultableBoolean.Default;
    }
}
