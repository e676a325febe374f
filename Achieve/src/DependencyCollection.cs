/*
 * Subclasses TaskDependencyBrowser, adding nothing; the constructor passes dataSet and criteria
 * straight to the base.
 */
using Dalriza.Record;

public class DependencyCollection : TaskDependencyBrowser {
    public DependencyCollection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria) {
    }
}
