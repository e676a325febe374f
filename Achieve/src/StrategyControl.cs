/*
 * Edits a strategy's text and its list of goal actions in one form page. LoadData fills the text
 * box each time and, on a full load, copies matching goal actions into a cloned database
 * connection and binds the grid to a list filtered to the current record. SaveData writes the text
 * back and flushes the grid, and opening a grid row edits that action in a dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win ;
using Infragistics.Win.UltraWinGrid;

public class StrategyControl : GoalMainForm.GoalInformation
{
	public StrategyControl() : base()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		// The grid is registered after the base controls are set up.
		RegisterRecordGrid( m_gridTasks );
	}

	protected override void LoadData( bool bLoad )
	{
		base.LoadData(bLoad);

		// The strategy text is reloaded on every LoadData call, not only when bLoad is true.
        m_tbStrategy.Text = TypedInformationForm.Strategy;

		// Matching projects are copied into the cloned connection, so grid edits work on the
		// clone. The grid is bound to a collection filtered to the current goal's id.
		if(bLoad)
		{
			ClonedDatabaseConnection().GoalActions.LoadRecords(CurrentDocument().GetDatabase().GoalActions, DetailRecordSelectCriteria()); 
			//Add the table to the current session
			RegisterRecordTable(ClonedDatabaseConnection().GoalActions);
			// The list uses the same detail criteria that loaded the clone, so it sees exactly the
			// copied actions.
			m_drvTask = new GoalActionList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());

			//Set the goal filter
			m_drvTask.FilterOnGoalId(CurrentRecordId);

			//Register to the grid
			m_gridTasks.SetDataSource(m_drvTask);
			// The saved layout is applied after the data source is set, so it acts on the bound
			// columns.
			m_gridTasks.ApplyGridLayout(CurrentDocument().GetGridLayout(520L));
		}
	}

	protected override void SaveData()
	{
		// The base save runs first. Then the strategy text is written to the record and the grid
		// pushes its pending rows.
		base.SaveData();
        TypedInformationForm.Strategy = m_tbStrategy.Text;
		m_gridTasks.UpdateData();
	}


	/// <summary>
	/// No checks are added here, so the result is whatever the base validation returns.
	/// </summary>
	protected override bool ValidateData()
	{
		if(!base.ValidateData())
			return false;

		return true;
	}

	protected override void OnGridRowOpen(RecordGrid sender,UltraGridRow row)
	{
        // Only rows from m_gridTasks open the dialog. Row changes are applied and the grid is
        // refreshed only on OK, and the dialog is disposed on every path.
        if (sender == m_gridTasks)
        {

            // A row with no record behind it yields null and opens nothing.
            GoalActionRecord goalTask = (GoalActionRecord)m_gridTasks.GetRecord(row);
            if (goalTask != null)
            {
                using (GTETaskEditDlg oFrm = new GTETaskEditDlg())
                {
                    oFrm.LoadFromTaskWrapper(goalTask);
                    if (AppInfo.ShowDialog(oFrm, null) == DialogResult.OK)
                    {
                        oFrm.UpdateToTaskWrapper(goalTask);
                        m_gridTasks.Refresh();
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

	#region Visual Studio Designer Code
	private void InitializeComponent()
	{
		this.m_gridTasks = new RecordGrid();
		this.m_lbStrategy = new System.Windows.Forms.Label();
		this.m_tbStrategy = new MultilineTextEditor();
		((System.ComponentModel.ISupportInitialize)(this.m_gridTasks)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbStrategy)).BeginInit();
		this.SuspendLayout();
		// 
		// m_gridTasks
		// 
		this.m_gridTasks.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_gridTasks.SetAllowAddNew(true);
		this.m_gridTasks.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.m_gridTasks.SetHintText(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓊᓌᓝᓒᓘᓗᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.m_gridTasks.Location = new System.Drawing.Point(8, 160);
		this.m_gridTasks.Name = StringDecoder.Decode("ᓖᒪᓌᓝᓒᓘᓗᓜᒰᓛᓒᓍ");
		this.m_gridTasks.SetCaption(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ"));
		this.m_gridTasks.SetAllowSort(true);
		this.m_gridTasks.SetShowRecordNumbers(true);
		this.m_gridTasks.Size = new System.Drawing.Size(552, 176);
        StatusBarHelper.SetStatusBarText(this.m_gridTasks, StringDecoder.Decode("ᒹᓎᓛᓒᓘᓍᓒᓌᒉᓊᓌᓝᓒᓘᓗᓜᒉᓝᓑᓊᓝᒉᓗᓎᓎᓍᒉᓝᓘᒉᓋᓎᒉᓝᓊᓔᓎᓗᒉᓝᓘᒉᓊᓌᓑᓒᓎᓟᓎᒉᓐᓘᓊᓕ"));
		this.m_gridTasks.SyncWithCurrencyManager = false;
		this.m_gridTasks.TabIndex = 2;
		this.m_gridTasks.Text = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		// 
		// m_lbStrategy
		// 
		this.m_lbStrategy.Location = new System.Drawing.Point(8, 8);
		this.m_lbStrategy.Name = StringDecoder.Decode("ᓖᒼᓝᓛᓊᓝᓎᓐᓢᒵᓊᓋᓎᓕ");
        StatusBarHelper.SetStatusBarText(this.m_lbStrategy, "");
		this.m_lbStrategy.TabIndex = 0;
		this.m_lbStrategy.Text = StringDecoder.Decode("ᒏᒼᓝᓛᓊᓝᓎᓐᓢᒣ");
		this.m_lbStrategy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_tbStrategy
		// 
		this.m_tbStrategy.AcceptsReturn = true;
		this.m_tbStrategy.AlwaysInEditMode = true;
		this.m_tbStrategy.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbStrategy.Location = new System.Drawing.Point(8, 32);
		this.m_tbStrategy.Multiline = true;
		this.m_tbStrategy.Name = StringDecoder.Decode("ᓖᒼᓝᓛᓊᓝᓎᓐᓢᒮᓍᓒᓝᓘᓛ");
		this.m_tbStrategy.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbStrategy.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbStrategy.Size = new System.Drawing.Size(552, 120);
        StatusBarHelper.SetStatusBarText(this.m_tbStrategy, StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢᒉᓏᓘᓛᒉᓢᓘᓞᓛᒉᓐᓘᓊᓕ"));
		this.m_tbStrategy.TabIndex = 1;
		// 
		// StrategyControl
		// 
		this.Controls.Add(this.m_tbStrategy);
		this.Controls.Add(this.m_lbStrategy);
		this.Controls.Add(this.m_gridTasks);
		this.Name = StringDecoder.Decode("ᒰᒲᒪᓌᓝᓒᓘᓗᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 344);
        StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.m_gridTasks)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbStrategy)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion

	#region Data Members
	private RecordGrid m_gridTasks;
	private System.Windows.Forms.Label m_lbStrategy;
	private MultilineTextEditor m_tbStrategy;
	private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// Created only when LoadData runs with bLoad true, so it is null until the first full load.
	/// </summary>
	private GoalActionList m_drvTask;
	#endregion
}
