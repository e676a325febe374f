/*
 * Shows the contact history entries of the current contact in a grid, lets a committed row open
 * its entry form, and edits rich-text notes. On creation, LoadData loads history rows into the
 * cloned connection from the document's database and builds a list filtered on the current record
 * id. It then binds that list to the grid and applies a stored layout. SaveData pushes grid edits
 * back after the base save. NotesForm moves Notes into its editor on load and back on save.
 * DataRowRecordView only forwards its constructors to ContactDiscussion.
 */
using System.Data;
using Dalriza.Achieve.Model;
using Dalriza.Achieve.DWP;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using TXTextControl;

public partial class ContactHistoryPage : ContactForm.ContactFormBase
{
    public ContactHistoryPage()
    {
        InitializeComponent();
    }
    /// <summary>
    /// The grid is registered and StartContact is attached here, before any LoadData call binds
    /// data to it.
    /// </summary>
    protected override void InitializeControls()
    {
        base.InitializeControls();

        RegisterRecordGrid(m_Roster);

        m_Roster.AddRecordCommittingHandler(new RecordGrid.RecordCommittingEventHandler(StartContact));
    }

    /// <summary>
    /// Rows are loaded and bound only on creation. Later calls keep the existing list and grid
    /// binding.
    /// </summary>
    protected override void LoadData(bool _Creation)
    {
        base.LoadData(_Creation);

        TypedInformationForm();

        if (_Creation)
        {
            // Jump through some hoops to get the correct DataRuntime Group.
            ClonedDatabaseConnection().ContactHistories.LoadRecords(CurrentDocument().GetDatabase().ContactHistories, DetailRecordSelectCriteria());

            // The table is filled before it is registered and before the list is built on the same
            // cloned connection.
            RegisterRecordTable(ClonedDatabaseConnection().ContactHistories);
            m_RosterList = new ContactHistoryList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            // This restricts the list to entries of the contact being edited.
            m_RosterList.FilterOnContactId(CurrentRecordId());

            m_Roster.SetDataSource(m_RosterList);
            m_Roster.ApplyGridLayout(CurrentDocument().GetGridLayout(4060L));
        }
    }
    /// <summary>
    /// The base record is saved first, then the grid's pending row edits are written through
    /// UpdateData.
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        m_Roster.UpdateData();
    }
    protected override bool ValidateData()
    {
        if (!base.ValidateData())
            return false;

        return true;
    }
    protected override void Dispose(bool _Disposing)
    {
        if (_Disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(_Disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_Roster = new RecordGrid();
        ((System.ComponentModel.ISupportInitialize)(this.m_Roster)).BeginInit();
        this.SuspendLayout();
        // 
        // m_Roster
        // 
        this.m_Roster.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.m_Roster.SetHintText(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒱᓒᓜᓝᓘᓛᓢᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓎᓗᓝᓛᓢᒒ"));
        this.m_Roster.Location = new System.Drawing.Point(8, 8);
        this.m_Roster.Name = StringDecoder.Decode("ᓖᒱᓒᓜᓝᓘᓛᓢᒰᓛᓒᓍ");
        this.m_Roster.SetCaption(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒱᓒᓜᓝᓘᓛᓢ"));
        this.m_Roster.SetShowRecordNumbers(true);
        this.m_Roster.SetAllowDelete(true);
        this.m_Roster.Size = new System.Drawing.Size(432, 240);
        StatusBarHelper.SetStatusBarText(this.m_Roster, StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᓑᓒᓜᓝᓘᓛᓢᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
        this.m_Roster.TabIndex = 0;
        this.m_Roster.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒱᓒᓜᓝᓘᓛᓢ");
        // 
        // ContactHistoryPage
        // 
        this.Controls.Add(this.m_Roster);
        ((DetailRecordController)this).DetailSyncEnabled = true;
        this.Name = StringDecoder.Decode("ᒬᒲᒱᓒᓜᓝᓘᓛᓢᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(448, 256);
        StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.m_Roster)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The handler does nothing when the row has no record or its record is not a
    /// ContactHistoryEntry. Otherwise it opens ContactHistoryEntryForm for that entry's id, sharing
    /// the current document and cloned connection.
    /// </summary>
    private void StartContact(object _Sender, RecordGrid.RowOpenEventArgs _Args)
    {
        RecordGrid Grid = (RecordGrid)_Sender;
        DataRecord Record = Grid.GetRecord(_Args.Row);
        if (Record != null)
        {
            ContactHistoryEntry Entry = Record as ContactHistoryEntry;
            if (Entry != null)
            {
                OpenInformationForm(140, Entry.RecordId, base.DetailSyncEnabled(), CurrentDocument(), ClonedDatabaseConnection(), typeof(ContactHistoryEntryForm), false);
            }
        }
    }

    private System.ComponentModel.IContainer components = null;
    private RecordGrid m_Roster;
    /// <summary>
    /// This is null until LoadData runs with creation set.
    /// </summary>
    private ContactHistoryList m_RosterList;
}
#region NotesForm
public partial class NotesForm : RecordDetailForm.OwnerFormInformation
{
    public NotesForm()
    {
        InitializeComponent();
    }
    /// <summary>
    /// The Notes value is loaded into the editor as RTF after the base load.
    /// </summary>
    protected override void LoadData(bool _Creation)
    {
        base.LoadData(_Creation);
        m_TXTextControl.SetRtfText(TypedInformationForm.Notes);
    }
    /// <summary>
    /// The base save runs first, then the editor's RTF is written back to Notes.
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        TypedInformationForm.Notes = m_TXTextControl.GetRtfText();
    }
    protected override void Dispose(bool _Disposing)
    {
        if (_Disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(_Disposing);
    }
    private void InitializeComponent()
    {
        this.m_TXTextControl = new RichNotesEditor();
        this.m_TXTextControlPanel = new System.Windows.Forms.Panel();
        this.m_TXTextControlPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_TXTextControl
        // 
        this.m_TXTextControl.AcceptsTab = false;
        this.m_TXTextControl.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
        this.m_TXTextControl.AutoExpand = true;
        this.m_TXTextControl.AutoScroll = true;
        this.m_TXTextControl.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
        this.m_TXTextControl.Font = new System.Drawing.Font(StringDecoder.Decode("ᒪᓛᓒᓊᓕ"), 10F);
        this.m_TXTextControl.Location = new System.Drawing.Point(2, 2);
        this.m_TXTextControl.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒮᓍᓒᓝᓘᓛ");
        this.m_TXTextControl.Size = new System.Drawing.Size(374, 260);
        StatusBarHelper.SetStatusBarText(this.m_TXTextControl, "");
        this.m_TXTextControl.TabIndex = 0;
        // 
        // m_TXTextControlPanel
        // 
        this.m_TXTextControlPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.m_TXTextControlPanel.BackColor = System.Drawing.SystemColors.Window;
        this.m_TXTextControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.m_TXTextControlPanel.Controls.Add(this.m_TXTextControl);
        this.m_TXTextControlPanel.Location = new System.Drawing.Point(4, 4);
        this.m_TXTextControlPanel.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒹᓊᓗᓎᓕ");
        this.m_TXTextControlPanel.Size = new System.Drawing.Size(376, 262);
        StatusBarHelper.SetStatusBarText(this.m_TXTextControlPanel, "");
        this.m_TXTextControlPanel.TabIndex = 1;
        // 
        // NotesForm
        // 
        this.Controls.Add(this.m_TXTextControlPanel);
        this.Name = StringDecoder.Decode("ᒻᒪᒲᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(384, 272);
        StatusBarHelper.SetStatusBarText(this, "");
        this.m_TXTextControlPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    private System.ComponentModel.IContainer components = null;
    private RichNotesEditor m_TXTextControl;
    private System.Windows.Forms.Panel m_TXTextControlPanel;
}
#endregion
/// <summary>
/// Each constructor hands its argument to the matching ContactDiscussion constructor.
/// InitializeComponent is empty, so no controls are added.
/// </summary>
public class DataRowRecordView : ContactDiscussion
{
    public DataRowRecordView(ProjectDataSet _DataSet) : base(_DataSet)
    {
        InitializeComponent();
    }
    public DataRowRecordView(DataRowRecordView _Source) : base(_Source)
    {
        InitializeComponent();
    }
    public DataRowRecordView(DataRowView _View, DataViewRecordList _Owner) : base(_View, _Owner)
    {
        InitializeComponent();
    }
    public DataRowRecordView(DataRow _Row) : base(_Row)
    {
    }
    private void InitializeComponent()
    {
    }
    /// <summary>
    /// This only derives from ContactDiscussionPlaceholder and adds no members.
    /// </summary>
    public class Defaults : ContactDiscussion.ContactDiscussionPlaceholder
    {
        public Defaults()
        {
        }
    }
}
