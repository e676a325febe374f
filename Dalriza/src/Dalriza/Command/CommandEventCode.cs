/*
 * Names the UI events a command can receive, from clicks and keys to tool dropdowns.
 */
namespace Dalriza.Command
{
	public enum CommandEventCode
	{
		Click,
		DoubleClick,
		KeyDown,
		KeyUp,
		KeyPress,
		ValueChanged,
		AfterToolActivate,
		AfterToolDeactivate,
		AfterToolCloseup,
		AfterToolDropdown,
		BeforeToolActivate,
		BeforeToolDropdown
	}
}
