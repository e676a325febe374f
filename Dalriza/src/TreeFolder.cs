/*
 * A folder node that keeps its children in insertion order. It stores its own active element,
 * which ends the upward ActiveElement walk of its descendants.
 */
using System;
using System.Collections;

public class TreeFolder : OptionElement
{
	private OptionElement activeElement;
    private ArrayList elements = new ArrayList();

	public TreeFolder(Guid id, string name)
		: base(id, name)
	{
	}

	public virtual void AddElement(OptionElement item)
	{
        this.elements.Add(item);
		// The child takes this folder's current tree and parent link. The first child added
		// becomes active.
		item.Tree = Tree;
		item.SetParent(this);

		if (ActiveElement == null)
		{
			ActiveElement = item;
		}
	}

	public override OptionTree Tree
	{
		set
		{
			// Only the setter is overridden; a new tree is pushed down through nested folders
			// recursively.
			base.Tree = value;

			foreach(OptionElement te in this.elements)
			{
				te.Tree = value;
			}
		}
	}

	public override bool HasChildren
	{
		get
		{
			return true;
		}
	}

	public override ICollection Children
	{
		get
		{
            return this.elements;
		}
	}

	public override bool IsFolder
	{
		get
		{
			return true;
		}
	}
	public override OptionElement ActiveElement
	{
		get
		{
			return activeElement;
		}
		set
		{
			activeElement = value;
		}
	}
}
