using System.Data;

public class ContactRecord2 : ContactBaseRecord {
    public ContactRecord2(ProjectDataSet database) : base( database ) {
        InitializeRecord();
    }
    public ContactRecord2(ContactRecord2 source) : base (source) {
        InitializeRecord();
    }
    public ContactRecord2(DataRowView dataView, DataViewRecordList recordSet) : base(dataView, recordSet) {
        InitializeRecord();
    }
    /// <summary>
    /// This constructor alone skips InitializeRecord.
    /// </summary>
    public ContactRecord2(DataRow dataRow) : base(dataRow) {
    }
    private void InitializeRecord() {
    }
    /// <summary>
    /// Only setting true notifies the owning contact. Setting false leaves the contact's primary
    /// choice untouched, and a record with no contact is just flagged.
    /// </summary>
    public override bool IsPrimary {
        get { return base.IsPrimary; }
        set {
            base.IsPrimary = value;
            if (value) {
                Contact contact = Contact;
                if (contact != null) {
                    contact.SetPrimaryEmailAddress(this);
                }
            }
        }
    }
    public class ContactRecordView : ContactBaseRecord.ContactBaseView {
        public ContactRecordView() : base() {
        }
    }
}
