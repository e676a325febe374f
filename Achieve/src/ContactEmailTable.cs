/*
 * Subclasses ContactBeliefCollection, adding nothing; the constructor passes dataSet and criteria
 * straight to the base.
 */
using Dalriza.Record;

public class ContactEmailTable : ContactBeliefCollection {
    public ContactEmailTable(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria) {
    }
}
