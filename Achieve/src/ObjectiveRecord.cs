using System.Data;


#region ObjectiveRecord class definition

/// <summary>
/// Objective object definition for business layer
/// </summary>
public class ObjectiveRecord : GoalTeamRole
{
	#region ObjectiveRecord class initialization

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="database">Database the record belongs to</param>
	public ObjectiveRecord(ProjectDataSet database) : base(database)
	{
		Initialize();
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="copyMe">Item record being copied from</param>
	public ObjectiveRecord(ObjectiveRecord copyMe) : base(copyMe)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="rv">Row from a particular table in the database</param>
	/// <param name="cList">List object that this record belongs to</param>
	public ObjectiveRecord(DataRowView rv, DataViewRecordList cList) : base(rv, cList)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="record">Data row from table</param>
	public ObjectiveRecord(DataRow record) : base(record)
	{
	}

	/// <summary>
	/// Called by every constructor except the DataRow one, which skips it.
	/// </summary>
	private void Initialize()
	{
	}

	/// <summary>
	/// Empty nested type deriving from GoalTeamRole.EmptyRoleInfo; it adds no members.
	/// </summary>
	public class DefaultObjectiveView : GoalTeamRole.EmptyRoleInfo
	{
		public DefaultObjectiveView()
		{
		}
	}
	#endregion
}
#endregion
