/*
 * Shows the current contact's discussion items in an editable grid on a contact form page.
 * InitializeControls registers the grid and routes its committing event to a handler that opens a
 * view dialog. On the primary-data load, LoadData fills the cloned connection's discussions from
 * the document, binds a list filtered to the current record id and applies a stored layout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Record;
using Infragistics.Shared;
using Infragistics.Win;

public class ContactGridForm : ContactForm.ContactFormBase
{
	public ContactGridForm()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();

		RegisterRecordGrid( recordGrid );

		recordGrid.AddRecordCommittingHandler( new RecordGrid.RecordCommittingEventHandler( OnRecordActivated ) );
	}

	protected override void LoadData( bool inLoadPrimaryDataOnly )
	{
		base.LoadData( inLoadPrimaryDataOnly );

		TypedInformationForm();

		if ( inLoadPrimaryDataOnly ) 
		{
			ClonedDatabaseConnection().ContactDiscussions.LoadRecords(CurrentDocument().GetDatabase().ContactDiscussions, DetailRecordSelectCriteria());
			
			RegisterRecordTable(ClonedDatabaseConnection().ContactDiscussions);

			// set the current record table and select the appropriate records

			contactList = new ContactDiscussionList( ClonedDatabaseConnection(), DetailRecordSelectCriteria() );

			// Filtering here also makes the current record id the default contact for rows added
			// in the grid.
			contactList.FilterOnContactId( base.CurrentRecordId() );

			recordGrid.SetDataSource( contactList );

			recordGrid.ApplyGridLayout( CurrentDocument().GetGridLayout( 4050L ) );
		}
	}

	protected override void SaveData()
	{
		base.SaveData ();

		// Grid edits are pushed after the base save has run.
		recordGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		if ( !base.ValidateData() )
			return false;

		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if ( disposing && disposableResource != null )
		{
			disposableResource.Dispose ();
		}

		base.Dispose ( disposing );
	}

	private void InitializeComponent()
	{
		this.recordGrid = new RecordGrid();

		((ISupportInitialize) this.recordGrid).BeginInit();
		this.SuspendLayout();
		// 
		// recordGrid
		// 
		this.recordGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left
			| AnchorStyles.Right);
		this.recordGrid.SetHintText( StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒉᒲᓝᓎᓖᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓒᓝᓎᓖᒒ") );
		this.recordGrid.Location = new System.Drawing.Point(8, 8);
		this.recordGrid.Name = StringDecoder.Decode("ᓖᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓝᓎᓖᓜᒰᓛᓒᓍ");
		this.recordGrid.SetCaption( StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒉᒲᓝᓎᓖᓜ") );
		this.recordGrid.SetAllowAddNew( true );
		this.recordGrid.SetAllowDelete( true );
		this.recordGrid.Size = new System.Drawing.Size(432, 240);
		StatusBarHelper.SetStatusBarText(this.recordGrid, StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒉᓒᓝᓎᓖᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this.recordGrid.TabIndex = 0;
		this.recordGrid.Text = StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒉᒲᓝᓎᓖᓜ");
		// 
		// ContactGridForm
		// 
		this.Controls.Add(this.recordGrid);
		this.Name = StringDecoder.Decode("ᒬᒲᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓝᓎᓖᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(448, 256);
		((DetailRecordController)this).DetailSyncEnabled = true;
		StatusBarHelper.SetStatusBarText(this, "");
		((ISupportInitialize) this.recordGrid).EndInit();
		this.ResumeLayout(false);
	}

	private void OnRecordActivated( object sender, RecordGrid.RowOpenEventArgs e )
	{
		// A row whose record is not a DataRowRecordView opens nothing, and the dialog is disposed
		// once it closes.
		DataRowRecordView record = recordGrid.GetRecord( e.Row ) as DataRowRecordView;

		if ( record != null )
		{
			using ( RecordViewDialog viewForm = new RecordViewDialog( record ) )
			{
				viewForm.ShowDialog();
			}
		}
	}

	private RecordGrid recordGrid;

	private System.ComponentModel.IContainer disposableResource;

	private ContactDiscussionList contactList;
}
