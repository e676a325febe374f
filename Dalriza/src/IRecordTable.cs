/*
 * Contract for a named record table with a Guid id that wraps a DataTable inside an IDataTableSet.
 * It looks up, selects and imports DataRecord objects through RecordSelectCriteria, and maps flag
 * values to column indexes and DataColumns. It exposes revision, version, type and count, and
 * raises change events for records and their master and detail records.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;

public interface IRecordTable {
    string Name { get; }
    Guid TableId { get; }
    IRecordSelector GetMatchingIndex(RecordSelectCriteria criteria);
    DataRecord GetBaseRecordWithId(object idVal);
    ArrayList SelectBase(RecordSelectCriteria criteria);
    RecordListBase GetRecordCollection(RecordSelectCriteria criteria);
    void NotifyParentChanged(DataRecord record);
    DataRecord ImportRecord(DataRecord recordTemplate, bool signalChange);

    event EventHandler ParentChildChanged;

    DataTable Table { get; }
    IDataTableSet Database { get; }
    long TableRevision { get; }
    int TableVersion { get; }
    int RecordType { get; }
    int Count { get; }
    event RecordChangeHandler RecordChanged;
    event RecordChangeHandler DetailRecordChanged;
    event RecordChangeHandler MasterRecordChanged;
    int GetColumnIndex(int flags);
    DataColumn GetDataColumn(int databaseFlags);
    DataColumn GetOrdinalColumn();
    DataRow FindRowByPrimaryKey(DataTable searchTable, object primaryKeyValue);
    void EditCancelled(DataRecord record);

    /// <summary>
    /// This flag pairs with DelayedDataViewChangeNotification, which receives the
    /// DataViewRecordList and its ListChangedEventArgs.
    /// </summary>
    bool DelayDataViewChangedEventHandling { get;}

    void DelayedDataViewChangeNotification(DataViewRecordList table, System.ComponentModel.ListChangedEventArgs e);

    /// <summary>
    /// BeginAddingNewRecord and CompleteAddingNewRecord form a pair around adding a new record.
    /// </summary>
    void BeginAddingNewRecord();

    void CompleteAddingNewRecord();
}
