namespace Dalriza.Common.Win32
{
	/// <summary>
	/// The window handle associated to a "hot keystroke" is either a snapshot of the
	/// full screen or the foreground (or active) window.
	/// </summary>
	public enum HotKeyConstants
	{
		IDHOT_SNAPWINDOW  =  -1, // SHIFT-PRINTSCRN
		IDHOT_SNAPDESKTOP =  -2, // PRINTSCRN
	}
}
