/// <summary>
/// A record list over the Users table, narrowed by up to three optional id filters and creating its
/// records as UserResourceRecord. The constructor lets database.Users bind the list to the starting
/// criteria before Initialize runs. Each FilterOn method swaps one named criterion, stores its id
/// as a default and refreshes the list. AdjustNewRecord then copies those defaults onto each new
/// record, so new records carry the ids the list is filtered on. FindRecords runs a query on the
/// Users table and keeps only the rows this list already holds.
/// </summary>
public class UserListBase : DataViewRecordList {
    private object defaultWorkResourceId;
    private object defaultPersonalResourceId;
    private object defaultContactId;
    private ProjectDataSet database;

    public UserListBase(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) {
        database.Users.InitializeCollection(this, criteria);
        this.Initialize();
    }
    /// <summary>
    /// Passing null clears this filter, and clears the default for new records, then reloads the
    /// list.
    /// </summary>
    public virtual void FilterOnWorkResourceId(object resourceId) {
        // The same name is used to remove and to add the criterion, so calling this again replaces
        // the old filter instead of adding a second one.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));
        if (resourceId != null) {
            Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, resourceId);
            AddSelectCriteria(criteria);
        }
        // The id is stored even when null, so AdjustNewRecord will stop setting WorkResourceId
        // after the filter is cleared.
        DefaultWorkResourceId = resourceId;
        this.Refresh();
    }
    /// <summary>
    /// Same steps as FilterOnWorkResourceId, but for the personal resource id.
    /// </summary>
    public virtual void FilterOnPersonalResourceId(object resourceId) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓎᓛᓜᓘᓗᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));
        if (resourceId != null) {
            Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓎᓛᓜᓘᓗᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓎᓛᓜᓘᓗᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, resourceId);
            AddSelectCriteria(criteria);
        }
        DefaultPersonalResourceId = resourceId;
        this.Refresh();
    }
    /// <summary>
    /// Same steps as FilterOnWorkResourceId, but for the contact id.
    /// </summary>
    public virtual void FilterOnContactId(object contactId) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
        if (contactId != null) {
            Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, contactId);
            AddSelectCriteria(criteria);
        }
        DefaultContactId = contactId;
        this.Refresh();
    }
    /// <summary>
    /// Returns this list's own records for the matching rows, in query order. Rows that match but
    /// are not loaded here are left out, so the result may be shorter than the query result or
    /// empty.
    /// </summary>
    public System.Collections.ArrayList FindRecords(Dalriza.Record.RecordSelectCriteria criteria) {
        System.Collections.ArrayList found = Database.Users.SelectBase(criteria);
        // The capacity is set to the largest size the result can reach.
        System.Collections.ArrayList result = new System.Collections.ArrayList(found.Count);
        DataRecord record;
        foreach (DataRecord view in found) {
            record = FindMatchingRecord(view.DataRow);
            if (record != null) {
                result.Add(record);
            }
        }
        return result;
    }
    protected override DataRecord CreateRecord(System.Data.DataRowView rowView) {
        return new UserResourceRecord(rowView, this);
    }
    protected override System.Type GetRecordComponentType() {
        return typeof(UserResourceRecord);
    }
    /// <summary>
    /// Only defaults that pass IsValidId are copied, and each one is cast to Guid. A null default
    /// therefore leaves its field unset.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record) {
        UserRecord userRecord = (UserRecord)(object)record;
        if (DataRecord.IsValidId(DefaultWorkResourceId)) {
            userRecord.WorkResourceId = (System.Guid)DefaultWorkResourceId;
        }
        if (DataRecord.IsValidId(DefaultPersonalResourceId)) {
            userRecord.PersonalResourceId = (System.Guid)DefaultPersonalResourceId;
        }
        if (DataRecord.IsValidId(DefaultContactId)) {
            userRecord.ContactId = (System.Guid)DefaultContactId;
        }
        // The base step runs after the defaults have been applied.
        base.AdjustNewRecord(record);
    }
    public virtual object DefaultWorkResourceId {
        get {
            return defaultWorkResourceId;
        }
        set {
            defaultWorkResourceId = value;
        }
    }
    public virtual object DefaultPersonalResourceId {
        get {
            return this.defaultPersonalResourceId;
        }
        set {
            this.defaultPersonalResourceId = value;
        }
    }
    public virtual object DefaultContactId {
        get {
            return this.defaultContactId;
        }
        set {
            this.defaultContactId = value;
        }
    }
    public virtual ProjectDataSet Database {
        get {
            return database;
        }
        set {
            database = value;
        }
    }
    /// <summary>
    /// Reads the field directly, not through the virtual Database property.
    /// </summary>
    public override IRecordTable DatabaseTable {
        get {
            return database.Users;
        }
    }
}
