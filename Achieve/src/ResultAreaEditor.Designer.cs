using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The controls of the weekly planner's focus-area page (the designer half of ResultAreaEditor):
/// the result area's name, description and mission statement, the focus-area check box, and the
/// grids of the area's goals and projects.
/// </summary>
public partial class ResultAreaEditor
{
	private IContainer components;
	private Dalriza.Common.Layout.Springer m_managerResultAreaEdit;
	private Dalriza.Common.Layout.Springer m_managerFormLayout;

	private Panel pageClientArea;
	private Panel textPanelResultAreaData;
	private Panel panelDescription;
	private Panel panelButtons;
	private Panel contentsGoals;
	private Label titleLabel;
	private TextBox editTitle;
	private Label descriptionLabel;
	private TextBox editDescription;
	private Label missionStatementLabel;
	private TextBox editMissionStatement;
	private CheckBox checkSubset;
	private CheckBox checkBeginning;
	private RecordGrid gridGoals;
	private RecordGrid m_gridResultAreaSubLinks;

	private ResultArea m_currentResultArea;
	private PrincipleList m_childrenFilter;
	private ProjectCollection m_subResultAreaLinksFilter;

	private void InitializeForm()
	{
		this.components = new Container();
		this.pageClientArea = new Panel();
		this.textPanelResultAreaData = new Panel();
		this.panelDescription = new Panel();
		this.panelButtons = new Panel();
		this.contentsGoals = new Panel();
		this.titleLabel = new Label();
		this.editTitle = new TextBox();
		this.descriptionLabel = new Label();
		this.editDescription = new TextBox();
		this.missionStatementLabel = new Label();
		this.editMissionStatement = new TextBox();
		this.checkSubset = new CheckBox();
		this.checkBeginning = new CheckBox();
		this.gridGoals = new RecordGrid();
		this.m_gridResultAreaSubLinks = new RecordGrid();
		this.pageClientArea.SuspendLayout();
		this.textPanelResultAreaData.SuspendLayout();
		this.panelDescription.SuspendLayout();
		this.panelButtons.SuspendLayout();
		this.contentsGoals.SuspendLayout();
		this.SuspendLayout();
		// 
		// titleLabel / editTitle (the area's name, shown only)
		// 
		this.titleLabel.Location = new Point(8, 8);
		this.titleLabel.Size = new Size(112, 20);
		this.titleLabel.Text = "Result area:";
		this.editTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.editTitle.Location = new Point(128, 8);
		this.editTitle.ReadOnly = true;
		this.editTitle.Size = new Size(520, 21);
		this.editTitle.TabIndex = 0;
		// 
		// descriptionLabel / editDescription (shown only)
		// 
		this.descriptionLabel.Location = new Point(8, 36);
		this.descriptionLabel.Size = new Size(112, 20);
		this.descriptionLabel.Text = "Description:";
		this.editDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.editDescription.Location = new Point(128, 36);
		this.editDescription.Multiline = true;
		this.editDescription.ReadOnly = true;
		this.editDescription.ScrollBars = ScrollBars.Vertical;
		this.editDescription.Size = new Size(520, 40);
		this.editDescription.TabIndex = 1;
		// 
		// missionStatementLabel / editMissionStatement (edited; written on leave and on save)
		// 
		this.missionStatementLabel.Location = new Point(8, 84);
		this.missionStatementLabel.Size = new Size(112, 20);
		this.missionStatementLabel.Text = "&Mission statement:";
		this.editMissionStatement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.editMissionStatement.Location = new Point(128, 84);
		this.editMissionStatement.Multiline = true;
		this.editMissionStatement.ScrollBars = ScrollBars.Vertical;
		this.editMissionStatement.Size = new Size(520, 40);
		this.editMissionStatement.TabIndex = 2;
		this.editMissionStatement.Leave += new EventHandler(this.editMissionStatement_Leave);
		// 
		// panelDescription
		// 
		this.panelDescription.Controls.Add(this.titleLabel);
		this.panelDescription.Controls.Add(this.editTitle);
		this.panelDescription.Controls.Add(this.descriptionLabel);
		this.panelDescription.Controls.Add(this.editDescription);
		this.panelDescription.Controls.Add(this.missionStatementLabel);
		this.panelDescription.Controls.Add(this.editMissionStatement);
		this.panelDescription.Size = new Size(656, 132);
		this.panelDescription.TabIndex = 0;
		// 
		// checkSubset (the area is a focus area of the planned week)
		// 
		this.checkSubset.Location = new Point(128, 4);
		this.checkSubset.Size = new Size(360, 20);
		this.checkSubset.TabIndex = 0;
		this.checkSubset.Text = "&Focus on this area in the planned week";
		this.checkSubset.CheckedChanged += new EventHandler(this.checkSubset_CheckedChanged);
		// 
		// checkBeginning (registered by the page; no code reads it)
		// 
		this.checkBeginning.Location = new Point(128, 28);
		this.checkBeginning.Size = new Size(360, 20);
		this.checkBeginning.TabIndex = 1;
		this.checkBeginning.Visible = false;
		// 
		// panelButtons
		// 
		this.panelButtons.Controls.Add(this.checkSubset);
		this.panelButtons.Controls.Add(this.checkBeginning);
		this.panelButtons.Size = new Size(656, 52);
		this.panelButtons.TabIndex = 1;
		// 
		// textPanelResultAreaData
		// 
		this.textPanelResultAreaData.Controls.Add(this.panelDescription);
		this.textPanelResultAreaData.Controls.Add(this.panelButtons);
		this.textPanelResultAreaData.Size = new Size(656, 184);
		this.textPanelResultAreaData.TabIndex = 0;
		// 
		// gridGoals (the area's goals) and m_gridResultAreaSubLinks (its projects)
		// 
		this.gridGoals.Dock = DockStyle.Fill;
		this.gridGoals.TabIndex = 0;
		this.m_gridResultAreaSubLinks.Dock = DockStyle.Bottom;
		this.m_gridResultAreaSubLinks.Size = new Size(656, 120);
		this.m_gridResultAreaSubLinks.TabIndex = 1;
		// 
		// contentsGoals
		// 
		this.contentsGoals.Controls.Add(this.gridGoals);
		this.contentsGoals.Controls.Add(this.m_gridResultAreaSubLinks);
		this.contentsGoals.Size = new Size(656, 240);
		this.contentsGoals.TabIndex = 1;
		// 
		// pageClientArea
		// 
		this.pageClientArea.Controls.Add(this.textPanelResultAreaData);
		this.pageClientArea.Controls.Add(this.contentsGoals);
		this.pageClientArea.Dock = DockStyle.Fill;
		this.pageClientArea.TabIndex = 0;
		// 
		// ResultAreaEditor
		// 
		this.Controls.Add(this.pageClientArea);
		this.Name = "ResultAreaEditor";
		this.Size = new Size(656, 424);
		this.contentsGoals.ResumeLayout(false);
		this.panelButtons.ResumeLayout(false);
		this.panelDescription.ResumeLayout(false);
		this.textPanelResultAreaData.ResumeLayout(false);
		this.pageClientArea.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
