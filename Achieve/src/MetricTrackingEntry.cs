/*
 * Wraps one metric tracking entry as a typed record over a data row, mapping tracking id, metric
 * id, entry time, target, value and entry type to row columns 0 through 5. A companion collection
 * class lists such records from the project data set. Every constructor ends by giving the record
 * a fresh Guid when its tracking id is not valid. The linked metric is looked up through the data
 * set and cached against the metric id it was found for. The collection builds its records through
 * the record subclass and narrows table query results down to the records it holds.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using ActiproSoftware.UIStudio.Dock;
using Google.GData.Calendar;
using Google.GData.Extensions;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using DDay.iCal;
using System.Linq;

using Dalriza.Achieve.DGP;
using Dalriza.Record;

public partial class MetricTrackingEntry : ScheduleRecordBase {
    /// <summary>
    /// The metric found by the last lookup, paired with _oldkey, which holds the metric id used for
    /// that lookup.
    /// </summary>
    private MetricRecord _fnRelated;
    private object _oldkey;
    public MetricTrackingEntry(ProjectDataSet dataSet) {
        dataSet.MetricTrackingEntries.InitializeRecord(this);

        // A record without a valid tracking id gets a fresh Guid, so each record built here
        // carries an id.
        if (!DataRecord.IsValidId(TrackingId)) {
            TrackingId = System.Guid.NewGuid();
        }
    }

    public MetricTrackingEntry(MetricTrackingEntry source) {
        ProjectDataSet database = source.Database;
        // Copying needs the source's database to copy the row; a source without one raises
        // ArgumentException.
        if (database != null) {
            database.MetricTrackingEntries.CopyRecord(source, this);

            if (!DataRecord.IsValidId(TrackingId)) {
                TrackingId = System.Guid.NewGuid();
            }
        } else {
            throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }

    public MetricTrackingEntry(System.Data.DataRowView dataRowView, DataViewRecordList collection) : base(dataRowView, collection) {
        if (!DataRecord.IsValidId(TrackingId)) {
            TrackingId = System.Guid.NewGuid();
        }
    }

    public MetricTrackingEntry(System.Data.DataRow dataRow) : base(dataRow) {
        if (!DataRecord.IsValidId(TrackingId)) {
            TrackingId = System.Guid.NewGuid();
        }
    }

    public override DataRecord CopyShallow() {
        // The shallow copy is made through the copy constructor, so it needs this record to be a
        // MetricTrackingEntryRecord that belongs to a database.
        return new MetricTrackingEntryRecord((MetricTrackingEntryRecord) this);
    }

    public override DataRecord CopyDeep(Hashtable relationshipHash) {
        // A null map is replaced with an empty one, so the deep copy step always gets a table for
        // relationships.
        if (relationshipHash == null) {
            relationshipHash = new Hashtable();
        }

        // The deep copy starts from a shallow copy, so it has the same requirement of a
        // database-backed MetricTrackingEntryRecord.
        DataRecord nr = CopyShallow();

        CopyCoreFieldsDeep((MetricTrackingEntryRecord) nr, relationshipHash);

        return nr;
    }

    public override void PerformSearch(SearchContext searchControl, ArrayList results, string reasonDisplayName, string recordTypeDisplayName, string reasonEnglish, object colSearch, object propSearch, object whereSearch) {
        if (reasonDisplayName == null) {
            reasonDisplayName = RecordDisplayName;
        }
        
        // The record type name passed in is always replaced with this record's own, while the
        // reason name is filled in only when it is absent.
        recordTypeDisplayName = RecordTypeDisplayName;
                
        // Missing property and column search targets default to this record itself.
        if (propSearch == null) {
            propSearch = this;
        }
        
        if (colSearch == null) {
            colSearch = this;
        }

        base.PerformSearch(searchControl, results, reasonDisplayName, recordTypeDisplayName, reasonEnglish, colSearch, propSearch, whereSearch);
    }

    public static MetricTrackingEntryRecord LoadById(ProjectDataSet database, System.Guid guid) {
        return database.MetricTrackingEntries.FindById(guid);
    }

    public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria criteria) {
        return database.MetricTrackingEntries.SelectBase(criteria);
    }

    public override PropertyInfo GetProperty(string propName) {
        ProjectDataSet database = Database;

        // Property metadata comes from the table of this record's database, so the record must
        // belong to one.
        return database.MetricTrackingEntries.GetPropertyInfo(propName);
    }
    public override PropertyInfo[] GetProperties(params string[] propNames) {
        ProjectDataSet database = Database;

        return database.MetricTrackingEntries.GetPropertyInfos(propNames);
    }

    public static object ReadNullableValue(DataRow dataRow) {
        // Reads the column that GetIDFieldNames names first directly from a raw row and maps
        // DBNull to null, so a caller can test for a missing value without building a record.
        object v = dataRow[StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ")];
        if (v is System.DBNull) {
            return null;
        } else {
            return v;
        }
    }

    public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion) {
        // Same read, but from the requested row version, such as the original value held before
        // edits are accepted.
        object v = dataRow[StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ"), dataRowVersion];
        if (v is System.DBNull) {
            return null;
        } else {
            return v;
        }
    }

    protected override ArrayList GetIDFieldNames() {
        return new ArrayList(new String[] {StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ"), StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ")});
    }

    private void CopyCoreFieldsDeep(MetricTrackingEntryRecord newNR, Hashtable relationshipHash) {
    }

    protected override void InitializeDatabaseTable() {
        DataSet associatedDataSet = this.DataSet;
        
        if (associatedDataSet != null) {
            // The owning ProjectDataSet is looked up in the data set's extended properties; when
            // the data set or that entry is missing, no table is set.
            ProjectDataSet associatedDatabase = (ProjectDataSet) (associatedDataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")]);

            if (associatedDatabase != null) {
                this.SetDatabaseTable(associatedDatabase.MetricTrackingEntries);
            }
        }
    }

    [Label("RecordId")]
    public override object RecordId {
        get {
            return TrackingId;
        }

        set {
            // Unboxing succeeds only for a boxed Guid; any other value throws here.
            TrackingId = (System.Guid) value;
        }
    }

    [ColumnAttribute("TrackingId")]
    [FieldNameAttribute("TrackingId")]
    public virtual System.Guid TrackingId {
        get {
            // Column 0 holds the tracking id and reads DBNull back as Guid.Empty. The setter
            // writes DBNull for any value IsValidId rejects, so such a value also reads back as
            // Guid.Empty.
            return this[0] is System.DBNull ? System.Guid.Empty : (System.Guid) this[0];
        }

        set {
            if (DataRecord.IsValidId(value)) {
                this[0] = value;
            } else {
                this[0] = System.DBNull.Value;
            }
        }
    }
    
    [FieldNameAttribute("MetricId")]
    [ColumnAttribute("MetricId")]
    public virtual System.Guid MetricId {
        get {
            // Column 1 follows the same DBNull and IsValidId rules as the tracking id.
            return this[1] is System.DBNull ? System.Guid.Empty : (System.Guid) this[1];
        }

        set {
            if (DataRecord.IsValidId(value)) {
                this[1] = value;
            } else {
                this[1] = System.DBNull.Value;
            }
        }
    }

    [FieldNameAttribute("HasEntryDateTime")]
    public virtual bool HasEntryDateTime {
        get {
            // Column 2 holds the entry time; this is true only when that column holds something
            // other than DBNull.
            return !(this[2] is System.DBNull);
        }
    }
    
    [SearchableField("EntryDateTime", SearchableFieldType.Date)]
    [ColumnAttribute("EntryDateTime")]
    [FieldNameAttribute("EntryDateTime")]
    public virtual System.DateTime EntryDateTime {
        get {
            return ScheduleRecordBase.ToDateTime(this[2]);
        }
        set
        {
            // A value that HasDate rejects is stored as DBNull, which then makes HasEntryDateTime
            // false.
            this[2] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    
    [FieldNameAttribute("Target")]
    [ColumnAttribute("Target")]
    public virtual double Target {
        get {
            // Column 3 is read through ValueOrDefault with a fallback of 0.0.
            return ScheduleRecordBase.ValueOrDefault(this[3], 0.0);
        }

        set {
            this[3] = value;
        }
    }
    
    [ColumnAttribute("Value")]
    [FieldNameAttribute("Value")]
    public virtual double Value {
        get {
            // Column 4 is read with the same 0.0 fallback as Target.
            return ScheduleRecordBase.ValueOrDefault(this[4], 0.0);
        }

        set {
            this[4] = value;
        }
    }
    
    [FieldNameAttribute("Type")]
    public virtual MetricTrackingEntryType Type {
        get {
            // Column 5 stores the type as an int; reads fall back to NewTotal through
            // ValueOrDefault, and the setter stores the enum as its int.
            return (MetricTrackingEntryType) ScheduleRecordBase.ValueOrDefault(this[5], (int)MetricTrackingEntryType.NewTotal);
        }

        set {
            this[5] = (int) value;
        }
    }
    
    [ColumnAttribute("Type")]
    public virtual int TypeAsint {
        get {
            // Exposes column 5 as an int for column binding and converts through Type in both
            // directions.
            return (int) this.Type;
        }

        set {
            this.Type = (MetricTrackingEntryType) value;
        }
    }
    
    public static string GetTypeName(MetricTrackingEntryType meta) {
        return EnumDescription.GetName(meta);
    }
    
    public static MetricTrackingEntryType ParseTypeName(string text) {
        return (MetricTrackingEntryType) EnumDescription.GetValue(typeof(MetricTrackingEntryType), text);
    }
    
    [Label("TypeText")]
    [FieldNameAttribute("TypeText")]
    public virtual string TypeText {
        get {
            // Text is produced and parsed through EnumDescription, so setting TypeText round-trips
            // through the same enum names.
            return GetTypeName(this.Type);
        }

        set {
            this.Type = ParseTypeName(value);
        }
    }
    
    protected MetricRecord LoadMetric() {
        object key = this.MetricId;

        // A cached metric is reused only while the metric id equals the one it was found for; if
        // the id changed, the cache is cleared before a new lookup.
        if (this._fnRelated != null) {
            if (key != null && key.Equals(this._oldkey)) {
                return this._fnRelated;
            } else {
                this._fnRelated = null;
                this._oldkey = key;
            }
        }

        // If the id changed from A to B and the record has no database, the cache was already
        // cleared, so null is returned. A lookup that finds nothing leaves the cache null, so the
        // next call searches again.
        ProjectDataSet database = this.Database;

        if (database != null) {
            this._fnRelated = database.Metrics.FindById(key);
            this._oldkey = key;
        }
        
        return this._fnRelated;
    }

    public virtual MetricRecord Metric {
        get {
            return this.LoadMetric();
        }
    }
    
    public static int GetRecordType() {
        // Gives the same number as the RecordType property, so the type is known without an
        // instance.
        return 65;
    }
    
    public override int RecordType {
        get {
            return 65;
        }
    }
    
    public virtual EntryCollection Collection {
        get {
            // ParentCollection is cast to EntryCollection, so a non-null parent collection of
            // another type makes this getter throw.
            return (EntryCollection) this.ParentCollection;
        }

        set {
            this.ParentCollection = value;
        }
    }
    
    public virtual ProjectDataSet Database {
        get {
            return (ProjectDataSet) this.DatabaseBase;
        }
    }
            
    public override string RecordTypeDisplayName {
        get {
            return StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒉᒮᓗᓝᓛᓢ");
        }
    }

    public override string RecordDisplayName {
        get {
            // The display name is empty, and PerformSearch still uses it as the reason name when
            // none is passed.
            return "";
        }
    }

    public class PlaceholderEntry {
        public PlaceholderEntry() {
        }
    }
}

public partial class MetricTrackingEntryCollection : DataViewRecordList {
    private ProjectDataSet m_Database;
    public MetricTrackingEntryCollection(ProjectDataSet database, RecordSelectCriteria criteria) {
        // The table sets up this collection from the criteria before Initialize runs, in the same
        // way as the goal action list.
        database.MetricTrackingEntries.InitializeCollection(this, criteria);
        Initialize();
    }

    public ArrayList GetMatchingRecords(RecordSelectCriteria criteria) {
        ArrayList dbRows = this.Database.MetricTrackingEntries.SelectBase(criteria);
        ArrayList records = new ArrayList(dbRows.Count);

        foreach (DataRecord dbRow in dbRows) {
            // Rows are mapped to records this collection already holds, and rows without a match
            // are left out of the result.
            DataRecord r = FindMatchingRecord(dbRow.DataRow);
            if (r != null) {
                records.Add(r);
            }
        }
                
        return records;
    }

    protected override DataRecord CreateRecord(DataRowView dataRowView) {
        // Records are built as MetricTrackingEntryRecord, matching the type reported by
        // GetRecordComponentType.
        return new MetricTrackingEntryRecord(dataRowView, this);
    }

    protected override Type GetRecordComponentType() {
        return typeof(MetricTrackingEntryRecord);
    }

    public virtual ProjectDataSet Database {
        get {
            return this.m_Database;
        }

        set {
            this.m_Database = value;
        }
    }
    
    public override IRecordTable DatabaseTable {
        get {
            return this.m_Database.MetricTrackingEntries;
        }
    }
}
