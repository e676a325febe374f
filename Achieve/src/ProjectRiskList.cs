/*
 * Subclasses RiskRecordView, adding nothing; the constructor passes dataSet and criteria straight
 * to the base.
 */
using Dalriza.Record;

public class ProjectRiskList : RiskRecordView {
    public ProjectRiskList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria) {
    }
}
