namespace Dalriza.Achieve.Model
{
	/// <summary>
	/// The look of the program's windows: the system's own, or the Office 2003 style of toolbars,
	/// grids and tabs (see ThemeStyler).
	/// </summary>
	public enum AchieveVisualStyles
	{
		Default,
		Office2003
	}
}
