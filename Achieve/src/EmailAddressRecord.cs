/*
 * An email address record belonging to a contact. It can be built from a database, another record,
 * a row view with its list, or a bare row. Setting it primary also hands it to its contact as the
 * primary address.
 */
using System.Data;

public class EmailAddressRecord : ContactBaseRecord {
    public EmailAddressRecord(ProjectDataSet database) : base( database ) {
        InitializeRecord();
    }
    public EmailAddressRecord(EmailAddressRecord source) : base (source) {
        InitializeRecord();
    }
    public EmailAddressRecord(DataRowView dataView, DataViewRecordList recordSet) : base(dataView, recordSet) {
        InitializeRecord();
    }
    public EmailAddressRecord(DataRow dataRow) : base(dataRow) {
    }
    private void InitializeRecord() {
    }
    public override bool IsPrimary {
        get { return base.IsPrimary; }
        set {
            base.IsPrimary = value;
            // Only setting true reaches the contact, so clearing the flag leaves the contact's
            // primary address unchanged. A record with no contact simply keeps the flag.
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
