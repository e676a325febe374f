using Dalriza.Record;

#region interface IRecordSelector

/// <summary>
/// An IRecordSelector interface represents a database table
/// containing records.
/// </summary>
public interface IRecordSelector
{
	/// <summary>
	/// Determine if the table indexes can select the desired data.
	/// </summary>
	/// <param name="recordCriteria"></param>
	/// <returns></returns>
	bool CanSelect(RecordSelectCriteria recordCriteria);
	/// <summary>
	/// Return all records meeting the criteria (that are already loaded in memory).
	/// </summary>
	/// <param name="recordCriteria"></param>
	/// <returns></returns>
	System.Collections.ICollection Select(RecordSelectCriteria recordCriteria);
	/// <summary>
	/// Update the cached table presented to the user, in response to a change or edit
	/// to a record (including a new record).
	/// </summary>
	/// <param name="dataTable"></param>
	void UpdateDataTable(System.Data.DataTable dataTable);

	/// <summary>
	/// Rebuild the internally held state of records and dataRecords
	/// </summary>
	void Rebuild();

	/// <summary>
	/// Notify the table that a record edit has been cancelled.
	/// </summary>
	void EditCancelled(DataRecord record);
}
#endregion
