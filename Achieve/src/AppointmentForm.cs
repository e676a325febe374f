using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Dalriza.Command;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using System.Runtime.CompilerServices;
using Dalriza.Achieve.Model;
using Dalriza.Record;
using Dalriza.Achieve.DWP;

//==============================================================================
// CLASS DEFINITION
//
/// <summary>
/// Defines an information form for viewing and editing appointments.
/// </summary>
//==============================================================================
public class AppointmentForm : DocumentInformationForm, ICommandContext
{
	//==========================================================================
	// Fields
	//
	private static readonly AttributeCommandRouter commandRouter;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManagerControl;
	private System.Windows.Forms.Panel mainPanel;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDock;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
	private AppointmentPanel appointmentPanel;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage;
	private System.ComponentModel.IContainer components;

	private Dalriza.WeekView.CompositeKey appointmentSource;
	private AppointmentRecord appointment;
	private bool isViewOnly;
	private bool isRecurrenceBroken;
	private RecurrenceRecord recurrenceRecord;
	private bool keepRecurrence;
	private DateTime startTime;
	private DateTime endTime;
	private DateTime originalStartTime;

	/// <summary>
	/// Offers each command to the shared class-wide router first; the base form only sees commands
	/// the router reports as unhandled, so a command bound in both places never reaches the base.
	/// </summary>
	protected override bool RouteFormCommand(CommandInfo s, Dalriza.Command.CommandHandleCode handle, object parameter) {
		bool bResult = commandRouter.Handle(this, s, handle, parameter);
		if(!bResult)
			bResult = base.RouteFormCommand(s, handle, parameter);

		return bResult;
	}
	
	//------------------------------------------------------------------------------
	// Get Command Context Id (overridden)
	//
	/// <summary>
	/// Returns the command context id for this form.
	/// </summary>
	/// <returns>A command context id number for this kind of form.</returns>
	//------------------------------------------------------------------------------
	public override long GetCommandContextId()
	{
		return (long)Dalriza.Achieve.CommandContexts.AppointmentInformation;
	}

	//------------------------------------------------------------------------------
	// Constructor
	//
	/// <summary>
	/// Initializes this object.
	/// </summary>
	/// <param name="database">Indicates the document model.</param>
	/// <param name="document">Indicates the source the appointment was opened from.</param>
	/// <param name="appoint">Represents the appointment being displayed/edited.</param>
	/// <param name="start_time">The start time shown by the form.</param>
	/// <param name="end_time">The end time shown by the form.</param>
	/// <param name="view_only">If true, the appointment is only viewed.</param>
	/// <param name="option">Passed on to the base form.</param>
	//------------------------------------------------------------------------------
	public AppointmentForm(DocumentModel database, Dalriza.WeekView.CompositeKey document, AppointmentRecord appoint,
		DateTime start_time, DateTime end_time, bool view_only, bool option
		) : base(database, option)
	{
		this.InitializeComponent();

		//
		// Initialize our variables
		//
		appointmentSource = document;
		// Detail records are filtered on this appointment's id, so the panels only load rows
		// belonging to the appointment being opened.
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓍ"), RecordFilterOperator.Equals, appoint.AppointmentId);
		this.DetailRecordCriteria = criteria;
		// The main record is registered before the fields below are assigned, so nothing reached
		// from this call may rely on appointment, startTime or endTime yet.
		this.RegisterMainRecordTable(database.Database.Appointments, appoint.AppointmentId);

		appointment = appoint;
		startTime = start_time;
		endTime = end_time;

		// Remember where the recurring series started.
		if(appoint.IsRecurring)
			originalStartTime = document.RangeStart;

		isViewOnly = view_only;

		// Edits go to a cloned database that is merged back on save, which is why recurrence
		// handling lives in MergeDatabaseChanges rather than in the panel events.
		RequiresDatabaseClone = true;

		// Runs last, after every field the panel reads through AppointmentPanelBase has been set;
		// moving it earlier would expose default values.
		this.CommonInitialization();
	}

