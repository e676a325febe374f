using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

using Dalriza;

/// <summary>
/// Adds no members; all behaviour is inherited from CommandBinding.
/// </summary>
public class ContactCollectionBase : CommandBinding {

    public ContactCollectionBase (ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base (dataSet, criteria) {
    }
}
