using System;
using System.Collections;
using System.Data;

public class ObjectiveList : DataViewRecordList
{
    private object _m_DefaultProjectId;
    private object _m_DefaultParentObjectiveId;
    private ProjectDataSet _m_Database;

    /// <summary>
    /// Constructs a new ObjectiveList object.
    /// </summary>
    /// <param name="database">
    /// The database object that represents the database that the collection is to be a part of.
    /// </param>
    /// <param name="criteria">
    /// The select criteria to use for loading the collection.
    /// </param>
    public ObjectiveList(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria)
    {
        // The table binds this collection to the criteria before Initialize runs.
        database.ProjectObjectives.InitializeCollection(this, criteria);
        Initialize();
    }

    /// <summary>
    /// Forces the collection to filter records based on the specified Project Id.
    /// </summary>
    public virtual void FilterOnProjectId(Object value)
    {
        // Remove old filters
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));

        // Only add if id filter is valid
        if(value != null)
        {
            Dalriza.Record.RecordSelectCriteria cachedSelectCriteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
            cachedSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, value);
            AddSelectCriteria(cachedSelectCriteria);
        }

        // Set the new default
        DefaultProjectId = value;

        // Refresh the collection to reflect the changes
        Refresh();
    }

    /// <summary>
    /// Forces the collection to filter records based on the specified Parent Objective Id.
    /// </summary>
    public virtual void FilterOnParentObjectiveId(Object value)
    {
        // Remove old filters
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"));

        // Only add if id filter is valid
        if(value != null)
        {
            Dalriza.Record.RecordSelectCriteria cachedSelectCriteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), true);
            cachedSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, value);
            AddSelectCriteria(cachedSelectCriteria);
        }

        // Set the new default
        DefaultParentObjectiveId = value;

        // Refresh the collection to reflect the changes
        Refresh();
    }

    /// <summary>
    /// Overridden to return the name of the column used for displaying name structure
    /// expansion adornments.
    /// </summary>
    public override string GetNameLevelExpansionColumn()
    {
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }

    /// <summary>
    /// Selects the records in the collection that are within the specified 
    /// criteria.
    /// </summary>
    /// <param name="criteria">
    /// Determines the criteria for selecting records in the collection.
    /// </param>
    /// <returns>Returns an ArrayList with the matching records held by the collection.</returns>
    public ArrayList FindObjectives(Dalriza.Record.RecordSelectCriteria criteria)
    {
        ArrayList records = Database.ProjectObjectives.SelectBase(criteria);
        ArrayList memoryRecords = new ArrayList(records.Count);

        // Only rows already held by this collection are returned; matches that are not loaded here
        // are dropped.
        foreach(DataRecord record in records)
        {
            DataRecord matchingRecord = FindMatchingRecord(record.DataRow);
            if(matchingRecord != null) memoryRecords.Add(matchingRecord);
        }

        return memoryRecords;
    }

    /// <summary>
    /// Works as a record factory method. Creates a record object based on the specified record.
    /// </summary>
    /// <param name="record">The data row for the record being created.</param>
    /// <returns>Returns the record object created from the specified record.</returns>
    protected override DataRecord CreateRecord(DataRowView record)
    {
        return new ProjectObjective(record, this);
    }

    /// <summary>
    /// Returns the object type for the records managed by this collection type.
    /// </summary>
    /// <returns>The object type for the records managed by this collection type.</returns>
    protected override Type GetRecordComponentType()
    {
        return typeof(ProjectObjective);
    }

    /// <summary>
    /// Defaults are set on a new row before the base class runs, and only when they are valid ids.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record)
    {
        Objective desiredRecord = (Objective)record;
        if(DataRecord.IsValidId(DefaultProjectId))
        {
            desiredRecord.ProjectId = (Guid)DefaultProjectId;
        }
        if(DataRecord.IsValidId(DefaultParentObjectiveId))
        {
            desiredRecord.ParentObjectiveId = (Guid)DefaultParentObjectiveId;
        }
        
        base.AdjustNewRecord(record);
    }

    /// <summary>
    /// Specifies whether or not the collection supports the name level expansion column or not.
    /// </summary>
    public override bool HasNameLevelExpansionColumn
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// This flag specifies whether the collection uses the built in parent/child
    /// relationships of the records to imply organizational structure, or
    /// proprietary relationships.
    /// </summary>
    public override bool SupportsParentChildRelationships
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Specifies the default Project Id to be used when creating new records.
    /// </summary>
    public virtual Object DefaultProjectId
    {
        get
        {
            return _m_DefaultProjectId;
        }
        set
        {
            _m_DefaultProjectId = value;
        }
    }

    /// <summary>
    /// Specifies the default Parent Objective Id to be used when creating new records.
    /// </summary>
    public virtual Object DefaultParentObjectiveId
    {
        get
        {
            return _m_DefaultParentObjectiveId;
        }
        set
        {
            _m_DefaultParentObjectiveId = value;
        }
    }

    /// <summary>
    /// This strongly typed property returns the database object associated with this collection.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return _m_Database;
        }
        set
        {
            _m_Database = value;
        }
    }

    /// <summary>
    /// This strongly typed property returns the table object associated with this collection.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get
        {
            return _m_Database.ProjectObjectives;
        }
    }
}

