/// <summary>
/// The controls and the command table of the contact history entry window (its designer fields).
/// </summary>
public partial class ContactHistoryEntryForm
{
    /// <summary>
    /// Created in the static constructor and asked first for every form command.
    /// </summary>
    private static AttributeCommandRouter commandHost;

    /// <summary>
    /// Owns the toolbars manager and is disposed in Dispose(bool).
    /// </summary>
    private System.ComponentModel.Container components;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar UltraStatusBar;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager;
    private System.Windows.Forms.Panel _Container;
    /// <summary>
    /// The ContactHistoryForm edit panel, registered as tab 0 and hosted on _EditTabPage.
    /// </summary>
    private ContactHistoryForm Panel;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea DockLeftArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
    /// <summary>
    /// Returned by the TabStrip override for the base form.
    /// </summary>
    private ActiproSoftware.UIStudio.TabStrip.TabStrip _TabStrip;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage _EditTabPage;
}
