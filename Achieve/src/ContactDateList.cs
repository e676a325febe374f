using Dalriza.Record;

public class ContactDateList : ContactDateListBase {
	/// <summary>
	/// Forwards both arguments unchanged to ContactDateListBase and adds no work.
	/// </summary>
	public ContactDateList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
		
	}
}