public class ProjectContact : ScheduleRecordBase
{
private ProjectEntity project;
private object projectKey;
private Contact contact;
private object contactKey;
private ProjectContactRecord masterParentProjectContact;
private object masterParentProjectContactKey;
private ProjectContact.ChildProjectContactCollection childProjectContacts;

public ProjectContact(ProjectDataSet database)
{
    database.ProjectContacts.InitializeRecord(this);

    // Set the Id if it's still null
    if (!DataRecord.IsValidId(AssociationId))
    {
        AssociationId = Guid.NewGuid();
    }
}

public ProjectContact(ProjectContact record)
{
    ProjectDataSet database = record.Database;
    // Copying needs the source's database to reach the table; a source not in a database raises
    // ArgumentException.
    if(database != null)
    {
        database.ProjectContacts.CopyRecord(record, this);

        // Set the Id if it's still null
        if (!DataRecord.IsValidId(AssociationId))
        {
            AssociationId = Guid.NewGuid();
        }
    }
    else
    {
        throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
    }
}

public ProjectContact(DataRowView record, DataViewRecordList collection) : base(record, collection)
{
    // Set the Id if it's still null
    if (!DataRecord.IsValidId(AssociationId))
    {
        AssociationId = Guid.NewGuid();
    }
}

public ProjectContact(DataRow record) : base(record)
{
    // Set the Id if it's still null
    if (!DataRecord.IsValidId(AssociationId))
    {
        AssociationId = Guid.NewGuid();
    }
}

/// <summary>
/// Creates a memory-only shallow copy of the record that is not associated
/// with the database or its collections.
/// </summary>
/// <returns>Returns the new copy of the record.</returns>
public override DataRecord CopyShallow()
{
    ProjectContactRecord copy = new ProjectContactRecord((ProjectContactRecord)this);
    
    return copy;
}

/// <summary>
/// Creates a memory-only deep copy of the record and all of its child and
/// reference records that is not associated with the database or its collections.
/// </summary>
/// <param name="recordRelations">Collection of records and their intended
/// copies that should be used to establish record relationships of the copy.</param>
/// <returns>Returns the new copy of the record.</returns>
public override DataRecord CopyDeep(Hashtable recordRelations)
{
    // A missing map is replaced by an empty one so the helpers can always record copies in it.
    if (recordRelations == null)
    {
        recordRelations = new Hashtable();
    }

    // The shallow copy is made first so child copies have a parent to attach to.
    DataRecord copy = CopyShallow();
    
    CopyDeepHelper((ProjectContactRecord)copy, recordRelations);
    
    return copy;
}

/// <summary>
/// Searches for a specified value within visible fields of the record.
/// </summary>
/// <param name="searchResults">The object that the search results are
/// added to.</param>
/// <param name="values">Various values to search for.</param>
/// <param name="recordDisplayName">Record display name.</param>
/// <param name="recordTypeName">The record type name.</param>
/// <param name="relationshipName">The name of the path traveled to get to this record.</param>
/// <param name="sourceType">The record type to search through.</param>
/// <param name="sourcePath">Path to source records.</param>
/// <param name="value">The value to search for.</param>
public override void PerformSearch(SearchContext searchResults, ArrayList values, string recordDisplayName, string recordTypeName, string relationshipName, object sourceType, object sourcePath, object value)
{
    if (recordDisplayName == null) recordDisplayName = RecordDisplayName;
    // The type name is always replaced with this record's own, whatever the caller passed; the
    // other arguments are only filled when null.
    recordTypeName = RecordTypeDisplayName;
    if (sourceType == null) sourceType = this;
    if (sourcePath == null) sourcePath = this;
    
    base.PerformSearch(searchResults, values, recordDisplayName, recordTypeName, relationshipName, sourceType, sourcePath, value);
}

/// <summary>
/// A method used by various internal processes that saves the state
/// of any dependancies a record may have so that when the record is
/// reverted to prepare for subsequent edit cancellation, the parent
/// (or dependancy) can be restored. This is necessary because while a
/// record is in a cancelled state, if it has records that refer to it,
/// the database will still find the child record when retrieving
/// records for parent. If the parent is reverted, the child will have
/// a reference to a parent that is not a parent at all.
/// </summary>
/// <returns>An object representing parent state.</returns>
public override object SaveParentState()
{
    return new ProjectContact.ParentStateSnapshot(ParentProjectContactId, this);
}

/// <summary>
/// A method used by various internal processes that retores the state
/// of any dependancies a record may have.
/// </summary>
/// <param name="parentState">The parent state object to restore
/// object from.</param>
/// <see cref="SaveParentState"/>
public override void RestoreParentState(object parentState)
{
    // Snapshots made by SaveParentState are restored here; any other state object goes to the base
    // class.
    ProjectContact.ParentStateSnapshot state = parentState as ProjectContact.ParentStateSnapshot;

    if (state != null)
    {
        state.RestoreState(this);
    }
    else
    {
        base.RestoreParentState(parentState);
    }
}

/// <summary>
/// This method retrieves a record from the table using the specified
/// primary key.
/// </summary>
/// <param name="database">The specified database to use during the search.</param>
/// <param name="associationId">Required value for the Association Id column.</param>
public static ProjectContactRecord LoadById(ProjectDataSet database, Guid associationId)
{
    return database.ProjectContacts.FindById(associationId);
}

/// <summary>
/// Selects a list of project contact records based on the
/// specified criteria.
/// </summary>
/// <param name="database">The specified database to use during the search.</param>
/// <param name="selectCriteria">A RecordSelectCriteria object that specifies the
/// criteria to use during the search.</param>
public static ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
{
    return database.ProjectContacts.SelectBase(selectCriteria);
}

/// <summary>
/// This method can be used to retrieve the System.Reflection.PropertyInfo object that
/// represents a reflection based definition of a property of the record.
/// </summary>
/// <param name="name">The name of the property to get.</param>
public override System.Reflection.PropertyInfo GetProperty(string name)
{
    // Get the database object for this record
    ProjectDataSet database = Database;
    
    // Get the table object for this record and return the property info
    return database.ProjectContacts.GetPropertyInfo(name);
}

/// <summary>
/// This method can be used to retrieve the System.Reflection.PropertyInfo objects that
/// represent reflection based definitions of the specified properties of the record.
/// </summary>
/// <param name="names">The names of the properties to get.</param>
public override System.Reflection.PropertyInfo[] GetProperties(params string[] names)
{
    // Get the database object for this record
    ProjectDataSet database = Database;
    
    // Get the table object for this record and return the property info
    return database.ProjectContacts.GetPropertyInfos(names);
}

/// <summary>
/// This method returns Id column value.
/// </summary>
/// <param name="record">The DataRow to retrieve the value from.</param>
public static Object ReadNullableValue(DataRow record)
{
    // Get the unprocessed value from the record
    object value = record[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ")];
    
    // Return the processed value
    if(value is System.DBNull) return null;
    // DBNull is returned as null so callers test a single empty value.
    return value;
}

/// <summary>
/// This method returns Id column value.
/// </summary>
/// <param name="record">The DataRow to retrieve the value from.</param>
/// <param name="version">The row version to read.</param>
public static Object ReadNullableVersionedValue(DataRow record, DataRowVersion version)
{
    // Get the unprocessed value from the record
    object value = record[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"), version];
    
    // Return the processed value
    if(value is System.DBNull) return null;
    return value;
}

/// <summary>
/// Determines whether or not the record has a potential parent record
/// in the collection.
/// </summary>
public override bool HasPotentialParentInCollection()
{
    // A contact with an unset parent id is a root in the collection.
    return DataRecord.IsValidId(ParentProjectContactId);
}

/// <summary>
/// Used to construct an ArrayList of the names of the columns that
/// represent the Id columns of the record.
/// </summary>
/// <returns>An ArrayList containing names.</returns>
protected override ArrayList GetIDFieldNames()
{
    // The key column comes first, followed by the project, contact and parent id columns.
    return new ArrayList(new String[] {StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ")});
}

private void CopyDeepHelper(ProjectContactRecord copy, Hashtable recordsToCopy)
{
    ProjectDataSet database = Database;
    
    // Recursively copy all child records...
    if (database != null)
    {
        // ...to the ChildProjectContacts collection
        Dalriza.Record.RecordSelectCriteria childrenCriteria = new Dalriza.Record.RecordSelectCriteria(true);
        // Children are those whose parent column holds this record's id.
        childrenCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, RecordId);

        foreach (ProjectContactRecord child in database.ProjectContacts.SelectBase(childrenCriteria))
        {
            // Related copies go through the shared map, so a record reached twice is copied once.
            ProjectContactRecord childCopy = (ProjectContactRecord)base.CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), recordsToCopy);

            // Each child copy is pointed at the new parent copy instead of the original.
            if(childCopy != null) childCopy.ParentProjectContactId = (System.Guid)copy.RecordId;
        }
    }
}

/// <summary>
/// Helper method to search the child records of this record.
/// </summary>
/// <param name="searchResults">The object that the search results are added to.</param>
/// <param name="relationshipName">The name of the path traveled to get to these records.</param>
/// <param name="sourceType">The record type to search through.</param>
/// <param name="sourcePath">The path to the object that loaded these record.</param>
protected override void DeepSearchHelper(SearchContext searchResults, string relationshipName, object sourceType, object sourcePath)
{
    ProjectDataSet database = Database;

    // Search the child records which are in the database
    if (database != null && searchResults.ContinueSearch && database.IsNotTopSearchableTable(database.ProjectContacts))
    {
        Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, RecordId);
        
        database.ProjectContacts.Search(criteria, searchResults, relationshipName, this, sourceType, sourcePath);
    }
}

/// <summary>
/// Used to fill internal table reference object with a valid reference.
/// </summary>
protected override void InitializeDatabaseTable()
{
    // Pass the call on to the DataSet
    DataSet dataSet = DataSet;

    // Make sure a valid database is assigned
    if (dataSet != null)
    {
        // Get the database object for this record
        ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
        
        // With no database in the data set's extended properties, no table is set and the record
        // stays unbound.
        if (database != null)
        {
            // Have the table object specified as the table to use for this record.
            SetDatabaseTable(database.ProjectContacts);
        }
    }
}

/// <summary>
/// Called by framework when the parent record has changed.
/// </summary>
protected override void ParentChanged()
{
    base.ParentChanged();

    ProjectContact parentCast = (ProjectContact)ParentRecord;
    if (parentCast != null)
    {
        // The parent's ProjectId is pulled down so a re-parented contact joins its new parent's
        // project.
        PropagateValues(parentCast);
    }
}

/// <summary>
/// Sets whether or not the record is visually expanded in the
/// interface. Has to be in a method since the framework needs to directly
/// call this method.
/// </summary>
/// <see cref="GetExpansionState()"/>
public override void SetExpansionState(bool value)
{
    IsExpanded = value;
}

/// <summary>
/// Indicates if the record is expanded or not.
/// </summary>
public override bool GetExpansionState()
{
    return IsExpanded;
}

/// <summary>
/// Called internally to provide the next record down in the chain the
/// ability to copy some vital things.
/// </summary>
/// <param name="processingRecord">The next record down in the parent
/// child chain.</param>
public override void PropagateValues(DataRecord processingRecord)
{
    // Anything that is not a ProjectContact is ignored, so nothing is copied across record types.
    ProjectContact cast = processingRecord as ProjectContact;

    // Ensure this is not an inappropriate call
    if(cast == null)
    {
        return;
    }

    // The value comes from the given record and is written into this one; the equality check skips
    // the ProjectId setter, which would otherwise walk every child on each call.
    if (!ProjectId.Equals(cast.ProjectId)) ProjectId = cast.ProjectId;
}

/// <summary>
/// Gets all the child records of the record that derive from the same base.
/// </summary>
/// <returns>Returns the collection of child records.</returns>
public override ArrayList GetChildRecords()
{
    // Children are selected by AssociationId in the parent column; without a table the base class
    // supplies them.
    if (DatabaseTable != null)
    {
        // Get the matching database records first
        Dalriza.Record.RecordSelectCriteria cs = new Dalriza.Record.RecordSelectCriteria(true);
        cs.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, AssociationId);
        
        return DatabaseTable.SelectBase(cs);
    }

