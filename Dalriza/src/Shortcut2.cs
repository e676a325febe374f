using System;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// A keyboard shortcut: one key with its modifiers, or a chord of two such keys, optionally tied
/// to a command context.
/// </summary>
[Serializable]
public class Shortcut2
{
	private Keys mFirst;
	private Keys mSecond;
	private HierarchyNode mContext;

	public Shortcut2(Keys first) : this(first, Keys.None, null)
	{
	}

	public Shortcut2(Keys first, Keys second) : this(first, second, null)
	{
	}

	public Shortcut2(Keys first, Keys second, HierarchyNode context)
	{
		mFirst = first;
		mSecond = second;
		mContext = context;
	}

	/// <summary>
	/// The first key with its modifiers.
	/// </summary>
	public Keys First
	{
		get { return mFirst; }
	}

	/// <summary>
	/// The second key of a chord with its modifiers, or Keys.None.
	/// </summary>
	public Keys Second
	{
		get { return mSecond; }
	}

	public HierarchyNode Context
	{
		get { return mContext; }
	}

	/// <summary>
	/// The group the shortcut is filed under: its first key with modifiers.
	/// </summary>
	public int GroupID()
	{
		return (int)mFirst;
	}

	/// <summary>
	/// True when the shortcut is a chord, so its first key only starts it.
	/// </summary>
	public bool IsChord()
	{
		return mSecond != Keys.None;
	}

	/// <summary>
	/// True when the key completes this chord.
	/// </summary>
	public bool CompletesChord(int keyCode, Keys modifiers)
	{
		return mSecond != Keys.None && (Keys)(keyCode | (int)modifiers) == mSecond;
	}

	/// <summary>
	/// True when the first key matches and the shortcut applies in the given context. A shortcut
	/// with no context applies everywhere and matches on the keys only.
	/// </summary>
	public bool IsMatch(int keyCode, Keys modifiers, HierarchyNode node, out bool matchKeysOnly)
	{
		matchKeysOnly = false;
		if ((Keys)(keyCode | (int)modifiers) != mFirst)
		{
			return false;
		}
		if (mContext == null)
		{
			matchKeysOnly = true;
			return true;
		}
		return node != null && node.IsWithin(mContext);
	}

	public Shortcut2 Copy()
	{
		return new Shortcut2(mFirst, mSecond, mContext);
	}

	/// <summary>
	/// Shortcuts with the same keys share this code, whatever their context.
	/// </summary>
	public long GetEquivalentCode()
	{
		return ((long)mFirst << 32) | (uint)mSecond;
	}

	/// <summary>
	/// Same keys and same context.
	/// </summary>
	public bool ContainsIdentical(Shortcut2 other)
	{
		return other != null && other.mFirst == mFirst && other.mSecond == mSecond && ContextId(other.mContext) == ContextId(mContext);
	}

	/// <summary>
	/// Same keys in contexts that overlap: one context lies within the other, or either has none.
	/// </summary>
	public bool ContainsEquivalent(Shortcut2 other)
	{
		if (other == null || other.mFirst != mFirst || other.mSecond != mSecond)
		{
			return false;
		}
		if (mContext == null || other.mContext == null)
		{
			return true;
		}
		return mContext.IsWithin(other.mContext) || other.mContext.IsWithin(mContext);
	}

	private static long ContextId(HierarchyNode node)
	{
		return node == null ? long.MinValue : node.Id;
	}

	public override bool Equals(object obj)
	{
		return ContainsIdentical(obj as Shortcut2);
	}

	public override int GetHashCode()
	{
		return GetEquivalentCode().GetHashCode() ^ ContextId(mContext).GetHashCode();
	}

	public override string ToString()
	{
		StringBuilder text = new StringBuilder(StringUtil.LocalizedKeyName(mFirst));
		if (mSecond != Keys.None)
		{
			text.Append(", ");
			text.Append(StringUtil.LocalizedKeyName(mSecond));
		}
		return text.ToString();
	}
}