	/// <summary>
	/// Show Time As Free, Busy, Tentative and Out of Office (four ids in a row, in the order of
	/// ShowTimeAs) pick the page's show-as choice.
	/// </summary>
	[CommandRangeAttribute((long)Dalriza.Achieve.Commands.AppointmentShowTimeAsFree, (long)Dalriza.Achieve.Commands.AppointmentShowTimeAsOutOfOffice)]
	protected void ShowTimeAsCommand(CommandInfo command) {
		appointmentPanel.SetShowTimeAs((Dalriza.Achieve.DWP.ShowTimeAs)(command.GetId() - (long)Dalriza.Achieve.Commands.AppointmentShowTimeAsFree));
	}

	/// <summary>
	/// Delete: an occurrence of a series is taken out of the series, anything else is deleted (an
	/// appointment split off a series leaves its date deleted from the series, so the occurrence it
	/// replaced does not come back); the form then closes.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.AppointmentDelete)]
	protected void DeleteCommand(CommandInfo command) {
		if(isViewOnly && appointment.IsRecurring)
			appointment.DeleteAppointmentOccurrence(startTime, false);
		else {
			if(appointment.BreaksRecurrence)
				appointment.DeleteAppointmentOccurrence(appointment.RecurrenceDate, false);
			appointment.DeleteRecord(false, true);
		}
		UpdateDocumentViews();
		Close();
	}

	/// <summary>
	/// Recurrence: edits the series' rule (the one chosen earlier in this form, else the
	/// appointment's, else weekly from the shown start). The choice is kept until the form is saved
	/// (MergeDatabaseChanges); the remove button breaks the series there. The deleted days and
	/// moved occurrences are kept when the rule comes back unchanged.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.AIAppointmentRecurrence)]
	protected void RecurrenceCommand(CommandInfo command) {
		RecurrenceOccurrence current = recurrenceRecord as RecurrenceOccurrence;
		if(current == null && appointment.IsRecurring && !isRecurrenceBroken)
			current = appointment.GetRecurrencePattern();
		RecurrenceRule rule = current != null ? current.CreateWorkingMaster() : new RecurrenceRule(startTime.Date);
		using(RecurrenceEditorForm dialog = new RecurrenceEditorForm(rule)) {
			dialog.SetForceEnabled(current != null);
			if(AppInfo.ShowDialog(dialog, this) != DialogResult.OK)
				return;
			if(dialog.IsConfirmed()) {
				isRecurrenceBroken = appointment.IsRecurring;
				recurrenceRecord = null;
			}
			else {
				RecurrenceOccurrence chosen = new RecurrenceOccurrence(new ProjectDataSet());
				chosen.AssignRule(rule);
				keepRecurrence = current != null && rule.MatchesRule(current.CreateWorkingMaster());
				isRecurrenceBroken = false;
				recurrenceRecord = chosen;
			}
		}
		UpdateCaption();
	}

