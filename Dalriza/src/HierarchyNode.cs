using System;
using System.Text.RegularExpressions;

/// <summary>
/// A named command context (a view, a form, the main window) in a tree of contexts. A shortcut tied
/// to a context is active in that context and in every context below it.
/// </summary>
[Serializable]
public class HierarchyNode
{
	private HierarchyNode mParent;
	private string mName;
	private long mId;

	public HierarchyNode(HierarchyNode parent, string name, long id)
	{
		mParent = parent;
		mName = name;
		mId = id;
	}

	public HierarchyNode Parent
	{
		get { return mParent; }
	}

	public string Name
	{
		get { return mName; }
	}

	public long Id
	{
		get { return mId; }
	}

	/// <summary>
	/// True when this node is the given node or lies below it.
	/// </summary>
	public bool IsWithin(HierarchyNode node)
	{
		for (HierarchyNode current = this; current != null; current = current.mParent)
		{
			if (current.mId == node.mId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Distance from the root; deeper contexts are more specific.
	/// </summary>
	public int Depth
	{
		get
		{
			int depth = 0;
			for (HierarchyNode current = mParent; current != null; current = current.mParent)
			{
				depth++;
			}
			return depth;
		}
	}

	public void ApplyRegex(Regex pattern, string replacement)
	{
		if (mName != null)
		{
			mName = pattern.Replace(mName, replacement);
		}
	}

	public override string ToString()
	{
		return mName;
	}
}
