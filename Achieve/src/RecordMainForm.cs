/*
 * Lays out a main form with a toolbars manager, four dock areas around the content, a status bar,
 * and a tab strip whose one page holds a TeamRoleEditor filling that page. TeamRoleEditor is a
 * record page for a TeamRoleRecord. LoadData copies the record's title, description, ideal
 * candidate, candidates and filled flag into its text boxes and check box, and SaveData copies
 * them back. Both call the base class first.
 */
using System.Collections.Generic;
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
using System;

partial class RecordMainForm {
  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenuBar");
    ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
    this.MasterStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
    this.MasterToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
    this.CenterPanel = new System.Windows.Forms.Panel();
    this.Tab1UltraGridWrapper = new TeamRoleEditor();
    this.LeftDockPanel = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.RightDockPanel = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
    this.MyTabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
    this.Tab1TabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
    ((System.ComponentModel.ISupportInitialize)(this.MasterToolbarsManager)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.MyTabStrip)).BeginInit();
    this.MyTabStrip.SuspendLayout();
    this.Tab1TabPage.SuspendLayout();
    this.SuspendLayout();
    // 
    // MasterStatusBar
    // 
    this.MasterStatusBar.Location = new System.Drawing.Point(0, 388);
    this.MasterStatusBar.Name = "MasterStatusBar";
    this.MasterStatusBar.Size = new System.Drawing.Size(608, 23);
    this.MasterStatusBar.TabIndex = 0;
    this.MasterStatusBar.Text = "Master Status Bar";
    // 
    // MasterToolbarsManager
    // 
    this.MasterToolbarsManager.DesignerFlags = 1;
    this.MasterToolbarsManager.DockWithinContainer = this;
    this.MasterToolbarsManager.ShowFullMenusDelay = 500;
    ultraToolbar1.DockedColumn = 0;
    ultraToolbar1.DockedRow = 0;
    ultraToolbar1.IsMainMenuBar = true;
    ultraToolbar1.Text = "MainMenuBar";
    this.MasterToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
          ultraToolbar1});
    // 
    // CenterPanel
    // 
    this.CenterPanel.Cursor = System.Windows.Forms.Cursors.Default;
    this.CenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.CenterPanel.Location = new System.Drawing.Point(0, 18);
    this.CenterPanel.Name = "CenterPanel";
    this.CenterPanel.Size = new System.Drawing.Size(608, 370);
    this.CenterPanel.TabIndex = 1;
    // 
    // Tab1UltraGridWrapper
    // 
    ((DetailRecordController)this.Tab1UltraGridWrapper).DetailSyncEnabled = true;
    this.Tab1UltraGridWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
    this.Tab1UltraGridWrapper.InformationForm = null;
    this.Tab1UltraGridWrapper.Location = new System.Drawing.Point(0, 0);
    this.Tab1UltraGridWrapper.Name = "Tab1UltraGridWrapper";
    this.Tab1UltraGridWrapper.Size = new System.Drawing.Size(608, 348);
    this.Tab1UltraGridWrapper.TabIndex = 1;
    // 
    // LeftDockPanel
    // 
    this.LeftDockPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.LeftDockPanel.BackColor = System.Drawing.SystemColors.Control;
    this.LeftDockPanel.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
    this.LeftDockPanel.ForeColor = System.Drawing.SystemColors.ControlText;
    this.LeftDockPanel.Location = new System.Drawing.Point(0, 18);
    this.LeftDockPanel.Name = "LeftDockPanel";
    this.LeftDockPanel.Size = new System.Drawing.Size(0, 370);
    this.LeftDockPanel.ToolbarsManager = this.MasterToolbarsManager;
    // 
    // RightDockPanel
    // 
    this.RightDockPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.RightDockPanel.BackColor = System.Drawing.SystemColors.Control;
    this.RightDockPanel.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
    this.RightDockPanel.ForeColor = System.Drawing.SystemColors.ControlText;
    this.RightDockPanel.Location = new System.Drawing.Point(608, 18);
    this.RightDockPanel.Name = "RightDockPanel";
    this.RightDockPanel.Size = new System.Drawing.Size(0, 370);
    this.RightDockPanel.ToolbarsManager = this.MasterToolbarsManager;
    // 
    // topDockArea
    // 
    this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
    this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.topDockArea.Location = new System.Drawing.Point(0, 0);
    this.topDockArea.Name = "TopDockPanel";
    this.topDockArea.Size = new System.Drawing.Size(608, 18);
    this.topDockArea.ToolbarsManager = this.MasterToolbarsManager;
    // 
    // bottomDockArea
    // 
    this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
    this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
    this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
    this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
    this.bottomDockArea.Location = new System.Drawing.Point(0, 388);
    this.bottomDockArea.Name = "BottomDockPanel";
    this.bottomDockArea.Size = new System.Drawing.Size(608, 0);
    this.bottomDockArea.ToolbarsManager = this.MasterToolbarsManager;
    // 
    // MyTabStrip
    // 
    this.MyTabStrip.AutoSetFocusOnClick = true;
    this.MyTabStrip.Controls.Add(this.Tab1TabPage);
    this.MyTabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
    this.MyTabStrip.Location = new System.Drawing.Point(0, 18);
    this.MyTabStrip.Name = "MyTabStrip";
    this.MyTabStrip.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
    this.MyTabStrip.Size = new System.Drawing.Size(608, 370);
    this.MyTabStrip.TabIndex = 0;
    // 
    // Tab1TabPage
    // 
    this.Tab1TabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
    this.Tab1TabPage.Controls.Add(this.Tab1UltraGridWrapper);
    this.Tab1TabPage.Key = "Tab1UltraGridWrapper";
    this.Tab1TabPage.Location = new System.Drawing.Point(0, 22);
    this.Tab1TabPage.Name = "Tab1TabPage";
    this.Tab1TabPage.Size = new System.Drawing.Size(608, 348);
    this.Tab1TabPage.TabIndex = 0;
    this.Tab1TabPage.Text = "Tab 1";
    // 
    // RecordMainForm
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.ClientSize = new System.Drawing.Size(608, 411);
    this.Controls.Add(this.MyTabStrip);
    this.Controls.Add(this.CenterPanel);
    this.Controls.Add(this.LeftDockPanel);
    this.Controls.Add(this.RightDockPanel);
    this.Controls.Add(this.topDockArea);
    this.Controls.Add(this.bottomDockArea);
    this.Controls.Add(this.MasterStatusBar);
    this.MinimumSize = new System.Drawing.Size(544, 344);
    this.Name = "VendorsList";
    this.Text = "VendorList";
    ((System.ComponentModel.ISupportInitialize)(this.MasterToolbarsManager)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.MyTabStrip)).EndInit();
    this.MyTabStrip.ResumeLayout(false);
    this.Tab1TabPage.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  #endregion

  /// <summary>
  /// Disposed in Dispose(bool) when disposing; it holds MasterToolbarsManager, created with it as
  /// container.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private Infragistics.Win.UltraWinStatusBar.UltraStatusBar MasterStatusBar;
  /// <summary>
  /// Returned by ToolbarsManager; each dock area points at it, so its menus and toolbars dock in
  /// those areas.
  /// </summary>
  private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager MasterToolbarsManager;
  private System.Windows.Forms.Panel CenterPanel;
  /// <summary>
  /// Referenced by name in RegisterTab, SetActiveTab and UpdateCaption; the tab page key
  /// "Tab1UltraGridWrapper" matches this field name.
  /// </summary>
  private TeamRoleEditor Tab1UltraGridWrapper;
  /// <summary>
  /// The left and right dock areas start zero wide and get their width only from toolbars the
  /// manager docks there. The top area is 18 high for the main menu bar, so the content below
  /// starts at y 18.
  /// </summary>
  private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea LeftDockPanel;
  private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea RightDockPanel;
  private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
  private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
  private ActiproSoftware.UIStudio.TabStrip.TabStrip MyTabStrip;
  private ActiproSoftware.UIStudio.TabStrip.TabStripPage Tab1TabPage;
}

