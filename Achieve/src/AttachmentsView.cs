using System;
using System.Windows.Forms;

/// <summary>
/// The attachments page of an information form (a task's or a project's): a grid of the
/// attachments of the form's record. The attachments are selected with the form's own detail
/// criteria (the record's key column, which the attachment table shares), new rows belong to the
/// record, and opening a row opens the attachment's file or address.
/// </summary>
public class AttachmentsView : DetailRecordController
{
	private System.Windows.Forms.Label attachmentsLabel;
	private RecordGrid attachmentsGrid;
	private AttachmentCollection attachments;

	public AttachmentsView()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid(attachmentsGrid);
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);
		if (primary)
		{
			ClonedDatabaseConnection().Attachments.LoadRecords(CurrentDocument().GetDatabase().Attachments, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().Attachments);
			attachments = new AttachmentCollection(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			attachmentsGrid.SetDataSource(attachments);
		}
	}

	protected override void SaveData()
	{
		base.SaveData();
		attachmentsGrid.UpdateData();
	}

	/// <summary>
	/// Opens the attachment's file or web address.
	/// </summary>
	protected override void OnGridRowOpen(RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow row)
	{
		if (grid != attachmentsGrid)
			return;
		AttachmentBase attachment = attachmentsGrid.GetRecord(row) as AttachmentBase;
		if (attachment != null && attachment.URL != null && attachment.URL.Length > 0)
			AppInfo.OpenUrl(attachment.URL);
	}

	private void InitializeComponent()
	{
		this.attachmentsLabel = new System.Windows.Forms.Label();
		this.attachmentsGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.attachmentsGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// attachmentsLabel
		// 
		this.attachmentsLabel.Location = new System.Drawing.Point(8, 8);
		this.attachmentsLabel.Name = "attachmentsLabel";
		this.attachmentsLabel.Size = new System.Drawing.Size(200, 16);
		this.attachmentsLabel.Text = "&Attachments:";
		// 
		// attachmentsGrid
		// 
		this.attachmentsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.attachmentsGrid.Location = new System.Drawing.Point(8, 28);
		this.attachmentsGrid.Name = "attachmentsGrid";
		this.attachmentsGrid.Size = new System.Drawing.Size(448, 236);
		this.attachmentsGrid.TabIndex = 1;
		StatusBarHelper.SetStatusBarText(this.attachmentsGrid, "Files and web addresses attached to this item; double-click one to open it");
		// 
		// AttachmentsView
		// 
		this.Controls.Add(this.attachmentsGrid);
		this.Controls.Add(this.attachmentsLabel);
		this.Name = "AttachmentsView";
		this.Size = new System.Drawing.Size(464, 272);
		((System.ComponentModel.ISupportInitialize)(this.attachmentsGrid)).EndInit();
		this.ResumeLayout(false);
	}
}
