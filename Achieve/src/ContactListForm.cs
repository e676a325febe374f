/*
 * Shows the document's contacts in a record grid under a toolbar panel, and creates new contacts
 * and appointments through undoable commands. The constructor builds the designer controls and
 * then binds a contact list from the document's database as the view's record list. Commands reach
 * the view through one static attribute-based router built from this type, with the base view's
 * default route passed as its fallback. Each new item is run as a command first, then the view is
 * updated and the item's form is opened.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve.Model;
using Dalriza.Command;

/// <summary> 
/// Child view that lists contacts.
/// </summary>
public class ContactListForm : ChildViewBase
{
	public ContactListForm(DocumentModel document) : base(document)
	{
		InitializeComponent();

		// Created after InitializeComponent, so the grid and panel already exist when
		// SetRecordList binds the records.
		m_lstRecords = new ContactList(document.GetDatabase(), null);
		SetRecordList(m_lstRecords);
	}

	private System.Windows.Forms.Panel m_panToolbar;
	private RecordGrid m_dsTable;
	private System.Windows.Forms.Label m_lblShowOptions;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor m_cboShowingOptions;
	private ContactList m_lstRecords;

	#region Protected Instance Properites

	protected override int InformationFormId
	{
		get { return 130; }
	}

	#endregion // Protected Instance Properties

	#region Protected Instance Methods

	protected override void RefreshFilters()
	{
		base.RefreshFilters();
	}
	
	protected override void UpdateDocumentViews (IView objDocument, DocumentChangeLevel eLevel)
	{
		base.UpdateDocumentViews (objDocument, eLevel);
		// The forward to the model is skipped when there is no model, but the base update has
		// already run.
		if (this.GetModel() != null)
			this.GetModel().UpdateDocumentViews(objDocument, eLevel);
	}

	protected override DocumentInformationForm CreateInformationForm(
		object aKey, DataRecord objRecord, bool create)
	{
		// The key is cast to Guid, so callers must pass a contact key of that type; the record
		// argument is not used.
		return new ContactForm(this.GetModel(), (Guid)aKey, create);
	}

	protected override void UpdateVisualStyles()
	{
		base.UpdateVisualStyles ();
		GetModel().GetSettings().ApplyPanelStyle(m_panToolbar);
	}

	#endregion // Protected Instance Methods

	#region Public Instance Methods

	public override void NewItem()
	{
        // Only the first selected record seeds the defaults; the cast below throws if it is not a
        // Contact.
        System.Collections.ArrayList oRec = GetSelectedRecords();
		Contact oDefContact = null;

        if (oRec.Count > 0)
		{
            oDefContact = (Contact)oRec[0];
		}
		
		Contact objContact = new Contact(this.GetModel().GetDatabase());
		string sTitle = StringDecoder.Decode("ᒷᓎᓠᒉᒬᓘᓗᓝᓊᓌᓝ");
		CreateItemCommand objCommand = new CreateItemCommand(sTitle, objContact);
        if (oDefContact != null)
		{
			// Group and parent are copied onto the contact before the command executes.
			objContact.Group = oDefContact.Group;
			objContact.ParentContactId = oDefContact.ParentContactId;
		}
		this.ExecuteCommand(objCommand);

		// The view is refreshed before the form opens; true opens the form in create mode.
		this.RefreshView();
		this.OpenRecordForm(objContact, true);
	}

	/// <summary>
	/// Actions > Schedule Appointment: a new half-hour appointment with the selected contact at the
	/// next full hour (the contact's name as its subject, the contact's company as its company), kept
	/// for Undo and opened in the appointment form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ContactActionsScheduleAppointment)]
	protected void OnScheduleAppointment(CommandInfo objCommand)
	{
		ArrayList oRec = GetSelectedRecords();
		Contact objContact = oRec.Count > 0 ? oRec[0] as Contact : null;
		if (objContact == null)
			return;

		// Hours are added to midnight of today: at 14:20 this gives 15:00, and at 23:40 it gives
		// 00:00 of the next day.
		DateTime dStart = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
		AppointmentRecord objAppointment = new AppointmentRecord(this.GetModel().GetDatabase());
		objAppointment.Subject = objContact.FullName;
		objAppointment.CompanyText = objContact.Company;
		objAppointment.StartDateTime = dStart;
		objAppointment.EndDateTime = dStart.AddMinutes(30);
		this.ExecuteCommand(new CreateItemCommand("New Appointment", objAppointment));
		// The structural change level notifies the document's views after the appointment is
		// added.
		this.UpdateDocumentViews(this, DocumentChangeLevel.Structural);
		Dalriza.Achieve.MainForm.CommandRoutingHelper.OpenAppointmentForm(this.GetModel(), objAppointment);
	}

	#endregion // Public Instance Methods
	
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;

    /// <summary>
    /// Routes the command.
    /// </summary>
	public override bool RouteCommand(CommandInfo objCommand, Dalriza.Command.CommandHandleCode eAction, object o)
	{
        // Hands off to the shared static router, with this view as the target of its handlers.
        return commandRouter.Handle(this, objCommand, eAction, o);
	}

	public override long GetCommandContextId()
	{
        return (long)Dalriza.Achieve.CommandContexts.ContactView;
	}
    
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.m_panToolbar = new System.Windows.Forms.Panel();
		this.m_cboShowingOptions = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.m_lblShowOptions = new System.Windows.Forms.Label();
		this.m_dsTable = new RecordGrid();
		this.m_panToolbar.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_cboShowingOptions)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_dsTable)).BeginInit();
		this.SuspendLayout();
		// 
		// m_panToolbar
		// 
		this.m_panToolbar.BackColor = System.Drawing.SystemColors.ControlDark;
		this.m_panToolbar.Controls.Add(this.m_cboShowingOptions);
		this.m_panToolbar.Controls.Add(this.m_lblShowOptions);
		this.m_panToolbar.Dock = System.Windows.Forms.DockStyle.Top;
		this.m_panToolbar.Location = new System.Drawing.Point(0, 0);
		this.m_panToolbar.Name = "m_panToolbar";
		this.m_panToolbar.Size = new System.Drawing.Size(560, 24);
		this.m_panToolbar.TabIndex = 0;
		// 
		// m_cboShowingOptions
		// 
		this.m_cboShowingOptions.AutoSize = true;
		this.m_cboShowingOptions.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.m_cboShowingOptions.Location = new System.Drawing.Point(56, 0);
		this.m_cboShowingOptions.Name = "m_cboShowingOptions";
		this.m_cboShowingOptions.TabIndex = 3;
		// 
		// m_lblShowOptions
		// 
		this.m_lblShowOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.m_lblShowOptions.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.m_lblShowOptions.Location = new System.Drawing.Point(8, 0);
		this.m_lblShowOptions.Name = "m_lblShowOptions";
		this.m_lblShowOptions.Size = new System.Drawing.Size(40, 23);
		this.m_lblShowOptions.TabIndex = 2;
		this.m_lblShowOptions.Text = "Show:";
		this.m_lblShowOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_dsTable
		// 
		this.m_dsTable.SetHintText(null);
		this.m_dsTable.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_dsTable.Location = new System.Drawing.Point(232, 56);
		this.m_dsTable.Name = "m_dsTable";
		this.m_dsTable.SetCaption(null);
		this.m_dsTable.SetAllowSort(true);
		this.m_dsTable.SetHeadersShown(true);
		this.m_dsTable.Size = new System.Drawing.Size(320, 120);
		this.m_dsTable.SetAllowSort(true);
		this.m_dsTable.TabIndex = 1;
		// 
		// ContactListForm
		// 
		this.Controls.Add(this.m_dsTable);
		this.Controls.Add(this.m_panToolbar);
		this.Name = "AchieveTaskViewForm";
		this.ViewName = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜ");
		this.ViewPreferencePath = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝ");
		this.Size = new System.Drawing.Size(560, 240);
		this.m_panToolbar.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_cboShowingOptions)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_dsTable)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Built once for the type and shared by every instance.
	/// </summary>
	protected static AttributeCommandRouter commandRouter = new AttributeCommandRouter(typeof(ContactListForm)
		, null
		, ChildViewBase.DefaultRoute
		);
}
