/*
 * Edits a project's purpose text and its list of objectives. The constructor builds the controls
 * and then hands the top and grid panels to a vertical Springer with weights 1 and 2.
 * InitializeControls registers the grid. LoadData fills the purpose on every load, and on the
 * primary load it copies the objectives into the cloned connection and binds a project-filtered
 * ProjectObjectiveList. SaveData writes the purpose back and then commits grid edits.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Dalriza.Common;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// Project page with an editable purpose box above a grid of objectives; the layout gives the grid
/// twice the height share of the top panel.
/// </summary>
public class ProjectObjectivesPage : ProjectRecordForm.FormAccessor
{
	public ProjectObjectivesPage()
	{
		InitializeComponent();
		// The Springer is created after InitializeComponent because topPanel and gridPanel must
		// already exist when they are added to it.
		layoutManager = new Dalriza.Common.Layout.Springer( layoutHost );
		layoutManager.ContainerControl = this;
		layoutManager.Orientation = SpringerOrientation.Vertical;
		layoutManager.AddControl( topPanel, 1d );
		layoutManager.AddControl( gridPanel, 2d );
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();

		RegisterRecordGrid( itemGrid );
	}

	protected override void LoadData( bool inLoadPrimaryDataOnly )
	{
		base.LoadData( inLoadPrimaryDataOnly );


		// The purpose text is reloaded on every load, not only the primary one.
		purposeText.Text = TypedInformationForm.Purpose;

		// Only the primary load rebuilds the cloned table and the objectives list filtered on this
		// project.
		if ( inLoadPrimaryDataOnly ) 
		{
			// Objectives matching DetailRecordSelectCriteria are copied from the document's
			// database into the cloned connection, and the list built below reads from that clone.
			ClonedDatabaseConnection().ProjectObjectives.LoadRecords( CurrentDocument().GetDatabase().ProjectObjectives, DetailRecordSelectCriteria() );
			
			RegisterRecordTable( ClonedDatabaseConnection().ProjectObjectives );

			// set the current record table and select the appropriate records

			itemList = new ProjectObjectiveList( ClonedDatabaseConnection(), DetailRecordSelectCriteria() );

			itemList.FilterOnProjectId( CurrentRecordId() );

			itemGrid.SetDataSource( itemList );

			itemGrid.ApplyGridLayout( CurrentDocument().GetGridLayout( 3010L ) );
		}
	}

	protected override void SaveData()
	{
		base.SaveData ();

		// we need to copy the data we want saved OFF the form and INTO the store

		ProjectEntity project = TypedInformationForm;

		// The purpose is copied back after the base save, then pending grid edits are committed.
		project.Purpose = purposeText.Text;

		itemGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		if ( !base.ValidateData() )
			return false;

		return true;
	}

	protected override void OnGridRowOpen( RecordGrid sender, Infragistics.Win.UltraWinGrid.UltraGridRow gridRow )
	{
		if ( sender == itemGrid )
		{
			// Opens the objective in an edit dialog; changes are written back and the grid redrawn
			// only when the dialog returns OK.
			ProjectObjective record = (ProjectObjective) itemGrid.GetRecord( gridRow );

			// The cast needs each row's record to be a ProjectObjective. A null record opens
			// nothing.
			if ( record != null )
			{
				using ( ScopeDetailsForm editForm = new ScopeDetailsForm() ) 
				{
					editForm.LoadScope( record );

					if ( AppInfo.ShowDialog( editForm, null ) == DialogResult.OK )
					{
						editForm.SaveScope( record );
						itemGrid.Refresh();
					}
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		// layoutHost is disposed only on an explicit Dispose, not when disposing is false.
		if ( disposing && layoutHost != null )
		{
			layoutHost.Dispose ();
		}

		base.Dispose ( disposing );
	}
	
	/// <summary>
	/// The label and editor are placed in topPanel and the grid in gridPanel. The grid allows
	/// adding and deleting rows.
	/// </summary>
	private void InitializeComponent()
	{
		this.purposeLabel = new System.Windows.Forms.Label();
		this.purposeText = new MultilineTextEditor();
		this.topPanel = new System.Windows.Forms.Panel();
		this.gridPanel = new System.Windows.Forms.Panel();
		this.itemGrid = new RecordGrid();

		((System.ComponentModel.ISupportInitialize)(this.purposeText)).BeginInit();
		this.topPanel.SuspendLayout();
		this.gridPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.itemGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// purposeLabel
		// 
		this.purposeLabel.Location = new System.Drawing.Point(8, 8);
		this.purposeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.purposeLabel.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.purposeLabel, "");
		this.purposeLabel.TabIndex = 0;
		this.purposeLabel.Text = StringDecoder.Decode("ᒏᒹᓞᓛᓙᓘᓜᓎᒣ");
		this.purposeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// purposeText
		// 
		this.purposeText.AcceptsReturn = true;
		this.purposeText.AlwaysInEditMode = true;
		this.purposeText.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right;
		this.purposeText.Location = new System.Drawing.Point(8, 40);
		this.purposeText.Multiline = true;
		this.purposeText.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒮᓍᓒᓝᓘᓛ");
		this.purposeText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.purposeText.ScrollBarVisibility =  System.Windows.Forms.ScrollBars.Vertical ;
		this.purposeText.Size = new System.Drawing.Size(440, 80);
		StatusBarHelper.SetStatusBarText(this.purposeText, StringDecoder.Decode("ᒹᓞᓛᓙᓘᓜᓎᒉᓜᓝᓊᓝᓎᓖᓎᓗᓝᒉᓏᓘᓛᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᒑᓠᓑᓢᒉᓒᓝᒐᓜᒉᓋᓎᓒᓗᓐᒉᓍᓘᓗᓎᒒ"));
		this.purposeText.TabIndex = 1;
		// 
		// topPanel
		// 
		this.topPanel.Controls.Add(this.purposeLabel);
		this.topPanel.Controls.Add(this.purposeText);
		this.topPanel.Location = new System.Drawing.Point(0, 0);
		this.topPanel.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒹᓊᓗᓎᓕ");
		this.topPanel.Size = new System.Drawing.Size(456, 128);
		StatusBarHelper.SetStatusBarText(this.topPanel, "");
		this.topPanel.TabIndex = 2;
		// 
		// gridPanel
		// 
		this.gridPanel.Controls.Add(this.itemGrid);
		this.gridPanel.Location = new System.Drawing.Point(0, 144);
		this.gridPanel.Name = StringDecoder.Decode("ᓖᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜᒹᓊᓗᓎᓕ");
		this.gridPanel.Size = new System.Drawing.Size(456, 136);
		StatusBarHelper.SetStatusBarText(this.gridPanel, "");
		this.gridPanel.TabIndex = 3;
		// 
		// itemGrid
		// 
		this.itemGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right;
		itemGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.itemGrid.SetHintText( StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜᒉᒑᒹᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᒸᓋᓓᓎᓌᓝᓒᓟᓎᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ") );
		this.itemGrid.Location = new System.Drawing.Point(8, 8);
		this.itemGrid.Name = StringDecoder.Decode("ᓖᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜᒰᓛᓒᓍ");
		this.itemGrid.SetCaption( StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜ") );
		this.itemGrid.SetAllowAddNew( true );
		this.itemGrid.SetAllowDelete( true );
		this.itemGrid.Size = new System.Drawing.Size(440, 120);
		StatusBarHelper.SetStatusBarText(this.itemGrid, StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍᒉᓘᓋᓓᓎᓌᓝᓒᓟᓎᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		this.itemGrid.TabIndex = 0;
		this.itemGrid.Text = StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜ");
		// 
		// ProjectObjectivesPage
		// 
		this.Controls.Add(this.topPanel);
		this.Controls.Add(this.gridPanel);
		this.Name = StringDecoder.Decode("ᒹᒲᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(456, 384);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.purposeText)).EndInit();
		this.topPanel.ResumeLayout(false);
		this.gridPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.itemGrid)).EndInit();
		this.ResumeLayout(false);
	}

	private System.Windows.Forms.Label purposeLabel;
	private MultilineTextEditor purposeText;
	private System.Windows.Forms.Panel topPanel;
	private System.Windows.Forms.Panel gridPanel;
	private RecordGrid itemGrid;

	/// <summary>
	/// This is the container passed to the Springer constructor, and it is disposed with the page.
	/// </summary>
	private System.ComponentModel.IContainer layoutHost;
	private Dalriza.Common.Layout.Springer layoutManager;

	/// <summary>
	/// Assigned only on the primary load, so it stays null until then.
	/// </summary>
	private ProjectObjectiveList itemList;
}
