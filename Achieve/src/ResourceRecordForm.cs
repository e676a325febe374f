/*
 * Shows and edits one Resource record chosen by journal id inside a tabbed, toolbar-equipped
 * document window. The constructor builds a JournalId filter, registers the host database's
 * Resources table with the id, turns on database cloning and then runs the common initialization.
 * Commands go first to a router built once per type and reach the base class only if it declines
 * them. InitializeFormControls adds the standard menus, registers the single edit tab and makes it
 * active, and the caption is rebuilt from the embedded edit control plus a localized string.
 */
using System.ComponentModel;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

using Dalriza.Command;
using Dalriza.Record;
using Dalriza.Achieve.Model;

using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;

/// <summary>
/// Record detail edit form
/// </summary>
public class ResourceRecordForm : DocumentInformationForm
{
	/// <summary>
	/// The type router handles a command first, so its handlers take precedence; the base route is
	/// tried only when the router returns false.
	/// </summary>
	protected override bool RouteFormCommand( CommandInfo aTargetForm, CommandHandleCode aCommandHandleCode, object aTarget )
	{
		bool result = CommandRouter2.Handle( this, aTargetForm, aCommandHandleCode, aTarget );

		if ( !result ) result = base.RouteFormCommand ( aTargetForm, aCommandHandleCode, aTarget );

		return result;
	}

	#region Construction and Initialization
	/// <summary>
	/// Default public constructor
	/// </summary>
	/// <param name="noReadLock">True to not user read lock</param>
	public ResourceRecordForm( DocumentModel aHost, object aJournalId, bool noReadLock ) : base ( aHost, noReadLock)
	{
		//
		// VS .NET Designer
		//
		InitializeComponent();

		// Restricts the detail records to those whose JournalId equals aJournalId.
		RecordSelectCriteria criteria = new RecordSelectCriteria ( true );
		criteria.AddFilter ( "JournalId", RecordFilterOperator.EqualTo, aJournalId );
		DetailRecordCriteria = criteria;

		// The same journal id identifies the main record within the host database's Resources
		// table.
		this.RegisterMainRecordTable ( aHost.Database.Resources, aJournalId );

		RequiresDatabaseClone = true;

		CommonInitialization();
	}

	/// <summary>
	/// A static constructor runs once before the type is first used, so every form instance shares
	/// this one router.
	/// </summary>
	static ResourceRecordForm()
	{
		CommandRouter2 = new AttributeCommandRouter ( typeof(ResourceRecordForm), null, null );
	}
	#endregion // Construction and Initialization

	#region Implementation Overrides
	/// <summary>
	/// Initialize this form's controls
	/// </summary>
	protected override void InitializeFormControls ()
	{
		AddStandardMenus ( false, -1, false );

		// The edit control is the only registered tab, at index 0, and is shown as the active tab.
		RegisterTab ( 0, recordForm );
		SetActiveTab ( recordForm );
		
		base.InitializeFormControls();
	}

	/// <summary>
	/// The localized text stored under key in the program's string table; the key itself where the
	/// table holds none.
	/// </summary>
	private static string LocalizedText( string key )
	{
		// GetString returns null for a key missing from the table, so the key comes back instead;
		// if "TaskForm3896" is missing, the caption ends with that key text.
		string text = new System.Resources.ResourceManager( "Strings", typeof( ResourceRecordForm ).Assembly ).GetString( key );
		return text != null ? text : key;
	}

	/// <summary>
	/// Update the caption to match controller info
	/// </summary>
	protected override void UpdateCaption ()
	{
		string oldCaption = CurrentCaption;
		string textString = string.Empty;

		textString = recordForm.DetailSyncEnabled + LocalizedText( "TaskForm3896" );

		// Text is assigned only when the caption changes, so an unchanged caption does not set the
		// property again.
		if ( oldCaption != textString ) Text = textString;

		base.UpdateCaption ();
	}

	/// <summary>
	/// Updates this document views
	/// </summary>
	protected override void UpdateDocumentViews()
	{
	  // Views are refreshed at model level only when a document is attached; otherwise nothing
	  // happens.
	  if ( Document != null ) Document.UpdateDocumentViews ( null, DocumentChangeLevel.Model );
	}
	#endregion // Implementation Overrides

