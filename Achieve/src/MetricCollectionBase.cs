/*
 * Holds MetricRecord rows drawn from the dataset's Metrics table, filtered by the criteria given
 * at construction. Records are built from row views by CreateRecord, and FindMatchingRecords maps
 * table-wide query results back onto the records this list already holds.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record;

/// <summary>
/// Collection of MetricRecord records from the metrics table.
/// </summary>
public class MetricCollectionBase : DataViewRecordList
{
    /// <summary>
    /// Backs Database and DatabaseTable; DatabaseTable dereferences it, so it must be set before
    /// that property is read.
    /// </summary>
    private ProjectDataSet m_database;

    public MetricCollectionBase(ProjectDataSet database, RecordSelectCriteria filter) : base()
    {
        // The collection is bound to the Metrics table with the filter before Initialize runs.
        database.Metrics.InitializeCollection(this, filter);
        Initialize();
    }

    /// <summary>
    /// Queries the whole Metrics table, then keeps only rows that this list also holds, returned as
    /// this list's own record objects. With 3 table matches of which 2 fall inside this list's
    /// filter, the result has 2 entries.
    /// </summary>
    public System.Collections.ArrayList FindMatchingRecords(RecordSelectCriteria criteria1)
    {
        System.Collections.ArrayList components = Database.Metrics.SelectBase(criteria1);
        System.Collections.ArrayList arrayList = new System.Collections.ArrayList(components.Count);
        foreach(DataRecord dataRowViewRecordAdapter in components)
        {
            DataRecord record = this.FindMatchingRecord(dataRowViewRecordAdapter.DataRow);
            if (record != null)
            {
                arrayList.Add(record);
            }
        }
        return arrayList;
    }

    protected override DataRecord CreateRecord(System.Data.DataRowView recordDRV)
    {
        // Each row view becomes a MetricRecord owned by this list.
        return new MetricRecord(recordDRV, this);
    }
    protected override System.Type GetRecordComponentType()
    {
        return typeof(MetricRecord);
    }

    public virtual ProjectDataSet Database
    {
        get { return this.m_database; }
        set { this.m_database = value; }
    }

    public override IRecordTable DatabaseTable
    {
        get
        {
            return m_database.Metrics;
        }
    }
}
