namespace Dalriza.Common.Win32
{
	/// <summary>
	/// Window message ids.
	/// </summary>
	public enum WindowsMessages
	{
		WM_KEYDOWN = 0x0100,
		WM_SYSKEYDOWN = 0x0104
	}
}
