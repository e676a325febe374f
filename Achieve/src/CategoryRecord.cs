using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Dalriza.Record;

/// <summary>
/// Represents a row in the 'Category' table.
/// </summary>
public class CategoryRecord : ScheduleRecordBase
{
    private CategoryRecord.ResultAreaCollection _resultAreas;

    // 
    // Constructors
    // 
    /// <summary>
    /// Constructs a new instance.
    /// </summary>
    /// <param name="db">The database instance.</param>
    public CategoryRecord( ProjectDataSet db )
    {
        // Inserting first lets the table assign an id; a new Guid is made only if none valid came
        // back.
        db.ResourceCategories.InitializeRecord(this);
    
        // once the record is inserted, check to see if there is an Id.
        // if there is no valid CategoryId then create one ourselves.
        if ( !DataRecord.IsValidId( this.CategoryId ) )
        {
            this.CategoryId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Make a copy of this instance.
    /// </summary>
    /// <param name="record">An instance to copy.</param>
    public CategoryRecord( CategoryRecord record )
    {
        // A copy needs a source that belongs to a database; otherwise an ArgumentException is
        // thrown.
        ProjectDataSet database_ = record.Database;
        if ( database_ != null )
        {
            database_.ResourceCategories.CopyRecord(record, this);

            // now create a new CategoryId for this
            if ( !DataRecord.IsValidId( this.CategoryId ) )
            {
                this.CategoryId = Guid.NewGuid();
            }
        }
        else
        {
            throw new ArgumentException( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") );
        }
    }

    /// <summary>
    /// Constructs a new instance based on a given DataView.
    /// </summary>
    /// <param name="dataView">A data view listing the record's fields.</param>
    /// <param name="recordDataView">The collection the record belongs to.</param>
    public CategoryRecord( DataRowView dataView, DataViewRecordList recordDataView )
        : base( dataView, recordDataView )
    {
        // Rows loaded without a valid id get a fresh Guid, so every instance leaves its
        // constructor with a valid CategoryId.
        if ( !DataRecord.IsValidId( this.CategoryId ) )
        {
            this.CategoryId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Constructs a new instance based on a given DataRow.
    /// </summary>
    /// <param name="dataRow">A data row containing the record's fields.</param>
    public CategoryRecord( DataRow dataRow )
        : base( dataRow )
    {
        if ( !DataRecord.IsValidId( this.CategoryId ) )
        {
            this.CategoryId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Copy this record instance.
    ///</summary>
    /// <returns>The newly copied instance.</returns>
    public override DataRecord CopyShallow()
    {
        // The copy is always built as a ResourceCategoryRecord, so this cast throws if called on a
        // plain CategoryRecord.
        return new ResourceCategoryRecord((ResourceCategoryRecord)this);
    }

    /// <summary>
    /// Constructs a (deep) copy of this instance.
    ///</summary>
    /// <param name="copiedRecords">A collection containing references to all instances
    /// that have already been copied for this deep copy.</param>
    /// <returns>The newly copied instance.</returns>
    public override DataRecord CopyDeep(Hashtable copiedRecords)
    {
        // A null map is replaced by a new one, so callers may start a deep copy without passing
        // one.
        if ( copiedRecords == null )
        {
            copiedRecords = new Hashtable();
        }

        DataRecord cpy = CopyShallow();
        CopyChildrenDeep( (ResourceCategoryRecord)cpy, copiedRecords );
        return cpy;
    }

    // 
    // Public Methods
    //

    /// <summary>
    /// This function performs a search on this record. If the record is found to
    /// satisfy the search, it is added to the search results. This function is
    /// convenient to use if the caller has already resolved what this record's
    /// display name, sub-type, and search context are.
    /// </summary>
    public override void PerformSearch( SearchContext searchObject, ArrayList list, string myDisplayName, string myRecordTypeDisplayName, string mySubTypeDisplayName, object mySearchContext, object myParent, object rootObject )
    {
        // Null display name, parent and context fall back to this record; the record type display
        // name is always overwritten.
        if ( myDisplayName == null )
        {
            myDisplayName = this.RecordDisplayName;
        }

        myRecordTypeDisplayName = this.RecordTypeDisplayName;

        if ( myParent == null )
        {
            myParent = this;
        }

        if ( mySearchContext == null )
        {
            mySearchContext = this;
        }

        // search ourself first
        base.PerformSearch( searchObject, list, myDisplayName, myRecordTypeDisplayName, mySubTypeDisplayName, mySearchContext, myParent, rootObject );
    }

    /// <summary>
    /// Gets the Category record with a given Id.
    /// </summary>
    static public ResourceCategoryRecord LoadById( ProjectDataSet database, Guid recordId )
    {
        return database.ResourceCategories.FindById(recordId);
    }

    /// <summary>
    /// Selects Category rows from the database that match a given criteria.
    /// </summary>
    static public ArrayList LoadByCriteria( ProjectDataSet database, RecordSelectCriteria selectCriteria )
    {
        return database.ResourceCategories.SelectBase( selectCriteria );
    }

    /// <summary>
    /// Returns the PropertyInfo instance found for the field name provided.
    /// </summary>
    /// <param name="fieldName">The name of the field for which we should retrieve its PropertyInfo.</param>
    public override PropertyInfo GetProperty( string fieldName )
    {
        return this.Database.ResourceCategories.GetPropertyInfo(fieldName);
    }

    /// <summary>
    /// Returns all the PropertyInfo instances found based on the names provided.
    /// </summary>
    /// <param name="names">The names of the fields for which we should retrieve their PropertyInfo.</param>
    public override PropertyInfo[] GetProperties( params string[] names )
    {
        return this.Database.ResourceCategories.GetPropertyInfos(names);
    }

    /// <summary>Gets the object from a given field of a data row.</summary>
    static public object ReadNullableValue( DataRow row )
    {
        // Reads one named field and turns DBNull into null.
        object obj = row[StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ")];
        if ( obj is DBNull )
        {
            return null;
        }
        return obj;
    }

    /// <summary>Gets the object from a given field version of a data row.</summary>
    static public object ReadNullableVersionedValue( DataRow row, DataRowVersion version )
    {
        object obj = row[StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), version];
        if ( obj is DBNull )
        {
            return null;
        }
        return obj;
    }

    /// <summary>Gets the ID field names used in this record instance.</summary>
    protected override ArrayList GetIDFieldNames()
    {
        return new ArrayList( new String[] { StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ") } );
    }

    /// <summary>
    /// This method checks for consistency errors after a merge.
    ///</summary>
    public override void PerformMergeConsistencyCheck()
    {
        base.PerformMergeConsistencyCheck();
    }

    // 
    // Protected and Private Methods
    //
    private void CopyChildrenDeep( ResourceCategoryRecord cat, Hashtable copiedRecords )
    {
        ProjectDataSet db = this.Database;
    }

    /// <summary>
    /// A private implementation used by Reference Members.
    /// </summary>
    protected override void DeepSearchHelper( SearchContext searchObject, string prefix, object rootObject, object myParent )
    {
        ProjectDataSet database_ = this.Database;
    }

    /// <summary>
    /// This method initializes the database table
    /// instance associated with this record instance.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        DataSet ds = this.DataSet;
        if ( ds != null )
        {
            ProjectDataSet database = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if ( database != null )
            {
                this.SetDatabaseTable(database.ResourceCategories);
            }
        }
    }

    // 
    // Public Properties
    // 
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return this.CategoryId;
        }
        set
        {
            this.CategoryId = (Guid)value;
        }
    }

    [FieldName("CategoryId")]
    [Column("CategoryId")]
    public virtual Guid CategoryId
    {
        get
        {
            // Slot 0 holds the id; invalid Guids are stored as DBNull rather than as a value.
            return ScheduleRecordBase.ToGuid( this[0] );
        }
        set
        {
            if ( DataRecord.IsValidId( value ) )
            {
                this[0] = value;
            }
            else
            {
                this[0] = DBNull.Value;
            }
        }
    }

    [SearchableField("Name", SearchableFieldType.General)]
    [Column("Name")]
    [FieldName("Name")]
    public virtual String Name
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault( this[1], string.Empty );
        }
        set
        {
            this[1] = value;
        }
    }

    [FieldName("DefaultResourceId")]
    [Column("DefaultResourceId")]
    public virtual Guid DefaultResourceId
    {
        get
        {
            return ScheduleRecordBase.ToGuid( this[2] );
        }
        set
        {
            // Guid.Empty is stored as DBNull, so an empty default resource never reaches the
            // database as a value.
            if (Guid.Empty.Equals(value))
            {
                this[2] = DBNull.Value;
            }
            else
            {
                this[2] = value;
            }
        }
    }

    [Column("WorkRelated")]
    [FieldName("WorkRelated")]
    public virtual Boolean WorkRelated
    {
        get
        {
            // A null flag reads as false, which sends the category down the personal-resource
            // branch of SyncResources.
            return ScheduleRecordBase.ValueOrDefault( this[3], false );
        }
        set
        {
            this[3] = value;
        }
    }

    // 
    // IAutoCreateCollection Properties
    // 
    #region ResultAreas
    public virtual CategoryRecord.ResultAreaCollection ResultAreas
    {
        get
        {
            // Created on first access and then reused for the life of the record.
            if ( _resultAreas == null )
            {
                _resultAreas = CreateResultAreasCollection();
            }

            return _resultAreas;
        }
    }

    /// <summary>
    /// This method is used internally by the ResultAreas property to create this collection.
    /// </summary>
    /// <returns>A collection of type CategoryRecord.ResultAreaCollection</returns>
    protected virtual CategoryRecord.ResultAreaCollection CreateResultAreasCollection()
    {
        return new CategoryRecord.ResultAreaCollection( this );
    }

    #endregion

    public override int RecordType
    {
        get
        {
            return 27;
        }
    }

    public static int GetRecordType()
    {
        return 27;
    }

    public virtual ResourceCategoryList Collection
    {
        get
        {
            return (ResourceCategoryList)this.ParentCollection;
        }
        set
        {
            this.ParentCollection = value;
        }
    }

    public virtual ProjectDataSet Database
    {
        get
        {
            return (ProjectDataSet)DatabaseBase;
        }
    }

    public override string RecordTypeDisplayName
    {
        get
        {
            return StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᒬᓊᓝᓎᓐᓘᓛᓢ");
        }
    }

    public override string RecordDisplayName
    {
        get
        {
            return string.Empty;
        }
    }

    public class CategoryRecordHelper
    {
        public CategoryRecordHelper()
        {
        }
    }

    public class ResultAreaCollection : RecordCollection
    {
        private ProjectDataSet m_database;
        private CategoryRecord _parentRecord;

        public ResultAreaCollection( CategoryRecord parent )
        {
            this.m_database = parent.Database;
            this._parentRecord = parent;
        }

        /// <summary>
        /// Matches result-area rows whose parent field equals this category's id; true requires all
        /// criteria to hold.
        /// </summary>
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true); // require that all added criteria be satisfied
            selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), RecordFilterOperator.Equal, _parentRecord.RecordId );
            return selectCriteria;
        }

        public override IRecordTable GetTable()
        {
            return m_database.ResultAreas;
        }

        /// <summary>
        /// Assigning the parent id changes membership, so the cached list is invalidated.
        /// </summary>
        protected override void AssociateRecord( DataRecord childRecord )
        {
            ResultArea item = ( ResultArea )childRecord;
            item.CategoryId = _parentRecord.CategoryId;
            this.InvalidateCache();
        }
    }

}
