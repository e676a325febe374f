/*
 * Hosts a record grid under a toolbar menu whose convert caption is adapted to the document model.
 * The constructor builds the designer controls, registers the toolbar manager with the base form,
 * then edits that tool's captions. CreateChildView supplies the grid, and Dispose releases the
 * components container that owns the manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

public class ToolbarsHostForm : ViewContainerForm
{
	private IContainer components;
	private UltraToolbarsManager ultraToolbarsManager;
	private UltraToolbarsDockArea leftDockArea;
	private UltraToolbarsDockArea rightDockArea;
	private UltraToolbarsDockArea topDockArea;
	private UltraToolbarsDockArea bottomDockArea;
	private WishGridPage m_recordListView;

	/// <summary>
	/// The toolbar is registered before its caption is edited. The placeholder word in the
	/// Convert to Dream caption and customizer caption is replaced by the model's goal word, as the
	/// main window does for New Dream.
	/// </summary>
	public ToolbarsHostForm( DocumentModel p_recordModel, bool p_showStandardToolbar ) : base( p_recordModel, p_showStandardToolbar )
	{
		InitializeComponent();

		RegisterToolbarsManager( ultraToolbarsManager );
		
		// Tools sharing a key share SharedProps, so changing this root tool's caption also changes
		// its menu instance.
		Infragistics.Win.UltraWinToolbars.ToolBase toolbases = this.ultraToolbarsManager.Tools[ Dalriza.Achieve.Commands.WishActionsConvertToDream.ToString() ];
		toolbases.SharedProps.Caption = toolbases.SharedProps.Caption.Replace( StringDecoder.Decode( "ᒭᓛᓎᓊᓖ" ), p_recordModel.GetGoalWord() );
		toolbases.SharedProps.CustomizerCaption = toolbases.SharedProps.CustomizerCaption.Replace( StringDecoder.Decode( "ᒭᓛᓎᓊᓖ" ), p_recordModel.GetGoalWord() );
	}	

	/// <summary>
	/// Keeps a reference to the grid, which fills the client area left over by the toolbar dock
	/// areas.
	/// </summary>
	protected override ChildViewBase CreateChildView( DocumentModel p_recordModel )
	{
		m_recordListView = new WishGridPage( p_recordModel );
		m_recordListView.Parent  = this;
		m_recordListView.Dock = DockStyle.Fill;
		return m_recordListView;
	}	

	protected override void Dispose( bool disposing )
	{
		// Components are released only on explicit disposal, not on the finalizer path.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Fixed container id 5 for this window kind.
	/// </summary>
	public override object ModelViewContainerId
	{
		get { return (int)DocumentViewContainerId.WishList; }
	}

	/// <summary>
	/// Each convert key gets a menu instance and a root tool in the manager. BeginInit/EndInit and
	/// SuspendLayout hold updates until all settings are applied.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		UltraToolbar mainMenuToolbar = new UltraToolbar( StringDecoder.Decode( "ᒶᓊᓒᓗᒶᓎᓗᓞ" ) );
		PopupMenuTool actionsMenuInToolbar = new PopupMenuTool( StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ" ) );
		PopupMenuTool actionsMenu = new PopupMenuTool( StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ" ) );
		ButtonTool firstConvertInMenu = new ButtonTool( Dalriza.Achieve.Commands.WishActionsConvertToDream.ToString() );
		ButtonTool secondConvertInMenu = new ButtonTool( StringDecoder.Decode( "ᓀᓒᓜᓑᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒰᓘᓊᓕ" ) );
		ButtonTool firstConvert = new ButtonTool( Dalriza.Achieve.Commands.WishActionsConvertToDream.ToString() );
		ButtonTool secondConvert = new ButtonTool( StringDecoder.Decode( "ᓀᓒᓜᓑᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒰᓘᓊᓕ" ) );
		this.ultraToolbarsManager = new UltraToolbarsManager( this.components );
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		((ISupportInitialize) this.ultraToolbarsManager).BeginInit();
		this.SuspendLayout();
		// 
		// ultraToolbarsManager
		// 
		this.ultraToolbarsManager.DockWithinContainer = this;
		this.ultraToolbarsManager.ShowFullMenusDelay = 500;
		mainMenuToolbar.DockedColumn = 0;
		mainMenuToolbar.DockedRow = 0;
		mainMenuToolbar.IsMainMenuBar = true;
		mainMenuToolbar.Text = StringDecoder.Decode( "ᒶᓊᓒᓗᒶᓎᓗᓞ" );
		mainMenuToolbar.Tools.AddRange( new ToolBase[] { actionsMenuInToolbar } );
		this.ultraToolbarsManager.Toolbars.AddRange( new UltraToolbar[] { mainMenuToolbar } );
		actionsMenu.SharedProps.Caption = StringDecoder.Decode( "ᒏᒪᓌᓝᓒᓘᓗᓜ" );
		actionsMenu.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		actionsMenu.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜᒉᒶᓎᓗᓞ" );
		actionsMenu.SharedProps.ShowInCustomizer = false;
		actionsMenu.Tools.AddRange( new ToolBase[] { firstConvertInMenu, secondConvertInMenu } );
		firstConvert.SharedProps.Caption = StringDecoder.Decode( "ᒬᓘᓗᓟᓎᓛᓝᒉᓝᓘᒉᒏᒭᓛᓎᓊᓖᒗᒗᒗ" );
		firstConvert.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		firstConvert.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒬᓘᓗᓟᓎᓛᓝᒉᓝᓘᒉᒭᓛᓎᓊᓖ" );
		firstConvert.SharedProps.MergeOrder = 5;
		secondConvert.SharedProps.Caption = StringDecoder.Decode( "ᒬᓘᓗᓟᓎᓛᓝᒉᓝᓘᒉᒏᒰᓘᓊᓕᒗᒗᒗ" );
		secondConvert.SharedProps.Category = StringDecoder.Decode( "ᒪᓌᓝᓒᓘᓗᓜ" );
		secondConvert.SharedProps.CustomizerCaption = StringDecoder.Decode( "ᒬᓘᓗᓟᓎᓛᓝᒉᓝᓘᒉᒰᓘᓊᓕ" );
		secondConvert.SharedProps.MergeOrder = 5;
		this.ultraToolbarsManager.Tools.AddRange( new ToolBase[] { actionsMenu, firstConvert, secondConvert } );
		// 
		// leftDockArea
		// 
		this.leftDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.leftDockArea.BackColor = SystemColors.Control;
		this.leftDockArea.DockedPosition = DockedPosition.Left;
		this.leftDockArea.ForeColor = SystemColors.ControlText;
		this.leftDockArea.Location = new Point( 0, 22 );
		this.leftDockArea.Name = StringDecoder.Decode( "ᓈᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ" );
		this.leftDockArea.Size = new Size( 0, 241 );
		this.leftDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// rightDockArea
		// 
		this.rightDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.rightDockArea.BackColor = SystemColors.Control;
		this.rightDockArea.DockedPosition = DockedPosition.Right;
		this.rightDockArea.ForeColor = SystemColors.ControlText;
		this.rightDockArea.Location = new Point( 328, 22 );
		this.rightDockArea.Name = StringDecoder.Decode( "ᓈᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ" );
		this.rightDockArea.Size = new Size( 0, 241 );
		this.rightDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// topDockArea
		// 
		this.topDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.topDockArea.BackColor = SystemColors.Control;
		this.topDockArea.DockedPosition = DockedPosition.Top;
		this.topDockArea.ForeColor = SystemColors.ControlText;
		this.topDockArea.Location = new Point( 0, 0 );
		this.topDockArea.Name = StringDecoder.Decode( "ᓈᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ" );
		this.topDockArea.Size = new Size( 328, 22 );
		this.topDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// bottomDockArea
		// 
		this.bottomDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.bottomDockArea.BackColor = SystemColors.Control;
		this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = SystemColors.ControlText;
		this.bottomDockArea.Location = new Point( 0, 263 );
		this.bottomDockArea.Name = StringDecoder.Decode( "ᓈᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ" );
		this.bottomDockArea.Size = new Size( 328, 0 );
		this.bottomDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// form
		// 
		this.AutoScaleBaseSize = new Size( 5, 13 );
		this.ClientSize = new Size( 328, 263 );
		this.Controls.Add( this.leftDockArea );
		this.Controls.Add( this.rightDockArea );
		this.Controls.Add( this.topDockArea );
		this.Controls.Add( this.bottomDockArea );
		this.Name = StringDecoder.Decode( "ᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ" );
		this.Text = StringDecoder.Decode( "ᓀᓒᓜᓑᒉᒵᓒᓜᓝ" );
		((ISupportInitialize) this.ultraToolbarsManager).EndInit();
		this.ResumeLayout( false );
	}
} 
