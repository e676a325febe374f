/*
 * Derives from ActionRecord and runs an InitializeRecord hook after the base constructor in three
 * of its four constructors; the DataRow constructor does not call it.
 */
using System.Data;

/// <summary>
/// Adds business logic to 'ActionRecord'.
/// </summary>
public class LinkedActionRecord : ActionRecord
{
	
	#region Constructors
	public LinkedActionRecord( ProjectDataSet database )
		: base(database)
	{
		InitializeRecord();
	}
	public LinkedActionRecord( LinkedActionRecord source )
		: base( source )
	{
		InitializeRecord();
	}
	
	public LinkedActionRecord( DataRowView source , DataViewRecordList collection )
		: base( source , collection )
	{
		InitializeRecord();
	}
	
	public LinkedActionRecord( DataRow targetRow )
		: base( targetRow )
	{
	}
	#endregion

	private void InitializeRecord()
	{
	}

	public class LinkedActionRecordTag : ActionRecord.ActionRecordTag
	{
	}
	
}	// public class LinkedActionRecord
