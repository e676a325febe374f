using System;
using System.Windows.Forms;
using Dalriza.Command;

/// <summary>
/// Passed to the state handlers of a command: the command, the state to set (a CommandUiState for
/// a menu item or tool) and whether a handler dealt with it.
/// </summary>
public class ActionEventArgs : EventArgs
{
	private CommandInfo mCommand;
	private object mValue;
	private bool mHandled = true;

	public ActionEventArgs(CommandInfo command, object value)
	{
		mCommand = command;
		mValue = value;
	}

	public CommandInfo Command
	{
		get { return mCommand; }
	}

	public object Value
	{
		get { return mValue; }
	}

	/// <summary>
	/// The state of the menu item or tool, or null when the caller only asks.
	/// </summary>
	public CommandUiState State
	{
		get { return mValue as CommandUiState; }
	}

	/// <summary>
	/// True unless a handler gave the command back.
	/// </summary>
	public bool Handled
	{
		get { return mHandled; }
		set { mHandled = value; }
	}

	public bool IsHandled()
	{
		return mHandled;
	}
}

/// <summary>
/// Describes a UI event of a tool bound to a command (click, key, value change, drop down ...).
/// </summary>
public class CommandEventArgs : EventArgs
{
	private CommandInfo mCommand;
	private CommandEventCode mCode;
	private KeyEventArgs mKeyEventArgs;
	private KeyPressEventArgs mKeyPressEventArgs;
	private string mText;
	private object mValue;
	private object mSource;
	private bool mCancel;
	private bool mHandled = true;

	public CommandEventArgs(CommandInfo command, CommandEventCode code)
	{
		mCommand = command;
		mCode = code;
	}

	public CommandEventArgs(CommandInfo command, CommandEventCode code, KeyEventArgs keyEventArgs) : this(command, code)
	{
		mKeyEventArgs = keyEventArgs;
	}

	public CommandEventArgs(CommandInfo command, CommandEventCode code, KeyPressEventArgs keyPressEventArgs) : this(command, code)
	{
		mKeyPressEventArgs = keyPressEventArgs;
	}

	public CommandEventArgs(CommandInfo command, CommandEventCode code, string text, object value) : this(command, code)
	{
		mText = text;
		mValue = value;
	}

	public CommandInfo Command
	{
		get { return mCommand; }
	}

	public CommandEventCode Code
	{
		get { return mCode; }
	}

	public KeyEventArgs KeyEventArgs
	{
		get { return mKeyEventArgs; }
	}

	public KeyPressEventArgs KeyPressEventArgs
	{
		get { return mKeyPressEventArgs; }
	}

	public string Text
	{
		get { return mText; }
	}

	public object Value
	{
		get { return mValue; }
	}

	/// <summary>
	/// The tool that raised the event.
	/// </summary>
	public object Source
	{
		get { return mSource; }
	}

	public void SetSource(object source)
	{
		mSource = source;
	}

	/// <summary>
	/// Set by a handler to cancel the tool's activation or drop down.
	/// </summary>
	public bool Cancel
	{
		get { return mCancel; }
		set { mCancel = value; }
	}

	public bool IsCancelled()
	{
		return mCancel;
	}

	public bool Handled
	{
		get { return mHandled; }
		set { mHandled = value; }
	}

	public bool IsHandled()
	{
		return mHandled;
	}
}
