using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members of its own, so all behaviour comes from ContactHistoryListBase.
/// </summary>
public class ContactHistoryList: ContactHistoryListBase 
{
	public ContactHistoryList(ProjectDataSet dataSet,RecordSelectCriteria criteria):base(dataSet,criteria)  {}
}
