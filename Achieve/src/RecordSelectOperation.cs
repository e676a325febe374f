/*
 * Adds nothing to StepRecordList; its constructor only forwards the data set and criteria.
 */
using Dalriza.Record;

public class RecordSelectOperation : StepRecordList {
    public RecordSelectOperation(ProjectDataSet dataSet, RecordSelectCriteria criteria)
        : base(dataSet, criteria) {

    }
}