    return base.GetChildRecords();
}

/// <summary>
/// This property returns the Record.Id property value. This property
/// is used to uniquely identify a particular record within the entire
/// database that contains the record.
/// </summary>
[Label("RecordId")]
public override object RecordId
{
    get
    {
        return AssociationId;
    }
    set
    {
        AssociationId = (Guid)value;
    }
}

/// <summary>
/// This strongly-typed property returns the project contact object
/// that represents the parent of this record. 
/// </summary>
public virtual ProjectContactRecord ParentProjectContact
{
    get
    {
        DataRecord record = null;

        // Without a valid parent id no lookup is made and null is returned.
        if (HasPotentialParentInCollection())
        {
            // First check Parent Collection
            if (Collection != null)
            {
                // The owning collection is asked first; the table is only queried when the
                // collection has no match.
                record = Collection.GetParentRecord(this);
            }
            
            // See if not found in parent collection
            ProjectDataSet database = Database;
            if ((record == null) && (database != null))
            {
                record = database.ProjectContacts.FindById(ParentId);
            }
        }

        return (ProjectContactRecord)record;
    }
    set
    {
        SetParent(value);
    }
}

/// <summary>
/// Specifies the parent record object for this contact.
/// </summary>
public override DataRecord ParentRecord
{
    get
    {
        return ParentProjectContact;
    }
}