	#region Implementation Properties
	/// <summary>
	/// Dispose the form and any children they've added
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose( bool disposing )
	{
		// disposing is false on the finalizer path, where managed components must not be touched,
		// so the container is released only on an explicit Dispose.
		if( disposing )
		{
			if(componentContainer != null )  componentContainer.Dispose();			
		}

		base.Dispose( disposing );
	}

	/// <summary>
	/// Return the right toolbars manager
	/// </summary>
	/// <returns></returns>
	protected override UltraToolbarsManager ToolbarsManager
	{ get { return toolbarsMgr;}}

	/// <summary>
	/// Return the right status bar
	/// </summary>
	/// <returns></returns>
	protected override UltraStatusBar StatusBar
	{ get { return statusBarCtl;}}

	/// <summary>
	/// Return the right tabstrip
	/// </summary>
	/// <returns></returns>
	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{ get { return tabStripCtl;} }

	/// <summary>
	/// Returns the integer application form id for this form type
	/// </summary>
	protected override int ApplicationFormId { get { return 150; } }

	/// <summary>
	/// Gets or sets the edited record
	/// </summary>
	protected Resource CurrentRecord { get { return (Resource)Record; } set { Record = value; } }
	#endregion //Implementation Properities

	#region Implementation Fields
	/// <summary>
	/// Shared by all instances; built by the static constructor.
	/// </summary>
	private static AttributeCommandRouter CommandRouter2;
	#endregion // Implementation Fields

	#region Designer code
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer componentContainer;

	/// <summary>
	/// Controls built in InitializeComponent and exposed through the toolbar, status bar and tab
	/// strip property overrides.
	/// </summary>
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsMgr;
	private System.Windows.Forms.Panel contentPanel;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBarCtl;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripCtl;
	private ResourceEditForm recordForm;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPageCtl;

