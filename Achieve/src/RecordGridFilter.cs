using System;

using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;
using Infragistics.Win;

/// <summary>
/// <para>Represents a(n) <see cref="RecordGridFilter"/> record.</para>
/// </summary>
/// <remarks>
/// <para>Every record that the application creates that
/// is supposed to have a data display grid can
/// support the user customizations done via the
/// Record Grid Filtering System.  For instance a Task Record Grid
/// has the default filter assigned by the
/// project myTasks.ett that filter only shows tasks assigned
/// to the current user that aren't deleted and
/// aren't completed.</para>
/// </remarks>
public class RecordGridFilter : ScheduleRecordBase {
    /// <summary>
    /// Create a new instance of <see cref="RecordGridFilter"/>.
    /// </summary>
    /// <param name="database">
    /// <para>The <see cref="Database"/> instance to use.</para>
    /// </param>
    public RecordGridFilter(ProjectDataSet database) {
        database.RecordGridFilters.InitializeRecord(this);
        // The doubled negation reduces to "FilterId is empty". A new record that arrives without
        // an id gets a fresh Guid, so every instance leaves this constructor with a non-empty key.
        if ((this.FilterId.Equals(System.Guid.Empty) == false) == false) {
            this.FilterId = System.Guid.NewGuid();
        }
    }

    /// <summary>
    /// <para>Create a new instance of <see cref="RecordGridFilter"/>.</para>
    /// </summary>
    /// <param name="original">
    /// <para>The <see cref="RecordGridFilter"/> instance to copy.</para>
    /// </param>
    public RecordGridFilter(RecordGridFilter original) {
        // A copy source with no database reaches the else branch and throws ArgumentException.
        ProjectDataSet database = original.Database;
        if (database != null) {
            database.RecordGridFilters.CopyRecord(original, this);
            // The copy may carry over the source's FilterId. A fresh Guid is assigned only when
            // that copied id is empty.
            if ((this.FilterId.Equals(System.Guid.Empty) == false) == false) {
                this.FilterId = System.Guid.NewGuid();
            }
        } else {
            // A copy needs the source's database to clone its field values, so a detached source
            // is rejected here.
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }

    /// <summary>
    /// Construct a record instance given a
    /// collection and a data row view.
    /// </summary>
    /// <remarks>
    /// The row view should be bounded to a data view on
    /// the RecordGridFilter table.  It uses the
    /// information in the rowView parameter
    /// to create an instance of the object.
    /// </remarks>
    /// <param name="recordRow">
    /// The underlying data as found in the database for this record.
    /// </param>
    /// <param name="collection">
    /// The collection that holds this record.
    /// </param>
    public RecordGridFilter(System.Data.DataRowView recordRow, DataViewRecordList collection)
        : base(recordRow, collection)  {
        // Rows read through a view may have a null FilterId column. The getter reports that as
        // Guid.Empty, so the row receives a new id at this point.
        if ((this.FilterId.Equals(System.Guid.Empty) == false) == false) {
            this.FilterId = System.Guid.NewGuid();
        }
    }

    /// <summary>
    /// Construct a record instance given a DataRow.
    /// </summary>
    /// <remarks>
    /// Constructs a read-only RecordGridFilter instance.
    /// </remarks>
    /// <param name="recordRow">
    /// The underlying data as found in the database for this record.
    /// </param>
    public RecordGridFilter(System.Data.DataRow recordRow)
        : base(recordRow) {
        // The same empty-id rule applies to read-only instances built straight from a DataRow.
        // This keeps RecordId non-empty for every construction path.
        if ((this.FilterId.Equals(System.Guid.Empty) == false) == false) {
            this.FilterId = System.Guid.NewGuid();
        }
    }

    /// <summary>
    /// Create an instance of <see cref="RecordGridFilter"/> that
    /// is a mirror copy of this one.
    /// </summary>
    /// <returns>
    /// An instance of <see cref="RecordGridFilter"/> that is
    /// a clone of this one.
    /// </returns>
    public override DataRecord CopyShallow() {
        // The cast requires the runtime type to be RecordGridFilterRecord. Calling this on an
        // instance of any other RecordGridFilter type throws InvalidCastException.
        return new RecordGridFilterRecord((RecordGridFilterRecord)this);
    }

    /// <summary>
    /// Create an instance of <see cref="RecordGridFilter"/> that
    /// is a mirror copy of this one.
    /// </summary>
    /// <returns>
    /// An instance of <see cref="RecordGridFilter"/> that is
    /// a clone of this one.
    /// </returns>
    public override DataRecord CopyDeep(System.Collections.Hashtable sourceToClone) {
        // A null map is allowed. A new one is created so that a top-level call can start a deep
        // copy without one.
        if (sourceToClone == null) {
            sourceToClone = new Hashtable();
        }
        RecordGridFilterRecord record = (RecordGridFilterRecord)CopyShallow();
        // The same source-to-clone map is passed along, so records reached more than once during
        // one deep copy can share a single mapping.
        CopyDeepPerformCopy(record, sourceToClone);
        return record;
    }

    /// <summary>Search in this object to locate a particular item.</summary>
    /// <param name="searchInformation">The search condition record.</param>
    /// <param name="searchResults">The list of results to add to.  This should
    /// NOT be cleared, because one search method might call another search method.
    /// Add items found in this method to the list of results.</param>
    /// <param name="recordName">If the first argument is a name, this must contain the
    /// name of this object.  If null, we use the RecordDisplayName property.</param>
    /// <param name="recordTypeName">Record type's name.  It is pulled from the RecordTypeDisplayName property</param>
    /// <param name="parentRecordName">The name of the parent of the first argument.</param>
    /// <param name="objectToSearch">The object that instantiated the searchInformation.  For instance if this method was called because someone
    /// searched for a task responsibility, that task responsibility derivation instance would be the objectToSearch value.</param>
    /// <param name="comparator">The comparator.</param>
    /// <param name="dataRow">Optional DataRow object for use in denormalized data searching..</param>
    public override void PerformSearch(SearchContext searchInformation,
                                       ArrayList searchResults,
                                       string recordName,
                                       string recordTypeName,
                                       string parentRecordName,
                                       object objectToSearch,
                                       object comparator,
                                       object dataRow)
    {
        // A caller-supplied name wins. Only a null name falls back to RecordDisplayName, which is
        // always an empty string for this type.
        if (recordName == null) {
            recordName = this.RecordDisplayName;
        }
        // The type name is always overwritten, whatever the caller passed.
        recordTypeName = this.RecordTypeDisplayName;
        // When no object or comparator is given, this record stands in for both. The base search
        // then never receives null for either.
        if (objectToSearch is null) {
            objectToSearch = this;
        }
        if (comparator is null) {
            comparator = this;
        }
        base.PerformSearch(searchInformation,
                           searchResults,
                           recordName,
                           recordTypeName,
                           parentRecordName,
                           objectToSearch,
                           comparator,
                           dataRow);
    }
        
    
    /// <summary>Retrieve a <see cref="RecordGridFilter"/> instance from the database.</summary>
    /// <param name="database">The database instance to get the record from.</param>
    /// <param name="aFilterId">FilterId of the RecordGridFilter.</param>
    /// <returns>The specified RecordGridFilter instance or null if it doesn't exist.</returns>
    public static RecordGridFilterRecord LoadById(ProjectDataSet database, System.Guid aFilterId) {
        // The lookup returns a RecordGridFilterRecord or null.
        return database.RecordGridFilters.FindById(aFilterId);
    }

    /// <summary>
    /// Retrieve a collection of <see cref="RecordGridFilter"/> from
    /// the database.
    /// </summary>
    /// <remarks>
    /// <para>Use this method if you want to create a collection of
    /// RecordGridFilter based on a given criteria.</para>
    /// </remarks>
    /// <param name="database">The database instance from which to obtain the records.</param>
    /// <param name="criteria">An intance of RecordSelectCriteria that specifies which RecordGridFilters are desired.</param>
    /// <returns>An arraylist of RecordGridFilter instances.</returns>
    public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) {
        return database.RecordGridFilters.SelectBase(criteria);
    }

