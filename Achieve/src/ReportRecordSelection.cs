/*
 * Three thin subclasses each pass a ProjectDataSet and a RecordSelectCriteria unchanged to their
 * base constructor and add no members, so all their behavior comes from their base classes.
 */
using System.Data.SqlClient;

public class ReportRecordSelection :
    StakeholderListView {
    /// <summary>
    /// Arguments go to the base in the order received: the data set first, the selection criteria
    /// second.
    /// </summary>
    public ReportRecordSelection(
        ProjectDataSet                      rpcColumns,
        Dalriza.Record.RecordSelectCriteria prcSelectCriteria) :
        base(rpcColumns, prcSelectCriteria) {
    }
}

public class IssueCollection :
    IssueRecordView {
    public IssueCollection(
        ProjectDataSet                      rapcColumns,
        Dalriza.Record.RecordSelectCriteria raprcSelectCriteria) :
        base(rapcColumns, raprcSelectCriteria) {
    }
}

public class EditorRecordSelection :
    MetricTrackingEntryCollection {
    public EditorRecordSelection(
        ProjectDataSet                      rcColumns,
        Dalriza.Record.RecordSelectCriteria rprcSelectCriteria) :
        base(rcColumns, rprcSelectCriteria) {
    }
}
