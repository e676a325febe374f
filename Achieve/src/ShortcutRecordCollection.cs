/*
 * Lists filter shortcut records from the project data set's FilterShortcuts table, creating a
 * ShortcutRecord wrapper for each row view. SelectRecords runs a fresh select on that table and
 * swaps each result for the matching record this collection already holds, so callers get this
 * list's instances.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public partial class ShortcutRecordCollection : DataViewRecordList {
    private ProjectDataSet database;

    #region Constructors
    public ShortcutRecordCollection(ProjectDataSet database, RecordSelectCriteria selectCriteria) {
        database.FilterShortcuts.InitializeCollection(this, selectCriteria);
        Initialize();
    }
    #endregion Constructors

    #region Overrides
    /// <summary>
    /// Gives each row view a ShortcutRecord bound to this collection.
    /// </summary>
    protected override DataRecord CreateRecord(DataRowView dataRowView) {
        return new ShortcutRecord(dataRowView, this);
    }

    protected override Type GetRecordComponentType() {
        return typeof(ShortcutRecord);
    }

    public virtual ProjectDataSet Database {
        get { return database; }
        set { database = value; }
    }

    public override IRecordTable DatabaseTable {
        get { return Database.FilterShortcuts; }
    }
    #endregion Overrides

    #region Search Methods
    /// <summary>
    /// Results keep the select order. Loaded rows that FindMatchingRecord cannot match are dropped,
    /// so the list may be shorter than the select, and an empty select gives an empty list.
    /// </summary>
    public ArrayList SelectRecords(RecordSelectCriteria selectCriteria) {
        //setup/init
        ArrayList loadedRecords = Database.FilterShortcuts.SelectBase(selectCriteria);
        ArrayList returnList = new ArrayList(loadedRecords.Count);

        //convert to session cached version
        foreach (DataRecord r in loadedRecords) {
            DataRecord record = FindMatchingRecord(r.DataRow);
            if (record != null) {
                returnList.Add(record);
            }
        }

        return returnList;
    }
    #endregion Search Methods
}
