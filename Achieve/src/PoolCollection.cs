using System.Data.SqlClient;
using Dalriza.Record;

/// <summary>
/// Adds nothing beyond DataViewRecordList; all selection behaviour is inherited.
/// </summary>
public class PoolCollection : DataViewRecordList {
    public PoolCollection(ProjectDataSet Session, RecordSelectCriteria Params) { Session.ResourcePools.InitializeCollection(this, Params); Initialize(); }

    protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView) { return new AssignmentRecord(dataRowView, this); }
}
