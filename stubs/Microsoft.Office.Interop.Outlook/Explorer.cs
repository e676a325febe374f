// Plain stand-in for the Outlook host program: the explorer window (there is none) and the items
// selected in it.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
	public class Explorer
	{
		private MAPIFolder currentFolder;
		private List<object> selected = new List<object>();

		internal Explorer(MAPIFolder folder)
		{
			this.currentFolder = folder;
		}

		public MAPIFolder CurrentFolder
		{
			get { return currentFolder; }
			set
			{
				currentFolder = value;
				selected.Clear();
			}
		}

		/// <summary>A snapshot of the selected items.</summary>
		public Selection Selection
		{
			get { return new Selection(selected); }
		}

		public void AddToSelection(object item)
		{
			if (item != null && !selected.Contains(item))
			{
				selected.Add(item);
			}
		}

		public void RemoveFromSelection(object item)
		{
			selected.Remove(item);
		}

		public void ClearSelection()
		{
			selected.Clear();
		}
	}

	public class Selection : IEnumerable
	{
		private List<object> items;

		internal Selection(IEnumerable<object> items)
		{
			this.items = new List<object>(items);
		}

		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>1-based, as in the other Outlook collections.</summary>
		public object this[int index]
		{
			get { return items[index - 1]; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
