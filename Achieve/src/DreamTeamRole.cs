/*
 * A TeamRole record whose constructors all forward to TeamRole, and whose own InitializeRecord
 * does nothing.
 */
using Dalriza.Record;

/// <summary>
/// The DataRow constructor skips InitializeRecord, unlike the other constructors.
/// </summary>
public class DreamTeamRole : TeamRole
{
	public DreamTeamRole (ProjectDataSet db) : base (db)
    {
		InitializeRecord();
	}


	#region Construction

	public DreamTeamRole (DreamTeamRole record) : base (record)
	{
		InitializeRecord();
	}


	public DreamTeamRole (System.Data.DataRowView view, DataViewRecordList list) : base (view, list)
	{
		InitializeRecord();
	}


	public DreamTeamRole (System.Data.DataRow row) : base (row)
	{
	}

	#endregion

	private void InitializeRecord()
	{
	}

	/// <summary>
	/// Adds nothing to TeamRole.EmptyRoleInfo.
	/// </summary>
	public class ProjectRecordDefinition : TeamRole.EmptyRoleInfo
	{
		public ProjectRecordDefinition()
		{
		}
	}
}
