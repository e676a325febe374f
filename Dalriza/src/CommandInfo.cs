using System;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// A command known to the shortcut router: its id, name and description, the context it belongs
/// to and the shortcuts the active keyboard scheme gives it.
/// </summary>
public class CommandInfo
{
	private string mName;
	private long mId;
	private string mDescription;
	private string mShortcutText;
	private HierarchyNode mContext;
	private ArrayList mShortcuts = new ArrayList();

	public CommandInfo(string name, long id) : this(name, id, null)
	{
	}

	public CommandInfo(string name, long id, string description)
	{
		mName = name;
		mId = id;
		mDescription = description;
	}

	public string Name
	{
		get { return mName; }
	}

	public HierarchyNode Context
	{
		get { return mContext; }
	}

	public long GetId()
	{
		return mId;
	}

	/// <summary>
	/// The command id.
	/// </summary>
	public long GetCommandId()
	{
		return mId;
	}

	/// <summary>
	/// The description shown in the customizer and the status bar.
	/// </summary>
	public string GetDescription()
	{
		return mDescription;
	}

	/// <summary>
	/// Ties the command to a context.
	/// </summary>
	public void SetContext(HierarchyNode context)
	{
		mContext = context;
	}

	/// <summary>
	/// Forgets the shortcuts of the previous scheme.
	/// </summary>
	public void ClearShortcuts()
	{
		mShortcuts.Clear();
	}

	public void AddShortcut(Shortcut2 shortcut)
	{
		mShortcuts.Add(shortcut);
	}

	public ArrayList GetShortcuts()
	{
		return mShortcuts;
	}

	/// <summary>
	/// True when the command has a shortcut or a shortcut text to show.
	/// </summary>
	public bool HasShortcut()
	{
		return mShortcuts.Count > 0 || mShortcutText != null;
	}

	/// <summary>
	/// Sets the text shown in place of a shortcut, for keys the control handles itself.
	/// </summary>
	public void SetShortcutText(string text)
	{
		mShortcutText = text;
	}

	public string GetShortcutText()
	{
		return mShortcutText;
	}

	/// <summary>
	/// The shortcut that applies in the context: the one of the nearest enclosing context, else
	/// one without a context. Null when none applies.
	/// </summary>
	public Shortcut2 GetShortcutFor(HierarchyNode context)
	{
		Shortcut2 best = null;
		int bestDepth = -1;
		foreach (Shortcut2 shortcut in mShortcuts)
		{
			if (shortcut.Context == null)
			{
				if (best == null)
				{
					best = shortcut;
				}
			}
			else if (context != null && context.IsWithin(shortcut.Context) && shortcut.Context.Depth > bestDepth)
			{
				best = shortcut;
				bestDepth = shortcut.Context.Depth;
			}
		}
		return best;
	}

	/// <summary>
	/// The status bar text: the description, followed by the shortcut for the context.
	/// </summary>
	public string GetStatusBarText(HierarchyNode context)
	{
		Shortcut2 shortcut = GetShortcutFor(context);
		string text = mDescription != null ? mDescription : mName;
		if (shortcut != null)
		{
			text = text + " (" + shortcut.ToString() + ")";
		}
		return text;
	}

	/// <summary>
	/// Replaces the pattern in the name and the description.
	/// </summary>
	public void ReplaceInNameAndDescription(Regex pattern, string replacement)
	{
		if (mName != null)
		{
			mName = pattern.Replace(mName, replacement);
		}
		if (mDescription != null)
		{
			mDescription = pattern.Replace(mDescription, replacement);
		}
	}

	public override string ToString()
	{
		return mName;
	}
}
