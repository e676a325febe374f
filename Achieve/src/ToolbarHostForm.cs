/*
 * Two hosts for data views. ToolbarHostForm is a view container: its designer code builds a
 * toolbar manager with a main menu bar and four dock areas, the constructor registers that manager
 * with the base class, and CreateChildView supplies an AppointmentView that fills the rest of the
 * form. RecordGridForm is a goal information page. On its first load it copies the goal's detail
 * records into a cloned connection, filters them to the current goal and binds them to a grid, and
 * it opens each opened row in an edit dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Dalriza.Common.Layout;

/// <summary> Child form with a main menu toolbar that hosts an appointment view. </summary>
public class ToolbarHostForm : ViewContainerForm
{
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private System.ComponentModel.IContainer components;
	private AppointmentView childView;

	public ToolbarHostForm( DocumentModel app, bool allowed ) : base( app, allowed )
	{
		InitializeComponent();
		// Registers the manager after InitializeComponent, once its toolbars and tools exist.
		this.RegisterToolbarsManager( toolbarsManager );
	}
	
	/// <summary>
	/// Builds the view that fills the form below the toolbar dock areas; the form keeps it as
	/// childView.
	/// </summary>
	protected override ChildViewBase CreateChildView( DocumentModel app )
	{
		this.childView = new AppointmentView( app );
		this.childView.Parent = this;
		this.childView.Dock = DockStyle.Fill;
		return this.childView;
	}
	
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Constants

	/// <summary> ModelViewContainerId. </summary>
	public override object ModelViewContainerId 
	{
		// Every instance returns the same id, the Metrics member cast to int and boxed as object.
		get { return (int)DocumentViewContainerId.Metrics; }
	}
	
	#endregion // Constants
	
	#region Form Designer
	
	/// <summary>
	/// Most tools are created in pairs under equal keys. One instance goes into a menu or toolbar
	/// and the other into the manager's Tools collection, where the shared caption, category and
	/// customizer caption are set. changeOwnerInMenu and changeOwner pair on
	/// MetricActionsChangeOwner in the same way, so the menu entry shows the "Change &amp;Owner..."
	/// caption.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar( StringDecoder.Decode( "ᒶᓊᓒᓗᒶᓎᓗᓞ" ) );
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool( StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ" ) );
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool( StringDecoder.Decode( "ᒶᓎᓝᓛᓒᓌᒪᓌᓝᓒᓘᓗᓜᒪᓍᓍᒽᓛᓊᓌᓔᓒᓗᓐᒮᓗᓝᓛᓢ" ) );
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool( StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ" ) );
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool( StringDecoder.Decode( "ᒶᓎᓝᓛᓒᓌᒪᓌᓝᓒᓘᓗᓜᒪᓍᓍᒽᓛᓊᓌᓔᓒᓗᓐᒮᓗᓝᓛᓢ" ) );
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool( StringDecoder.Decode( "ᒶᓎᓝᓛᓒᓌᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒰᓛᓊᓙᓑ" ) );
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool( StringDecoder.Decode( "ᒶᓎᓝᓛᓒᓌᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒰᓛᓊᓙᓑ" ) );
		Infragistics.Win.UltraWinToolbars.ButtonTool changeOwnerInMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool( Dalriza.Achieve.Commands.MetricActionsChangeOwner.ToString() );
		Infragistics.Win.UltraWinToolbars.ButtonTool changeOwner = new Infragistics.Win.UltraWinToolbars.ButtonTool( Dalriza.Achieve.Commands.MetricActionsChangeOwner.ToString() );
		this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager( this.components );
		this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
		this.SuspendLayout();
		// 
		// toolbarsManager
		// 
		this.toolbarsManager.DesignerFlags = 1;
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.ShowFullMenusDelay = 500;
		ultraToolbar1.DockedColumn = 0;
		ultraToolbar1.DockedRow = 0;
		ultraToolbar1.IsMainMenuBar = true;
		ultraToolbar1.Text = StringDecoder.Decode( "ᒶᓊᓒᓗᒶᓎᓗᓞ" );
		ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        popupMenuTool1});
		this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
        ultraToolbar1});
		buttonTool1.SharedProps.Caption = StringDecoder.Decode( "ᒏᒪᓍᓍᒉᒽᓛᓊᓌᓔᓒᓗᓐᒉᒮᓗᓝᓛᓢᒗᒗᒗ" );
		buttonTool1.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		buttonTool1.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒪᓍᓍᒉᒽᓛᓊᓌᓔᓒᓗᓐᒉᒮᓗᓝᓛᓢ" );
		buttonTool1.SharedProps.MergeOrder = 5;
		popupMenuTool2.SharedProps.Caption = StringDecoder.Decode( "ᒏᒪᓌᓝᓒᓘᓗᓜ" );
		popupMenuTool2.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		popupMenuTool2.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒉᒶᓎᓗᓞ" );
		popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool2,
        changeOwnerInMenu,
        buttonTool3});
		buttonTool4.SharedProps.Caption = StringDecoder.Decode( "ᒏᒿᓒᓎᓠᒉᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒉᒰᓛᓊᓙᓑᒗᒗᒗ" );
		buttonTool4.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		buttonTool4.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒿᓒᓎᓠᒉᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒉᒰᓛᓊᓙᓑ" );
		changeOwner.SharedProps.Caption = "Change &Owner...";
		changeOwner.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		changeOwner.SharedProps.CustomizerCaption = "Change Owner";
		this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool1,
        popupMenuTool2,
        buttonTool4,
        changeOwner});
		// 
		// leftDockArea
		// 
		this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDockArea.Location = new System.Drawing.Point( 0, 49 );
		this.leftDockArea.Name = StringDecoder.Decode( "ᓈᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ" );
		this.leftDockArea.Size = new System.Drawing.Size( 0, 214 );
		this.leftDockArea.ToolbarsManager = this.toolbarsManager;
		// 
		// rightDockArea
		// 
		this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDockArea.Location = new System.Drawing.Point( 328, 49 );
		this.rightDockArea.Name = StringDecoder.Decode( "ᓈᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ" );
		this.rightDockArea.Size = new System.Drawing.Size( 0, 214 );
		this.rightDockArea.ToolbarsManager = this.toolbarsManager;
		// 
		// topDockArea
		// 
		this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDockArea.Location = new System.Drawing.Point( 0, 0 );
		this.topDockArea.Name = StringDecoder.Decode( "ᓈᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ" );
		this.topDockArea.Size = new System.Drawing.Size( 328, 49 );
		this.topDockArea.ToolbarsManager = this.toolbarsManager;
		// 
		// bottomDockArea
		// 
		this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDockArea.Location = new System.Drawing.Point( 0, 263 );
		this.bottomDockArea.Name = StringDecoder.Decode( "ᓈᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ" );
		this.bottomDockArea.Size = new System.Drawing.Size( 328, 0 );
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
		// 
		// ToolbarHostForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
		this.ClientSize = new System.Drawing.Size( 328, 263 );
		this.Controls.Add( this.leftDockArea );
		this.Controls.Add( this.rightDockArea );
		this.Controls.Add( this.topDockArea );
		this.Controls.Add( this.bottomDockArea );
		this.Name = StringDecoder.Decode( "ᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ" );
		this.Text = StringDecoder.Decode( "ᒽᓛᓊᓌᓔᓒᓗᓐᒘᒶᓎᓝᓛᓒᓌᓜ" );
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
		this.ResumeLayout( false );
	}
	
	#endregion // Form Designer
	
}

/// <summary>
/// Edit form for one goal: lists the records whose goal id matches the current record and opens
/// each in an edit dialog.
/// </summary>
public class RecordGridForm : GoalMainForm.GoalInformation
{
	private System.Windows.Forms.Panel outerPanel;
	private System.Windows.Forms.Panel gridPanel;
	private RecordGrid recordGrid;
	private System.ComponentModel.IContainer components;
	private Springer springerLayout;
	private BeliefRecordCollection recordSource;

	/// <summary>
	/// The Springer is set up after InitializeComponent because it lays gridPanel out, with weight
	/// 2 and horizontal orientation, inside outerPanel, and both panels exist only once
	/// InitializeComponent has run.
	/// </summary>
	public RecordGridForm() : base()
	{
		this.InitializeComponent();
		
		this.springerLayout = new Springer( this.components );
		this.springerLayout.Orientation = SpringerOrientation.Horizontal;
		this.springerLayout.ContainerControl = this.outerPanel;
		this.springerLayout.AddControl( this.gridPanel, 2d );
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		
		this.RegisterRecordGrid( recordGrid );
	}

	protected override void LoadData( bool initial )
	{
		base.LoadData( initial );
		
		// Loading runs only on the first call; later calls leave the copied table and the grid's
		// source as they are.
		if ( initial )
		{
			// Copies the rows chosen by DetailRecordSelectCriteria from the document's Beliefs
			// table into the cloned connection. The grid's collection is built over that copy, so
			// grid edits change the copy, which is then registered with the base form.
			ClonedDatabaseConnection().Beliefs.LoadRecords( CurrentDocument().GetDatabase().Beliefs, DetailRecordSelectCriteria() );
			RegisterRecordTable( ClonedDatabaseConnection().Beliefs );
			this.recordSource = new BeliefRecordCollection( ClonedDatabaseConnection(), DetailRecordSelectCriteria() );
			// Limits the grid to records of the goal being edited; run before LoadRecords so the
			// grid never shows other goals.
			this.recordSource.FilterOnGoalId( CurrentRecordId );
			recordGrid.SetDataSource( this.recordSource );
			recordGrid.ApplyGridLayout( CurrentDocument().GetGridLayout( 530L ) );
		}
	}

	protected override void SaveData()
	{
		base.SaveData();
		
		// Pushes pending cell edits from the grid after the base form has saved.
		this.recordGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		if ( !base.ValidateData() )
			return false;
			
		return true;
	}

	protected override void OnGridRowOpen( RecordGrid gridControl, UltraGridRow gridRow )
	{
		// Rows opened in any grid other than recordGrid are ignored here.
		if( gridControl == recordGrid )
		{
			// A null result means the row maps to no record, and nothing opens.
			GoalRecordView record = ( GoalRecordView )recordGrid.GetRecord( gridRow );
			if( record != null )
			{
				using ( IssueEditForm dialog = new IssueEditForm() )
				{
					dialog.LoadIssue( record );
					// Changes are written back only on OK; cancelling leaves the record untouched,
					// and the dialog is disposed either way.
					if ( DialogResult.OK == AppInfo.ShowDialog( dialog, null ))
					{
						dialog.SaveIssue( record );
						// Redraws the grid so it shows the values the dialog just saved.
						recordGrid.Refresh();
					}
				}
			}
		}
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		this.outerPanel = new System.Windows.Forms.Panel();
		this.gridPanel = new System.Windows.Forms.Panel();
		this.recordGrid = new RecordGrid();
		this.outerPanel.SuspendLayout();
		this.gridPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// outerPanel
		// 
		this.outerPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
		this.outerPanel.Controls.Add( this.gridPanel );
		this.outerPanel.Location = new System.Drawing.Point( 0, 8 );
		this.outerPanel.Name = StringDecoder.Decode( "ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ" );
		this.outerPanel.Size = new System.Drawing.Size( 568, 256 );
		StatusBarHelper.SetStatusBarText( this.outerPanel, "" );
		this.outerPanel.TabIndex = 0;
		// 
		// gridPanel
		// 
		this.gridPanel.Controls.Add( this.recordGrid );
		this.gridPanel.Location = new System.Drawing.Point( 0, 8 );
		this.gridPanel.Name = StringDecoder.Decode( "ᓖᒮᓖᓙᓘᓠᓎᓛᓒᓗᓐᒫᓎᓕᓒᓎᓏᓜᒹᓊᓗᓎᓕ" );
		this.gridPanel.Size = new System.Drawing.Size( 568, 216 );
		StatusBarHelper.SetStatusBarText( this.gridPanel, "" );
		this.gridPanel.TabIndex = 0;
		// 
		// recordGrid
		// 
		this.recordGrid.Anchor =
			((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right;
		this.recordGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.recordGrid.SetHintText( StringDecoder.Decode( "ᒮᓖᓙᓘᓠᓎᓛᓒᓗᓐᒉᒫᓎᓕᓒᓎᓏᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓋᓎᓕᓒᓎᓏᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ" ) );
		this.recordGrid.Location = new System.Drawing.Point( 8, 8 );
		this.recordGrid.Name = StringDecoder.Decode( "ᓖᒮᓖᓙᓘᓠᓎᓛᓒᓗᓐᒫᓎᓕᓒᓎᓏᓜᒰᓛᓒᓍ" );
		this.recordGrid.SetCaption( StringDecoder.Decode( "ᒮᓖᓙᓘᓠᓎᓛᓒᓗᓐᒉᒫᓎᓕᓒᓎᓏᓜ" ) );
		this.recordGrid.SetAllowSort( true );
		this.recordGrid.SetShowRecordNumbers( true );
		this.recordGrid.Size = new System.Drawing.Size( 552, 200 );
		StatusBarHelper.SetStatusBarText( this.recordGrid, StringDecoder.Decode( "ᒻᓎᓊᓜᓘᓗᓜᒉᓠᓑᓢᒉᓢᓘᓞᒉᓋᓎᓕᓒᓎᓟᓎᒉᓢᓘᓞᒉᓌᓊᓗᒉᓊᓌᓑᓒᓎᓟᓎᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ" ) );
		this.recordGrid.TabIndex = 0;
		this.recordGrid.Text = StringDecoder.Decode( "ᒮᓖᓙᓘᓠᓎᓛᓒᓗᓐᒉᒫᓎᓕᓒᓎᓏᓜ" );
		// 
		// RecordGridForm
		// 
		this.Controls.Add( this.outerPanel );
		this.Name = StringDecoder.Decode( "ᒰᒲᒫᓎᓕᓒᓎᓏᓜᒹᓊᓐᓎ" );
		this.Size = new System.Drawing.Size( 568, 272 );
		StatusBarHelper.SetStatusBarText( this, "" );
		this.outerPanel.ResumeLayout( false );
		this.gridPanel.ResumeLayout( false );
		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).EndInit();
		this.ResumeLayout( false );
	}
}
