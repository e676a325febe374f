/// <summary>
/// A CostBox built from a project dataset and record-selection criteria, adding no behavior of its
/// own.
/// </summary>
public class RecordSelection : CostBox {
    public RecordSelection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
            : base(dataSet, criteria) {
    }
}
