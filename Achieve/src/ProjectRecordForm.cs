/*
 * Shows one project record in a tabbed information form and routes its menu and toolbar commands.
 * Commands first go to the static attribute router, which dispatches to this class's [Command]
 * methods, and fall back to the base form. The constructor builds a filter on the primary key,
 * registers the project table and requests a database clone. It then calls CommonInitialization,
 * after which MainRecord can be read. The foreign flag captured there later decides how widely
 * view updates are announced.
 */
using System;
using Dalriza.Command;
using Dalriza.Record;
using Dalriza.Achieve.Model;

public partial class ProjectRecordForm : DocumentInformationForm {
	/// <summary>
	/// Built once in the static constructor and shared by every instance of the form.
	/// </summary>
	private static AttributeCommandRouter commandHandler;
	// Set from the project record when the form opens; views are then told of a database-level change.
	private bool viewsReadOnly;

	protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager {
		get {
			return __ftoolbarsManager;
		}
	}

	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar {
		get {
			return __fstatusBar;
		}
	}

	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {
		get {
			return __ftabStrip;
		}
	}

	protected override int ApplicationFormId {
		get {
			return 20;
		}
	}

	protected ProjectEntity MainRecord {
		get { return (ProjectEntity)Record; }
		set { Record = value; }
	}

	public string DocumentCaption {
		get { return __fclassDisplay.DocumentCaption; }
	}

	public DateTime LastModifiedDate {
		get { return __fclassDisplay.LastModifiedDate; }
	}

	/// <summary>
	/// Both properties cast, so they throw InvalidCastException if the controller is attached to
	/// another form type or record type.
	/// </summary>
	public class FormAccessor : DetailRecordController {
		protected ProjectRecordForm DetailSyncEnabled {
			get { return (ProjectRecordForm)base.InformationForm; }
		}
		protected ProjectEntity TypedInformationForm {
			get { return (ProjectEntity)this.DetailSyncEnabled.Record; }
		}
		public FormAccessor() {
		}
	}

	static ProjectRecordForm() {
		commandHandler = new AttributeCommandRouter(typeof(ProjectRecordForm), null, null);
	}

	/// <summary>
	/// A [Command] method here takes precedence over base handling of the same command id, since
	/// the base router runs only when this one reports unhandled.
	/// </summary>
	protected override bool RouteFormCommand(CommandInfo source, CommandHandleCode command, object p) {
		bool __handled = commandHandler.Handle(this, source, command, p);
		if (! __handled) {
			__handled = base.RouteFormCommand(source, command, p);
		}
		return __handled;
	}
	public override long GetCommandContextId() {
		return (long)Dalriza.Achieve.CommandContexts.ProjectInformation;
	}

	public ProjectRecordForm(DocumentModel db, object pk, bool isReadOnly) : base(db, isReadOnly) {
		InitializeComponent();

		db.Initialize();

		RecordSelectCriteria sharedCriteria;
		sharedCriteria = new RecordSelectCriteria(true);
		// The filter matches the named field equal to pk, and RegisterMainRecordTable below
		// receives the same key.
		sharedCriteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, pk);
		DetailRecordCriteria = sharedCriteria;
		RegisterMainRecordTable(db.GetDatabase().Projects, pk);
		RequiresDatabaseClone = true;

		CommonInitialization();

		// MainRecord is null when no row matched; viewsReadOnly then stays false and RecordId is
		// left unset.
		if (MainRecord != null) {
			this.viewsReadOnly = MainRecord.IsForeign;
			this.RecordId = MainRecord.RecordId;
		}
	}
	/// <summary>
	/// Shows the page registered under the tab id the command carries.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.PIChangeTab, true)]
	protected void ChangeTab(CommandInfo command, object tabId) {
		// Convert.ToInt64 accepts a boxed int, long or numeric string; a null tabId converts to 0,
		// which selects __fclassDisplay.
		SetActiveTab(Convert.ToInt64(tabId));
	}
	/// <summary>
	/// Goal Form: the edits are saved and the project opens in the goal information form instead.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.PISwitchToGoalForm)]
	protected void SwitchToGoalForm(CommandInfo command) {
		// If Save fails, the form stays open. Document and RecordId are read before Close so the
		// goal form opens with them after this form is gone.
		if (Save()) {
			DocumentModel document = Document;
			object recordId = RecordId;
			Close();
			ViewFactory.OpenInformationForm(document, 80, recordId, typeof(GoalMainForm), false);
		}
	}
	/// <summary>
	/// Actions > View Email: the mail the project was made from, shown in Outlook.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsViewEmail)]
	protected void ViewEmail(CommandInfo command) {
		GridTaskView.ViewEmail(Document.GetDatabase(), MainRecord.ProjectId);
	}
	/// <summary>
	/// Actions > Set Recurrence: the project's recurrence is edited in the recurrence dialog and
	/// saved with the form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSetRecurrence)]
	protected void SetRecurrence(CommandInfo command) {
		// The form is marked dirty only when the dialog reports a change.
		if (MainRecord.SetRecurrence(Document))
			SetDirty(true);
	}
	public override void ViewAttachments() {
		SetActiveTab(__fdocuments);
	}
	public void TypedInformationForm() {
		SetActiveTab(__fprojectDetail);
	}
	protected override void InitializeFormControls() {
		AddStandardMenus(true, -1, true, true, false, true);
		// These ids are the values PIChangeTab carries to ChangeTab.
		RegisterTab(0L, __fclassDisplay);
		RegisterTab(1L, __fprojectDetail);
		RegisterTab(2L, __fvisionEditor);
		RegisterTab(3L, __fstakeholderGrid);
		RegisterTab(4L, __fobjectiveList);
		RegisterTab(5L, __flinks);
		RegisterTab(6L, __fshares);
		RegisterTab(7L, __fitemGrid);
		RegisterTab(8L, __fprojectItems);
		RegisterTab(9L, __fdocuments);
		RegisterTab(10L, __fworkOrderDetail);
		SetActiveTab(__fclassDisplay);

		base.InitializeFormControls();
	}
	protected override void UpdateCaption() {
		string __caption = CurrentCaption;
		string __exp = null;
		// The caption is the display caption plus a fixed suffix; Text is written only when it
		// differs from the current caption.
		__exp = __fclassDisplay.DocumentCaption + StringDecoder.Decode("ᒉᒖᒉᒹᓛᓘᓓᓎᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");
		if (__caption != __exp) {
			this.Text = __exp;
		}
		base.UpdateCaption();
	}
	protected override void UpdateDocumentViews() {
		if (Document != null) {
			if (this.viewsReadOnly) {
				// Nothing is announced while Document is null.
				Document.UpdateDocumentViews(null, DocumentChangeLevel.Database);
			} else {
				Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
			}
		}
	}
	protected override void Dispose(bool disposing) {
		// Owned components are released only on an explicit dispose; the base class is called in
		// both cases.
		if(disposing) {
			if(components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
