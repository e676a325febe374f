/*
 * Edit page for a single contact record. The constructor arranges the controls vertically.
 * LoadData copies the record's fields into the text boxes and, when its flag is set, loads the
 * contact's addresses and email addresses into a cloned database connection and binds them to two
 * grids. SaveData writes the text boxes back to the record and pushes the grid edits.
 * ContactFullName builds a display name from whatever the boxes hold right now.
 */
using System;
using System.Windows.Forms;
using Dalriza.Common.Layout;

public partial class ContactMainPage
    : ContactForm.ContactFormBase
{
    public ContactMainPage()
    {
        InitializeComponent();
        // Built after InitializeComponent so that the components container and the controls it
        // arranges already exist. HtmlStack keeps its own size, and the two springers share the
        // rest of the height equally, with weight 1 each.
        EntryBlock = new Springer(components);
        EntryBlock.Orientation = SpringerOrientation.Vertical;
        EntryBlock.ContainerControl = this;

        EntryBlock.AddFixedControl(HtmlStack);
        EntryBlock.AddControl(HtmlSpringer, 1d);
        EntryBlock.AddControl(HtmlSpringer2, 1d);
    }

    protected override void InitializeControls()
    {
        base.InitializeControls();

        // Called after base.InitializeControls so the base setup runs before these grids are
        // registered.
        RegisterRecordGrid(ReceiptGrid);
        RegisterRecordGrid(MeetingGrid);
    }

    /// <summary>
    /// The field copy happens on every call, but the detail tables are loaded and bound only when
    /// forete is true. A call with false refreshes only the text boxes.
    /// </summary>
    protected override void LoadData(bool forete)
    {
        base.LoadData(forete);
        Contact rrDatum = this.TypedInformationForm();
        txPrefix.Text = rrDatum.Title;
        FirstNameText.Text = rrDatum.FirstName;
        MiddleNameText.Text = rrDatum.MiddleName;
        LastNameText.Text = rrDatum.LastName;
        InitialsText.Text = rrDatum.Initials;
        SuffixText.Text = rrDatum.Suffix;
        NicknameText.Text = rrDatum.Nickname;
        CompanyText.Text = rrDatum.Company;
        JobTitleText.Text = rrDatum.JobTitle;
        ManagerNameText.Text = rrDatum.ManagerName;
        AssistantNameText.Text = rrDatum.AssistantName;
        KeywordsText.Text = rrDatum.Keywords;
        HtmlText.Text = rrDatum.Group;

        if (forete)
        {
            // Addresses are copied from the document's database into the cloned connection using
            // the detail criteria. They are then filtered by the current record id, so the grid
            // lists only this contact's rows.
            ClonedDatabaseConnection().Addresses.LoadRecords(this.CurrentDocument().Database.Addresses, this.DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().Addresses);
            ReceiptTable = new AddressListBase(ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
            ReceiptTable.FilterOnContactId(this.CurrentRecordId());
            ReceiptGrid.SetDataSource(ReceiptTable);
            ReceiptGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(4000L));

            // The contact too, so an address made primary finds its contact and clears the others.
            ClonedDatabaseConnection().Contacts.LoadRecords(this.CurrentDocument().Database.Contacts, this.DetailRecordSelectCriteria());
            // Same pattern as the addresses: load, register, wrap in a table filtered to this
            // contact, bind, then apply a stored layout.
            ClonedDatabaseConnection().EmailAddresses.LoadRecords(this.CurrentDocument().Database.EmailAddresses, this.DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().EmailAddresses);
            MeetingTable = new ContactEmailTable(ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
            MeetingTable.FilterOnContactId(this.CurrentRecordId());
            MeetingGrid.SetDataSource(MeetingTable);
            MeetingGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(4010L));
        }
    }

    protected override void SaveData()
    {
        base.SaveData();
        // Moves focus off the control being edited before any text box is read.
        FocusHolder.Focus();
        Contact rrDatum = this.TypedInformationForm();
        rrDatum.Title = txPrefix.Text;
        rrDatum.FirstName = FirstNameText.Text;
        rrDatum.MiddleName = MiddleNameText.Text;
        rrDatum.LastName = LastNameText.Text;
        rrDatum.Initials = InitialsText.Text;
        rrDatum.Suffix = SuffixText.Text;
        rrDatum.Nickname = NicknameText.Text;
        rrDatum.Company = CompanyText.Text;
        rrDatum.JobTitle = JobTitleText.Text;
        rrDatum.ManagerName = ManagerNameText.Text;
        rrDatum.AssistantName = AssistantNameText.Text;
        rrDatum.Keywords = KeywordsText.Text;
        rrDatum.Group = HtmlText.Text;
        // The grids are flushed after the scalar fields are written to the record.
        ReceiptGrid.UpdateData();
        MeetingGrid.UpdateData();
    }

    protected override bool ValidateData()
    {
        if (!base.ValidateData()) return false;
        return true;
    }

    protected override void Dispose(bool on)
    {
        // Managed components are released only on an explicit dispose, when on is true.
        if (on && components != null)
        {
            components.Dispose();
        }
        base.Dispose(on);
    }

    /// <summary>
    /// Reads the text boxes, not the record, so unsaved edits show. With S as the decoded string,
    /// Prefix "Dr", First "Ann" and Last "Lee" give "Dr"+S+"Ann"+S+"Lee". Empty middle name and
    /// suffix add nothing.
    /// </summary>
    public virtual string ContactFullName
    {
        get
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (txPrefix.TextLength > 0)
            {
                stringBuilder.Append(txPrefix.Text);
                stringBuilder.Append(StringDecoder.Decode("ᒉ"));
            }
            if (FirstNameText.TextLength > 0)
            {
                stringBuilder.Append(FirstNameText.Text);
            }
            if (MiddleNameText.TextLength > 0)
            {
                stringBuilder.Append(StringDecoder.Decode("ᒉ"));
                stringBuilder.Append(MiddleNameText.Text);
            }
            if (LastNameText.TextLength > 0)
            {
                stringBuilder.Append(StringDecoder.Decode("ᒉ"));
                stringBuilder.Append(LastNameText.Text);
            }
            if (SuffixText.TextLength > 0)
            {
                stringBuilder.Append(StringDecoder.Decode("ᒉ"));
                stringBuilder.Append(SuffixText.Text);
            }
            return stringBuilder.ToString();
        }
    }

    private void KeywordsText_EditorButtonClick(object sender, EventArgs e)
    {
        // Hands the current keywords to the document's editor and replaces the box's text with
        // what the editor returns.
        KeywordsText.Text = this.CurrentDocument().EditKeywords(KeywordsText.Text);
    }
}
