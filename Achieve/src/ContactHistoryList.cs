using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members of its own, so all behaviour comes from ProjectTaskList.
/// </summary>
public class ContactHistoryList: ProjectTaskList 
{
	public ContactHistoryList(ProjectDataSet dataSet,RecordSelectCriteria criteria):base(dataSet,criteria)  {}
}
