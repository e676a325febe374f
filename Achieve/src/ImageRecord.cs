using System;
using System.Collections;
using System.Reflection;
using System.Data;
using Dalriza.Record;




/// <summary>
/// Picture attached to another record through OwnerId, with paths, caption and sort order.
/// </summary>
public class ImageRecord : ScheduleRecordBase {
    public ImageRecord(ProjectDataSet Database) {
        Database.Images.InitializeRecord(this);
        if (!DataRecord.IsValidId(ImageId)) {
            ImageId = Guid.NewGuid();
        }
    }


    /// <summary>
    /// A source with no database throws instead of producing an unattached copy.
    /// </summary>
    public ImageRecord(ImageRecord Source) {
        ProjectDataSet Database = Source.Database;
        if (Database != null) {
            Database.Images.CopyRecord(Source, this);
            if (!DataRecord.IsValidId(ImageId)) {
                ImageId = Guid.NewGuid();
            }
        } else {
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }


    public ImageRecord(System.Data.DataRowView sourceDataRowView, DataViewRecordList ownerCollection) : base(sourceDataRowView, ownerCollection) {
        if (!DataRecord.IsValidId(ImageId)) {
            ImageId = Guid.NewGuid();
        }
    }


    public ImageRecord(System.Data.DataRow sourceCollectionRow) : base(sourceCollectionRow) {
        if (!DataRecord.IsValidId(ImageId)) {
            ImageId = Guid.NewGuid();
        }
    }


    /// <summary>
    ///     Returns a shallow copy.
    /// </summary>
    public override DataRecord CopyShallow() {
        // The cast requires this instance to be an ImageEntryRecord; a plain ImageRecord throws
        // InvalidCastException.
        return new ImageEntryRecord((ImageEntryRecord) this);
    } // end of member function CopyShallow


    /// <summary>
    ///     Returns a deep copy.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copiedRecords) {
        if (copiedRecords == null) {
            copiedRecords = new Hashtable();
        }
        DataRecord copyRecord = CopyShallow();
        CopyDeepImage((ImageEntryRecord) copyRecord, copiedRecords);
        return copyRecord;
    } // end of member function CopyDeep


    public override void PerformSearch(SearchContext coreConfiguration, ArrayList list, string fullDisplayName, string fullRecordTypeName, string containerDisplayName, object customField1Value, object originalSource, object customField2Value) {
        if (fullDisplayName == null) {
            fullDisplayName = RecordDisplayName;
        }
        fullRecordTypeName = RecordTypeDisplayName;
        if (originalSource == null) {
            originalSource = this;
        }
        if (customField1Value == null) {
            customField1Value = this;
        }
        base.PerformSearch(coreConfiguration, list, fullDisplayName, fullRecordTypeName, containerDisplayName, customField1Value, originalSource, customField2Value);
    } // end of member function PerformSearch


    public static ImageEntryRecord LoadById(ProjectDataSet Database, Guid id) {
        return Database.Images.FindById(id);
    } // end of member function LoadById


    public static ArrayList LoadByCriteria(ProjectDataSet Database, RecordSelectCriteria Criteria) {
        return Database.Images.SelectBase(Criteria);
    } // end of member function LoadByCriteria


    public override PropertyInfo GetProperty(string propertyName) {
        return Database.Images.GetPropertyInfo(propertyName);
    } // end of GetProperty

    /// <summary>
    ///     Gets the property info for the specified set of property names.
    /// </summary>
    /// <param name="propertyNames"> The set of property names to retrieve info for. </param>
    /// <returns> Returns an array of PropertyInfo objects, one for each supplied property name. </returns>
    public override PropertyInfo[] GetProperties(params string[] propertyNames) {
        return Database.Images.GetPropertyInfos(propertyNames);
    } // end of GetProperties


    /// <summary>
    /// Returns null in place of DBNull for the id column.
    /// </summary>
    public static object ReadNullableValue(DataRow row) {
        object value = row[StringDecoder.Decode("ᒲᓖᓊᓐᓎᒲᓍ")];
        return value is DBNull ? null : value;
    }


