/*
 * Edits the current project's goal record, with its baseline and limiting-factor text, and lists
 * the obstacle records tied to that goal in an editable grid. LoadData fills the text boxes and,
 * when asked, loads and filters the obstacles. SaveData writes the text and the grid edits back. A
 * vertical Springer shares the panel's height among the two text sections and the grid in a 1:1:3
 * ratio.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

public class BaselineRecordsPanel : GoalMainForm.GoalInformation
{
	/// <summary>
	/// The Springer is built after InitializeComponent because it needs the panels created there;
	/// with weights 1, 1 and 3 the grid receives three fifths of the space it shares out.
	/// </summary>
	public BaselineRecordsPanel()
	{
		InitializeComponent();
		
		_Springer = new Dalriza.Common.Layout.Springer(components);
		_Springer.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		_Springer.ContainerControl = outerPanel;
		_Springer.AddControl(baselinePanel, 1d);
		_Springer.AddControl(limitingFactorPanel, 1d);
		_Springer.AddControl(actionPlanGridPanel, 3d);
	}
	
	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid(actionPlanGrid);
	}
	
	/// <summary>
	/// GetOrCreateGoalRecord(true) means a goal record exists before its fields are read. Obstacles
	/// are copied from the document database into the cloned connection and registered before the
	/// list is built, then filtered to CurrentRecordId before the grid binds to it.
	/// </summary>
	protected override void LoadData(bool loadRecords)
	{
		base.LoadData(loadRecords);
		// Fill baseline and barrier.
		ProjectEntity project = TypedInformationForm;
		ProjectRecord goal = project.GetOrCreateGoalRecord(true);
		
		// Fill the text boxes.
		baselineText.Text = goal.Baseline;
		limitingFactorText.Text = goal.LimitingFactor;

		// Load the ActionPlan data items
		if(loadRecords)
		{
			// Load the database tables into our local record objects
			ClonedDatabaseConnection().Obstacles.LoadRecords(CurrentDocument().GetDatabase().Obstacles, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().Obstacles);

			planRecords = new ObstacleList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			planRecords.FilterOnGoalId(CurrentRecordId);
			actionPlanGrid.SetDataSource(planRecords);
			
			// Load data into the data grid.
			actionPlanGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(500L));
		}
	}

	/// <summary>
	/// Text is taken from the controls as they stand, and UpdateData pushes pending grid edits into
	/// the bound records.
	/// </summary>
	protected override void SaveData()
	{
		base.SaveData();
		
		ProjectRecord goal = TypedInformationForm.GetOrCreateGoalRecord(true);

		goal.Baseline = baselineText.Text;
		goal.LimitingFactor = limitingFactorText.Text;
		actionPlanGrid.UpdateData();

	}

	protected override bool ValidateData()
	{
		if(!base.ValidateData()) return false;
		
		return true;
	}

	/// <summary>
	/// Opens only records from the obstacle grid; the dialog's edits reach the record, and the grid
	/// refreshes, only when the dialog returns OK.
	/// </summary>
	protected override void OnGridRowOpen(RecordGrid grid, UltraGridRow row)
	{
		if (grid == actionPlanGrid)
		{
			
			ObstacleRollup bc = (ObstacleRollup)actionPlanGrid.GetRecord(row);
			if (bc!=null)
			{
				using (GoalEditDialog f = new GoalEditDialog())
				{
					f.ShowItem(bc);
					if(AppInfo.ShowDialog(f, null)==DialogResult.OK)
					{
						f.ApplyItem(bc);
						actionPlanGrid.Refresh();
					}
				}
			}
		}
		
	}

	

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.outerPanel = new System.Windows.Forms.Panel();
		this.limitingFactorPanel = new System.Windows.Forms.Panel();
		this.limitingFactorText = new MultilineTextEditor();
		this.limitingFactorLabel = new System.Windows.Forms.Label();
		this.baselinePanel = new System.Windows.Forms.Panel();
		this.baselineText = new MultilineTextEditor();
		this.baselineLabel = new System.Windows.Forms.Label();
		this.actionPlanGridPanel = new System.Windows.Forms.Panel();
		this.actionPlanGrid = new RecordGrid();
		this.outerPanel.SuspendLayout();
		this.limitingFactorPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.limitingFactorText)).BeginInit();
		this.baselinePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.baselineText)).BeginInit();
		this.actionPlanGridPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.actionPlanGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// outerPanel
		// 
		this.outerPanel.Controls.Add(this.limitingFactorPanel);
		this.outerPanel.Controls.Add(this.baselinePanel);
		this.outerPanel.Controls.Add(this.actionPlanGridPanel);
		this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.outerPanel.Location = new System.Drawing.Point(0, 0);
		this.outerPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.outerPanel.Size = new System.Drawing.Size(512, 296);
		StatusBarHelper.SetStatusBarText(this.outerPanel, "");
		this.outerPanel.TabIndex = 0;
		// 
		// limitingFactorPanel
		// 
		this.limitingFactorPanel.Controls.Add(this.limitingFactorText);
		this.limitingFactorPanel.Controls.Add(this.limitingFactorLabel);
		this.limitingFactorPanel.Location = new System.Drawing.Point(0, 80);
		this.limitingFactorPanel.Name = StringDecoder.Decode("ᓖᒵᓒᓖᓒᓝᓒᓗᓐᒯᓊᓌᓝᓘᓛᒹᓊᓗᓎᓕ");
		this.limitingFactorPanel.Size = new System.Drawing.Size(512, 56);
		StatusBarHelper.SetStatusBarText(this.limitingFactorPanel, "");
		this.limitingFactorPanel.TabIndex = 1;
		// 
		// limitingFactorText
		// 
		this.limitingFactorText.AcceptsReturn = true;
		this.limitingFactorText.AlwaysInEditMode = true;
		this.limitingFactorText.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.limitingFactorText.Location = new System.Drawing.Point(8, 24);
		this.limitingFactorText.Multiline = true;
		this.limitingFactorText.Name = StringDecoder.Decode("ᓖᒵᓒᓖᓒᓝᓒᓗᓐᒯᓊᓌᓝᓘᓛᒮᓍᓒᓝᓘᓛ");
		this.limitingFactorText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.limitingFactorText.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.limitingFactorText.Size = new System.Drawing.Size(496, 24);
		StatusBarHelper.SetStatusBarText(this.limitingFactorText, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓝᓑᓎᒉᓕᓒᓖᓒᓝᓒᓗᓐᒉᓏᓊᓌᓝᓘᓛᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕᒉ"));
		this.limitingFactorText.TabIndex = 1;
		// 
		// limitingFactorLabel
		// 
		this.limitingFactorLabel.Location = new System.Drawing.Point(8, 8);
		this.limitingFactorLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		StatusBarHelper.SetStatusBarText(this.limitingFactorLabel, "");
		this.limitingFactorLabel.TabIndex = 0;
		this.limitingFactorLabel.Text = StringDecoder.Decode("ᒏᒵᓒᓖᓒᓝᓒᓗᓐᒉᒯᓊᓌᓝᓘᓛᒣ");
		// 
		// baselinePanel
		// 
		this.baselinePanel.Controls.Add(this.baselineText);
		this.baselinePanel.Controls.Add(this.baselineLabel);
		this.baselinePanel.Location = new System.Drawing.Point(0, 8);
		this.baselinePanel.Name = StringDecoder.Decode("ᓖᒫᓊᓜᓎᓕᓒᓗᓎᒹᓊᓗᓎᓕ");
		this.baselinePanel.Size = new System.Drawing.Size(512, 56);
		StatusBarHelper.SetStatusBarText(this.baselinePanel, "");
		this.baselinePanel.TabIndex = 0;
		// 
		// baselineText
		// 
		this.baselineText.AcceptsReturn = true;
		this.baselineText.AlwaysInEditMode = true;
		this.baselineText.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.baselineText.Location = new System.Drawing.Point(8, 24);
		this.baselineText.Multiline = true;
		this.baselineText.Name = StringDecoder.Decode("ᓖᒫᓊᓜᓎᓕᓒᓗᓎᒮᓍᓒᓝᓘᓛ");
		this.baselineText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.baselineText.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.baselineText.Size = new System.Drawing.Size(496, 24);
		StatusBarHelper.SetStatusBarText(this.baselineText, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓝᓑᓎᒉᓌᓞᓛᓛᓎᓗᓝᒉᓜᓝᓊᓛᓝᓒᓗᓐᒉᓙᓘᓒᓗᓝᒉᓘᓛᒉᓋᓊᓜᓎᓕᓒᓗᓎᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.baselineText.TabIndex = 1;
		// 
		// baselineLabel
		// 
		this.baselineLabel.Location = new System.Drawing.Point(8, 8);
		this.baselineLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.baselineLabel.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.baselineLabel, "");
		this.baselineLabel.TabIndex = 0;
		this.baselineLabel.Text = StringDecoder.Decode("ᒏᒫᓊᓜᓎᓕᓒᓗᓎᒣ");
		// 
		// actionPlanGridPanel
		// 
		this.actionPlanGridPanel.Controls.Add(this.actionPlanGrid);
		this.actionPlanGridPanel.Location = new System.Drawing.Point(0, 200);
		this.actionPlanGridPanel.Name = StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒹᓊᓗᓎᓕ");
		this.actionPlanGridPanel.Size = new System.Drawing.Size(512, 80);
		StatusBarHelper.SetStatusBarText(this.actionPlanGridPanel, "");
		this.actionPlanGridPanel.TabIndex = 2;   
		// 
		// actionPlanGrid
		// 
		this.actionPlanGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.actionPlanGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.actionPlanGrid.SetHintText(StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᒸᓋᓜᓝᓊᓌᓕᓎᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.actionPlanGrid.Location = new System.Drawing.Point(8, 0);
		this.actionPlanGrid.Name = StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒰᓛᓒᓍ");
		this.actionPlanGrid.SetCaption(StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᓜ"));
		this.actionPlanGrid.SetAutoSizing(true);
		this.actionPlanGrid.SetEditable(true);
		this.actionPlanGrid.Size = new System.Drawing.Size(496, 72);
		StatusBarHelper.SetStatusBarText(this.actionPlanGrid, StringDecoder.Decode("ᒵᓒᓜᓝᒉᓘᓏᒉᓘᓋᓜᓝᓊᓌᓕᓎᓜᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.actionPlanGrid.TabIndex = 0;
		this.actionPlanGrid.Text = StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᓜ");
		// 
		// BaselineRecordsPanel
		// 
		this.Controls.Add(this.outerPanel);
		this.Name = StringDecoder.Decode("ᒰᒲᒸᓋᓜᓝᓊᓌᓕᓎᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(512, 296);
		StatusBarHelper.SetStatusBarText(this, "");
		this.outerPanel.ResumeLayout(false);
		this.limitingFactorPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.limitingFactorText)).EndInit();
		this.baselinePanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.baselineText)).EndInit();
		this.actionPlanGridPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.actionPlanGrid)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	
	#region Member variables

	private System.ComponentModel.Container components;
	private Dalriza.Common.Layout.Springer _Springer;
	/// <summary>
	/// Filtered obstacle list bound to actionPlanGrid, replaced on each record load.
	/// </summary>
	private ObstacleList planRecords;
	private System.Windows.Forms.Panel outerPanel;
	private System.Windows.Forms.Panel limitingFactorPanel;
	private MultilineTextEditor limitingFactorText;
	private System.Windows.Forms.Label limitingFactorLabel;
	private System.Windows.Forms.Panel baselinePanel;
	private MultilineTextEditor baselineText;
	private System.Windows.Forms.Label baselineLabel;
	private System.Windows.Forms.Panel actionPlanGridPanel;
	private RecordGrid actionPlanGrid;

	#endregion

}
