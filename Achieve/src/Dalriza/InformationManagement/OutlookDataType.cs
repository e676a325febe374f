namespace Dalriza.InformationManagement
{
	/// <summary>
	/// The kinds of Outlook data the planner exchanges; the name is shown when a deletion is to be
	/// confirmed.
	/// </summary>
	public enum OutlookDataType
	{
		Task,
		Appointment,
		Contact,
		Mail
	}
}
