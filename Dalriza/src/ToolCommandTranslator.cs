using System;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// Maps a toolbar tool to the command of a command enum whose name is the tool's key, for
/// ShortcutRouter.ForEachTool.
/// </summary>
public class ToolCommandTranslator
{
	private Type commandType;
	private bool ignoreCase;
	private bool throwOnUnknown;

	/// <summary>
	/// throwOnUnknown: a tool whose key names no command throws; otherwise it is left unregistered.
	/// </summary>
	public ToolCommandTranslator(Type commandType, bool ignoreCase, bool throwOnUnknown)
	{
		this.commandType = commandType;
		this.ignoreCase = ignoreCase;
		this.throwOnUnknown = throwOnUnknown;
	}

	public ShortcutRouter.ToolKeyResolver GetTools()
	{
		return new ShortcutRouter.ToolKeyResolver(this.Resolve);
	}

	private bool Resolve(ToolBase tool, out long commandId)
	{
		commandId = 0;
		foreach (string name in Enum.GetNames(commandType))
		{
			if (string.Compare(name, tool.Key, ignoreCase) == 0)
			{
				commandId = Convert.ToInt64(Enum.Parse(commandType, name));
				return true;
			}
		}
		if (throwOnUnknown)
		{
			throw new ArgumentException(tool.Key);
		}
		return false;
	}
}
