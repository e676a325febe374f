using Dalriza.Common.Win32;

/// <summary>
/// Tells the user with a beep that a key or an action was not accepted.
/// </summary>
public class InputFeedback
{
	public static void Beep()
	{
		Win32Helper.PlaySystemBeep(MessageBeepType.Default);
	}

	/// <summary>
	/// A key that the control does not take.
	/// </summary>
	public static void RejectKey()
	{
		Win32Helper.PlaySystemBeep(MessageBeepType.Exclamation);
	}

	public static void Signal()
	{
		Win32Helper.PlaySystemBeep(MessageBeepType.Asterisk);
	}

	/// <summary>
	/// A shortcut or chord that matches no command.
	/// </summary>
	public static void RejectShortcut()
	{
		Win32Helper.PlaySystemBeep(MessageBeepType.Simple);
	}
}