/// <summary>
/// Returns the unique identifier for the parent record.
/// </summary>
public override Object ParentId
{
    get
    {
        return ParentProjectContactId;
    }
}

/// <summary>
/// Gets/sets the value for AssociationId.
/// </summary>
[ColumnAttribute("AssociationId")]
[FieldNameAttribute("AssociationId")]
public virtual Guid AssociationId
{
    get
    {
        object value = this[0];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            // Only valid ids are stored; anything else becomes DBNull, and the getter turns DBNull
            // back into Guid.Empty.
            this[0] = value;
        }
        else
        {
            // Guid.Empty is not stored in the database since it would
            // keep the table's auto generation of the Guid key from kicking in.
            this[0] = System.DBNull.Value;
        }
    }
}

/// <summary>
/// Gets/sets the value for ProjectId.
/// </summary>
[FieldNameAttribute("ProjectId")]
[ColumnAttribute("ProjectId")]
public virtual Guid ProjectId
{
    get
    {
        object value = this[1];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    // Writes this row first, then pushes the value to all children, then drops a parent from
    // another project; a change at any level keeps the whole subtree on one project.
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            this[1] = value;
        }
        else
        {
            this[1] = System.DBNull.Value;
        }

        // Make sure you populate all child records before you change the parent id, or the information will
        // be lost because search records use the primary key value as a hash index.
        ArrayList recordCollection = GetChildRecords();

        if(recordCollection != null)
        {
            foreach(ProjectContact childRecord in recordCollection)
            {
                childRecord.ProjectId = value;
            }
        }

        // Remove the parent object that will no longer be a valid object due to primary key change
        ProjectContact parentCast = (ProjectContact)ParentRecord;
        // The parent is detached only when its ProjectId no longer matches the new value, because
        // a contact whose project differs from its parent's is not a valid child.
        if(parentCast != null && value.Equals(parentCast.ProjectId) == false)
        {
            SetParent(null);
        }
    }
}

/// <summary>
/// Gets/sets the value for ContactId.
/// </summary>
[ColumnAttribute("ContactId")]
[FieldNameAttribute("ContactId")]
public virtual Guid ContactId
{
    get
    {
        object value = this[2];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            this[2] = value;
        }
        else
        {
            this[2] = System.DBNull.Value;
        }
    }
}

/// <summary>
/// Gets/sets the value for ParentProjectContactId.
/// </summary>
[FieldNameAttribute("ParentProjectContactId")]
[ColumnAttribute("ParentProjectContactId")]
public virtual Guid ParentProjectContactId
{
    get
    {
        object value = this[3];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            this[3] = value;
        }
        else
        {
            this[3] = System.DBNull.Value;
        }
    }
}

/// <summary>
/// Gets/sets the value for IsExpanded.
/// </summary>
[ColumnAttribute("IsExpanded")]
[FieldNameAttribute("IsExpanded")]
public virtual bool IsExpanded
{
    get
    {
        // An unset value reads as expanded.
        return ScheduleRecordBase.ValueOrDefault(this[4], true);
    }
    set
    {
        this[4] = value;
    }
}

/// <summary>
/// Gets/sets the value for Name.
/// </summary>
[ColumnAttribute("Name")]
[FieldNameAttribute("Name")]
[SearchableField("Name", Dalriza.Record.SearchableFieldType.Default)]
public virtual string Name
{
    get
    {
        return ScheduleRecordBase.ValueOrDefault(this[5], String.Empty);
    }
    set
    {
        this[5] = value;
    }
}

/// <summary>
/// Gets/sets the value for Association.
/// </summary>
[ColumnAttribute("Association")]
[FieldNameAttribute("Association")]
[SearchableField("Association", Dalriza.Record.SearchableFieldType.Default)]
public virtual string Association
{
    get
    {
        return ScheduleRecordBase.ValueOrDefault(this[6], String.Empty);
    }
    set
    {
        this[6] = value;
    }
}

