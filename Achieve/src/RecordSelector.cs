using Dalriza.Record;

/// <summary>
/// Record which handles the selection of records using a <see cref="RecordSelectCriteria"/>
/// </summary>
public class RecordSelector : LabelDataListView
{
	/// <summary>
	/// Creates a record selector for the given data set and criteria.
	/// </summary>
	/// <param name="dataSet">Data set which the query runs against</param>
	/// <param name="criteria">Criteria for running the query</param>
	public RecordSelector( ProjectDataSet dataSet, RecordSelectCriteria criteria ) : base( dataSet, criteria ) { }
}
