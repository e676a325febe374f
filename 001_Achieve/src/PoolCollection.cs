using System.Data.SqlClient;
using Dalriza.Record;

/// <summary>
/// Adds nothing beyond RecordSelectionBase; all selection behaviour is inherited.
/// </summary>
public class PoolCollection : RecordSelectionBase {
    public PoolCollection(ProjectDataSet Session, RecordSelectCriteria Params) : base(Session, Params) { }
}