    /// <summary>
    /// Retrieve a PropertyInfo instance for the given property.
    /// </summary>
    /// <param name="propertyName">
    /// A property name to search for.
    /// </param>
    /// <returns>
    /// An instance of PropertyInfo or null.
    /// </returns>
    public override System.Reflection.PropertyInfo GetProperty(string propertyName) {
        // Property lookup goes through the database's resolver. The instance must be bound to a
        // database, or the lookup meets a null.
        return Database.RecordGridFilters.GetPropertyInfo(propertyName);
    }

    /// <summary>
    /// Retrieve some PropertyInfo instances based on some property names.
    /// </summary>
    /// <param name="propertyNames">
    /// A property name to search for.
    /// </param>
    /// <returns>
    /// An instance of PropertyInfo or null.
    /// </returns>
    public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames) {
        return Database.RecordGridFilters.GetPropertyInfos(propertyNames);
    }

    /// <summary>Method to retrieve an id within a DataRow.</summary>
    /// <param name="aRow">The DataRow object from which to retrieve a field value.</param>
    /// <returns>The FilterId, or null if it is not set.</returns>
    public static object ReadNullableValue(System.Data.DataRow aRow) {
        // DBNull is turned into null so callers can test for "no id" with a plain null check.
        object retrievedValue = aRow[StringDecoder.Decode("ᒯᓒᓕᓝᓎᓛᒲᓍ")];
        if (retrievedValue is System.DBNull) {
            return null;
        } else {
            return retrievedValue;
        }
    }

    /// <summary>
    /// This works the same as ReadNullableValue but reads a chosen row version. For example,
    /// DataRowVersion.Original gives the id as it was before pending edits.
    /// </summary>
    public static object ReadNullableVersionedValue(System.Data.DataRow aRow, DataRowVersion version) {
        object retrievedValue = aRow[StringDecoder.Decode("ᒯᓒᓕᓝᓎᓛᒲᓍ"), version];
        if (retrievedValue is System.DBNull) {
            return null;
        } else {
            return retrievedValue;
        }
    }

    /// <summary>Return the primary key fields of this record.</summary>
    /// <returns>A list including
    /// the key field names for this record type.</returns>
    protected override ArrayList GetIDFieldNames()  {
        // The key is composite and consists of two field names. A new list is built on every call,
        // so callers may change it without affecting later calls.
        return new ArrayList(new string[] {StringDecoder.Decode("ᒯᓒᓕᓝᓎᓛᒲᓍ"), StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒲᓍ")});
    }

    /// <summary>Copy indirect private fields of this object to a new instance.</summary>
    /// <remarks>Do not invoke this method from outside this file.</remarks>
    /// <param name="copy">The object whose private gunk we are to set inside the original.</param>
    /// <param name="duplicationMap">Hashtable to store mapping.</param>
    private void CopyDeepPerformCopy(RecordGridFilterRecord copy, Hashtable duplicationMap) {
        ;
    }
    
    /// <summary>Method to initialize this Record in the normal fashion.</summary>
    protected override void InitializeDatabaseTable() {
        // Detached rows have no DataSet, and a DataSet may lack the database entry in its extended
        // properties. In either case the table is left unset rather than failing.
        System.Data.DataSet dataSet = this.DataSet;
        if (dataSet != null) {
            ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null) {
                this.SetDatabaseTable(database.RecordGridFilters);
            }
        }
    }

    /// <summary>
    /// <para>Get/Set the FilterId field.</para>
    /// <para>The unique identifier for this record.</para>
    /// </summary>
    /// <remarks>
    /// <para>The RecordId field for this record type is the <see cref="FilterId"/> property.</para>
    /// </remarks>
    [Label("RecordId")]
    public override object RecordId {
        get { return this.FilterId; }
        // The value is unboxed as a Guid. A boxed value of any other type throws
        // InvalidCastException, and null throws NullReferenceException.
        set { this.FilterId = (System.Guid)value; }
    }

    /// <summary>
    /// <para>Get/Set the FilterId field.</para>
    /// <para>The unique identifier for this record.</para>
    /// </summary>
    /// <remarks>
    /// <para>Database field name:  FilterId.</para>
    /// <para>Data type:  GUID.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("FilterId")]
    [ColumnAttribute("FilterId")]
    public virtual System.Guid FilterId {
        get {
            // The indexer positions 0 to 13 are fixed slots for the columns in declaration order.
            // Reordering them would make the properties read and write the wrong fields.
            object fieldValue = this[0];
            return fieldValue is System.Guid ? (System.Guid)fieldValue : System.Guid.Empty;
        }
        set {
            // Guid.Empty is stored as DBNull, and the getter turns DBNull back into Guid.Empty.
            // Setting Empty therefore round-trips as Empty.
            if (System.Guid.Empty.Equals(value) == false) {
                this[0] = value;
            } else {
                this[0] = System.DBNull.Value;
            }
        }
    }
    
    /// <summary>
    /// <para>Get/Set the Name field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The search condition descriptive name.</para>
    /// <para>Database field name:  Name. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>It is required before we allow saving it to the database.</description></item>
    /// <item><description>Its maximum length is 2000.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 2000 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Name")]
    [ColumnAttribute("Name")]
    [SearchableField("Name", SearchableFieldType.Single)]
    public virtual System.String Name {
            // String.Empty is the fallback passed for this text field, as for the other text
            // fields below.
            get { return ScheduleRecordBase.ValueOrDefault(this[1], System.String.Empty); }
        set { this[1] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the RecordViewId field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The id of the records being filtered.</para>
    /// <para>Database field name:  RecordViewId.</para>
    /// <para>Data type:  GUID.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("RecordViewId")]
    [ColumnAttribute("RecordViewId")]
    public virtual System.Guid RecordViewId {
        get {
            object fieldValue = this[2];
            return fieldValue is System.Guid ? (System.Guid)fieldValue : System.Guid.Empty;
        }
        set {
            // RecordViewId follows the same rule as FilterId: Guid.Empty is written as DBNull and
            // read back as Empty.
            if (System.Guid.Empty.Equals(value) == false) {
                this[2] = value;
            } else {
                this[2] = System.DBNull.Value;
            }
        }
    }
    
    /// <summary>
    /// <para>Get/Set the ColumnFilter field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The criteria for filtering the rows from the result set of the RecordView.</para>
    /// <para>Database field name:  ColumnFilter. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 4000.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 4000 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("ColumnFilter")]
    [ColumnAttribute("ColumnFilter")]
    [SearchableField("ColumnFilter", SearchableFieldType.Single)]
    public virtual System.String ColumnFilter {
            get { return ScheduleRecordBase.ValueOrDefault(this[3], System.String.Empty); }
        set { this[3] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort1Name field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The first sort column.</para>
    /// <para>Database field name:  Sort1Name. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 50.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 50 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort1Name")]
    [ColumnAttribute("Sort1Name")]
    [SearchableField("Sort1Name", SearchableFieldType.Single)]
    public virtual System.String Sort1Name {
            get { return ScheduleRecordBase.ValueOrDefault(this[4], System.String.Empty); }
        set { this[4] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort1Ascending field.</para>
    /// </summary>
    /// <remarks>
    /// <para>If false, sort first column descending.</para>
    /// <para>Database field name:  Sort1Ascending.</para>
    /// <para>Data type:  true/false.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort1Ascending")]
    [ColumnAttribute("Sort1Ascending")]
    public virtual System.Boolean Sort1Ascending {
            // The fallback passed here is true, which matches the documented meaning that only
            // false sorts descending. The same holds for the other three direction fields.
            get { return ScheduleRecordBase.ValueOrDefault(this[5], true); }
        set { this[5] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort2Name field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The second sort column.</para>
    /// <para>Database field name:  Sort2Name. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 50.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 50 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort2Name")]
    [ColumnAttribute("Sort2Name")]
    [SearchableField("Sort2Name", SearchableFieldType.Single)]
    public virtual System.String Sort2Name {
            get { return ScheduleRecordBase.ValueOrDefault(this[6], System.String.Empty); }
        set { this[6] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort2Ascending field.</para>
    /// </summary>
    /// <remarks>
    /// <para>If false, sort second column descending.</para>
    /// <para>Database field name:  Sort2Ascending.</para>
    /// <para>Data type:  true/false.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort2Ascending")]
    [ColumnAttribute("Sort2Ascending")]
    public virtual System.Boolean Sort2Ascending {
            get { return ScheduleRecordBase.ValueOrDefault(this[7], true); }
        set { this[7] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort3Name field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The third sort column.</para>
    /// <para>Database field name:  Sort3Name. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 50.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 50 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort3Name")]
    [ColumnAttribute("Sort3Name")]
    [SearchableField("Sort3Name", SearchableFieldType.Single)]
    public virtual System.String Sort3Name {
            get { return ScheduleRecordBase.ValueOrDefault(this[8], System.String.Empty); }
        set { this[8] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort3Ascending field.</para>
    /// </summary>
    /// <remarks>
    /// <para>If false, sort third column descending.</para>
    /// <para>Database field name:  Sort3Ascending.</para>
    /// <para>Data type:  true/false.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort3Ascending")]
    [ColumnAttribute("Sort3Ascending")]
    public virtual System.Boolean Sort3Ascending {
            get { return ScheduleRecordBase.ValueOrDefault(this[9], true); }
        set { this[9] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort4Name field.</para>
    /// </summary>
    /// <remarks>
    /// <para>The fourth sort column.</para>
    /// <para>Database field name:  Sort4Name. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 50.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 50 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort4Name")]
    [ColumnAttribute("Sort4Name")]
    [SearchableField("Sort4Name", SearchableFieldType.Single)]
    public virtual System.String Sort4Name {
            get { return ScheduleRecordBase.ValueOrDefault(this[10], System.String.Empty); }
        set { this[10] = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the Sort4Ascending field.</para>
    /// </summary>
    /// <remarks>
    /// <para>If false, sort fourth column descending.</para>
    /// <para>Database field name:  Sort4Ascending.</para>
    /// <para>Data type:  true/false.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is not searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("Sort4Ascending")]
    [ColumnAttribute("Sort4Ascending")]
    public virtual System.Boolean Sort4Ascending {
            get { return ScheduleRecordBase.ValueOrDefault(this[11], true); }
        set { this[11] = value; }
    }
    
    /// <summary>
    /// Get/Set the LogicalOperator field.
    /// </summary>
    [FieldNameAttribute("LogicalOperator")]
    public virtual Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator LogicalOperator {
        // The operator is stored as an int with 0 as the fallback. Casting an int to an enum never
        // checks that the value is defined, so an unknown stored number comes back as a raw enum
        // value.
        get { return (Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator)(ScheduleRecordBase.ValueOrDefault(this[12], 0)); }
        set { this[12] = (int)value; }
    }
    
    /// <summary>
    /// Get/Set the LogicalOperator field as an int.
    /// </summary>
    [ColumnAttribute("LogicalOperator")]
    public virtual System.Int32 LogicalOperatorAsint {
        get {
            return (System.Int32)LogicalOperator;
        }
        set {
            // Any int is accepted here and written through LogicalOperator, so this property and
            // the enum property always share slot 12.
            LogicalOperator = (Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator)value;
        }
    }

    /// <summary>
    /// Convert an instance of RGFilterLogicalOperator to a String.
    /// </summary>
    /// <param name="value">
    /// An instance of RGFilterLogicalOperator to convert to a string.
    /// </param>
    /// <returns>
    /// The String representation of
    /// the given value.
    /// </returns>
    public static string LogicalOperatorToText(Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator value) {
        return EnumDescription.GetName(value);
    }

    /// <summary>
    /// Convert a string to an instance of RGFilterLogicalOperator.
    /// </summary>
    /// <param name="value">
    /// The string value to convert
    /// to an instance of RGFilterLogicalOperator.
    /// </param>
    /// <returns>
    /// An instance of RGFilterLogicalOperator created from
    /// the given value.
    /// </returns>
    public static Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator LogicalOperatorFromText(string value) {
        return (Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator)EnumDescription.GetValue(typeof(Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator), value);
    }


    /// <summary>
    /// Get/Set the textual version of the LogicalOperator field.
    /// </summary>
    [Label("LogicalOperatorText")]
    [FieldNameAttribute("LogicalOperatorText")]
    public virtual string LogicalOperatorText {
        get { return LogicalOperatorToText(LogicalOperator); }
        // Setting the text parses it back to the enum. How unknown text is handled is up to
        // EnumDescription.GetValue.
        set { LogicalOperator = LogicalOperatorFromText(value); }
    }
    
    /// <summary>
    /// <para>Get/Set the CustomData field.</para>
    /// </summary>
    /// <remarks>
    /// <para>Other, app-specific filtering criteria.</para>
    /// <para>Database field name:  CustomData. This field has the following constraints:</para>
    /// <list type="bullet">
    /// <item><description>Its maximum length is 2000.</description></item>
    /// </list>
    /// <para>Data type:  Variable length, up to 2000 characters, string data.</para>
    /// <para>Data format information for this field:</para>
    /// <list type="bullet">
    /// <item><description>This field is searchable using our built-in search criteria creation display (the one you get using the "Expert Search" button on the Find Records dialog or the "Search" button on the filter bar).</description></item>
    /// </list>
    /// </remarks>
    [FieldNameAttribute("CustomData")]
    [ColumnAttribute("CustomData")]
    [SearchableField("CustomData", SearchableFieldType.Single)]
    public virtual System.String CustomData {
            get { return ScheduleRecordBase.ValueOrDefault(this[13], System.String.Empty); }
        set { this[13] = value; }
    }

    private CustomRecordViewData cachedRecordView;
    private object cachedRecordViewId;

    /// <summary>
    /// Retrieve an instance of the RecordView type that
    /// is related to this instance.
    /// </summary>
    /// <returns>
    /// An instance of RecordView representing
    /// the associated record or null.
    /// </returns>
    protected CustomRecordViewData LoadRecordView() {
        // RecordViewId is a Guid, so lid is a boxed value and is never null. An unset link appears
        // as Guid.Empty and is looked up like any other id.
        object lid = RecordViewId;
        // The cached view is reused only while the id is unchanged. A changed id drops the cache
        // before the reload.
        if (this.cachedRecordView != null) {
            if ((lid != null) &&
                (lid.Equals(this.cachedRecordViewId))) {
                return this.cachedRecordView;
            } else {
                this.cachedRecordView = null;
                this.cachedRecordViewId = lid;
            }
        }
        // With no database, the stale view has already been cleared, so a changed id yields null
        // rather than the old view.
        ProjectDataSet database = this.Database;
        if (database != null) {
            // A lookup that returns null leaves nothing cached. The next call repeats the database
            // lookup.
            this.cachedRecordView = database.CustomRecordViews.FindById(lid);
            this.cachedRecordViewId = lid;
        }
        return this.cachedRecordView;
    }

    /// <summary>
    /// Get the RecordView record related to this instance.
    /// </summary>
    /// <returns>
    /// An instance of RecordView representing
    /// the associated record or null.
    /// </returns>
    public virtual CustomRecordViewData RecordView {
        get {
            return LoadRecordView();
        }
    }

    /// <summary>
    /// Get the RecordType value for this instance.
    /// </summary>
    /// <returns>Returns an integer beginning with 1.</returns>
    public override int RecordType {
        get {
            // The fixed type code 71 must match the value returned by GetRecordType.
            return 71;
        }
    }

    /// <summary>
    /// <para>Get the RecordType field.</para>
    /// </summary>
    /// <remarks>
    /// <para>This corresponds to the RecordType property, which is the type of thing this record represents.</para> 
    /// </remarks>
    [System.Runtime.CompilerServices.SpecialName]
    public static int GetRecordType() {
        // This returns the same type code as RecordType. Keep the two values equal.
        return 71;    
    }
    
    /// <summary>Property to retrieve the collection in which this record is a member.</summary>
    public virtual RecordGridFilterList Collection {
        get {
            // The parent collection is cast on every read. A parent of another type throws
            // InvalidCastException.
            return (RecordGridFilterList)ParentCollection;
        }
        set {
            ParentCollection = value;
        }
    }

    /// <summary>
    /// Get a strongly-typed pointer to the
    /// Database instance to which this Record
    /// is bound.
    /// </summary>
    public virtual ProjectDataSet Database {
        get {
            return (ProjectDataSet)DatabaseBase;
        }
    }
    
    /// <summary>
    /// Get the "friendly" name of the record
    /// type.
    /// </summary>
    public override string RecordTypeDisplayName {
        get {
            return StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒿᓒᓎᓠᒉᒯᓒᓕᓝᓎᓛᒉᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗ");
        }
    }

    /// <summary>Property to override the inherited value.</summary>
    public override string RecordDisplayName {
        get {
            // An empty name means a search that is given no record name matches against an empty
            // string for this record.
            return string.Empty;
        }
    }

    public class RecordGridFilterMetadata {
        public RecordGridFilterMetadata() { }
    }
}

public class RecordGridFilterRecord : RecordGridFilter {
	/// <summary>
	/// The base constructor has already assigned a FilterId when InitializeInstance runs.
	/// </summary>
	public RecordGridFilterRecord(ProjectDataSet database) : base(database)
    {
		InitializeInstance();
	}	
	
	public RecordGridFilterRecord(RecordGridFilterRecord original) : base(original) {
		InitializeInstance();
	}

	/// <summary>
	/// Construct a record instance given a
	/// collection and a data row view.
	/// </summary>
	/// <remarks>
	/// <para>The row view should be bounded to a data view on
	/// the RecordGridFilter table.  It uses the
	/// information in the rowView parameter
	/// to create an instance of the object.</para>
	/// </remarks>
	/// <param name="recordRow">
	/// The underlying data as found in the database for this record.
	/// </param>
	/// <param name="collection">
	/// The collection that holds this record.
	/// </param>
	public RecordGridFilterRecord(System.Data.DataRowView recordRow, DataViewRecordList collection)
		: base(recordRow, collection) {
		InitializeInstance();
	}

	/// <summary>
	/// Construct a read-only instance given a DataRow.
	/// </summary>
	/// <remarks>
	/// Constructs a read-only RecordGridFilter instance.
	/// </remarks>
	/// <param name="recordRow">
	/// The underlying data as found in the database for this record.
	/// </param>
	public RecordGridFilterRecord(System.Data.DataRow recordRow)
		: base(recordRow) {
		// The read-only DataRow path skips InitializeInstance, unlike the other three
		// constructors.
		;
	}

	/// <summary>Perform additional initialization for this type.</summary>
	private void InitializeInstance() {
		;
	}

    public class RecordGridFilterRecordMetadata : RecordGridFilter.RecordGridFilterMetadata {
        public RecordGridFilterRecordMetadata() { }
    }
    
    /// <summary>
    /// Initialize this record using fields from a grid filter state.
    /// </summary>
    /// <param name="source">
    /// The grid filter state from which this record should derive
    /// information.
    /// </param>
    public void CopyFromData(GridFilterState source) {
        // FilterId is copied from the source as well, so this record takes on the source's
        // identity rather than keeping the one it was built with.
        FilterId = source.GetId();
        Name = source.GetDisplayName();
        ColumnFilter = source.SerializeFilters();
        LogicalOperator = source.GetLogicalOperator();
        CustomData = source.GetNestedState().SaveXML();
        Sort1Name = source.GetFirstOperand();
        Sort1Ascending = source.GetFirstFlag();
        Sort2Name = source.GetSecondOperand();
        Sort2Ascending = source.GetSecondFlag();
        Sort3Name = source.GetThirdOperand();
        Sort3Ascending = source.GetThirdFlag();
        Sort4Name = source.GetFourthOperand();
        Sort4Ascending = source.GetFourthFlag();
    }
}

/// <summary>
/// <para>Represents a(n) collection of record view customization records.</para>
/// </summary>
/// <remarks>
/// <para>The Record collection
/// has a special connection to its underlying data.  When
/// the .ApplyChanges() function is called, the collection
/// instance applies insertions, updates, and deletions
/// to the underlying database.  Normally you should set
/// the .Collection property for each Record to itself
/// after manipulating the collection independently of
/// the data.</para>  
/// </remarks>
public class RecordViewCustomizationCollection : DataViewRecordList {

    private object defaultRecordViewCustomizationEntryId;
    private ProjectDataSet database;

    /// <summary>
    /// Construct an instance given a Database and a RecordSelectCriteria instance.
    /// </summary>
    /// <param name="database">The Database instance from which to obtain the Records.</param>
    /// <param name="criteria">Criteria by which to filter the records returned.</param>
    public RecordViewCustomizationCollection(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) {
        database.RecordViewFields.InitializeCollection(this, criteria);
        this.Initialize();
    }

    public virtual void FilterOnRecordViewCustomizationEntryId(object RecordViewCustomizationEntryId) {
        // Any earlier criterion of this kind is removed first. Repeated calls replace the filter
        // instead of stacking conditions.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗᒮᓗᓝᓛᓢᒲᓍ"));
        // A null id clears the filter, so the collection then holds rows for every customization
        // entry.
        if (RecordViewCustomizationEntryId != null) {
            RecordSelectCriteria aCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗᒮᓗᓝᓛᓢᒲᓍ"), true);
            aCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗᒮᓗᓝᓛᓢᒲᓍ"), RecordFilterOperator.Equal, RecordViewCustomizationEntryId);
            this.AddSelectCriteria(aCriteria);
        }
        // The default is stored even when it is null. New records then stop receiving an entry id.
        DefaultRecordViewCustomizationEntryId = RecordViewCustomizationEntryId;
        // Refresh reloads the collection so the changed criteria take effect at once.
        this.Refresh();
    }
    
    /// <summary>
    /// <para>Retrieve a collection based on the given select criteria.</para>
    /// </summary>
    /// <param name="criteria">
    /// <para>A RecordSelectCriteria instance which specifies what records
    /// of this type should be obtained.</para>
    /// </param>
    /// <remarks>
    /// <para>Only records that are already members of this collection are returned.</para>
    /// </remarks>
    /// <returns>
    /// <para>A collection of records that match the criteria given.</para>
    /// </returns>
    public System.Collections.ArrayList FindMatchingRecords(Dalriza.Record.RecordSelectCriteria criteria) {
        // The database query may return rows this collection never loaded. Only rows that map to a
        // record already held here are kept, and the result list is pre-sized to the query count.
        ArrayList records = Database.RecordViewFields.SelectBase(criteria);
        ArrayList normal = new System.Collections.ArrayList(records.Count);
        DataRecord Element;
        foreach (DataRecord Data in records) {
            Element = this.FindMatchingRecord(Data.DataRow);
            if (Element != null) {
                normal.Add(Element);
            }
        }
        return normal;
    }
    
    /// <summary>
    /// Create a record, given an underlying data object.
    /// </summary>
    /// <param name="rowView">The underlying data object to use for this autogenerated record type.</param>
    /// <returns>An instance of this collection's object type.</returns>
    protected override DataRecord CreateRecord(System.Data.DataRowView rowView) {
        // CreateRecord and GetRecordComponentType must name the same type, or created records will
        // not match the declared component type.
        return new RecordCopy(rowView, this);
    }
    
    /// <summary>
    /// Get the type of the record that this class contains.
    /// </summary>
    /// <returns>The component type to use, as a Type instance.</returns>
    protected override Type GetRecordComponentType() {
        return typeof(RecordCopy);
    }
    
    /// <summary>
    /// Apply the collection's default values to a new record.
    /// </summary>
    /// <param name="record">
    /// <para>The new record to adjust.</para>
    /// </param>
    protected override void AdjustNewRecord(DataRecord record) {
        // New records must be ViewFieldRecord instances, or this cast throws.
        ViewFieldRecord realRecord = (ViewFieldRecord)record;
        // The default is applied only when DataRecord.IsValidId accepts it. The value is then unboxed as a
        // Guid, so a default of any other boxed type throws.
        if (DataRecord.IsValidId(DefaultRecordViewCustomizationEntryId)) {
            realRecord.RecordViewCustomizationEntryId = (System.Guid)DefaultRecordViewCustomizationEntryId;
        }
        // Collection defaults are set before the base adjustments, so the base runs last on the
        // record.
        base.AdjustNewRecord(record);
    }
    
    /// <summary>
    /// <para>Get/Set the DefaultRecordViewCustomizationEntryId.</para>
    /// </summary>
    public virtual object DefaultRecordViewCustomizationEntryId {
        get { return this.defaultRecordViewCustomizationEntryId; }
        set { this.defaultRecordViewCustomizationEntryId = value; }
    }

    /// <summary>
    /// <para>Gets the Database.</para>
    /// </summary>
    public virtual ProjectDataSet Database {
        get { return this.database; }
        set { this.database = value; }
    }
     
    /// <summary>Get the Database table for this collection.</summary>
    public override IRecordTable DatabaseTable {
        get {
            // This reads the field directly. With no database set, it throws
            // NullReferenceException.
            return database.RecordViewFields;
        }
    }
    
}

/// <summary>
/// <para>Represents a(n) collection of wish records.</para>
/// </summary>
/// <remarks>
/// <para>The Record collection
/// has a special connection to its underlying data.  When
/// the .ApplyChanges() function is called, the collection
/// instance applies insertions, updates, and deletions
/// to the underlying database.  Normally you should set
/// the .Collection property for each Record to itself
/// after manipulating the collection independently of
/// the data.</para>  
/// </remarks>
public class WishListBase : DataViewRecordList {

    private object defaultResultAreaId;
    private object defaultParentWishId;
    private ProjectDataSet database;

    /// <summary>
    /// Construct an instance given a Database and a RecordSelectCriteria instance.
    /// </summary>
    /// <param name="database">The Database instance from which to obtain the Records.</param>
    /// <param name="criteria">Criteria by which to filter the records returned.</param>
    public WishListBase(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) {
        database.Wishes.InitializeCollection(this, criteria);
        this.Initialize();
    }

    public virtual void FilterOnResultAreaId(object ResultAreaId) {
        // Any earlier result-area criterion is removed first, so each call replaces rather than
        // adds. A null id leaves the collection unfiltered by result area.
        this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"));
        if (ResultAreaId != null) {
            RecordSelectCriteria aCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), true);
            aCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.Equal, ResultAreaId);
            this.AddSelectCriteria(aCriteria);
        }
        // The default is stored even when it is null, so new wishes stop getting a result area.
        DefaultResultAreaId = ResultAreaId;
        this.Refresh();
    }

    public virtual void FilterOnParentWishId(object ParentWishId) {
        // This works like FilterOnResultAreaId. The parent-wish criterion is replaced, and null
        // removes it.
        this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"));
        if (ParentWishId != null) {
            RecordSelectCriteria aCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), true);
            aCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, ParentWishId);
            this.AddSelectCriteria(aCriteria);
        }
        // Clearing this default also stops new wishes from being attached under a parent.
        DefaultParentWishId = ParentWishId;
        this.Refresh();
    }


    /// <summary>
    /// <para>Return the column for plus/minus expansion for a tree view.</para>
    /// </summary>
    public override string GetNameLevelExpansionColumn() {
        // This column carries the tree expansion because HasNameLevelExpansionColumn returns true.
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }
    
    /// <summary>
    /// <para>Retrieve a collection based on the given select criteria.</para>
    /// </summary>
    /// <param name="criteria">
    /// <para>A RecordSelectCriteria instance which specifies what records
    /// of this type should be obtained.</para>
    /// </param>
    /// <remarks>
    /// <para>Only records that are already members of this collection are returned.</para>
    /// </remarks>
    /// <returns>
    /// <para>A collection of records that match the criteria given.</para>
    /// </returns>
    public System.Collections.ArrayList FindMatchingRecords(Dalriza.Record.RecordSelectCriteria criteria) {
        // As in the customization collection, database matches that are not already members of
        // this collection are dropped.
        ArrayList records = Database.Wishes.SelectBase(criteria);
        ArrayList normal = new System.Collections.ArrayList(records.Count);
        DataRecord Element;
        foreach (DataRecord Data in records) {
            Element = this.FindMatchingRecord(Data.DataRow);
            if (Element != null) {
                normal.Add(Element);
            }
        }
        return normal;
    }
    
    /// <summary>
    /// Create a record, given an underlying data object.
    /// </summary>
    /// <param name="rowView">The underlying data object to use for this autogenerated record type.</param>
    /// <returns>An instance of this collection's object type.</returns>
    protected override DataRecord CreateRecord(System.Data.DataRowView rowView) {
        // This must stay in step with GetRecordComponentType, which names the same type.
        return new MotivationWish(rowView, this);
    }
    
    /// <summary>
    /// Get the type of the record that this class contains.
    /// </summary>
    /// <returns>The component type to use, as a Type instance.</returns>
    protected override Type GetRecordComponentType() {
        return typeof(MotivationWish);
    }
    
    /// <summary>
    /// Apply the collection's default values to a new record.
    /// </summary>
    /// <param name="record">
    /// <para>The new record to adjust.</para>
    /// </param>
    protected override void AdjustNewRecord(DataRecord record) {
        // New records must be Wish instances, or this cast throws.
        Wish realRecord = (Wish)record;
        // Each default is applied independently. A wish may receive a result area, a parent, both,
        // or neither.
        if (DataRecord.IsValidId(DefaultResultAreaId)) {
            realRecord.ResultAreaId = (System.Guid)DefaultResultAreaId;
        }
        if (DataRecord.IsValidId(DefaultParentWishId)) {
            realRecord.ParentWishId = (System.Guid)DefaultParentWishId;
        }
        base.AdjustNewRecord(record);
    }
    
    /// <summary>
    /// Returns true if a name level expansion column needs explicit representation in this collection.
    /// </summary>
    public override bool HasNameLevelExpansionColumn {
        get { return true; }
    }
    
    /// <summary>
    /// <para>This virtual property returns true if derived collections support parent/child relationships.</para>
    /// </summary>
    public override bool SupportsParentChildRelationships {
        // This property and the parent-wish filter together let wishes nest under other wishes.
        get { return true; }
    }
    
    /// <summary>
    /// <para>Get/Set the DefaultResultAreaId.</para>
    /// </summary>
    public virtual object DefaultResultAreaId {
        get { return this.defaultResultAreaId; }
        set { this.defaultResultAreaId = value; }
    }
    
    /// <summary>
    /// <para>Get/Set the DefaultParentWishId.</para>
    /// </summary>
    public virtual object DefaultParentWishId {
        get { return this.defaultParentWishId; }
        set { this.defaultParentWishId = value; }
    }
    
    /// <summary>
    /// <para>Gets the Database.</para>
    /// </summary>
    public virtual ProjectDataSet Database {
        get { return this.database; }
        set { this.database = value; }
    }
     
    /// <summary>Get the Database table for this collection.</summary>
    public override IRecordTable DatabaseTable {
        get {
            return database.Wishes;
        }
    }
    
}
