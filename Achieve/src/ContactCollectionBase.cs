using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

using Dalriza;

/// <summary>
/// Adds no members; all behaviour is inherited from ContactList.
/// </summary>
public class ContactCollectionBase : ContactList {

    public ContactCollectionBase (ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base (dataSet, criteria) {
    }
}
