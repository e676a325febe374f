/*
 * Hosts team-role records from the supplied ProjectDataSet in a grid tab, reusing the master
 * form's toolbars and status bar. Commands go first to a static attribute-based router and fall
 * back to the base form. The constructor runs InitializeComponent, registers the record table,
 * clears RequiresDatabaseClone and only then runs CommonInitialization.
 */
using System.Windows.Forms;
using Dalriza.Command;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;

public partial class RecordMainForm : DocumentInformationForm {
  /// <summary>
  /// One router is shared by every instance; Handle receives the instance, so no per-form state is
  /// stored here.
  /// </summary>
  private static readonly AttributeCommandRouter formCommands = new AttributeCommandRouter(typeof(RecordMainForm), null, null);

  protected override bool RouteFormCommand(CommandInfo form, CommandHandleCode code, object parameter) {
    // The class router gets first chance, so the base handler runs only when it returns false.
    bool handled = formCommands.Handle(this, form, code, parameter);
    if (!handled) {
      handled = base.RouteFormCommand(form, code, parameter);
    }
    return handled;
  }

  public RecordMainForm(DocumentInformationForm parent, DocumentModel owner, ProjectDataSet view, object contentParent, bool isMdiChildForm) : base(parent, owner, view, isMdiChildForm) {
    InitializeComponent();
    // ProjectTeamRoles becomes the main record table, which is why DetailSyncEnabled can cast
    // Record to TeamRoleRecord.
    RegisterMainRecordTable(view.ProjectTeamRoles, contentParent);
    RequiresDatabaseClone = false;
    CommonInitialization();
  }

  protected override void InitializeFormControls() {
    AddStandardMenus(false, -1, false);
    // The grid wrapper is registered as tab 0 and made active before base initialization runs.
    RegisterTab(0, this.Tab1UltraGridWrapper);
    SetActiveTab(this.Tab1UltraGridWrapper);

    base.InitializeFormControls();
  }

  /// <summary>
  /// The caption is the editor's DetailSyncEnabled value, plus the master form's quoted caption
  /// when a record is selected and the master is a ProjectRecordForm, then " - Vendor".
  /// </summary>
  protected override void UpdateCaption() {
    TeamRoleRecord cRecord = DetailSyncEnabled;
    string cVendorCaption = "";
    if (cRecord != null) {
      ProjectRecordForm gInformationForm = MasterInformationForm as ProjectRecordForm;
      if (gInformationForm != null) {
        cVendorCaption = " '" + gInformationForm.DocumentCaption + "'";
      }
    }
    string curCaption = CurrentCaption;
    // For example, a wrapper value "Lead" with master caption "Alpha" gives "Lead 'Alpha' -
    // Vendor"; with no record it gives "Lead - Vendor".
    string newCaption = Tab1UltraGridWrapper.DetailSyncEnabled + cVendorCaption + " - Vendor";

    // Text is assigned only when the caption actually changes.
    if (curCaption != newCaption) {
      this.Text = newCaption;
    }

    base.UpdateCaption();
  }
  protected override void UpdateDocumentViews() {

  }

  protected override void Dispose(bool disposing) {
    if (disposing) {
      // Owned components are released only on explicit disposal, not during finalization.
      if (components != null) {
        components.Dispose();
      }
    }
    base.Dispose(disposing);
  }

  #region Properties

  protected override UltraToolbarsManager ToolbarsManager {
    // The master form's toolbars and status bar are reused instead of this form's own.
    get { return this.MasterToolbarsManager; }
  }

  protected override UltraStatusBar StatusBar {
    get { return this.MasterStatusBar; }
  }

  protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {
    get { return this.MyTabStrip; }
  }

  protected override int ApplicationFormId {
    get { return 160; }
  }

  /// <summary>
  /// The cast throws InvalidCastException if base.Record holds any other record type.
  /// </summary>
  protected TeamRoleRecord DetailSyncEnabled { get { return (TeamRoleRecord)base.Record; } set { base.Record = value; } }

  #endregion

  #region FormRecordAccessor

  public class FormRecordAccessor : DetailRecordController {
    //implicit constructor
    #region Properties
    protected RecordMainForm DetailSyncEnabled { get { return (RecordMainForm)base.InformationForm; } }
    /// <summary>
    /// Reads the record through the owning form, so it reflects whatever that form currently holds.
    /// </summary>
    protected TeamRoleRecord TypedInformationForm { get { return (TeamRoleRecord)DetailSyncEnabled.Record; } }
    #endregion
  }
  #endregion
}
