/// <summary>
/// What the schedule view asks of the document: the printer its page setups are made for, and
/// whether a batch of changes is under way (the views then wait for the end of it).
/// </summary>
public partial class DocumentModel
{
    private System.Drawing.Printing.PrinterSettings printerSettings;

    public System.Drawing.Printing.PrinterSettings PrinterSettings
    {
        get
        {
            if (printerSettings == null)
                printerSettings = new System.Drawing.Printing.PrinterSettings();
            return printerSettings;
        }
    }

    public bool IsBusy()
    {
        return updateDepth > 0;
    }
}
