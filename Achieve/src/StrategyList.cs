/*
 * Subclasses StrategyBrowser, adding nothing; the constructor passes dataSet and criteria straight
 * to the base.
 */
using Dalriza.Record;

public class StrategyList : StrategyBrowser {
    public StrategyList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria) {
    }
}
