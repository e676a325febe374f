using System;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Record;

public partial class ProjectForm : WizardForm {
    #region "Event Routing"
    /// <summary>
    /// The static command host gets first refusal. The base form sees the command only if the host
    /// did not handle it.
    /// </summary>
    protected override bool RouteFormCommand(CommandInfo subordinate, CommandHandleCode code, Object data) {
        bool handled = hdn.a(this, subordinate, code, data);
        if (handled == false) {
            handled = base.RouteFormCommand(subordinate, code, data);
        }
        return handled;
    }
    #endregion
    #region "Command Handling"

    public override long GetCommandContextId() {
        return 10000L;
    }
    #endregion

    /// <summary>
    /// The project id is captured once here. SetProjectId changes it afterwards without reloading.
    /// </summary>
    public ProjectForm(DocumentModel controller, Object _p_infoItemId) : base(controller, false) {
        this.b();

        RequiresDatabaseClone = true;
        CommonInitialization();

        base.a(false);

        ProjectRecord3 project = Document.kwb(true);
        hdx = project.ProjectId;
    }

    protected override void InitializeFormControls() {
        AddStandardMenus(false, -1, false, false, false, false);
        AddWizardMenu(2, false, true);
        RegisterTab(0L,
            (System.Windows.Forms.Control) hdt);
        SetActiveTab(
            (System.Windows.Forms.Control) hdt);
        base.InitializeFormControls();
    }
    /// <summary>
    /// Only rows whose project id equals the stored id are copied from the main database into the
    /// clone. The method always reports success.
    /// </summary>
    protected override bool LoadFormGeneralData() {
        base.LoadFormGeneralData();

        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, 
                hdx);

        ((DatabaseContext)ClonedDatabase).a().a().a(
                ((DatabaseContext)MainDatabase).a().a(), selectCriteria);
        return true;
    }

    protected override void SaveFormGeneralData() {
        base.SaveFormGeneralData();
    }

    protected override void UpdateDocumentViews() {
        // The kxe call is paired with kxf in finally, so kxf still runs if either notification
        // throws.
        if (Document != null) {
            Document.kxe();
            try {
                Document.UpdateDocumentViews((TaskSchedulePage)null, 
                        DocumentChangeLevel.Model);
                Document.UpdateDocumentViews((TaskSchedulePage)null, DocumentChangeLevel.Model);
            } finally {
                Document.kxf();
            }
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (hdw != null) hdw.Dispose();
        }
        base.Dispose( disposing );
    }

    public System.Guid GetProjectId()
    {
        return hdx;
    }

    public void SetProjectId(System.Guid projectId)
    {
        hdx = projectId;
    }

    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
    {
        get { return hdp; }
    }

    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {
        get { return hdo; }
    }

    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
    {
        get { return hdu; }
    }

    protected override int ApplicationFormId
    {
        get { return 0xe6; }
    }

    static ProjectForm() {
        hdn = new AttributeCommandRouter(typeof(ProjectForm), (MethodInvokeHandler)null, (AttributeCommandRouter)null);
    }

    /// <summary>
    /// Base for wizard pages. It exposes the hosting ProjectForm so pages can read the project id.
    /// </summary>
    public class ProjectFormInformation : WizardForm.WizardPage {
        protected ProjectForm DetailSyncEnabled() {
            return (ProjectForm)base.InformationForm;
        }
        public ProjectFormInformation() : base() {
        }
    }
}