/// <summary>
/// This strongly-typed method returns the project object
/// that represents the record that is looking up its foreign reference on
/// behalf of this record by following the Project foreign key constraint. 
/// </summary>
protected ProjectEntity FetchProject()
{
    // ProjectId is a Guid, so the key is never null; an unset id is Guid.Empty and is looked up as
    // such.
    object keyValue = ProjectId;

    // The cached record is returned only while the key it was loaded with still equals the current
    // ProjectId; a changed key forces a new lookup.
    if (project != null)
    {
        if (keyValue != null && keyValue.Equals(projectKey))
        {
            return project;
        }

        project = null;
        projectKey = keyValue;
    }
    
    ProjectDataSet database = Database;

    // With no database the cache stays cleared and null is returned, so the next call tries again.
    if (database != null)
    {
        project = database.Projects.FindById(keyValue);
        projectKey = keyValue;
    }

    return project;
}

public virtual ProjectEntity Project
{
    get
    {
        return FetchProject();
    }
}

/// <summary>
/// This strongly-typed method returns the contact object
/// that represents the record that is looking up its foreign reference on
/// behalf of this record by following the Contact foreign key constraint. 
/// </summary>
protected Contact FetchContact()
{
    // Same key-checked caching as FetchProject, keyed on ContactId.
    object keyValue = ContactId;

    if (contact != null)
    {
        if (keyValue != null && keyValue.Equals(contactKey))
        {
            return contact;
        }

        contact = null;
        contactKey = keyValue;
    }
    
    ProjectDataSet database = Database;

    if (database != null)
    {
        contact = database.Contacts.FindById(keyValue);
        contactKey = keyValue;
    }

    return contact;
}

public virtual Contact Contact
{
    get
    {
        return FetchContact();
    }
}

/// <summary>
/// This strongly-typed method returns the project contact object that
/// represents the parent of the record.
/// </summary>
/// <remarks>
/// This method uses the ParentProjectContactId member of the record
/// in order to find its parent object.
/// </remarks>
protected ProjectContactRecord FetchMasterParentProjectContact()
{
    // Same key-checked caching, keyed on ParentProjectContactId.
    object keyValue = ParentProjectContactId;

    if (masterParentProjectContact != null)
    {
        if (keyValue != null && keyValue.Equals(masterParentProjectContactKey))
        {
            return masterParentProjectContact;
        }

        masterParentProjectContact = null;
        masterParentProjectContactKey = keyValue;
    }
    
    ProjectDataSet database = Database;

    if (database != null)
    {
        masterParentProjectContact = database.ProjectContacts.FindById(keyValue);
        masterParentProjectContactKey = keyValue;
    }

    return masterParentProjectContact;
}

public virtual ProjectContactRecord MasterParentProjectContact
{
    get
    {
        return FetchMasterParentProjectContact();
    }
}

/// <summary>
/// Returns the child collection of this record.
/// </summary>
public virtual ProjectContact.ChildProjectContactCollection ChildProjectContacts
{
    get
    {
        // Initialized collection if it hasn't been cached yet
        if (childProjectContacts == null)
        {
            // Creates the collection of related child project contact records
            childProjectContacts = CreateChildProjectContactsCollection();
        }

        // Return the final collection value
        return childProjectContacts;
    }
}

/// <summary>
/// Builds the collection that represents the related child project contact records.
/// </summary>
protected virtual ProjectContact.ChildProjectContactCollection CreateChildProjectContactsCollection()
{
    return new ProjectContact.ChildProjectContactCollection(this);
}

/// <summary>
/// This strongly typed property returns combo box value containing
/// information to represent this name's level within the name's
/// hierarchy and whether or not it is expanded.
/// </summary>
[ColumnAttribute("Name")]
public virtual ProjectContact.ExpansionCombo NameLevelExpansionCombo
{
    get
    {
        return new ProjectContact.ExpansionCombo(this);
    }
    set
    {
        // A null combo resets the name to empty and the row to expanded, matching the IsExpanded
        // default.
        if(value != null)
        {
            Name = value.Name;
            IsExpanded = value.IsExpanded;
        }
        else
        {
            Name = String.Empty;
            IsExpanded = true;
        }
    }
}

/// <summary>
/// Returns the record type for project contact records.
/// </summary>
public override int RecordType
{
    // Must stay equal to the value returned by GetRecordType.
    get { return 13;}
}

/// <summary>
/// Returns the static record type for project contact records.
/// </summary>
public static int GetRecordType()
{
    // Must stay equal to the RecordType property.
    return 13;
}

/// <summary>
/// This strongly typed property returns the collection that this record is a part of.
/// </summary>
public virtual DialogHelper Collection
{
    get
    {
        return (DialogHelper)ParentCollection;
    }
    set
    {
        ParentCollection = value;
    }
}

/// <summary>
/// Returns a strong typed reference to the database.
/// </summary>
public virtual ProjectDataSet Database
{
    get
    {
        return (ProjectDataSet)DatabaseBase;
    }
}

/// <summary>
/// Returns the display name for the record type.
/// </summary>
public override string RecordTypeDisplayName
{
    get
    {
        return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒬᓘᓗᓝᓊᓌᓝ");
    }
}

/// <summary>
/// Returns the custom defined primary value to display for the record in the
/// interface indicating what the specific record is.
/// </summary>
public override string RecordDisplayName
{
    get
    {
        // A new combo is built on each read, so the name always reflects the current row.
        return NameLevelExpansionCombo.Name;
    }
}

public class EmptyProjectContactState
{
    public EmptyProjectContactState()
    {
        return;
    }
}

/// <summary>
/// This class helps maintain the state parent relationship of the record
/// in the event the record is reverted for edit cancellation or such.
/// </summary>
public class ParentStateSnapshot : RecordParentState
{
    private Guid projectId;

    public ParentStateSnapshot(Object value, ProjectContact record) : base(value)
    {
        SaveState(record);
    }

