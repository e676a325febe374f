/*
 * Hosts the address editor panel for one record taken from the database's TimeChartAreas table,
 * inside a tab strip with a main menu bar and a status bar. The constructor builds the controls,
 * registers the record and then runs the shared initialization, which in turn calls
 * InitializeFormControls to register the panel as tab 0. Commands pass through a router shared by
 * all instances before they reach the base form. The caption is built from the panel's view of the
 * record's text. The nested accessor class lets the panel reach this form and its record through
 * its InformationForm.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;


/// <summary>
/// Editing window for a single address: a menu bar, a status bar and a tab strip whose page holds
/// the address editor panel.
/// </summary>
public class AddressForm : DocumentInformationForm {

  private static AttributeCommandRouter CommandRouter;

  private System.ComponentModel.IContainer components;
  private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
  private UltraToolbarsManager toolbarsManager;
  private System.Windows.Forms.Panel fillPanel;
  private AddressEditorPanel editorPanel;
  private UltraToolbarsDockArea leftDockArea;
  private UltraToolbarsDockArea rightDockArea;
  private UltraToolbarsDockArea topDockArea;
  private UltraToolbarsDockArea bottomDockArea;
  private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
  private ActiproSoftware.UIStudio.TabStrip.TabStripPage generalPage;


  static AddressForm() {
    // A single command router built once for the type and shared by every instance.
    CommandRouter = new AttributeCommandRouter(typeof(AddressForm), null, null);
  }


  /// <summary>
  /// The record table is registered after InitializeComponent, once the controls exist, and before
  /// the shared initialization.
  /// </summary>
  public AddressForm(DocumentInformationForm parentForm, DocumentModel document, ProjectDataSet database, object record, bool readOnly) : base(parentForm, document, database, readOnly) {
    InitializeComponent();
    RegisterMainRecordTable(database.TimeChartAreas, record);
    RequiresDatabaseClone = false;
    CommonInitialization();
  }


  /// <summary>
  /// Form-specific routing gets first chance at the command; only commands it leaves unhandled go
  /// on to the base form.
  /// </summary>
  protected override bool RouteFormCommand(CommandInfo command, Dalriza.Command.CommandHandleCode code, object parameter) {
    bool handled = CommandRouter.Handle(this, command, code, parameter);
    if (!handled) {
      return base.RouteFormCommand(command, code, parameter);
    }
    // Reached only when the router handled the command, so this always returns true.
    return handled;
  }


  /// <summary>
  /// The editor panel is registered as tab 0 and activated before base initialization runs.
  /// </summary>
  protected override void InitializeFormControls() {
    AddStandardMenus(false, -1, false);
    RegisterTab(0L, editorPanel);
    SetActiveTab(editorPanel);
    base.InitializeFormControls();
  }


  protected override void UpdateCaption() {
    ChartItem record = TimeChartArea;
    string recordSuffix = string.Empty;
    RecordEditorForm masterForm;

    // The master form's record id is added to the caption only when this form has a record and its
    // master is a record editor.
    if (record != null) {
      masterForm = MasterInformationForm as RecordEditorForm;
      if (masterForm != null) {
        recordSuffix = string.Concat(StringDecoder.Decode("ᒉᓄ"), masterForm.CurrentRecordId, StringDecoder.Decode("ᓆ"));
      }
    }

    string currentCaption = CurrentCaption;
    // The caption starts with the record's Text, read through the panel's hiding
    // DetailSyncEnabled. The master record id suffix follows, and it stays empty when there is no
    // record or no record-editor master. A fixed decoded tail ends the caption.
    string caption = string.Concat(editorPanel.DetailSyncEnabled, recordSuffix, StringDecoder.Decode("ᒉᒖᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ"));

    // Text is assigned only when the caption has changed, which avoids redundant repaints of the
    // title.
    if (currentCaption != caption) {
      this.Text = caption;
    }

    // The base update runs after this form's own title text has been settled.
    base.UpdateCaption();
  }


  protected override void UpdateDocumentViews() {
  }


  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }


  protected override UltraToolbarsManager ToolbarsManager {
    get {
      return toolbarsManager;
    }
  }


  protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar {
    get {
      return statusBar;
    }
  }


  protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {
    get {
      return tabStrip;
    }
  }


  protected override int ApplicationFormId {
    get {
      return 180;
    }
  }


  /// <summary>
  /// Typed view over Record; the getter casts, so a record of any other type throws.
  /// </summary>
  protected virtual ChartItem TimeChartArea {
    get {
      return (ChartItem)Record;
    }
    set {
      Record = value;
    }
  }


  /// <summary>
  /// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end, so layout
  /// runs once after all properties are set. Heights add up to the 459 client height: an 18 top
  /// dock area, a 418 tab strip fill area and a 23 status bar at y 436.
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
    ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer tabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
    this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
    this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
    this.fillPanel = new System.Windows.Forms.Panel();
    this.editorPanel = new AddressEditorPanel();
    this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
    this.generalPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
    ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
    this.tabStrip.SuspendLayout();
    this.generalPage.SuspendLayout();
    this.SuspendLayout();
    // 
    // statusBar
    // 
    this.statusBar.Location = new System.Drawing.Point(0, 436);
    this.statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
    this.statusBar.Size = new System.Drawing.Size(640, 23);
    this.statusBar.TabIndex = 0;
    this.statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
    // 
    // toolbarsManager
    // 
    this.toolbarsManager.DesignerFlags = 1;
    this.toolbarsManager.DockWithinContainer = this;
    this.toolbarsManager.ShowFullMenusDelay = 500;
    mainMenu.DockedColumn = 0;
    mainMenu.DockedRow = 0;
    mainMenu.IsMainMenuBar = true;
    mainMenu.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
    this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
      mainMenu});
    // 
    // fillPanel
    // 
    this.fillPanel.Cursor = System.Windows.Forms.Cursors.Default;
    this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.fillPanel.Location = new System.Drawing.Point(0, 18);
    this.fillPanel.Name = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
    this.fillPanel.Size = new System.Drawing.Size(640, 418);
    this.fillPanel.TabIndex = 1;
    // 
    // editorPanel
    // 
    ((DetailRecordController)this.editorPanel).DetailSyncEnabled = true;
    this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.editorPanel.InformationForm = null;
    this.editorPanel.Location = new System.Drawing.Point(0, 0);
    this.editorPanel.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
    this.editorPanel.Size = new System.Drawing.Size(640, 396);
    this.editorPanel.TabIndex = 1;
    // 
    // leftDockArea
    // 
    this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
    this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.leftDockArea.Location = new System.Drawing.Point(0, 18);
    this.leftDockArea.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
    this.leftDockArea.Size = new System.Drawing.Size(0, 418);
    this.leftDockArea.ToolbarsManager = this.toolbarsManager;
    // 
    // rightDockArea
    // 
    this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
    this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.rightDockArea.Location = new System.Drawing.Point(640, 18);
    this.rightDockArea.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
    this.rightDockArea.Size = new System.Drawing.Size(0, 418);
    this.rightDockArea.ToolbarsManager = this.toolbarsManager;
    // 
    // topDockArea
    // 
    this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
    this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.topDockArea.Location = new System.Drawing.Point(0, 0);
    this.topDockArea.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
    this.topDockArea.Size = new System.Drawing.Size(640, 18);
    this.topDockArea.ToolbarsManager = this.toolbarsManager;
    // 
    // bottomDockArea
    // 
    this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
    this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.bottomDockArea.Location = new System.Drawing.Point(0, 436);
    this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
    this.bottomDockArea.Size = new System.Drawing.Size(640, 0);
    this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
    // 
    // tabStrip
    // 
    this.tabStrip.AutoSetFocusOnClick = true;
    this.tabStrip.Controls.Add(this.generalPage);
    this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabStrip.Location = new System.Drawing.Point(0, 18);
    this.tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
    this.tabStrip.Renderer = tabStripRenderer;
    this.tabStrip.Size = new System.Drawing.Size(640, 418);
    this.tabStrip.TabIndex = 0;
    // 
    // generalPage
    // 
    this.generalPage.Anchor = System.Windows.Forms.AnchorStyles.None;
    this.generalPage.Controls.Add(this.editorPanel);
    this.generalPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
    this.generalPage.Location = new System.Drawing.Point(0, 22);
    this.generalPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
    this.generalPage.Size = new System.Drawing.Size(640, 396);
    this.generalPage.TabIndex = 0;
    this.generalPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
    // 
    // AddressForm
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.ClientSize = new System.Drawing.Size(640, 459);
    this.Controls.Add(this.tabStrip);
    this.Controls.Add(this.fillPanel);
    this.Controls.Add(this.leftDockArea);
    this.Controls.Add(this.rightDockArea);
    this.Controls.Add(this.topDockArea);
    this.Controls.Add(this.bottomDockArea);
    this.Controls.Add(this.statusBar);
    this.MinimumSize = new System.Drawing.Size(544, 392);
    this.Name = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
    this.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
    ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
    this.tabStrip.ResumeLayout(false);
    this.generalPage.ResumeLayout(false);
    this.ResumeLayout(false);
  }


  /// <summary>
  /// Gives the editor panel typed access to its hosting form and to that form's record.
  /// </summary>
  public class AddressFormAccessors : DetailRecordController {

    /// <summary>
    /// Hides the base member and returns the hosting form cast to AddressForm.
    /// </summary>
    protected new AddressForm DetailSyncEnabled {
      // InformationForm must be set before this is read. The designer sets it to null, and a null
      // form casts to null, so the Record access in TypedInformationForm then throws. A host of
      // any other type throws on the cast.
      get {
        return (AddressForm)base.InformationForm;
      }
    }

    /// <summary>
    /// Reads Record through the hosting form on every call, so the panel always sees the form's
    /// current record, cast to ChartItem.
    /// </summary>
    protected new ChartItem TypedInformationForm {
      get {
        return (ChartItem)this.DetailSyncEnabled.Record;
      }
    }

    public AddressFormAccessors() {
    }
  }
}
