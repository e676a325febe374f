using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

using Dalriza;

/// <summary>
/// Adds no members; all behaviour is inherited from ContactListBase.
/// </summary>
public class ContactList : ContactListBase {

    public ContactList (ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base (dataSet, criteria) {
    }
}
