using Dalriza.Record;

public class ContactRecordList3 : ContactRecordList2 {
	/// <summary>
	/// Forwards both arguments unchanged to ContactRecordList2 and adds no work.
	/// </summary>
	public ContactRecordList3(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
		
	}
}