    /// <summary>
    /// This method saves a backup of the parent property of the record.
    /// </summary>
    public virtual void SaveState(ProjectContact record)
    {
        // The parent id goes to the base store and ProjectId to a field; RestoreState reads both
        // back in that split.
        base.SetParentId(record.ParentProjectContactId);
        this.projectId = record.ProjectId;
    }

    /// <summary>
    /// This method restores the backup of the state of the dependancies.
    /// </summary>
    public virtual void RestoreState(ProjectContact record)
    {
        // The parent id is restored before ProjectId, whose setter cascades to the children and
        // detaches the parent if its project differs from the restored one.
        record.ParentProjectContactId = (Guid)base.ParentId;
        record.ProjectId = this.projectId;
    }
}

/// <summary>
/// This class is used in place of the common identifier property of the
/// record when dealing with name structure and maintaining expansion
/// adornments within bound controls.
/// </summary>
public class ExpansionCombo : DataRecord.GridRecord
{
    public ExpansionCombo(ProjectContact record) : base(record.IsExpanded, record.Name, record)
    {
        return;
    }
}

/// <summary>
/// This class is used by ProjectContact to provide
/// the capability of retrieving the child project contact records
/// that are related to another record.
/// </summary>
public class ChildProjectContactCollection : RecordCollection
{
    private ProjectDataSet database;
    private ProjectContact parentRecord;

    public ChildProjectContactCollection(ProjectContact record)
    {
        database = record.Database;
        parentRecord = record;
    }

    /// <summary>
    /// Returns a record selection criteria that is appropriate for the collection.
    /// </summary>
    /// <returns>The record selection criteria that is appropriate for the collection.</returns>
    public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
    {
        Dalriza.Record.RecordSelectCriteria cs = new Dalriza.Record.RecordSelectCriteria(true);
        // Children are matched on the parent column against the owner's RecordId, which is its
        // AssociationId.
        cs.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, parentRecord.RecordId);
        return cs;
    }

    /// <summary>
    /// Returns the table from the database.
    /// </summary>
    /// <returns>Returns the table of the database.</returns>
    public override IRecordTable GetTable()
    {
        return database.ProjectContacts;
    }

    /// <summary>
    /// Gives the record the needed reference prior to saving the record to the database.
    /// </summary>
    /// <param name="record">Record to be associated.</param>
    protected override void AssociateRecord(DataRecord record)
    {
        ProjectContactRecord record2 = (ProjectContactRecord)record;
        // The parent link is set before saving, then the cached child list is dropped so it is
        // reselected with the new record.
        record2.ParentProjectContactId = parentRecord.AssociationId;
        InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
        ProjectContactRecord record2 = (ProjectContactRecord)record;
        record2.ParentProjectContactId = Guid.Empty;
        InvalidateCache();
    }
}
}

