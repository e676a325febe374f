/*
 * Adds no behavior and passes the dataset and criteria unchanged to the base collection's
 * constructor.
 */
using Dalriza.Record;

public class RecordViewCustomizationList : RecordViewCustomizationCollection {
    public RecordViewCustomizationList(ProjectDataSet r, Dalriza.Record.RecordSelectCriteria c) : base(r, c) {
    }
}
