/*
 * Maps one row of the database's Impacts table onto typed properties, each reading and writing a
 * fixed column position. The row links to a dream and a result area by id, and these are looked up
 * lazily in the Dreams and ResultAreas tables. Each constructor ensures the record ends up with a
 * valid ImpactId, generating a new Guid when the row or defaults lack one. Copying goes through
 * ImpactSummaryRecord, so CopyShallow and CopyDeep require this instance to be of that type. The
 * dream and result area found are cached in private fields and looked up again once the stored id
 * changes.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Data;
using Dalriza.Record;




public class ImpactRecord : ScheduleRecordBase {
    /// <summary>
    /// Cache for ResolveMasterDream: the dream last found and the DreamId it was found for,
    /// discarded when DreamId no longer matches.
    /// </summary>
    private DreamRecord masterDream;
    private object masterDreamId;
    /// <summary>
    /// Cache for ResolveResultArea, kept the same way against ResultAreaId.
    /// </summary>
    private ResultArea resultArea;
    private object resultAreaId;

    /// <summary>
    /// The Impacts table fills in a new record's defaults first; a fresh id is assigned only if
    /// those leave ImpactId invalid.
    /// </summary>
    public ImpactRecord(ProjectDataSet Database) {
        Database.Impacts.InitializeRecord(this);
        if (!DataRecord.IsValidId(ImpactId)) {
            ImpactId = Guid.NewGuid();
        }
    }


    public ImpactRecord(ImpactRecord Source) {
        ProjectDataSet Database = Source.Database;
        // Copying needs the source's database; a source without one raises ArgumentException and
        // nothing is copied.
        if (Database != null) {
            Database.Impacts.CopyRecord(Source, this);
            if (!DataRecord.IsValidId(ImpactId)) {
                ImpactId = Guid.NewGuid();
            }
        } else {
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }


    public ImpactRecord(System.Data.DataRowView sourceDataRowView, DataViewRecordList ownerCollection) : base(sourceDataRowView, ownerCollection) {
        // A wrapped row whose id column is empty or rejected by IsValidId gets a new Guid written
        // through the ImpactId setter.
        if (!DataRecord.IsValidId(ImpactId)) {
            ImpactId = Guid.NewGuid();
        }
    }


    public ImpactRecord(System.Data.DataRow sourceCollectionRow) : base(sourceCollectionRow) {
        if (!DataRecord.IsValidId(ImpactId)) {
            ImpactId = Guid.NewGuid();
        }
    }


    /// <summary>
    ///     Returns a shallow copy.
    /// </summary>
    public override DataRecord CopyShallow() {
        // The cast throws InvalidCastException unless this instance is actually an
        // ImpactSummaryRecord.
        return new ImpactSummaryRecord((ImpactSummaryRecord) this);
    } // end of member function CopyShallow


    /// <summary>
    ///     Returns a deep copy.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copiedRecords) {
        // A null map starts a fresh table of records copied so far, which is handed on to
        // CopyDeepDream.
        if (copiedRecords == null) {
            copiedRecords = new Hashtable();
        }
        DataRecord copyRecord = CopyShallow();
        CopyDeepDream((ImpactSummaryRecord) copyRecord, copiedRecords);
        return copyRecord;
    } // end of member function CopyDeep


    public override void PerformSearch(SearchContext coreConfiguration, System.Collections.ArrayList list, string fullDisplayName, string fullRecordTypeName, string containerDisplayName, object customField1Value, object originalSource, object customField2Value) {
        if (fullDisplayName == null) {
            fullDisplayName = RecordDisplayName;
        }
        // The record type name always replaces the caller's value. The display name, original
        // source and first custom value are filled in only when null, with this record as the
        // default source and custom value.
        fullRecordTypeName = RecordTypeDisplayName;
        if (originalSource == null) {
            originalSource = this;
        }
        if (customField1Value == null) {
            customField1Value = this;
        }
        base.PerformSearch(coreConfiguration, list, fullDisplayName, fullRecordTypeName, containerDisplayName, customField1Value, originalSource, customField2Value);
    } // end of member function PerformSearch


    /// <summary>
    /// Looks the id up in the Impacts table and returns whatever FindById gives, typed as
    /// ImpactSummaryRecord.
    /// </summary>
    public static ImpactSummaryRecord LoadById(ProjectDataSet Database, Guid id) {
        return Database.Impacts.FindById(id);
    } // end of member function LoadById


    public static ArrayList LoadByCriteria(ProjectDataSet Database, RecordSelectCriteria Criteria) {
        return Database.Impacts.SelectBase(Criteria);
    } // end of member function LoadByCriteria



    public override PropertyInfo GetProperty(string propertyName) {
        return Database.Impacts.GetPropertyInfo(propertyName);
    } // end of GetProperty

    /// <summary>
    ///     Gets the property info for the specified set of property names.
    /// </summary>
    /// <param name="propertyNames"> The set of property names to retrieve info for. </param>
    /// <returns> Returns an array of PropertyInfo objects, one for each supplied property name. </returns>
    public override PropertyInfo[] GetProperties(params string[] propertyNames) {
        return Database.Impacts.GetPropertyInfos(propertyNames);
    } // end of GetProperties


    public static object ReadNullableValue(DataRow row) {
        // Reads the id column straight from a raw row without building a record, turning DBNull
        // into null so callers can test for a missing value.
        object value = row[StringDecoder.Decode("ᒲᓖᓙᓊᓌᓝᒲᓍ")];
        return value is DBNull ? null : value;
    }


    public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version) {
        // Same as ReadNullableValue but for a chosen DataRowVersion, for example the Original
        // value of a row edited since it was loaded.
        object value = row[StringDecoder.Decode("ᒲᓖᓙᓊᓌᓝᒲᓍ"), version];
        return value is DBNull ? null : value;
    }


    protected override System.Collections.ArrayList GetIDFieldNames() {
        // Three decoded column names form the identifying fields of this record, in this order.
        return new System.Collections.ArrayList(new string[] {
            StringDecoder.Decode("ᒲᓖᓙᓊᓌᓝᒲᓍ"),
            StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"),
            StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ")
        });
    } //end of GetIDFieldNames


    private void CopyDeepDream(ImpactSummaryRecord destinationRecord, System.Collections.Hashtable visitedAlready) {
    } // end of CopyDeepDream

    protected override void InitializeDatabaseTable() {
        DataSet dataSet = DataSet;
        if (dataSet != null) {
            // The owning ProjectDataSet is kept in the DataSet's extended properties; with no
            // DataSet or no such entry, no table is set.
            ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null) {
                SetDatabaseTable(database.Impacts);
            }
        }
    }


    /// <summary>
    ///     Sets and returns the value of the ImpactId column.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId {
        get {
            return ImpactId;
        }
        set {
            // Unboxing throws for a value that is not a boxed Guid, and for null.
            ImpactId = (Guid) value;
        }
    }


    [Column("ImpactId")]
    [FieldName("ImpactId")]
    public virtual Guid ImpactId {
        get {
            // Properties read fixed indexes: ImpactId 0, DreamId 1, ResultAreaId 2, then Value,
            // Positive, Impact, Reason and Mitigation at 3 to 7.
            return ToGuid(this[0]);
        }
        set {
            // Ids that IsValidId rejects are stored as DBNull rather than as the rejected value.
            if (DataRecord.IsValidId(value)) {
                this[0] = value;
            } else
                this[0] = System.DBNull.Value;
        }
    } // end of Property ImpactId


    [Column("DreamId")]
    [FieldName("DreamId")]
    public virtual Guid DreamId {
        get {
            return ToGuid(this[1]);
        }
        set {
            // Same rule as ImpactId; clearing this column also clears the link that
            // ResolveMasterDream follows.
            if (DataRecord.IsValidId(value)) {
                this[1] = value;
            } else {
                this[1] = System.DBNull.Value;
            }
        }
    } // end of Property DreamId


    [Column("ResultAreaId")]
    [FieldName("ResultAreaId")]
    public virtual Guid ResultAreaId {
        get {
            return ToGuid(this[2]);
        }
        set {
            // Same rule as ImpactId; clearing this column also clears the link that
            // ResolveResultArea follows.
            if (DataRecord.IsValidId(value)) {
                this[2] = value;
            } else {
                this[2] = System.DBNull.Value;
            }
        }
    } // end of Property ResultAreaId


    [Column("Value")]
    [FieldName("Value")]
    public virtual int Value {
        get {
            return ValueOrDefault(this[3], 0);
        }
        set {
            this[3] = value;
        }
    } // end of Property Value


    [FieldName("Positive")]
    [Column("Positive")]
    public virtual bool Positive {
        get {
            return ValueOrDefault(this[4], false);
        }
        set {
            this[4] = value;
        }
    } // end of Property Positive


    [SearchableField("Impact", SearchableFieldType.StringField)]
    [FieldName("Impact")]
    [Column("Impact")]
    public virtual string Impact {
        get {
            return ValueOrDefault(this[5], System.String.Empty);
        }
        set {
            this[5] = value;
        }
    } // end of Property Impact


    [FieldName("Reason")]
    [SearchableField("Reason", SearchableFieldType.StringField)]
    [Column("Reason")]
    public virtual string Reason {
        get {
            return ValueOrDefault(this[6], System.String.Empty);
        }
        set {
            this[6] = value;
        }
    } // end of Property Reason


    [FieldName("Mitigation")]
    [SearchableField("Mitigation", SearchableFieldType.StringField)]
    [Column("Mitigation")]
    public virtual string Mitigation {
        get {
            return ValueOrDefault(this[7], System.String.Empty);
        }
        set {
            this[7] = value;
        }
    } // end of Property Mitigation


    /// <summary>
    /// Returns the cached dream only when it was found for the current DreamId; otherwise it looks
    /// the id up again. Example: after DreamId changes from A to B, the dream cached for A fails
    /// the Equals check and is discarded, then Dreams.FindById(B) is cached together with B. A
    /// lookup that found nothing leaves the cache null, so it is repeated on every call. With no
    /// database, null is returned.
    /// </summary>
    protected DreamRecord ResolveMasterDream() {
        object dreamId = DreamId;
        if (masterDream != null) {
            if ((dreamId != null) && dreamId.Equals(masterDreamId)) {
                return masterDream;
            }
            masterDream = null;
            masterDreamId = dreamId;
        }

        ProjectDataSet database = Database;
        if (database != null) {
            masterDream = database.Dreams.FindById(dreamId);
            masterDreamId = dreamId;
        }
        return masterDream;
    } // end of Member ResolveMasterDream

    public virtual DreamRecord MasterDream {
        get {
            return ResolveMasterDream();
        }
    } // end of member MasterDream



    /// <summary>
    /// Same caching as ResolveMasterDream, keyed on ResultAreaId and looked up in the ResultAreas
    /// table.
    /// </summary>
    protected ResultArea ResolveResultArea() {
        object areaId = ResultAreaId;
        if (resultArea != null) {
            if ((areaId != null) && areaId.Equals(resultAreaId)) {
                return resultArea;
            }
            resultArea = null;
            resultAreaId = areaId;
        }

        ProjectDataSet database = Database;
        if (database != null) {
            resultArea = database.ResultAreas.FindById(areaId);
            resultAreaId = areaId;
        }
        return resultArea;
    } // end of Member ResolveResultArea


    public virtual ResultArea ResultArea {
        get {
            return ResolveResultArea();
        }
    } // end of member ResultArea


    /// <summary>
    /// Must stay in step with GetRecordType, which returns the same number.
    /// </summary>
    public override int RecordType {
        get {
            return 31;
        }
    } // read-only
    public static int GetRecordType() {
        return 31;
    }



    public virtual ImpactList Collection {
        get {
            // Throws InvalidCastException if the parent collection is some other list type.
            return (ImpactList) ParentCollection;
        }
        set {
            ParentCollection = value;
        }
    } // end of member Collection


    /// <summary>
    ///     Gets the Database of this record.
    /// </summary>
    public virtual ProjectDataSet Database {
        get {
            // When this is null, the copy constructor throws ArgumentException and both Resolve
            // methods return null.
            return (ProjectDataSet) DatabaseBase;
        }
    } // end of member Database



    public override string RecordTypeDisplayName {
        get {
            return StringDecoder.Decode("ᒭᓛᓎᓊᓖᒉᒲᓖᓙᓊᓌᓝ");
        }
    }


    public override string RecordDisplayName {
        get {
            // Empty, so PerformSearch passes an empty display name unless the caller supplies one.
            return System.String.Empty;
        }
    }


    public class ImpactRecordMarker {
    }
} // end of class ImpactRecord