	/// <summary>
	/// Label None and a label of the label menu (its id is the command's parameter) pick the
	/// page's label; Edit Labels opens the label editor. The label is saved with the page.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.AppointmentLabelNone)]
	protected void LabelNoneCommand(CommandInfo command) {
		appointmentPanel.SetLabel(Guid.Empty);
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentLabelCustom, true)]
	protected void LabelCustomCommand(CommandInfo command, object parameter) {
		appointmentPanel.SetLabel(parameter);
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentLabelEdit)]
	protected void LabelEditCommand(CommandInfo command) {
		appointmentPanel.EditLabels();
	}

	//------------------------------------------------------------------------------
	// Set View Hours
	//
	/// <summary>
	/// Passes the given reminder minutes on to the appointment panel.
	/// </summary>
	//------------------------------------------------------------------------------
	public void SetViewHours(int value) {
		// Forwards straight to the panel; a negative value turns the reminder off there rather
		// than being rejected.
		appointmentPanel.SetReminderMinutes(value);
	}

	//------------------------------------------------------------------------------
	// Initialize Form Controls
	//
	/// <summary>
	/// Initializes the given form's controls.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override void InitializeFormControls()
	{
		AddStandardMenus(false, -1, false);

		//
		// Register our tabs
		//
		RegisterTab(0, appointmentPanel);

		//
		// Set the active tab
		//
		SetActiveTab(appointmentPanel);

		// Now that's we're all done with the basics, let the cool stuff happen
		base.InitializeFormControls();
	}

	//------------------------------------------------------------------------------
	// Update Caption
	//
	/// <summary>
	/// Updates the caption based on the current data in the database.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override void UpdateCaption()
	{
		// Get our current caption
		string current = this.CurrentCaption;
		// The caption is built from the subject, then a series marker for recurring appointments,
		// then a suffix chosen by the all-day flag.
		string isrecurring = null;

		//
		// Build the caption
		//

		// Start with the subject
		isrecurring = appointmentPanel.TypedInformationForm;


		// The null check covers calls made before the constructor has assigned the appointment.
		if(appointment != null && appointment.IsRecurring == true)
		{
			if(isViewOnly == true)
				isrecurring += StringDecoder.Decode("ᒉᒑᒸᓌᓌᓞᓛᓛᓎᓗᓌᓎᒒ");
			else
				isrecurring += StringDecoder.Decode("ᒉᒑᒼᓎᓛᓒᓎᓜᒒ");
		}


		// Finish off our caption
		isrecurring += (appointmentPanel.CurrentRecordId) ? StringDecoder.Decode("ᒉᒖᒉᒮᓟᓎᓗᓝᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ") : StringDecoder.Decode("ᒉᒖᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");

		// See if there isn't a change
		if(current != isrecurring) {
			// Update and re-title our form
			this.Text = isrecurring;
		}

		// Let our base do its thing
		base.UpdateCaption();
	}


	//------------------------------------------------------------------------------
	// Update Document Views
	//
	/// <summary>
	/// Updates all views associated with this document.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override void UpdateDocumentViews()
	{
		// A form without a document has no views to refresh, so the update is skipped rather than
		// failing.
		if (Document != null)
			Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
	}

	//------------------------------------------------------------------------------
	// Merge Database Changes (overridden)
	//
	/// <summary>
	/// Merges changes and handles recurrence change decisions.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override void MergeDatabaseChanges()
	{
		// The base merge runs first so the appointment already carries the edited values before
		// its recurrence is touched.
		base.MergeDatabaseChanges();

		// Get variables out for easy quick access.
		AppointmentRecord appointment = this.appointment;
		// Stays null unless an existing pattern is fetched below; a null here later means a new
		// recurrence must be created.
		RecurrenceOccurrence recurrence = null;

		// Handle the recurrence decision code.
		if(appointment.IsRecurring) {
			// A view-only form never writes recurrence data, even when a recurrence record is
			// pending.
			if(isViewOnly) {
				recurrenceRecord = null;
			}
			else if(isRecurrenceBroken) {
				// If the user decides to break the recurrence, then remove it.
				RemoveRecurrence(appointment);
				// Clearing the pending record stops the save block below from recreating the
				// series that was just removed.
				recurrenceRecord = null;
			}
			else if(recurrenceRecord != null) {
				// Reuses the existing pattern so the series is updated in place instead of
				// replaced.
				recurrence = appointment.GetRecurrencePattern();
			}
		}

		// Save the recurrence record appointments.
		if(recurrenceRecord != null) {
			// Reached either for a non-recurring appointment that now has recurrence choices, or
			// for any case where no pattern was fetched above.
			// A new series: the form now shows the series, no longer a single occurrence.
			if(recurrence == null) {
				recurrence = CreateRecurrenceRecord(appointment);
				isViewOnly = false;
			}

			// The pattern is opened for editing before its data is assigned; the keepRecurrence
			// flag decides how the edit treats the series.
			recurrence.Edit(keepRecurrence, false);
			recurrence.AssignData(recurrenceRecord);
		
			// The appointment is marked edited last, after its recurrence link and pattern data
			// are in place.
			appointment.Edit();
		}

	}

	//------------------------------------------------------------------------------
	// Create Recurrence Record
	//
	/// <summary>
	/// Makes the given appointment recurring.
	/// </summary>
	//------------------------------------------------------------------------------
	protected RecurrenceOccurrence CreateRecurrenceRecord(AppointmentRecord appointment)
	{
		RecurrenceOccurrence recurrence = new RecurrenceOccurrence(Document.Database);

		// An appointment already split off from a series is detached first so it does not end up
		// linked to both the old series and the new one.
		if(appointment.BreaksRecurrence)
			appointment.SeparateFromRecurrence();

		appointment.RecurrenceId = recurrence.RecurrenceId;
		// The flag is set after the record is linked, so nothing sees a recurring appointment with
		// no recurrence record.
		appointment.IsRecurring = true;
	
		return recurrence;
	}


	//------------------------------------------------------------------------------
	// Remove Recurrence
	//
	/// <summary>
	/// Breaks the recurrence rule while still retaining this occurrence.
	/// </summary>
	//------------------------------------------------------------------------------
	protected void RemoveRecurrence(AppointmentRecord appointment)
	{
		// Removes the rule while this occurrence stays as a standalone appointment.
		appointment.MakeNonRecurring(false);
	}


	//------------------------------------------------------------------------------
	// Dispose
	//
	/// <summary>
	/// Releases resources used by this form.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		// Let our base do its thing
		base.Dispose(disposing);
	}


	//---------------------------------------------------------------------
	// Toolbars Manager (overridden)
	//
	/// <summary>
	/// Returns this form's primary ultra tool bars manager.
	/// </summary>
	//---------------------------------------------------------------------
	protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager { get { return toolbarsManagerControl; } }


	//==========================================================================
	// Properties
	//

	//------------------------------------------------------------------------------
	// Status Bar Property
	//
	/// <summary>
	/// Returns the primary status bar control used on this form.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{get{return statusBar;}}




	//------------------------------------------------------------------------------
	// Tab Strip Property
	//
	/// <summary>
	/// Returns the tab strip control that replaces the client area of this form.
	/// </summary>
	//------------------------------------------------------------------------------

	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{ get{return tabStrip;}}

	//------------------------------------------------------------------------------
	// Application Form Id Property
	//
	/// <summary>
	/// Returns the integer id which represents what type of form this is and is used for display settings.
	/// </summary>
	//------------------------------------------------------------------------------
	protected override int ApplicationFormId
	{
		get { return 30; }
	}

	//==============================================================================
	// CLASS CONSTRUCTOR
	//
	static AppointmentForm()
	{
		// Built once for the whole type and shared by every instance of the form through
		// RouteFormCommand.
		commandRouter = new AttributeCommandRouter(typeof(AppointmentForm), null, null);
	}


	#region Z3 - MUST *******************************************************************************
	//------------------------------------------------------------------------------
	// INITIALIZE COMPONENT
	//
	/// <summary>
	/// This method initializes controls and components for this object by using the build
	/// in windows forms designer.
	/// </summary>
	//------------------------------------------------------------------------------
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᒲᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᒲᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᒲᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
		// The Appointment menu's Show Time As, Label and Delete tools (keys and captions as in the week's menu).
		Infragistics.Win.UltraWinToolbars.PopupMenuTool showTimeAsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool labelMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool deleteTool = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool showTimeAsRoot = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool freeRoot = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒯᓛᓎᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool busyRoot = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒫᓞᓜᓢ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool tentativeRoot = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒽᓎᓗᓝᓊᓝᓒᓟᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool outOfOfficeRoot = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒸᓞᓝᒸᓏᒸᓏᓏᓒᓌᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool labelRoot = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool labelNoneRoot = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒷᓘᓗᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool labelEditRoot = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒮᓍᓒᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool deleteRoot = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎ"));
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentForm));
		ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();

		this.toolbarsManagerControl = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
		this.mainPanel = new System.Windows.Forms.Panel();
		this.appointmentPanel = new AppointmentPanel();
		this.leftDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.tabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManagerControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
		this.tabStrip.SuspendLayout();
		this.tabPage.SuspendLayout();
		this.SuspendLayout();
		// 
		// toolbarsManagerControl
		// 
		this.toolbarsManagerControl.DesignerFlags = 1;
		this.toolbarsManagerControl.DockWithinContainer = this;
		this.toolbarsManagerControl.ShowFullMenusDelay = 500;
		ultraToolbar1.DockedColumn = 0;
		ultraToolbar1.DockedRow = 0;
		ultraToolbar1.IsMainMenuBar = true;
		ultraToolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        popupMenuTool1});
		ultraToolbar2.DockedColumn = 0;
		ultraToolbar2.DockedRow = 1;
		ultraToolbar2.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍ");
		ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool1});
		this.toolbarsManagerControl.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
        ultraToolbar1,
        ultraToolbar2});
		popupMenuTool2.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		popupMenuTool2.SharedProps.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		popupMenuTool2.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		popupMenuTool2.SharedProps.MergeOrder = 40;
		popupMenuTool2.SharedProps.Priority = 40;
		popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool2, showTimeAsMenu, labelMenu, deleteTool});
		showTimeAsMenu.InstanceProps.IsFirstInGroup = true;
		deleteTool.InstanceProps.IsFirstInGroup = true;
		showTimeAsRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒼᓑᓘᓠᒉᒽᓒᓖᓎᒉᒪᓜ");
		showTimeAsRoot.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒯᓛᓎᓎ"), StringDecoder.Decode("")), new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒫᓞᓜᓢ"), StringDecoder.Decode("")),
        new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒽᓎᓗᓝᓊᓝᓒᓟᓎ"), StringDecoder.Decode("")), new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒸᓞᓝᒸᓏᒸᓏᓏᓒᓌᓎ"), StringDecoder.Decode(""))});
		freeRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒯᓛᓎᓎ");
		busyRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒫᓞᓜᓢ");
		tentativeRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒽᓎᓗᓝᓊᓝᓒᓟᓎ");
		outOfOfficeRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒸᓞᓝᒉᓘᓏᒉᒸᓏᓏᓒᓌᓎ");
		labelRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒵᓊᓋᓎᓕ");
		labelRoot.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒷᓘᓗᓎ"), StringDecoder.Decode("")), new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒮᓍᓒᓝ"))});
		labelNoneRoot.SharedProps.Caption = StringDecoder.Decode("ᒷᓘᓗᓎ");
		labelEditRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒉᒵᓊᓋᓎᓕᓜᒗᒗᒗ");
		deleteRoot.SharedProps.Caption = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
		appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
		buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance1;
		buttonTool3.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᒏᓌᓞᓛᓛᓎᓗᓌᓎᒗᒗᒗ");
		buttonTool3.SharedProps.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		buttonTool3.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ");
		buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
		buttonTool3.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
		this.toolbarsManagerControl.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        popupMenuTool2,
        buttonTool3, showTimeAsRoot, freeRoot, busyRoot, tentativeRoot, outOfOfficeRoot, labelRoot, labelNoneRoot, labelEditRoot, deleteRoot});
		// 
		// mainPanel
		// 
		this.mainPanel.Cursor = System.Windows.Forms.Cursors.Default;
		this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainPanel.Location = new System.Drawing.Point(0, 46);
		this.mainPanel.Name = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		this.mainPanel.Size = new System.Drawing.Size(656, 394);
		this.mainPanel.TabIndex = 0;
		// 
		// appointmentPanel
		// 
		appointmentPanel.DetailSyncEnabled = true;
		this.appointmentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.appointmentPanel.InformationForm = null;
		this.appointmentPanel.Location = new System.Drawing.Point(0, 0);
		this.appointmentPanel.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.appointmentPanel.Size = new System.Drawing.Size(656, 372);
		this.appointmentPanel.TabIndex = 8;
		// 
		// leftDock
		// 
		this.leftDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.leftDock.BackColor = System.Drawing.SystemColors.Control;
		this.leftDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDock.Location = new System.Drawing.Point(0, 46);
		this.leftDock.Name = StringDecoder.Decode("ᓈᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.leftDock.Size = new System.Drawing.Size(0, 394);
		this.leftDock.ToolbarsManager = this.toolbarsManagerControl;
		// 
		// rightDock
		// 
		this.rightDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.rightDock.BackColor = System.Drawing.SystemColors.Control;
		this.rightDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDock.Location = new System.Drawing.Point(656, 46);
		this.rightDock.Name = StringDecoder.Decode("ᓈᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.rightDock.Size = new System.Drawing.Size(0, 394);
		this.rightDock.ToolbarsManager = this.toolbarsManagerControl;
		// 
		// topDock
		// 
		this.topDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.topDock.BackColor = System.Drawing.SystemColors.Control;
		this.topDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDock.Location = new System.Drawing.Point(0, 0);
		this.topDock.Name = StringDecoder.Decode("ᓈᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.topDock.Size = new System.Drawing.Size(656, 46);
		this.topDock.ToolbarsManager = this.toolbarsManagerControl;
		// 
		// bottomDock
		// 
		this.bottomDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.bottomDock.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDock.Location = new System.Drawing.Point(0, 440);
		this.bottomDock.Name = StringDecoder.Decode("ᓈᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.bottomDock.Size = new System.Drawing.Size(656, 0);
		this.bottomDock.ToolbarsManager = this.toolbarsManagerControl;
		// 
		// statusBar
		// 
		this.statusBar.Location = new System.Drawing.Point(0, 440);
		this.statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
		this.statusBar.Size = new System.Drawing.Size(656, 23);
		this.statusBar.TabIndex = 5;
		this.statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
		// 
		// tabStrip
		// 
		this.tabStrip.AutoSetFocusOnClick = true;
		this.tabStrip.Controls.Add(this.tabPage);
		this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStrip.Location = new System.Drawing.Point(0, 46);
		this.tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
		this.tabStrip.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
		this.tabStrip.Size = new System.Drawing.Size(656, 394);
		this.tabStrip.TabIndex = 0;
		this.tabStrip.Text = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
		// 
		// tabPage
		// 
		this.tabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.tabPage.Controls.Add(this.appointmentPanel);
		this.tabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.tabPage.Location = new System.Drawing.Point(0, 22);
		this.tabPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.tabPage.Size = new System.Drawing.Size(656, 372);
		this.tabPage.TabIndex = 0;
		this.tabPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
		// 
		// AppointmentForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(656, 463);
		this.Controls.Add(this.tabStrip);
		this.Controls.Add(this.mainPanel);
		this.Controls.Add(this.leftDock);
		this.Controls.Add(this.rightDock);
		this.Controls.Add(this.topDock);
		this.Controls.Add(this.bottomDock);
		this.Controls.Add(this.statusBar);
		this.MinimumSize = new System.Drawing.Size(612, 452);
		this.Name = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		this.Text = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManagerControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
		this.tabStrip.ResumeLayout(false);
		this.tabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	#region Misc **************************************************************
	//==========================================================================
	// Data Forms
	//

	public class AppointmentPanelBase : DetailRecordController
	{
		/// <summary>
		/// Hides the base member of the same name and returns the owning form; every accessor below
		/// goes through it and fails if no form has been assigned.
		/// </summary>
		protected new AppointmentForm DetailSyncEnabled
		{
			get {
				return (AppointmentForm)base.InformationForm;
			}
		}
	
		/// <summary>
		/// These accessors let the nested panel read the form's private state; each hides a base
		/// member under a reused name, so the returned type is not what the name suggests.
		/// </summary>
		protected new Dalriza.WeekView.CompositeKey TypedInformationForm { get { return DetailSyncEnabled.appointmentSource; } }
		protected new AppointmentRecord CurrentRecordId { get { return DetailSyncEnabled.appointment; }	}
		protected new bool CurrentRecord { get { return DetailSyncEnabled.isViewOnly; } }
		protected new bool DetailRecordSelectCriteria { get { return DetailSyncEnabled.isRecurrenceBroken; } }
		protected bool GetKeepRecurrence { get { return DetailSyncEnabled.keepRecurrence; } }
		protected new DateTime CurrentDocument { get { return DetailSyncEnabled.startTime; } }
		protected DateTime GetEndTime { get { return DetailSyncEnabled.endTime; } }
		protected DateTime GetOriginalStartTime { get { return DetailSyncEnabled.originalStartTime; } }
	}
	#endregion
}
