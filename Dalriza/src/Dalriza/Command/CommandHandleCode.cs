/*
 * Four handler codes; Execute is zero, so a default value means Execute.
 */
namespace Dalriza.Command
{
	public enum CommandHandleCode
	{
		Execute,
		CanExecute,
		UpdateUI,
		NotifyEvent
	}
}