public class ProjectCategory : ScheduleRecordBase
{
private ProjectEntity masterProject;
private object masterProjectKey;

public ProjectCategory(ProjectDataSet database)
{
    database.ProjectCategories.InitializeRecord(this);

    // Set the Id if it's still null
    if (!DataRecord.IsValidId(CategoryId))
    {
        CategoryId = Guid.NewGuid();
    }
}

public ProjectCategory(ProjectCategory record)
{
    ProjectDataSet database = record.Database;
    // As with ProjectContact, a source without a database raises ArgumentException.
    if(database != null)
    {
        database.ProjectCategories.CopyRecord(record, this);

        // Set the Id if it's still null
        if (!DataRecord.IsValidId(CategoryId))
        {
            CategoryId = Guid.NewGuid();
        }
    }
    else
    {
        throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
    }
}

public ProjectCategory(DataRowView record, DataViewRecordList collection) : base(record, collection)
{
    // Set the Id if it's still null
    if (!DataRecord.IsValidId(CategoryId))
    {
        CategoryId = Guid.NewGuid();
    }
}

public ProjectCategory(DataRow record) : base(record)
{
    // Set the Id if it's still null
    if (!DataRecord.IsValidId(CategoryId))
    {
        CategoryId = Guid.NewGuid();
    }
}

/// <summary>
/// Creates a memory-only shallow copy of the record that is not associated
/// with the database or its collections.
/// </summary>
/// <returns>Returns the new copy of the record.</returns>
public override DataRecord CopyShallow()
{
    WorkOrderRow copy = new WorkOrderRow((WorkOrderRow)this);
    
    return copy;
}

/// <summary>
/// Creates a memory-only deep copy of the record and all of its child and
/// reference records that is not associated with the database or its collections.
/// </summary>
/// <param name="recordRelations">Collection of records and their intended
/// copies that should be used to establish record relationships of the copy.</param>
/// <returns>Returns the new copy of the record.</returns>
public override DataRecord CopyDeep(Hashtable recordRelations)
{
    if (recordRelations == null)
    {
        recordRelations = new Hashtable();
    }

    // The helper has no body, so a deep copy of a category is the same as its shallow copy.
    DataRecord copy = CopyShallow();
    
    CopyDeepHelper((WorkOrderRow)copy, recordRelations);
    
    return copy;
}

/// <summary>
/// Searches for a specified value within visible fields of the record.
/// </summary>
/// <param name="searchResults">The object that the search results are
/// added to.</param>
/// <param name="values">Various values to search for.</param>
/// <param name="recordDisplayName">Record display name.</param>
/// <param name="recordTypeName">The record type name.</param>
/// <param name="relationshipName">The name of the path traveled to get to this record.</param>
/// <param name="sourceType">The record type to search through.</param>
/// <param name="sourcePath">Path to source records.</param>
/// <param name="value">The value to search for.</param>
public override void PerformSearch(SearchContext searchResults, ArrayList values, string recordDisplayName, string recordTypeName, string relationshipName, object sourceType, object sourcePath, object value)
{
    if (recordDisplayName == null) recordDisplayName = RecordDisplayName;
    // As in ProjectContact, the type name passed in is always overwritten.
    recordTypeName = RecordTypeDisplayName;
    if (sourceType == null) sourceType = this;
    if (sourcePath == null) sourcePath = this;
    
    base.PerformSearch(searchResults, values, recordDisplayName, recordTypeName, relationshipName, sourceType, sourcePath, value);
}

/// <summary>
/// This method retrieves a record from the table using the specified
/// primary key.
/// </summary>
/// <param name="database">The specified database to use during the search.</param>
/// <param name="categoryId">Required value for the Category Id column.</param>
public static WorkOrderRow LoadById(ProjectDataSet database, Guid categoryId)
{
    return database.ProjectCategories.FindById(categoryId);
}

/// <summary>
/// Selects a list of project category records based on the
/// specified criteria.
/// </summary>
/// <param name="database">The specified database to use during the search.</param>
/// <param name="selectCriteria">A RecordSelectCriteria object that specifies the
/// criteria to use during the search.</param>
public static ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
{
    return database.ProjectCategories.SelectBase(selectCriteria);
}

/// <summary>
/// This method can be used to retrieve the System.Reflection.PropertyInfo object that
/// represents a reflection based definition of a property of the record.
/// </summary>
/// <param name="name">The name of the property to get.</param>
public override System.Reflection.PropertyInfo GetProperty(string name)
{
    // Get the database object for this record
    ProjectDataSet database = Database;
    
    // Get the table object for this record and return the property info
    return database.ProjectCategories.GetPropertyInfo(name);
}

/// <summary>
/// This method can be used to retrieve the System.Reflection.PropertyInfo objects that
/// represent reflection based definitions of the specified properties of the record.
/// </summary>
/// <param name="names">The names of the properties to get.</param>
public override System.Reflection.PropertyInfo[] GetProperties(params string[] names)
{
    // Get the database object for this record
    ProjectDataSet database = Database;
    
    // Get the table object for this record and return the property info
    return database.ProjectCategories.GetPropertyInfos(names);
}

/// <summary>
/// This method returns Id column value.
/// </summary>
/// <param name="record">The DataRow to retrieve the value from.</param>
public static Object ReadNullableValue(DataRow record)
{
    // Get the unprocessed value from the record
    object value = record[StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ")];
    
    // Return the processed value
    if(value is System.DBNull) return null;
    // DBNull is returned as null, as in ProjectContact.
    return value;
}

/// <summary>
/// This method returns Id column value.
/// </summary>
/// <param name="record">The DataRow to retrieve the value from.</param>
/// <param name="version">The row version to read.</param>
public static Object ReadNullableVersionedValue(DataRow record, DataRowVersion version)
{
    // Get the unprocessed value from the record
    object value = record[StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), version];
    
    // Return the processed value
    if(value is System.DBNull) return null;
    return value;
}

/// <summary>
/// Used to construct an ArrayList of the names of the columns that
/// represent the Id columns of the record.
/// </summary>
/// <returns>An ArrayList containing names.</returns>
protected override ArrayList GetIDFieldNames()
{
    // The key column comes first, followed by the project id column.
    return new ArrayList(new String[] {StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ")});
}

private void CopyDeepHelper(WorkOrderRow copy, Hashtable recordsToCopy)
{
}

/// <summary>
/// Used to fill internal table reference object with a valid reference.
/// </summary>
protected override void InitializeDatabaseTable()
{
    // Pass the call on to the DataSet
    DataSet dataSet = DataSet;

    // Make sure a valid database is assigned
    if (dataSet != null)
    {
        // Get the database object for this record
        ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
        
        // With no database in the extended properties, no table is set.
        if (database != null)
        {
            // Have the table object specified as the table to use for this record.
            SetDatabaseTable(database.ProjectCategories);
        }
    }
}

/// <summary>
/// This property returns the Record.Id property value. This property
/// is used to uniquely identify a particular record within the entire
/// database that contains the record.
/// </summary>
[Label("RecordId")]
public override object RecordId
{
    get
    {
        return CategoryId;
    }
    set
    {
        CategoryId = (Guid)value;
    }
}

/// <summary>
/// Gets/sets the value for CategoryId.
/// </summary>
[FieldNameAttribute("CategoryId")]
[ColumnAttribute("CategoryId")]
public virtual Guid CategoryId
{
    get
    {
        object value = this[0];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            // Same rule as AssociationId: invalid ids are stored as DBNull and read back as
            // Guid.Empty.
            this[0] = value;
        }
        else
        {
            // Guid.Empty is not stored in the database since it would
            // keep the table's auto generation of the Guid key from kicking in.
            this[0] = System.DBNull.Value;
        }
    }
}

/// <summary>
/// Gets/sets the value for ProjectId.
/// </summary>
[FieldNameAttribute("ProjectId")]
[ColumnAttribute("ProjectId")]
public virtual Guid ProjectId
{
    get
    {
        object value = this[1];
        return value is Guid ? (Guid)value : Guid.Empty;
    }
    set
    {
        // Convert to null if necessary
        if(DataRecord.IsValidId(value))
        {
            this[1] = value;
        }
        else
        {
            this[1] = System.DBNull.Value;
        }
    }
}

/// <summary>
/// Gets/sets the value for Text.
/// </summary>
[ColumnAttribute("Text")]
[SearchableField("Text", Dalriza.Record.SearchableFieldType.Default)]
[FieldNameAttribute("Text")]
public virtual string Text
{
    get
    {
        return ScheduleRecordBase.ValueOrDefault(this[2], String.Empty);
    }
    set
    {
        this[2] = value;
    }
}

/// <summary>
/// This strongly-typed method returns the project object
/// that represents the record being looked up based on the ProjectId
/// column. 
/// </summary>
protected ProjectEntity FetchMasterProject()
{
    // Same key-checked caching as the contact lookups, keyed on ProjectId.
    object keyValue = ProjectId;

    if (masterProject != null)
    {
        if (keyValue != null && keyValue.Equals(masterProjectKey))
        {
            return masterProject;
        }

        masterProject = null;
        masterProjectKey = keyValue;
    }
    
    ProjectDataSet database = Database;

    if (database != null)
    {
        masterProject = database.Projects.FindById(keyValue);
        masterProjectKey = keyValue;
    }

    return masterProject;
}

public virtual ProjectEntity MasterProject
{
    get
    {
        return FetchMasterProject();
    }
}

/// <summary>
/// Returns the record type for project category records.
/// </summary>
public override int RecordType
{
    // Must stay equal to the value returned by GetRecordType.
    get { return 10;}
}

/// <summary>
/// Returns the static record type for project category records.
/// </summary>
public static int GetRecordType()
{
    // Must stay equal to the RecordType property.
    return 10;
}

/// <summary>
/// This strongly typed property returns the collection that this record is a part of.
/// </summary>
public virtual DataViewRecordList Collection
{
    get
    {
        return (DataViewRecordList)ParentCollection;
    }
    set
    {
        ParentCollection = value;
    }
}

/// <summary>
/// Returns a strong typed reference to the database.
/// </summary>
public virtual ProjectDataSet Database
{
    get
    {
        return (ProjectDataSet)DatabaseBase;
    }
}

/// <summary>
/// Returns the display name for the record type.
/// </summary>
public override string RecordTypeDisplayName
{
    get
    {
        return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒬᓊᓝᓎᓐᓘᓛᓢ");
    }
}

/// <summary>
/// Returns the custom defined primary value to display for the record in the
/// interface indicating what the specific record is.
/// </summary>
public override string RecordDisplayName
{
    get
    {
        // Category records always show an empty display name.
        return String.Empty;
    }
}

public class EmptyCategoryState
{
    public EmptyCategoryState()
    {
        return;
    }
}
}

public class EntryCollectionBase : DataViewRecordList
{
    private object _m_DefaultMetricId;
    private ProjectDataSet _m_Database;

