/*
 * Holds a filtered list of ProjectContactRecord rows from the ProjectContacts table, with optional
 * filters on project, contact and parent project contact ids. Each FilterOn method replaces its
 * own named criteria, stores the id as a default and refreshes the list. AdjustNewRecord then
 * copies those defaults into each new record passed to it, so new rows fit the active filters.
 */
using System;
using System.Collections;
using Dalriza.Record;




public class ProjectContactView : DataViewRecordList {
    /// <summary>
    /// Ids last passed to the FilterOn methods; null means no filter and no default for that field.
    /// </summary>
    private object defaultProjectId;
    private object defaultContactId;
    private object defaultParentProjectContactId;
    private ProjectDataSet database;

    public ProjectContactView(ProjectDataSet Database, RecordSelectCriteria SelectCriteria) {
        Database.ProjectContacts.InitializeCollection(this, SelectCriteria);
        Initialize();
    }


    public virtual void FilterOnProjectId(object ProjectId) {
        // Removing by name first makes each call replace the earlier filter of this kind rather
        // than add another; passing null leaves it removed.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
        if (ProjectId != null) {
            // The criteria carries the same name used in RemoveSelectCriteria, which is how the
            // next call finds and removes it.
            RecordSelectCriteria lookupCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
            lookupCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ProjectId);
            AddSelectCriteria(lookupCriteria);
        }
        DefaultProjectId = ProjectId;
        Refresh();
    }


    /// <summary>
    /// Follows the same remove, add, store and refresh steps as FilterOnProjectId, under its own
    /// criteria name; FilterOnParentProjectContactId does the same.
    /// </summary>
    public virtual void FilterOnContactId(object ContactId) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
        if (ContactId != null) {
            RecordSelectCriteria lookupCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
            lookupCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ContactId);
            AddSelectCriteria(lookupCriteria);
        }
        DefaultContactId = ContactId;
        Refresh();
    }


    public virtual void FilterOnParentProjectContactId(object ParentProjectContactId) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
        if (ParentProjectContactId != null) {
            RecordSelectCriteria lookupCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
            lookupCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ParentProjectContactId);
            AddSelectCriteria(lookupCriteria);
        }
        DefaultParentProjectContactId = ParentProjectContactId;
        Refresh();
    }


    public override string GetNameLevelExpansionColumn() {
        return StringDecoder.Decode("ᒷᓊᓖᓎ");
    }


    public ArrayList FindRecords(RecordSelectCriteria criteria) {
        ArrayList selectedRows = Database.ProjectContacts.SelectBase(criteria);
        ArrayList records = new ArrayList(selectedRows.Count);
        foreach (DataRecord view in selectedRows) {
            // Maps each selected row back to the record this list holds for it; rows outside the
            // view give null and are skipped. Example: a selection of 5 rows of which 3 are in the
            // view returns 3 records.
            DataRecord record = FindMatchingRecord(view.DataRow);
            if (record != null) {
                records.Add(record);
            }
        }
        return records;
    }


    protected override DataRecord CreateRecord(System.Data.DataRowView on) {
        return new ProjectContactRecord(on, this);
    }


    protected override Type GetRecordComponentType() {
        return typeof(ProjectContactRecord);
    }


    protected override void AdjustNewRecord(DataRecord Record) {
        // The cast throws InvalidCastException for a record that is not a ProjectContact.
        ProjectContact projectContact = (ProjectContact) Record;
        // A default is applied only when IsValidId accepts it, so a null default leaves the field
        // as the record set it; an accepted default must be a boxed Guid for the cast to succeed.
        if (DataRecord.IsValidId(DefaultProjectId)) {
            projectContact.ProjectId = (Guid) DefaultProjectId;
        }
        if (DataRecord.IsValidId(DefaultContactId)) {
            projectContact.ContactId = (Guid) DefaultContactId;
        }
        if (DataRecord.IsValidId(DefaultParentProjectContactId)) {
            projectContact.ParentProjectContactId = (Guid) DefaultParentProjectContactId;
        }
        base.AdjustNewRecord(Record);
    }


    /// <summary>
    ///     Returns true if this collection supports a grouping level based on record name.
    /// </summary>
    public override bool HasNameLevelExpansionColumn {
        get {
            return true;
        }
    } // read-only

    /// <summary>
    ///     Returns true if this parent supports parent-child relationships between records in its items list.
    /// </summary>
    public override bool SupportsParentChildRelationships {
        get {
            return true;
        }
    }



    public virtual object DefaultProjectId {
        get {
            return defaultProjectId;
        }
        set {
            defaultProjectId = value;
        }
    } // read-write




    public virtual object DefaultContactId {
        get {
            return defaultContactId;
        }
        set {
            defaultContactId = value;
        }
    } // read-write




    public virtual object DefaultParentProjectContactId {
        get {
            return defaultParentProjectContactId;
        }
        set {
            defaultParentProjectContactId = value;
        }
    } // read-write




    public virtual ProjectDataSet Database {
        get {
            return database;
        }
        set {
            database = value;
        }
    } // read-write



    public override IRecordTable DatabaseTable {
        get {
            return database.ProjectContacts;
        }
    } // read-only
} // end of ProjectContactView Collection Class
