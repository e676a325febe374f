using System;
using System.Data;

using Dalriza.Record;

/// <summary>
/// Source contact.
/// </summary>
public class TaskContactRecord : TaskContact {
  #region Public/Protected Constructors, Clone & Clone Helpers


  public TaskContactRecord( ProjectDataSet database ) : base( database ) {
    this.Init();
  }


  public TaskContactRecord( TaskContactRecord source ) : base( source ) {
    this.Init();
  }


  public TaskContactRecord( DataRowView rowView, DataViewRecordList collection ) : base( rowView, collection ) {
    this.Init();
  }


  public TaskContactRecord( DataRow row ) : base( row ) {
    this.Init();
  }


  void Init() {
  }


  /// <summary>
  /// Updates this record, and new child records, with the contents provided.
  /// </summary>
  public void CopyFromProjectContact( ProjectContactRecord contactData ) {
    Association = contactData.Association;
    ContactId = contactData.ContactId;
    Name = contactData.Name;

    ProjectDataSet db = this.Database;
    foreach ( ProjectContactRecord childContact in contactData.ChildProjectContacts ) {
      TaskContactRecord pc = new TaskContactRecord( db );
      // Each child gets this record's TaskId before copying, so its own children inherit it too.
      pc.TaskId = TaskId;
      pc.CopyFromProjectContact( childContact );
    }
  }
  #endregion

  #region Consistency and validation checks


  /// <summary>
  /// Run validation checks on fields.
  /// </summary>
  public override void PerformConsistencyCheck() {
    base.PerformConsistencyCheck();

    // Reading Name here refreshes the stored name from the linked contact.
    if ( DataRecord.IsValidId( ContactId ) ) {
      // Force Name update.
      string name = Name;
    }
  }
  #endregion


  #region Table Access

  public override Guid ContactId {
    get {
      return base.ContactId;
    }
    set {
      base.ContactId = value;

      /// Implement business rules.
      if ( DataRecord.IsValidId( value ) ) {
        PerformConsistencyCheck();
      }
    }
  }


  public override string Name {
    get {
      // Is the name retrieved from the original contact?
      if ( !DataRecord.IsValidId( ContactId ) ) {
        return base.Name; // No.
      }

      // Get a current name from the original contact {risky, could use cached version}.
      Contact contact = this.Contact;
      if ( contact == null ) {
        // The local contact table is checked first, then the OLTP database when it is available.
        if ( Database.IsOLTPAvailable ) {
          contact = Database.OLTPDatabase.Contacts.FindById( this.ContactId );
        }
      }
      if ( contact != null ) {
        string newName = contact.FullName;
        // The contact's current full name is written back into the stored field whenever it
        // differs, so a read can modify the record.
        if ( base.Name != newName ) {
          base.Name = newName;
        }
        return newName;
      } else {
        return base.Name;
      }
    }
    set {
      // If the ContactId refers to a contact record, then don't allow Name to be set.
      if ( !DataRecord.IsValidId( ContactId ) ) {
        base.Name = value;
      }
    }
  }
  #endregion

  public class ProjectContactOptions : TaskContact.TaskContactOptions {
    public ProjectContactOptions() {
    }
  }
}
