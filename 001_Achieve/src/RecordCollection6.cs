using Dalriza.Record;

public class RecordCollection6 : StrategyBrowser {
    /// <summary>
    /// Passes dataSet and criteria unchanged, so StrategyBrowser decides which records load.
    /// </summary>
    public RecordCollection6(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria) {
    }
}