	/// <summary>
	/// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end, so
	/// properties are applied as a batch; controls added later dock first, which lets the dock
	/// areas and status bar claim their edges before the tab strip fills the rest.
	/// </summary>
	private void InitializeComponent()
	{
		this.componentContainer = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
		Infragistics.Win.UltraWinToolbars.UltraToolbar itemsToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("std_ItemsToolbar");
		ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		this.statusBarCtl = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.toolbarsMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.componentContainer);
		this.contentPanel = new System.Windows.Forms.Panel();
		this.recordForm = new ResourceEditForm();
		this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.tabStripCtl = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.tabPageCtl = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsMgr)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripCtl)).BeginInit();
		this.tabStripCtl.SuspendLayout();
		this.tabPageCtl.SuspendLayout();
		this.SuspendLayout();
		// 
		// statusBarCtl
		// 
		this.statusBarCtl.Location = new System.Drawing.Point(0, 388);
		this.statusBarCtl.Name = "m_StatusBar";
		this.statusBarCtl.Size = new System.Drawing.Size(440, 23);
		this.statusBarCtl.TabIndex = 0;
		this.statusBarCtl.Text = "ultraStatusBar1";
		// 
		// toolbarsMgr
		// 
		this.toolbarsMgr.DesignerFlags = 1;
		this.toolbarsMgr.DockWithinContainer = this;
		this.toolbarsMgr.ShowFullMenusDelay = 500;
		mainMenuBar.DockedColumn = 0;
		mainMenuBar.DockedRow = 0;
		mainMenuBar.IsMainMenuBar = true;
		mainMenuBar.Text = "MainMenu";
		itemsToolbar.DockedColumn = 0;
		itemsToolbar.DockedRow = 1;
		itemsToolbar.Text = "Items Toolbar";
		this.toolbarsMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																										 mainMenuBar,
																										 itemsToolbar});
		// 
		// contentPanel
		// 
		this.contentPanel.Cursor = System.Windows.Forms.Cursors.Default;
		this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentPanel.Location = new System.Drawing.Point(0, 42);
		this.contentPanel.Name = "m_baseClientArea";
		this.contentPanel.Size = new System.Drawing.Size(440, 346);
		this.contentPanel.TabIndex = 1;
		// 
		// recordForm
		// 
		((DetailRecordController)this.recordForm).DetailSyncEnabled = true;
		this.recordForm.Dock = System.Windows.Forms.DockStyle.Fill;
		this.recordForm.InformationForm = null;
		this.recordForm.Location = new System.Drawing.Point(0, 0);
		this.recordForm.Name = "m_JournalEditor";
		this.recordForm.Size = new System.Drawing.Size(440, 324);
		this.recordForm.TabIndex = 1;
		// 
		// leftDockArea
		// 
		this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDockArea.Location = new System.Drawing.Point(0, 42);
		this.leftDockArea.Name = "m_LeftDockArea";
		this.leftDockArea.Size = new System.Drawing.Size(0, 346);
		this.leftDockArea.ToolbarsManager = this.toolbarsMgr;
		// 
		// rightDockArea
		// 
		this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDockArea.Location = new System.Drawing.Point(440, 42);
		this.rightDockArea.Name = "m_RightDockArea";
		this.rightDockArea.Size = new System.Drawing.Size(0, 346);
		this.rightDockArea.ToolbarsManager = this.toolbarsMgr;
		// 
		// topDockArea
		// 
		this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDockArea.Location = new System.Drawing.Point(0, 0);
		this.topDockArea.Name = "m_TopDockArea";
		this.topDockArea.Size = new System.Drawing.Size(440, 42);
		this.topDockArea.ToolbarsManager = this.toolbarsMgr;
		// 
		// bottomDockArea
		// 
		this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDockArea.Location = new System.Drawing.Point(0, 388);
		this.bottomDockArea.Name = "m_BottomDockArea";
		this.bottomDockArea.Size = new System.Drawing.Size(440, 0);
		this.bottomDockArea.ToolbarsManager = this.toolbarsMgr;
		// 
		// tabStripCtl
		// 
		this.tabStripCtl.AutoSetFocusOnClick = true;
		this.tabStripCtl.Controls.Add(this.tabPageCtl);
		this.tabStripCtl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStripCtl.Location = new System.Drawing.Point(0, 42);
		this.tabStripCtl.Name = "m_tabStrip";
		this.tabStripCtl.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
		this.tabStripCtl.Size = new System.Drawing.Size(440, 346);
		this.tabStripCtl.TabIndex = 6;
		this.tabStripCtl.Text = "tabStrip1";
		// 
		// tabPageCtl
		// 
		this.tabPageCtl.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.tabPageCtl.Controls.Add(this.recordForm);
		this.tabPageCtl.Key = "JournalEditor";
		this.tabPageCtl.Location = new System.Drawing.Point(0, 22);
		this.tabPageCtl.Name = "m_basicTab";
		this.tabPageCtl.Size = new System.Drawing.Size(440, 324);
		this.tabPageCtl.TabIndex = 0;
		this.tabPageCtl.Text = "Journal";
		// 
		// JournalEditForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(440, 411);
		this.Controls.Add(this.tabStripCtl);
		this.Controls.Add(this.contentPanel);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Controls.Add(this.statusBarCtl);
		this.MinimumSize = new System.Drawing.Size(448, 448);
		this.Name = "JournalEditForm";
		this.Text = "JournalEditForm";
		((System.ComponentModel.ISupportInitialize)(this.toolbarsMgr)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripCtl)).EndInit();
		this.tabStripCtl.ResumeLayout(false);
		this.tabPageCtl.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion // Designer code

	/// <summary>
	/// Task class bound to the owner edit form.
	/// </summary>
	public class RecordFormHandle : DetailRecordController
	{
		/// <summary>
		/// Returns the owner form reference
		/// </summary>
		protected ResourceRecordForm DetailSyncEnabled { get { return (ResourceRecordForm)InformationForm; } }

		/// <summary>
		/// Returns the owner form's record
		/// </summary>
		protected Resource TypedInformationForm { get { return (Resource)DetailSyncEnabled.Record; } }

		/// <summary>
		///  Initializes the object
		/// </summary>
		public RecordFormHandle() {}
	}
}
