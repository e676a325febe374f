using System ;

#region TaskAssignmentLookup Class
/// <summary>
/// Finds the assignment of a resource
/// </summary>
public partial class TaskAssignmentLookup{

	private TaskResource m_Assignment;

	#region Constructors
	/// <summary>
	/// Constructs from params
	/// </summary>
	public TaskAssignmentLookup(ProjectDataSet view,AssignmentSource agendaSet,object aResource)
	{
		LoadData(view,agendaSet,aResource);
	}
	#endregion

	#region LoadData method
	/// <summary>
	/// Loads data
	/// </summary>
	public virtual void LoadData(ProjectDataSet view,AssignmentSource agendaSet,object aResource)
	{
		// The field is cleared first, so a reload that finds no match leaves it null and not
		// holding the previous result.
		m_Assignment = null;

		//find the first assignment of the selected resource
		foreach( TaskResource anAssignment in agendaSet.Resources )
		{
			//If assignment is for selected resource, keep it
			if (anAssignment.ResourceId.Equals(aResource))
			{
				// Only the first matching assignment is kept; any later ones for the same resource
				// are ignored.
				m_Assignment = anAssignment;
				break;
			}
		}
	}
	#endregion

	#region GetAssignment method
	/// <summary>
	/// Returns single resource assignment
	/// </summary>
	public virtual TaskResource GetAssignment(System.DateTime dateTime)
	{
		return m_Assignment;
	}
	#endregion

}
#endregion
