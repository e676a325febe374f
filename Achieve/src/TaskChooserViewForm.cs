/*
 * Hosts a task chooser child view above a bottom docked pane that holds a project tree, with a
 * main menu bar and a hidden context-menu toolbar driven by an UltraToolbarsManager.
 * CreateChildView builds the chooser and stores it in taskChooserView. The toolbar handler,
 * activation focus and tree refresh all read that field and null-check it. After building the
 * layout, the constructor adds an Options command to the actions popup and subscribes to the
 * chooser's active-entry changes. Each change rebuilds or clears the tree from the chooser's
 * current entry.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class TaskChooserViewForm : ViewContainerForm
{
	/// <summary>
	/// Reports this container to the model as the TaskChooser member of DocumentViewContainerId,
	/// boxed as an int.
	/// </summary>
	public override object ModelViewContainerId
	{
		get
		{
			return (int)DocumentViewContainerId.TaskChooser;
		}
	}

	public TaskChooserViewForm(DocumentModel documentModel, bool flag) : base(documentModel, flag)
	{
		this.InitializeComponent();
		// Must follow InitializeComponent, which creates toolbarsManager; called earlier it would
		// register null.
		RegisterToolbarsManager(this.toolbarsManager);
		// Actions > Options... opens the chooser's options.
		ButtonTool optionsTool = new ButtonTool(TaskChooserOptionsKey);
		optionsTool.SharedProps.Caption = "&Options...";
		optionsTool.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		this.toolbarsManager.Tools.Add(optionsTool);
		((PopupMenuTool)this.toolbarsManager.Tools[StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ")]).Tools.AddTool(TaskChooserOptionsKey).InstanceProps.IsFirstInGroup = true;
		this.toolbarsManager.ToolClick += new ToolClickEventHandler(this.OnToolClick);
		// The tree follows the selection only if this handler is attached, which needs the child
		// view to exist here.
		if (this.taskChooserView != null)
		{
			this.taskChooserView.AddActiveEntryChanged(new EventHandler(this.OnActiveEntryChanged));
		}
	}

	private const string TaskChooserOptionsKey = "TaskChooserOptions";

	/// <summary>
	/// Reacts only to the Options tool and does nothing if the chooser view was never created.
	/// </summary>
	private void OnToolClick(object sender, ToolClickEventArgs e)
	{
		if (e.Tool.Key == TaskChooserOptionsKey && this.taskChooserView != null)
		{
			this.taskChooserView.ShowOptions();
		}
	}

	protected override ChildViewBase CreateChildView(DocumentModel documentModel)
	{
		this.taskChooserView = new TaskChooserView(documentModel);
		this.taskChooserView.Parent = this;
		this.taskChooserView.Dock = DockStyle.Fill;
		// The front control docks last, so the Fill view takes only the space left by the toolbars
		// and the bottom tree pane.
		this.taskChooserView.BringToFront();
		return this.taskChooserView;
	}

	protected override void OnActivated(EventArgs eventArgs)
	{
		base.OnActivated(eventArgs);
		// Skipped when focus is already inside the chooser, so reactivation does not move focus
		// off the chooser's inner control.
		if (this.taskChooserView != null && !this.taskChooserView.ContainsFocus)
		{
			this.taskChooserView.Focus();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// components owns toolbarsManager and dockManager, so disposing it releases both.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// BeginInit on both managers and SuspendLayout on the containers defer layout until every
	/// tool, pane and dock area is configured. The matching EndInit and ResumeLayout calls at the
	/// end must stay paired with them.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		UltraToolbar ultraToolbar = new UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		PopupMenuTool popupMenuTool = new PopupMenuTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒶᓊᓒᓗᒶᓎᓗᓞ"));
		PopupMenuTool popupMenuTool2 = new PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		UltraToolbar ultraToolbar2 = new UltraToolbar(StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ"));
		PopupMenuTool popupMenuTool3 = new PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		ButtonTool buttonTool = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
		ButtonTool buttonTool2 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒬᓘᓖᓙᓕᓎᓝᓎ"));
		PopupMenuTool popupMenuTool4 = new PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		ButtonTool buttonTool3 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒽᓊᓜᓔᓜ"));
		ButtonTool buttonTool4 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
		ButtonTool buttonTool5 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒬᓘᓖᓙᓕᓎᓝᓎ"));
		ButtonTool buttonTool6 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
		PopupMenuTool popupMenuTool5 = new PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		ButtonTool buttonTool7 = new ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
		ButtonTool buttonTool8 = new ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
		ButtonTool buttonTool9 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒽᓊᓜᓔᓜ"));
		ButtonTool buttonTool10 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
		PopupMenuTool popupMenuTool6 = new PopupMenuTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒶᓊᓒᓗᒶᓎᓗᓞ"));
		ButtonTool buttonTool11 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᓃᓘᓘᓖᒽᓘᒫᓛᓊᓗᓌᓑ"));
		ButtonTool buttonTool12 = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᓃᓘᓘᓖᒽᓘᒫᓛᓊᓗᓌᓑ"));
		DockAreaPane dockAreaPane = new DockAreaPane(DockedLocation.DockedBottom, new Guid(StringDecoder.Decode("ᓊᒝᒢᒢᒝᓌᓏᓎᒖᓌᓏᒢᒝᒖᒝᒙᓍᒚᒖᓋᒟᓏᓍᒖᒡᒢᓎᒜᓍᓏᒛᓎᓏᒛᓍᒜ")));
		DockableControlPane dockableControlPane = new DockableControlPane(new Guid(StringDecoder.Decode("ᒜᒚᓍᒛᒜᓏᓋᓏᒖᓊᒝᒢᓊᒖᒝᒙᒢᒛᒖᒡᓎᓊᒠᒖᒜᓋᒛᒢᒜᒠᒙᒚᒚᒠᓌᓋ")), new Guid(StringDecoder.Decode("ᒙᒙᒙᒙᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙ")), -1, new Guid(StringDecoder.Decode("ᓊᒝᒢᒢᒝᓌᓏᓎᒖᓌᓏᒢᒝᒖᒝᒙᓍᒚᒖᓋᒟᓏᓍᒖᒡᒢᓎᒜᓍᓏᒛᓎᓏᒛᓍᒜ")), -1);
		this.projectTreeView = new ProjectTreeView();
		this.toolbarsManager = new UltraToolbarsManager(this.components);
		this.workspacePanel = new Panel();
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		this.dockManager = new UltraDockManager(this.components);
		this.unpinnedTabAreaLeft = new UnpinnedTabArea();
		this.unpinnedTabAreaRight = new UnpinnedTabArea();
		this.unpinnedTabAreaTop = new UnpinnedTabArea();
		this.unpinnedTabAreaBottom = new UnpinnedTabArea();
		this.autoHideControl = new AutoHideControl();
		this.dockableWindow = new DockableWindow();
		this.windowDockingArea = new WindowDockingArea();
		((ISupportInitialize)this.toolbarsManager).BeginInit();
		((ISupportInitialize)this.dockManager).BeginInit();
		this.dockableWindow.SuspendLayout();
		this.windowDockingArea.SuspendLayout();
		base.SuspendLayout();
		this.projectTreeView.Location = new Point(0, 18);
		this.projectTreeView.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒽᓛᓎᓎ");
		this.projectTreeView.Size = new Size(920, 101);
		this.projectTreeView.TabIndex = 0;
		this.projectTreeView.TabStop = false;
		this.toolbarsManager.DesignerFlags = 1;
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.DockWithinContainerBaseType = typeof(ViewContainerForm);
		this.toolbarsManager.ShowFullMenusDelay = 500;
		ultraToolbar.DockedColumn = 0;
		ultraToolbar.DockedRow = 0;
		ultraToolbar.IsMainMenuBar = true;
		ultraToolbar.NonInheritedTools.AddRange(new ToolBase[]
		{
			popupMenuTool,
			popupMenuTool2
		});
		ultraToolbar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		ultraToolbar2.DockedColumn = 0;
		ultraToolbar2.DockedRow = 1;
		ultraToolbar2.NonInheritedTools.AddRange(new ToolBase[]
		{
			popupMenuTool3
		});
		ultraToolbar2.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ");
		ultraToolbar2.Visible = false;
		this.toolbarsManager.Toolbars.AddRange(new UltraToolbar[]
		{
			ultraToolbar,
			ultraToolbar2
		});
		buttonTool.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒏᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜᒗᒗᒗ");
		buttonTool.SharedProps.Category = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛ");
		buttonTool.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛᒉᒻᓎᓌᓘᓛᓍᒉᓀᓘᓛᓔᒉᒮᓡᓙᓎᓗᓜᓎᓜ");
		buttonTool2.SharedProps.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᒗᒗᒗ");
		buttonTool2.SharedProps.Category = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛ");
		buttonTool2.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛᒉᒬᓘᓖᓙᓕᓎᓝᓎ");
		buttonTool2.SharedProps.MergeOrder = 1;
		popupMenuTool4.SharedProps.Caption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool4.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool4.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool4.Tools.AddRange(new ToolBase[]
		{
			buttonTool3,
			buttonTool4,
			buttonTool5,
			buttonTool6
		});
		popupMenuTool5.SharedProps.Caption = StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		popupMenuTool5.SharedProps.ShowInCustomizer = false;
		popupMenuTool5.Tools.AddRange(new ToolBase[]
		{
			buttonTool7
		});
		buttonTool8.SharedProps.Caption = StringDecoder.Decode("ᒏᒼᓌᓑᓎᓍᓞᓕᓎᒉᒫᓕᓘᓌᓔᒗᒗᒗ");
		buttonTool8.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		buttonTool8.SharedProps.MergeOrder = 1;
		buttonTool8.SharedProps.ShowInCustomizer = false;
		buttonTool9.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒽᓊᓜᓔᒗᒗᒗ");
		buttonTool9.SharedProps.Category = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛ");
		buttonTool9.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔ");
		buttonTool10.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒮᓖᓊᓒᓕᒗᒗᒗ");
		buttonTool10.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		buttonTool10.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒮᓖᓊᓒᓕ");
		buttonTool10.SharedProps.MergeOrder = 1;
		popupMenuTool6.SharedProps.Caption = StringDecoder.Decode("ᒏᒸᓞᓝᓕᓒᓗᓎ");
		popupMenuTool6.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
		popupMenuTool6.Tools.AddRange(new ToolBase[]
		{
			buttonTool11
		});
		buttonTool12.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒽᓘᒉᒏᒫᓛᓊᓗᓌᓑᒗᒗᒗ");
		buttonTool12.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
		buttonTool12.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒽᓘᒉᒫᓛᓊᓗᓌᓑ");
		this.toolbarsManager.Tools.AddRange(new ToolBase[]
		{
			buttonTool,
			buttonTool2,
			popupMenuTool4,
			popupMenuTool5,
			buttonTool8,
			buttonTool9,
			buttonTool10,
			popupMenuTool6,
			buttonTool12
		});
		this.workspacePanel.Cursor = Cursors.Default;
		this.workspacePanel.Dock = DockStyle.Fill;
		this.workspacePanel.Location = new Point(0, 51);
		this.workspacePanel.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		this.workspacePanel.Size = new Size(920, 115);
		this.workspacePanel.TabIndex = 0;
		this.leftDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.leftDockArea.BackColor = SystemColors.Control;
		this.leftDockArea.DockedPosition = DockedPosition.Left;
		this.leftDockArea.ForeColor = SystemColors.ControlText;
		this.leftDockArea.Location = new Point(0, 51);
		this.leftDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.leftDockArea.Size = new Size(0, 239);
		this.leftDockArea.ToolbarsManager = this.toolbarsManager;
		this.rightDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.rightDockArea.BackColor = SystemColors.Control;
		this.rightDockArea.DockedPosition = DockedPosition.Right;
		this.rightDockArea.ForeColor = SystemColors.ControlText;
		this.rightDockArea.Location = new Point(920, 51);
		this.rightDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.rightDockArea.Size = new Size(0, 239);
		this.rightDockArea.ToolbarsManager = this.toolbarsManager;
		this.topDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.topDockArea.BackColor = SystemColors.Control;
		this.topDockArea.DockedPosition = DockedPosition.Top;
		this.topDockArea.ForeColor = SystemColors.ControlText;
		this.topDockArea.Location = new Point(0, 0);
		this.topDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.topDockArea.Size = new Size(920, 51);
		this.topDockArea.ToolbarsManager = this.toolbarsManager;
		this.bottomDockArea.AccessibleRole = AccessibleRole.Grouping;
		this.bottomDockArea.BackColor = SystemColors.Control;
		this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = SystemColors.ControlText;
		this.bottomDockArea.Location = new Point(0, 290);
		this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.bottomDockArea.Size = new Size(920, 0);
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
		dockableControlPane.Control = this.projectTreeView;
		dockableControlPane.OriginalControlBounds = new Rectangle(32, 40, 144, 224);
		dockableControlPane.Size = new Size(100, 100);
		dockableControlPane.Text = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓜ");
		dockAreaPane.Panes.AddRange(new DockablePaneBase[]
		{
			dockableControlPane
		});
		dockAreaPane.Size = new Size(920, 119);
		this.dockManager.DockAreas.AddRange(new DockAreaPane[]
		{
			dockAreaPane
		});
		this.dockManager.HostControl = this;
		this.unpinnedTabAreaLeft.Dock = DockStyle.Left;
		this.unpinnedTabAreaLeft.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.unpinnedTabAreaLeft.Location = new Point(0, 51);
		this.unpinnedTabAreaLeft.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒵᓎᓏᓝ");
		this.unpinnedTabAreaLeft.Owner = this.dockManager;
		this.unpinnedTabAreaLeft.Size = new Size(0, 239);
		this.unpinnedTabAreaLeft.TabIndex = 5;
		this.unpinnedTabAreaRight.Dock = DockStyle.Right;
		this.unpinnedTabAreaRight.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.unpinnedTabAreaRight.Location = new Point(920, 51);
		this.unpinnedTabAreaRight.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒻᓒᓐᓑᓝ");
		this.unpinnedTabAreaRight.Owner = this.dockManager;
		this.unpinnedTabAreaRight.Size = new Size(0, 239);
		this.unpinnedTabAreaRight.TabIndex = 6;
		this.unpinnedTabAreaTop.Dock = DockStyle.Top;
		this.unpinnedTabAreaTop.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.unpinnedTabAreaTop.Location = new Point(0, 51);
		this.unpinnedTabAreaTop.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒽᓘᓙ");
		this.unpinnedTabAreaTop.Owner = this.dockManager;
		this.unpinnedTabAreaTop.Size = new Size(920, 0);
		this.unpinnedTabAreaTop.TabIndex = 7;
		this.unpinnedTabAreaBottom.Dock = DockStyle.Bottom;
		this.unpinnedTabAreaBottom.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.unpinnedTabAreaBottom.Location = new Point(0, 290);
		this.unpinnedTabAreaBottom.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒫᓘᓝᓝᓘᓖ");
		this.unpinnedTabAreaBottom.Owner = this.dockManager;
		this.unpinnedTabAreaBottom.Size = new Size(920, 0);
		this.unpinnedTabAreaBottom.TabIndex = 8;
		this.autoHideControl.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.autoHideControl.Location = new Point(0, 0);
		this.autoHideControl.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒪᓞᓝᓘᒱᓒᓍᓎᒬᓘᓗᓝᓛᓘᓕ");
		this.autoHideControl.Owner = this.dockManager;
		this.autoHideControl.TabIndex = 9;
		this.dockableWindow.Controls.Add(this.projectTreeView);
		this.dockableWindow.Location = new Point(0, 5);
		this.dockableWindow.Name = StringDecoder.Decode("ᓍᓘᓌᓔᓊᓋᓕᓎᓀᓒᓗᓍᓘᓠᒚ");
		this.dockableWindow.Owner = this.dockManager;
		this.dockableWindow.Size = new Size(920, 119);
		this.dockableWindow.TabIndex = 20;
		this.windowDockingArea.Controls.Add(this.dockableWindow);
		this.windowDockingArea.Dock = DockStyle.Bottom;
		this.windowDockingArea.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.windowDockingArea.Location = new Point(0, 166);
		this.windowDockingArea.Name = StringDecoder.Decode("ᓠᓒᓗᓍᓘᓠᒭᓘᓌᓔᓒᓗᓐᒪᓛᓎᓊᒛ");
		this.windowDockingArea.Owner = this.dockManager;
		this.windowDockingArea.Size = new Size(920, 124);
		this.windowDockingArea.TabIndex = 15;
		base.AutoScaleBaseSize = new Size(5, 13);
		base.ClientSize = new Size(920, 290);
		base.Controls.Add(this.autoHideControl);
		base.Controls.Add(this.workspacePanel);
		base.Controls.Add(this.windowDockingArea);
		base.Controls.Add(this.unpinnedTabAreaTop);
		base.Controls.Add(this.unpinnedTabAreaBottom);
		base.Controls.Add(this.unpinnedTabAreaLeft);
		base.Controls.Add(this.unpinnedTabAreaRight);
		base.Controls.Add(this.leftDockArea);
		base.Controls.Add(this.rightDockArea);
		base.Controls.Add(this.topDockArea);
		base.Controls.Add(this.bottomDockArea);
		base.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
		this.Text = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛ");
		((ISupportInitialize)this.toolbarsManager).EndInit();
		((ISupportInitialize)this.dockManager).EndInit();
		this.dockableWindow.ResumeLayout(false);
		this.windowDockingArea.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Rebuilds the tree from the chooser's current entry. With no entry the tree is cleared, so it
	/// never keeps showing the previous selection.
	/// </summary>
	private void OnActiveEntryChanged(object sender, EventArgs e)
	{
		if (this.projectTreeView != null && this.taskChooserView != null)
		{
			TaskChooserEntry entry = this.taskChooserView.GetCurrentEntry();
			if (entry != null)
			{
				// The tree receives both the entry and the hierarchy that the chooser's current
				// filter state returns for it, so filter state and selection together decide what
				// is shown.
				this.projectTreeView.PopulateTree(entry, this.taskChooserView.GetFilterState().GetEntryHierarchy(entry));
			}
			else
			{
				this.projectTreeView.ClearTree();
			}
		}
	}

	private Container components;

	/// <summary>
	/// Assigned only in CreateChildView, so it stays null until that override runs.
	/// </summary>
	private TaskChooserView taskChooserView;

	private ProjectTreeView projectTreeView;

	private UltraToolbarsManager toolbarsManager;

	private Panel workspacePanel;

	private UltraToolbarsDockArea leftDockArea;

	private UltraToolbarsDockArea rightDockArea;

	private UltraToolbarsDockArea topDockArea;

	private UltraToolbarsDockArea bottomDockArea;

	private UltraDockManager dockManager;

	private UnpinnedTabArea unpinnedTabAreaLeft;

	private UnpinnedTabArea unpinnedTabAreaRight;

	private UnpinnedTabArea unpinnedTabAreaTop;

	private UnpinnedTabArea unpinnedTabAreaBottom;

	private AutoHideControl autoHideControl;

	private DockableWindow dockableWindow;

	private WindowDockingArea windowDockingArea;
}
