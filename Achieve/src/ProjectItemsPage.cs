/*
 * Lists the current project's issues in a grid and lets each one be edited in a dialog.
 * InitializeControls registers the grid first. The first LoadData then copies the issues into the
 * cloned connection, registers that table, builds an IssueCollection filtered on the project id
 * and binds it. SaveData commits pending grid edits after the base save, and opening a row goes
 * through OnGridRowOpen.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

#region ProjectItemsPage

public partial class ProjectItemsPage : ProjectRecordForm.FormAccessor
{
	#region Constructor.  Initialize form and database stuff

	public ProjectItemsPage()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls ();

		// The grid is registered once, before the first LoadData call.
		RegisterRecordGrid(projectItemsGrid);
	}

	#endregion

	#region Process data

	protected override void LoadData(bool initialLoad)
	{
		base.LoadData (initialLoad);

		// Later loads skip this block, so the grid keeps the collection built on the first load,
		// along with any edits made to it.
		if (initialLoad)
		{
			// As on the schedule page, the project's issues are copied into the cloned connection
			// only on the first load, and the grid edits them there.
			ClonedDatabaseConnection().ProjectIssues.LoadRecords(CurrentDocument().GetDatabase().ProjectIssues, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().ProjectIssues);
			projectItemSource = new IssueCollection(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			projectItemSource.FilterOnProjectId (CurrentRecordId());
			projectItemsGrid.SetDataSource (projectItemSource);
			projectItemsGrid.ApplyGridLayout (CurrentDocument().GetGridLayout(3080L));
		}
	}

	protected override void SaveData()
	{
		base.SaveData ();
		// Grid edits are committed only after the base save has run.
		projectItemsGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		return base.ValidateData ();
	}

	protected override void OnGridRowOpen(RecordGrid grid, UltraGridRow row)
	{
		if (grid == projectItemsGrid)
		{
			// An issue is only edited through the dialog. Changes are applied only on OK, and the
			// grid is then refreshed to show them.
			IssueRecord2 issue = (IssueRecord2)projectItemsGrid.GetRecord(row);
			if (issue != null)
			{
				// The using block disposes the editor whether or not OK was chosen.
				using (ItemEditorForm editor = new ItemEditorForm())
				{
					editor.PopulateFields(issue);
					if (AppInfo.ShowDialog(editor, null) == DialogResult.OK)
					{
						editor.ApplyToItem(issue);
						projectItemsGrid.Refresh();
					}
				}
			}
		}
	}

	#endregion

	#region CLeanup

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (projectItemsComponents != null)
			{
				projectItemsComponents.Dispose();
			}
		}
		base.Dispose (disposing);
	}

	#region Windows Form Designer generated code

	private RecordGrid projectItemsGrid;
	private IssueCollection projectItemSource;
	private System.ComponentModel.Container projectItemsComponents = null;

	private void InitializeComponent()
	{
		this.projectItemsGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.projectItemsGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// projectItemsGrid
		// 
		this.projectItemsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right;
		this.projectItemsGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.projectItemsGrid.SetHintText(StringDecoder.Decode("ᒲᓜᓜᓞᓎᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓒᓜᓜᓞᓎᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.projectItemsGrid.Location = new System.Drawing.Point(8, 8);
		this.projectItemsGrid.Name = StringDecoder.Decode("ᓖᒲᓜᓜᓞᓎᓜᒰᓛᓒᓍ");
		this.projectItemsGrid.SetCaption(StringDecoder.Decode("ᒲᓜᓜᓞᓎᓜ"));
		this.projectItemsGrid.SetAllowSort(true);
		this.projectItemsGrid.SetShowRecordNumbers(true);
		this.projectItemsGrid.Size = new System.Drawing.Size(552, 256);
		StatusBarHelper.SetStatusBarText(this.projectItemsGrid, StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍᒉᓕᓒᓜᓝᒉᓘᓏᒉᓙᓛᓘᓓᓎᓌᓝᒉᓒᓜᓜᓞᓎᓜᒉᓊᓗᓍᒉᓝᓑᓎᓒᓛᒉᓛᓎᓜᓘᓕᓞᓝᓒᓘᓗ"));
		this.projectItemsGrid.TabIndex = 0;
		this.projectItemsGrid.Text = StringDecoder.Decode("ᒲᓜᓜᓞᓎᓜ");
		// 
		// ProjectItemsPage
		// 
		this.Controls.Add(this.projectItemsGrid);
		this.Name = StringDecoder.Decode("ᒹᒲᒲᓜᓜᓞᓎᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.projectItemsGrid)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion
	#endregion
}
#endregion