/// <summary>
/// Page of the team role information form (id 160): the role's title, description, ideal
/// candidate, candidates and whether it is filled.
/// </summary>
public class TeamRoleEditor : RecordMainForm.FormRecordAccessor
{
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.TextBox titleTextBox;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.TextBox descriptionTextBox;
	private System.Windows.Forms.Label idealCandidateLabel;
	private System.Windows.Forms.TextBox idealCandidateTextBox;
	private System.Windows.Forms.Label candidatesLabel;
	private System.Windows.Forms.TextBox candidatesTextBox;
	private System.Windows.Forms.CheckBox filledCheckBox;

	public TeamRoleEditor()
	{
		InitializeComponent();
	}

	protected override void LoadData(bool setOldValues)
	{
		// setOldValues goes only to the base call; the field copy below runs the same way whether
		// it is true or false.
		base.LoadData(setOldValues);

		// The record is read into a local on each load and save, so the page uses whatever
		// TypedInformationForm returns at that moment.
		TeamRoleRecord role = TypedInformationForm;
		titleTextBox.Text = role.Title;
		descriptionTextBox.Text = role.Description;
		idealCandidateTextBox.Text = role.IdealCandidate;
		candidatesTextBox.Text = role.Candidates;
		filledCheckBox.Checked = role.IsFilled;
	}