    /// <summary>
    /// Constructs a new EntryCollectionBase object.
    /// </summary>
    /// <param name="database">
    /// The database object that represents the database that the collection is to be a part of.
    /// </param>
    /// <param name="criteria">
    /// The select criteria to use for loading the collection.
    /// </param>
    public EntryCollectionBase(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria)
    {
        // The table binds this collection to the criteria before Initialize runs.
        database.MetricTrackingEntries.InitializeCollection(this, criteria);
        Initialize();
    }

    /// <summary>
    /// Forces the collection to filter records based on the specified Metric Id.
    /// </summary>
    public virtual void FilterOnMetricId(Object value)
    {
        // Remove old filters
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒶᓎᓝᓛᓒᓌᒲᓍ"));

        // Only add if id filter is valid
        if(value != null)
        {
            Dalriza.Record.RecordSelectCriteria cachedSelectCriteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒶᓎᓝᓛᓒᓌᒲᓍ"), true);
            cachedSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, value);
            AddSelectCriteria(cachedSelectCriteria);
        }

        // Set the new default
        DefaultMetricId = value;

        // Refresh the collection to reflect the changes
        Refresh();
    }

    /// <summary>
    /// Selects the records in the collection that are within the specified 
    /// criteria.
    /// </summary>
    /// <param name="criteria">
    /// Determines the criteria for selecting records in the collection.
    /// </param>
    /// <returns>Returns an ArrayList with the matching records held by the collection.</returns>
    public ArrayList FindMetrics(Dalriza.Record.RecordSelectCriteria criteria)
    {
        ArrayList records = Database.MetricTrackingEntries.SelectBase(criteria);
        ArrayList memoryRecords = new ArrayList(records.Count);

        // Only rows already held by this collection are returned; matches that are not loaded here
        // are dropped.
        foreach(DataRecord record in records)
        {
            DataRecord matchingRecord = FindMatchingRecord(record.DataRow);
            if(matchingRecord != null) memoryRecords.Add(matchingRecord);
        }

        return memoryRecords;
    }

    /// <summary>
    /// Works as a record factory method. Creates a record object based on the specified record.
    /// </summary>
    /// <param name="record">The data row for the record being created.</param>
    /// <returns>Returns the record object created from the specified record.</returns>
    protected override DataRecord CreateRecord(DataRowView record)
    {
        return new MetricTrackingEntryRecord(record, this);
    }

    /// <summary>
    /// Returns the object type for the records managed by this collection type.
    /// </summary>
    /// <returns>The object type for the records managed by this collection type.</returns>
    protected override Type GetRecordComponentType()
    {
        return typeof(MetricTrackingEntryRecord);
    }

    /// <summary>
    /// The default metric id is set on a new row before the base class runs, and only when it is a
    /// valid id.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record)
    {
        MetricTrackingEntry desiredRecord = (MetricTrackingEntry)record;
        if(DataRecord.IsValidId(DefaultMetricId))
        {
            desiredRecord.MetricId = (Guid)DefaultMetricId;
        }
        
        base.AdjustNewRecord(record);
    }

    /// <summary>
    /// Specifies the default Metric Id to be used when creating new records.
    /// </summary>
    public virtual Object DefaultMetricId
    {
        get
        {
            return _m_DefaultMetricId;
        }
        set
        {
            _m_DefaultMetricId = value;
        }
    }

    /// <summary>
    /// This strongly typed property returns the database object associated with this collection.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return _m_Database;
        }
        set
        {
            _m_Database = value;
        }
    }

    /// <summary>
    /// This strongly typed property returns the table object associated with this collection.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get
        {
            return _m_Database.MetricTrackingEntries;
        }
    }
}
