/*
 * Builds a ShortcutRecordCollection from a data set and selection criteria, adding nothing.
 */
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

public class FilterShortcutList : ShortcutRecordCollection {
    public FilterShortcutList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria) {
    }
}