	protected override void SaveData()
	{
		// Every control is written back unconditionally, so an emptied text box stores an empty
		// string and the check box always overwrites IsFilled.
		base.SaveData();

		TeamRoleRecord role = TypedInformationForm;
		role.Title = titleTextBox.Text;
		role.Description = descriptionTextBox.Text;
		role.IdealCandidate = idealCandidateTextBox.Text;
		role.Candidates = candidatesTextBox.Text;
		role.IsFilled = filledCheckBox.Checked;
	}

	/// <summary>
	/// The title entered on this page (the form's caption).
	/// </summary>
	public new string DetailSyncEnabled
	{
		// Reads the live text box, so unsaved edits show here. It hides the inherited member of
		// the same name, so setting the inherited flag needs a cast to DetailRecordController, as
		// the layout code does.
		get { return titleTextBox.Text; }
	}

	/// <summary>
	/// The text boxes anchor left and right so they widen with the page, while the labels keep a
	/// fixed 100-pixel column at x 8.
	/// </summary>
	private void InitializeComponent()
	{
		this.titleLabel = new System.Windows.Forms.Label();
		this.titleTextBox = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.descriptionTextBox = new System.Windows.Forms.TextBox();
		this.idealCandidateLabel = new System.Windows.Forms.Label();
		this.idealCandidateTextBox = new System.Windows.Forms.TextBox();
		this.candidatesLabel = new System.Windows.Forms.Label();
		this.candidatesTextBox = new System.Windows.Forms.TextBox();
		this.filledCheckBox = new System.Windows.Forms.CheckBox();
		this.SuspendLayout();
		this.titleLabel.Location = new System.Drawing.Point(8, 11);
		this.titleLabel.Size = new System.Drawing.Size(100, 16);
		this.titleLabel.Text = "Title:";
		this.titleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.titleTextBox.Location = new System.Drawing.Point(112, 8);
		this.titleTextBox.Size = new System.Drawing.Size(480, 20);
		this.titleTextBox.TabIndex = 0;
		this.descriptionLabel.Location = new System.Drawing.Point(8, 39);
		this.descriptionLabel.Size = new System.Drawing.Size(100, 16);
		this.descriptionLabel.Text = "Description:";
		this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.descriptionTextBox.Location = new System.Drawing.Point(112, 36);
		this.descriptionTextBox.Multiline = true;
		this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
		this.descriptionTextBox.Size = new System.Drawing.Size(480, 80);
		this.descriptionTextBox.TabIndex = 1;
		this.idealCandidateLabel.Location = new System.Drawing.Point(8, 127);
		this.idealCandidateLabel.Size = new System.Drawing.Size(100, 16);
		this.idealCandidateLabel.Text = "Ideal candidate:";
		this.idealCandidateTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.idealCandidateTextBox.Location = new System.Drawing.Point(112, 124);
		this.idealCandidateTextBox.Multiline = true;
		this.idealCandidateTextBox.Size = new System.Drawing.Size(480, 60);
		this.idealCandidateTextBox.TabIndex = 2;
		this.candidatesLabel.Location = new System.Drawing.Point(8, 195);
		this.candidatesLabel.Size = new System.Drawing.Size(100, 16);
		this.candidatesLabel.Text = "Candidates:";
		this.candidatesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.candidatesTextBox.Location = new System.Drawing.Point(112, 192);
		this.candidatesTextBox.Multiline = true;
		this.candidatesTextBox.Size = new System.Drawing.Size(480, 60);
		this.candidatesTextBox.TabIndex = 3;
		this.filledCheckBox.Location = new System.Drawing.Point(112, 260);
		this.filledCheckBox.Size = new System.Drawing.Size(200, 20);
		this.filledCheckBox.TabIndex = 4;
		this.filledCheckBox.Text = "Filled";
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.titleTextBox);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.descriptionTextBox);
		this.Controls.Add(this.idealCandidateLabel);
		this.Controls.Add(this.idealCandidateTextBox);
		this.Controls.Add(this.candidatesLabel);
		this.Controls.Add(this.candidatesTextBox);
		this.Controls.Add(this.filledCheckBox);
		this.Size = new System.Drawing.Size(600, 300);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
