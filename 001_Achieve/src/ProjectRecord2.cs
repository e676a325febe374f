using Dalriza.Record;

/// <summary>
/// The DataRow constructor skips InitializeRecord, unlike the other constructors.
/// </summary>
public class ProjectRecord2 : TeamRole
{
	public ProjectRecord2 (ProjectDataSet db) : base (db)
    {
		InitializeRecord();
	}


	#region Construction

	public ProjectRecord2 (ProjectRecord2 record) : base (record)
	{
		InitializeRecord();
	}


	public ProjectRecord2 (System.Data.DataRowView view, DataViewRecordList list) : base (view, list)
	{
		InitializeRecord();
	}


	public ProjectRecord2 (System.Data.DataRow row) : base (row)
	{
	}

	#endregion

	private void InitializeRecord()
	{
	}

	public class ProjectRecordDefinition : TeamRole.EmptyRoleInfo
	{
		public ProjectRecordDefinition()
		{
		}
	}
}
