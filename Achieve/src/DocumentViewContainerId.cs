/// <summary>
/// Ids of the view containers the main window opens as tabs. Each container returns its id, boxed
/// as an int, from ModelViewContainerId; 7 is not used.
/// </summary>
public enum DocumentViewContainerId
{
	Projects = 1,
	Tasks = 2,
	WeekSchedule = 3,
	ResultAreas = 4,
	WishList = 5,
	Goals = 6,
	Contacts = 8,
	Resources = 9,
	TimeCharts = 10,
	FileOrganizer = 11,
	Notes = 12,
	Metrics = 13,
	TaskChooser = 14,
	MasterOutline = 15,
	LifePlan = 16,
	HomeOverview = 17
}
