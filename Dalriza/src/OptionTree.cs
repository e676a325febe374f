using System;
using System.Collections;

/// <summary>
/// The options dialog's tree: holds the top-level option elements (pages and folders) in the
/// order they were added. Each element added learns this tree through its Tree property.
/// </summary>
public class OptionTree
{
	private ArrayList elements = new ArrayList();

	public virtual void AddElement(OptionElement item)
	{
		elements.Add(item);
		item.Tree = this;
	}

	public ICollection GetElements()
	{
		return elements;
	}

	/// <summary>
	/// Depth-first search of the top-level elements in order; null when no element has the id.
	/// </summary>
	public virtual OptionElement GetElement(object id)
	{
		foreach (OptionElement element in elements)
		{
			OptionElement found = element.GetElement(id);
			if (found != null)
				return found;
		}
		return null;
	}

	public virtual void GetDialogPages(ArrayList arr)
	{
		foreach (OptionElement element in elements)
		{
			element.GetDialogPages(arr);
		}
	}
}
