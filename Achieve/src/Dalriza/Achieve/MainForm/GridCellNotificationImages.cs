namespace Dalriza.Achieve.MainForm
{
	/// <summary>
	/// The small images a grid cell shows for what its record carries; AchieveMainForm.GetNotificationIcon
	/// gives the image of each.
	/// </summary>
	public enum GridCellNotificationImages
	{
		Attachment,
		Recurrence,
		Notes,
		Email,
		Goal,
		Dream
	}
}
