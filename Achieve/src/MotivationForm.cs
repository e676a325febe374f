/*
 * Shows and edits a single wish record in a one-tab document form. The constructor limits the
 * detail query to the row whose key equals the given id and registers the Wishes table under that
 * same id. It does both before CommonInitialization runs. Commands go to a router shared by the
 * whole class first and then to the base form. The tab holds a MotivationDetailPanel, built on the
 * nested MotivationFormBase, which reads the owning form's Record as a MotivationWish. It fills
 * its controls from that record in LoadData and copies them back in SaveData. The window caption
 * comes from the panel's live title text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Common;
using Dalriza.Common.Layout;
using Dalriza.Achieve.Model;
using Dalriza.Achieve.DGP;
using Dalriza.Record;

public class MotivationForm : DocumentInformationForm, ICommandContext
{
	/// <summary>
	/// Shared by every instance and built once from the MotivationForm type, so handler lookup
	/// depends on the class, not on any one form.
	/// </summary>
	private static AttributeCommandRouter commandRouter;

	private System.ComponentModel.IContainer components;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
	private System.Windows.Forms.Panel contentPanel;
	private MotivationDetailPanel detailPanel;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage detailTab;

	#region Static Code
	/// <summary>
	/// Runs before the type is first used, so the router already exists when RouteCommand is first
	/// called.
	/// </summary>
	static MotivationForm()
	{
		commandRouter = new AttributeCommandRouter(typeof(MotivationForm),null,null);
	}
	#endregion

	#region Command Routing
	public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode code, object data)
	{
		// The class-wide router gets first refusal; only unhandled commands fall through to the
		// base form.
		bool handled = commandRouter.Handle(this, command, code, data);
		if(!handled)
		{
			handled = base.RouteCommand(command, code, data);
		}
		return handled;
	}

	/// <summary>
	/// Places this form in the WishInformation command context, cast to long because the override
	/// returns a long.
	/// </summary>
	public override long GetCommandContextId()
	{
		return (long)Dalriza.Achieve.CommandContexts.WishInformation;
	}
	#endregion
	
	#region Constructor and Destructor
	/// <summary>
	/// The id is used twice, as the filter value and as the main table key. Both are set before
	/// CommonInitialization so they are already in place when it runs.
	/// </summary>
	public MotivationForm(DocumentModel d, Guid id, bool s):base(d,s)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		
		// Restricts the detail query to the single row whose key equals the id passed in.
		RecordSelectCriteria rsc = new RecordSelectCriteria(true);
		rsc.AddFilter(StringDecoder.Decode("ᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal,id);			
		DetailRecordCriteria = rsc;			
		// The main table is registered with the same id so saves target the row that was loaded.
		RegisterMainRecordTable(Document.Database.Wishes,id);

		///
		/// Common Dialog Initialization
		///
		CommonInitialization();									
		
	}		

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// disposing is true only on an explicit Dispose. toolbarsManager was created inside
		// components, so disposing the container also releases it.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	#endregion

	#region Form Controls
	
	/// <summary>
	/// This method will populate the controls
	/// </summary>
	protected override void InitializeFormControls()
	{			
		
		// Menus are added before the tab is registered and before base initialization.
		AddStandardMenus(false,-1,false);
		
		// Tab key 0 maps to the only tab; it is activated before base initialization runs.
		RegisterTab(0, detailPanel);			
		
		SetActiveTab(detailPanel);
		
		base.InitializeFormControls();			
	}

	protected override void UpdateCaption()
	{
		string tmp = CurrentCaption;
		// The caption is built from the entry's title text, so it changes whenever the title does.
		string caption = detailPanel.DetailSyncEnabled + StringDecoder.Decode("ᒉᒖᒉᓀᓒᓜᓑᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");

		// Text is assigned only when the caption differs, avoiding needless redraws.
		if(tmp != caption)
		{
			Text = caption;
		}
		// The base update runs every time, even when Text was left unchanged.
		base.UpdateCaption();
	}

	protected override void UpdateDocumentViews()
	{
		// Document can be null during teardown, so views are refreshed only while it exists.
		if(Document != null)
		{
			// The whole document is refreshed at Model level, not just this form.
			Document.UpdateDocumentViews(null,DocumentChangeLevel.Model);
		}
	}

	protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return toolbarsManager;
		}
	}

	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{
		get
		{
			return statusBar;
		}
	}

	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{
		get
		{
			return tabStrip;
		}
	}

	protected override int ApplicationFormId
	{
		get
		{
			return 50;
		}
	}

	/// <summary>
	/// The Database Access to the record
	/// </summary>
	protected new MotivationWish DetailSyncEnabled
	{
		// Hides the base member with new. The C# cast throws InvalidCastException if Record holds
		// another type, and passes null through.
		get
		{
			return (MotivationWish)Record;
		}
		set
		{
			Record = value;
		}
	}
	#endregion

	#region Windows Form Designer generated code
	/// <summary>
	/// Everything is set up between BeginInit/SuspendLayout and the matching EndInit/ResumeLayout
	/// at the end, so layout is worked out once. The toolbars dock inside this form. detailPanel
	/// sits inside detailTab, which sits inside tabStrip, and that is the path RegisterTab relies
	/// on.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.UltraToolbar standardToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer tabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);
		contentPanel = new System.Windows.Forms.Panel();
		detailPanel = new MotivationDetailPanel();
		leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		detailTab = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		((System.ComponentModel.ISupportInitialize)toolbarsManager).BeginInit();
		((System.ComponentModel.ISupportInitialize)tabStrip).BeginInit();
		tabStrip.SuspendLayout();
		detailTab.SuspendLayout();
		SuspendLayout();
		// 
		// toolbarsManager
		// 
		toolbarsManager.DesignerFlags = 1;
		toolbarsManager.DockWithinContainer = this;
		toolbarsManager.ShowFullMenusDelay = 500;
		mainMenuToolbar.DockedColumn = 0;
		mainMenuToolbar.DockedRow = 0;
		mainMenuToolbar.IsMainMenuBar = true;
		mainMenuToolbar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		standardToolbar.DockedColumn = 0;
		standardToolbar.DockedRow = 1;
		standardToolbar.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ");
		toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			mainMenuToolbar,
			standardToolbar});
		// 
		// contentPanel
		// 
		contentPanel.Cursor = System.Windows.Forms.Cursors.Default;
		contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		contentPanel.Location = new System.Drawing.Point(0, 42);
		contentPanel.Name = StringDecoder.Decode("ᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		contentPanel.Size = new System.Drawing.Size(560, 354);
		contentPanel.TabIndex = 0;
		// 
		// detailPanel
		// 
		((DetailRecordController)detailPanel).DetailSyncEnabled = true;
		detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		detailPanel.InformationForm = null;
		detailPanel.Location = new System.Drawing.Point(0, 0);
		detailPanel.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		detailPanel.Size = new System.Drawing.Size(560, 332);
		detailPanel.TabIndex = 1;
		// 
		// leftDockArea
		// 
		leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		leftDockArea.Location = new System.Drawing.Point(0, 42);
		leftDockArea.Name = StringDecoder.Decode("ᓈᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		leftDockArea.Size = new System.Drawing.Size(0, 354);
		leftDockArea.ToolbarsManager = toolbarsManager;
		// 
		// rightDockArea
		// 
		rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		rightDockArea.Location = new System.Drawing.Point(560, 42);
		rightDockArea.Name = StringDecoder.Decode("ᓈᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		rightDockArea.Size = new System.Drawing.Size(0, 354);
		rightDockArea.ToolbarsManager = toolbarsManager;
		// 
		// topDockArea
		// 
		topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		topDockArea.BackColor = System.Drawing.SystemColors.Control;
		topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		topDockArea.Location = new System.Drawing.Point(0, 0);
		topDockArea.Name = StringDecoder.Decode("ᓈᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		topDockArea.Size = new System.Drawing.Size(560, 42);
		topDockArea.ToolbarsManager = toolbarsManager;
		// 
		// bottomDockArea
		// 
		bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		bottomDockArea.Location = new System.Drawing.Point(0, 396);
		bottomDockArea.Name = StringDecoder.Decode("ᓈᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		bottomDockArea.Size = new System.Drawing.Size(560, 0);
		bottomDockArea.ToolbarsManager = toolbarsManager;
		// 
		// statusBar
		// 
		statusBar.Location = new System.Drawing.Point(0, 396);
		statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
		statusBar.Size = new System.Drawing.Size(560, 23);
		statusBar.TabIndex = 5;
		statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
		// 
		// tabStrip
		// 
		tabStrip.AutoSetFocusOnClick = true;
		tabStrip.Controls.Add(detailTab);
		tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		tabStrip.Location = new System.Drawing.Point(0, 42);
		tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
		tabStrip.Renderer = tabStripRenderer;
		tabStrip.Size = new System.Drawing.Size(560, 354);
		tabStrip.TabIndex = 6;
		// 
		// detailTab
		// 
		detailTab.Anchor = System.Windows.Forms.AnchorStyles.None;
		detailTab.Controls.Add(detailPanel);
		detailTab.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		detailTab.Location = new System.Drawing.Point(0, 22);
		detailTab.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		detailTab.Size = new System.Drawing.Size(560, 332);
		detailTab.TabIndex = 0;
		detailTab.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
		// 
		// MotivationForm
		// 
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		ClientSize = new System.Drawing.Size(560, 419);
		Controls.Add(tabStrip);
		Controls.Add(contentPanel);
		Controls.Add(leftDockArea);
		Controls.Add(rightDockArea);
		Controls.Add(topDockArea);
		Controls.Add(bottomDockArea);
		Controls.Add(statusBar);
		Name = StringDecoder.Decode("ᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		Text = StringDecoder.Decode("ᓀᓒᓜᓑᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		((System.ComponentModel.ISupportInitialize)toolbarsManager).EndInit();
		((System.ComponentModel.ISupportInitialize)tabStrip).EndInit();
		tabStrip.ResumeLayout(false);
		detailTab.ResumeLayout(false);
		ResumeLayout(false);
	}
	#endregion
	
	#region Motivation Panel Base
	/// <summary>
	/// Nested base for panels of this form, giving typed access to the owning form and its record.
	/// </summary>
	public class MotivationFormBase:DetailRecordController
	{			
		///
		/// These property methods allow downcasting the properly typed objects
		/// the needed object types.
		///
		protected new MotivationForm DetailSyncEnabled
		{
			get
			{
				// Throws if the panel is hosted by a form of another type.
				return (MotivationForm)base.InformationForm;
			}
		}

		/// <summary>
		/// The detail panel's load and save steps reach the record only through this property.
		/// </summary>
		protected new MotivationWish TypedInformationForm
		{
			get
			{
				// Requires the owning form to be set; with InformationForm null this dereferences
				// null.
				return (MotivationWish)DetailSyncEnabled.Record;
			}
		}

		public MotivationFormBase()
		{
		}
	}
	#endregion						
}

/// <summary>
/// Field editor hosted in the form's single tab; reads and writes the record through the typed
/// accessors inherited from MotivationFormBase.
/// </summary>
public class MotivationDetailPanel:MotivationForm.MotivationFormBase
{
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.TextBox titleTextBox;
	private System.Windows.Forms.Label resultAreaLabel;
	/// <summary>
	/// Filled with every result-area record only on the first, initializing load, and then selected
	/// by the record's ResultAreaId.
	/// </summary>
	private AutoCompleteCombo resultAreaCombo;
	private System.Windows.Forms.Label priorityLabel;
	private System.Windows.Forms.TextBox priorityTextBox;
	private System.Windows.Forms.Label typeLabel;
	/// <summary>
	/// Holds the four MotivationType values, keyed by value and labelled with their long labels.
	/// </summary>
	private AutoCompleteCombo typeCombo;
	private System.Windows.Forms.Panel fieldsPanel;
	private System.Windows.Forms.Panel purposePanel;
	private MultilineTextEditor purposeTextBox;
	private System.Windows.Forms.Label purposeLabel;
	private System.Windows.Forms.Panel descriptionPanel;
	private MultilineTextEditor descriptionTextBox;
	private System.Windows.Forms.Label descriptionLabel;
	private System.ComponentModel.Container components = null;
	private Dalriza.Common.Layout.Springer springerLayout;

	/// <summary>
	/// InitializeComponent must run first because the layout refers to fieldsPanel and the two
	/// child panels. Both children get weight 1.0, so they take equal shares of fieldsPanel.
	/// </summary>
	public MotivationDetailPanel()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		
		// Springer
		springerLayout = new Dalriza.Common.Layout.Springer(components);
		springerLayout.Orientation = SpringerOrientation.Horizontal;
		springerLayout.ContainerControl = fieldsPanel;
		//
		// Sizing for Description and Purpose
		//
		springerLayout.AddControl(descriptionPanel,1.0);				
		springerLayout.AddControl(purposePanel,1.0);					
	}

	// Initialize Controls
	protected override void InitializeControls()
	{
		// The base setup runs before the combo is refilled.
		base.InitializeControls();
		// Cleared first so repeated initialization does not duplicate the four entries.
		typeCombo.Items.Clear();

	
		// Items are added in this order, so index 0 below is DontWantAndDontHave. That becomes the
		// selection until LoadData picks the record's type.
		typeCombo.Items.Add(MotivationType.DontWantAndDontHave,MotivationWish.GetLongMotivationLabel(MotivationType.DontWantAndDontHave));
		typeCombo.Items.Add(MotivationType.DontWantAndHave,MotivationWish.GetLongMotivationLabel(MotivationType.DontWantAndHave));
		typeCombo.Items.Add(MotivationType.WantAndDontHave,MotivationWish.GetLongMotivationLabel(MotivationType.WantAndDontHave));
		typeCombo.Items.Add(MotivationType.WantAndHave,MotivationWish.GetLongMotivationLabel(MotivationType.WantAndHave));							
		
		// Selection is applied after all items exist; calling it before the Add calls would find
		// no matching value.
		typeCombo.SelectItemAt(0);
	}

	// Load Controls
	protected override void LoadData(bool initializing)
	{
		// The base load runs first, and only then is the typed record read.
		base.LoadData(initializing);
		MotivationWish rec = TypedInformationForm;
		// Later reloads skip this step, so result areas added after the first load do not appear
		// in the combo.
		if (initializing)
			ComboLoader.FillRecords(resultAreaCombo, CurrentDocument().GetDatabase().ResultAreas.GetAllRecords(), "Name");

		titleTextBox.Text = rec.Title;
		descriptionTextBox.Text = rec.Description;
		purposeTextBox.Text = rec.Purpose;
		// The type and the result area are matched with different second arguments, 0 and -1.
		typeCombo.SelectMatchingItem(rec.Type, 0);
		resultAreaCombo.SelectMatchingItem(rec.ResultAreaId, -1);
		priorityTextBox.Text = rec.PriorityText;
	}

	// Save Controls
	protected override void SaveData()
	{
		// The base save runs before the fields are copied onto the record.
		base.SaveData();
		// TypedInformationForm casts the owning form's Record, so this assumes the panel is
		// attached to a MotivationForm whose record is a MotivationWish.
		MotivationWish rec = TypedInformationForm;

		rec.Title = titleTextBox.Text;
		rec.Description = descriptionTextBox.Text;
		rec.Purpose = purposeTextBox.Text;

		//
		// Type of Motivation
		//
		if(typeCombo.GetSelectedValue() is MotivationType)
		{
			// When the selected value is not a MotivationType, the record keeps its earlier Type.
			rec.Type = (MotivationType)typeCombo.GetSelectedValue();
		}

		// Result area is written only when the combo yields a Guid; an empty or free-typed entry
		// keeps the previous ResultAreaId.
		if(resultAreaCombo.GetSelectedValue() is Guid)
		{
			rec.ResultAreaId = (Guid)resultAreaCombo.GetSelectedValue();
		}
		
		// Priority is kept as raw text with no parsing or range check here.
		rec.PriorityText = priorityTextBox.Text;
	}

	// Validate Data
	protected override bool ValidateData()
	{
		// Only the base checks apply, and this override adds none.
		if(!base.ValidateData())
		{
			return false;
		}
		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Returns the text box contents, not the saved Title, so UpdateCaption shows unsaved edits.
	/// Callers typed as MotivationDetailPanel get this string, while base-typed callers do not.
	/// </summary>
	public new string DetailSyncEnabled
	{
		get
		{
			return titleTextBox.Text;
		}							
	}

	#region Component Designer generated code
	/// <summary>
	/// The title and result area sit in a row at y=8, with priority and type in a row at y=40.
	/// fieldsPanel starts at y=72 and holds the description panel (y=8, height 80) and the purpose
	/// panel (y=96, height 96).
	/// </summary>
	private void InitializeComponent()
	{
		titleLabel = new System.Windows.Forms.Label();
		titleTextBox = new System.Windows.Forms.TextBox();
		resultAreaLabel = new System.Windows.Forms.Label();
		resultAreaCombo = new AutoCompleteCombo();
		priorityLabel = new System.Windows.Forms.Label();
		priorityTextBox = new System.Windows.Forms.TextBox();
		typeLabel = new System.Windows.Forms.Label();
		typeCombo = new AutoCompleteCombo();
		fieldsPanel = new System.Windows.Forms.Panel();
		purposePanel = new System.Windows.Forms.Panel();
		purposeTextBox = new MultilineTextEditor();
		purposeLabel = new System.Windows.Forms.Label();
		descriptionPanel = new System.Windows.Forms.Panel();
		descriptionTextBox = new MultilineTextEditor();
		descriptionLabel = new System.Windows.Forms.Label();
		fieldsPanel.SuspendLayout();
		purposePanel.SuspendLayout();
		descriptionPanel.SuspendLayout();
		SuspendLayout();
		// 
		// titleLabel
		// 
		titleLabel.Location = new System.Drawing.Point(8, 8);
		titleLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		titleLabel.Size = new System.Drawing.Size(32, 23);
		StatusBarHelper.SetStatusBarText(titleLabel, StringDecoder.Decode(""));
		titleLabel.TabIndex = 0;
		titleLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
		titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// titleTextBox
		// 
		titleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		titleTextBox.Location = new System.Drawing.Point(56, 8);
		titleTextBox.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
		titleTextBox.Size = new System.Drawing.Size(152, 20);
		StatusBarHelper.SetStatusBarText(titleTextBox, StringDecoder.Decode("ᒽᓒᓝᓕᓎᒉᓘᓏᒉᓝᓑᓎᒉᓠᓒᓜᓑ"));
		titleTextBox.TabIndex = 1;
		titleTextBox.Text = StringDecoder.Decode("");
		// 
		// resultAreaLabel
		// 
		resultAreaLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		resultAreaLabel.Location = new System.Drawing.Point(216, 8);
		resultAreaLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		resultAreaLabel.Size = new System.Drawing.Size(72, 23);
		StatusBarHelper.SetStatusBarText(resultAreaLabel, StringDecoder.Decode(""));
		resultAreaLabel.TabIndex = 2;
		resultAreaLabel.Text = StringDecoder.Decode("ᒏᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒣ");
		resultAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// resultAreaCombo
		// 
		resultAreaCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		resultAreaCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		resultAreaCombo.Location = new System.Drawing.Point(280, 8);
		resultAreaCombo.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒮᓍᓒᓝᓘᓛ");
		StatusBarHelper.SetStatusBarText(resultAreaCombo, StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓠᓒᓜᓑ"));
		resultAreaCombo.TabIndex = 3;
		// 
		// priorityLabel
		// 
		priorityLabel.Location = new System.Drawing.Point(8, 40);
		priorityLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		priorityLabel.Size = new System.Drawing.Size(48, 23);
		StatusBarHelper.SetStatusBarText(priorityLabel, StringDecoder.Decode(""));
		priorityLabel.TabIndex = 4;
		priorityLabel.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓘᓛᓒᓝᓢᒣ");
		priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// priorityTextBox
		// 
		priorityTextBox.Location = new System.Drawing.Point(56, 40);
		priorityTextBox.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
		priorityTextBox.Size = new System.Drawing.Size(64, 20);
		StatusBarHelper.SetStatusBarText(priorityTextBox, StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢᒉᓘᓏᒉᓝᓑᓎᒉᓠᓒᓜᓑᒉᓒᓗᒉᒪᒫᒬᒭᓄᒚᒖᒛᒝᒢᒢᓆᒉᓏᓘᓛᓖᓊᓝ"));
		priorityTextBox.TabIndex = 5;
		priorityTextBox.Text = StringDecoder.Decode("");
		// 
		// typeLabel
		// 
		typeLabel.Location = new System.Drawing.Point(136, 40);
		typeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		typeLabel.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(typeLabel, StringDecoder.Decode(""));
		typeLabel.TabIndex = 6;
		typeLabel.Text = StringDecoder.Decode("ᒽᒏᓢᓙᓎᒣ");
		typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// typeCombo
		// 
		typeCombo.Location = new System.Drawing.Point(176, 40);
		typeCombo.Name = StringDecoder.Decode("ᓖᒶᓘᓝᓒᓟᓊᓝᓒᓘᓗᒽᓢᓙᓎᒮᓍᓒᓝᓘᓛ");
		StatusBarHelper.SetStatusBarText(typeCombo, StringDecoder.Decode("ᒶᓘᓝᓒᓟᓊᓝᓒᓘᓗᒉᓝᓢᓙᓎᒉᓏᓘᓛᒉᓝᓑᓎᒉᓠᓒᓜᓑ"));
		typeCombo.TabIndex = 7;
		// 
		// fieldsPanel
		// 
		fieldsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		fieldsPanel.Controls.Add(purposePanel);
		fieldsPanel.Controls.Add(descriptionPanel);
		fieldsPanel.Location = new System.Drawing.Point(0, 72);
		fieldsPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		fieldsPanel.Size = new System.Drawing.Size(432, 208);
		StatusBarHelper.SetStatusBarText(fieldsPanel, StringDecoder.Decode(""));
		fieldsPanel.TabIndex = 8;
		// 
		// purposePanel
		// 
		purposePanel.Controls.Add(purposeTextBox);
		purposePanel.Controls.Add(purposeLabel);
		purposePanel.Location = new System.Drawing.Point(0, 96);
		purposePanel.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒹᓊᓗᓎᓕ");
		purposePanel.Size = new System.Drawing.Size(432, 96);
		StatusBarHelper.SetStatusBarText(purposePanel, StringDecoder.Decode(""));
		purposePanel.TabIndex = 1;
		// 
		// purposeTextBox
		// 
		purposeTextBox.AcceptsReturn = true;
		purposeTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		purposeTextBox.Location = new System.Drawing.Point(8, 32);
		purposeTextBox.Multiline = true;
		purposeTextBox.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒮᓍᓒᓝᓘᓛ");
		purposeTextBox.Size = new System.Drawing.Size(416, 56);
		StatusBarHelper.SetStatusBarText(purposeTextBox, StringDecoder.Decode("ᒹᓞᓛᓙᓘᓜᓎᒉᓘᓛᒉᓛᓎᓊᓜᓘᓗᒉᓏᓘᓛᒉᓖᓊᓔᓒᓗᓐᒉᓝᓑᓒᓜᒉᓠᓒᓜᓑ"));
		purposeTextBox.TabIndex = 1;
		purposeTextBox.Text = StringDecoder.Decode("");
		// 
		// purposeLabel
		// 
		purposeLabel.Location = new System.Drawing.Point(8, 8);
		purposeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		purposeLabel.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(purposeLabel, StringDecoder.Decode(""));
		purposeLabel.TabIndex = 0;
		purposeLabel.Text = StringDecoder.Decode("ᒏᒹᓞᓛᓙᓘᓜᓎᒣ");
		purposeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// descriptionPanel
		// 
		descriptionPanel.Controls.Add(descriptionTextBox);
		descriptionPanel.Controls.Add(descriptionLabel);
		descriptionPanel.Location = new System.Drawing.Point(0, 8);
		descriptionPanel.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		descriptionPanel.Size = new System.Drawing.Size(432, 80);
		StatusBarHelper.SetStatusBarText(descriptionPanel, StringDecoder.Decode(""));
		descriptionPanel.TabIndex = 0;
		// 
		// descriptionTextBox
		// 
		descriptionTextBox.AcceptsReturn = true;
		descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		descriptionTextBox.Location = new System.Drawing.Point(8, 32);
		descriptionTextBox.Multiline = true;
		descriptionTextBox.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		descriptionTextBox.Size = new System.Drawing.Size(416, 48);
		StatusBarHelper.SetStatusBarText(descriptionTextBox, StringDecoder.Decode("ᒭᓎᓝᓊᓒᓕᓎᓍᒉᓍᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓠᓒᓜᓑ"));
		descriptionTextBox.TabIndex = 1;
		descriptionTextBox.Text = StringDecoder.Decode("");
		// 
		// descriptionLabel
		// 
		descriptionLabel.Location = new System.Drawing.Point(8, 8);
		descriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		descriptionLabel.Size = new System.Drawing.Size(64, 23);
		StatusBarHelper.SetStatusBarText(descriptionLabel, StringDecoder.Decode(""));
		descriptionLabel.TabIndex = 0;
		descriptionLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// MotivationDetailPanel
		// 
		Controls.Add(fieldsPanel);
		Controls.Add(typeCombo);
		Controls.Add(typeLabel);
		Controls.Add(priorityTextBox);
		Controls.Add(priorityLabel);
		Controls.Add(resultAreaCombo);
		Controls.Add(resultAreaLabel);
		Controls.Add(titleTextBox);
		Controls.Add(titleLabel);
		Name = StringDecoder.Decode("ᓀᒲᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		Size = new System.Drawing.Size(432, 280);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		fieldsPanel.ResumeLayout(false);
		purposePanel.ResumeLayout(false);
		descriptionPanel.ResumeLayout(false);
		ResumeLayout(false);
	}
	#endregion
}