    public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version) {
        object value = row[StringDecoder.Decode("ᒲᓖᓊᓐᓎᒲᓍ"), version];
        return value is DBNull ? null : value;
    }


    /// <summary>
    /// Unlike impacts, an image has only its own id as an id column; the owner link is not listed.
    /// </summary>
    protected override ArrayList GetIDFieldNames() {
        return new ArrayList(new string[] {
            StringDecoder.Decode("ᒲᓖᓊᓐᓎᒲᓍ")
        });
    } //end of GetIDFieldNames


    public override void PerformMergeConsistencyCheck() {
        base.PerformMergeConsistencyCheck();
    }


    private void CopyDeepImage(ImageEntryRecord destinationRecord, Hashtable visitedAlready) {
    } // end of CopyDeepImage

    /// <summary>
    /// No dataset or no stored database leaves the table unset.
    /// </summary>
    protected override void InitializeDatabaseTable() {
        DataSet dataSet = DataSet;
        if (dataSet != null) {
            ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null) {
                SetDatabaseTable(database.Images);
            }
        }
    }


    /// <summary>
    ///     Sets and returns the value of the ImageId column.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId {
        get {
            return ImageId;
        }
        set {
            ImageId = (Guid) value;
        }
    }


    [Column("ImageId")]
    [FieldName("ImageId")]
    public virtual Guid ImageId {
        get {
            return ToGuid(this[0]);
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[0] = value;
            } else {
                this[0] = DBNull.Value;
            }
        }
    } // end of Property ImageId


    [FieldName("OwnerId")]
    [Column("OwnerId")]
    public virtual Guid OwnerId {
        get {
            return ToGuid(this[1]);
        }
        set {
            // Guid.Empty is stored as DBNull so an image without an owner has a null link rather
            // than an all-zero id.
            if (value == Guid.Empty) {
                this[1] = DBNull.Value;
            } else {
                this[1] = value;
            }
        }
    } // end of Property OwnerId


    [Column("StaticPath")]
    [FieldName("StaticPath")]
    [SearchableField("StaticPath", SearchableFieldType.StringField)]
    public virtual string StaticPath {
        get {
            return ValueOrDefault(this[2], String.Empty);
        }
        set {
            this[2] = value;
        }
    } // end of Property StaticPath


    [SearchableField("RelativePath", SearchableFieldType.StringField)]
    [FieldName("RelativePath")]
    [Column("RelativePath")]
    public virtual string RelativePath {
        get {
            return ValueOrDefault(this[3], String.Empty);
        }
        set {
            this[3] = value;
        }
    } // end of Property RelativePath


    [FieldName("Caption")]
    [SearchableField("Caption", SearchableFieldType.StringField)]
    [Column("Caption")]
    public virtual string Caption {
        get {
            return ValueOrDefault(this[4], String.Empty);
        }
        set {
            this[4] = value;
        }
    } // end of Property Caption


    /// <summary>
    /// Empty reads as 0, so unordered images sort together at the start.
    /// </summary>
    [Column("Order")]
    [FieldName("Order")]
    public virtual int Order {
        get {
            return ValueOrDefault(this[5], 0);
        }
        set {
            this[5] = value;
        }
    } // end of Property Order


    /// <summary>
    /// Must match GetRecordType.
    /// </summary>
    public override int RecordType {
        get {
            return 70;
        }
    } // read-only
    public static int GetRecordType() {
        return 70;
    }


    public virtual PropertyResolver Collection {
        get {
            return (PropertyResolver) ParentCollection;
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
            return (ProjectDataSet) DatabaseBase;
        }
    } // end of member Database


    public override string RecordTypeDisplayName {
        get {
            return StringDecoder.Decode("ᒲᓖᓊᓐᓎ");
        }
    }


    public override string RecordDisplayName {
        get {
            return String.Empty;
        }
    }


    public class ImageRecordMarker {
    }
} // end of class ImageRecord
