/*
 * Presents rows of the database's CustomRecordViews table as a list of CustomRecordViewData
 * records. The constructor lets that table set up the list with the given criteria before
 * Initialize runs. CreateRecord wraps each row view. FindRecords maps a selection made on the
 * whole table back onto the records this list already holds.
 */
using System;
using System.Collections;
using Dalriza.Record;




/// <summary>
/// Collection of custom record views registered against their table under the given criteria.
/// </summary>
public class CustomRecordViewListBase : DataViewRecordList {
    private ProjectDataSet database;

    public CustomRecordViewListBase(ProjectDataSet Database, RecordSelectCriteria SelectCriteria) {
        database = Database;
        Database.CustomRecordViews.InitializeCollection(this, SelectCriteria);
        // Runs only after InitializeCollection has given this list its criteria.
        Initialize();
    }


    public ArrayList FindRecords(RecordSelectCriteria criteria) {
        ArrayList selectedRows = Database.CustomRecordViews.SelectBase(criteria);
        ArrayList records = new ArrayList(selectedRows.Count);
        foreach (DataRecord view in selectedRows) {
            // A selected row that this list does not hold gives null and is dropped, so the result
            // can be shorter than the selection.
            DataRecord record = FindMatchingRecord(view.DataRow);
            if (record != null) {
                records.Add(record);
            }
        }
        return records;
    }


    protected override DataRecord CreateRecord(System.Data.DataRowView on) {
        return new CustomRecordViewData(on, this);
    }


    protected override Type GetRecordComponentType() {
        return typeof(CustomRecordViewData);
    }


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
            return database.CustomRecordViews;
        }
    } // read-only
} // end of CustomRecordViewListBase Collection Class
