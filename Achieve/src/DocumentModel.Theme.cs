/// <summary>
/// The document's look: the views and windows style their header panels, grids, toolbars and tabs
/// through its ThemeStyler.
/// </summary>
public partial class DocumentModel
{
    private ThemeStyler themeStyler;

    public ThemeStyler GetSettings()
    {
        if (themeStyler == null)
            themeStyler = new ThemeStyler(this);
        return themeStyler;
    }
}
