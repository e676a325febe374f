/*
 * Declares MappingCollection, a TeamRoleCollection with no members of its own, whose constructor
 * passes the dataset and selection criteria unchanged to its base.
 */
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinTabControl;

using Dalriza;
using Dalriza.Record;

public class MappingCollection : TeamRoleCollection {
    public MappingCollection (ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base (dataSet, criteria) {
    }
}
