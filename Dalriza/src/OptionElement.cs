/*
 * Base node of an options tree, holding a Guid, a title, a parent link and an OptionTree
 * reference, and by default acting as a leaf. GetElement and GetDialogPages walk depth-first
 * through Children, which subclasses such as TreeFolder supply. ActiveElement climbs the parent
 * chain to the nearest node that stores it.
 */
using System;
using System.Collections;

public class OptionElement
{
	private OptionTree tree;
	private Guid id;
	private string title;
    private OptionElement parent;

    /// <summary>
    /// Elements created without a Guid get a fresh random one.
    /// </summary>
    public OptionElement()
        : this(Guid.NewGuid(), null)
    {

    }

    public OptionElement(string name)
        : this(Guid.NewGuid(), name)
    {

    }

	public OptionElement(Guid id, string name)
	{
		this.id = id;
		title = name;
	}

	public virtual OptionElement GetElement(object id)
	{
		// Because id is an object, only a boxed Guid of equal value matches, and a string form
		// never does. The node is checked before its children, and the first hit in child order
		// wins.
		if (GetGuid().Equals(id))
		{
			return this;
		}
		else
		{
			if (HasChildren)
			{
				OptionElement itm;
				foreach(OptionElement kid in Children)
				{
					itm = kid.GetElement(id);
					if (itm != null)
					{
						return itm;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// This version appends nothing to arr; it only recurses into children.
	/// </summary>
	public virtual void GetDialogPages(ArrayList arr)
	{
		if (HasChildren)
		{
			foreach (OptionElement te in Children)
			{
				te.GetDialogPages(arr);
			}
		}
	}

	public Guid GetGuid()
	{
		return id;
	}

	public void SetGuid(Guid id)
	{
		this.id = id;
	}

	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}

	public virtual OptionTree Tree
	{
		get
		{
			return tree;
		}

		set
		{
			tree = value;
		}
	}

	public virtual bool HasChildren
	{
		get
		{
			return false;
		}
	}

	public virtual ICollection Children
	{
		get
		{
			return null;
		}
	}

	public virtual bool IsFolder
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsPage
	{
		get
		{
			return false;
		}
	}

	public OptionElement GetParent()
	{
		return parent;
	}

	public void SetParent(OptionElement parent)
	{
		this.parent = parent;
	}

	public virtual OptionElement ActiveElement
	{
		get
		{
			// With no parent, the getter returns null and the setter drops the value.
			if (GetParent() != null)
			{
				return GetParent().ActiveElement;
			}
			else
			{
				return null;
			}
		}
		set
		{
			if (GetParent() != null)
			{
				GetParent().ActiveElement = value;
			}
		}
	}
}
