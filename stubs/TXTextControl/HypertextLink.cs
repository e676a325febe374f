// Working replacement: hypertext links kept over ranges of an editor's text. The ranges follow
// edits of the text; a click on a link raises the editor's HypertextLinkClicked.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TXTextControl
{
	public class HypertextLink
	{
		private string text;
		private string target;
		private TextControlBase owner;
		internal int start;
		internal int length;
		private bool deleteable;
		private bool doubledInputPosition;
		private bool editable;
		private bool showActivated;

		public HypertextLink(string text, string target)
		{
			this.text = text ?? string.Empty;
			this.target = target;
		}

		internal TextControlBase Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>The visible text: the linked range of the editor once the link is added.</summary>
		public string Text
		{
			get
			{
				if (owner == null)
				{
					return text;
				}
				string all = owner.CurrentText;
				int from = Math.Min(start, all.Length);
				return all.Substring(from, Math.Min(length, all.Length - from));
			}
		}

		public string Target
		{
			get { return target; }
			set { target = value; }
		}

		/// <summary>0-based position of the first linked character.</summary>
		public int Start
		{
			get { return start; }
		}

		public int Length
		{
			get { return length; }
		}

		public bool Deleteable
		{
			get { return deleteable; }
			set { deleteable = value; }
		}

		/// <summary>Typing at either end of the link writes outside it.</summary>
		public bool DoubledInputPosition
		{
			get { return doubledInputPosition; }
			set { doubledInputPosition = value; }
		}

		/// <summary>Kept for the caller; every link's text can be edited.</summary>
		public bool Editable
		{
			get { return editable; }
			set { editable = value; }
		}

		public bool ShowActivated
		{
			get { return showActivated; }
			set { showActivated = value; }
		}
	}

	public class HypertextLinkEventArgs : EventArgs
	{
		private HypertextLink link;

		public HypertextLinkEventArgs(HypertextLink link)
		{
			this.link = link;
		}

		public HypertextLink HypertextLink
		{
			get { return link; }
		}
	}

	public class HypertextLinkCollection : IEnumerable
	{
		private TextControlBase owner;
		private List<HypertextLink> links = new List<HypertextLink>();

		internal HypertextLinkCollection(TextControlBase owner)
		{
			this.owner = owner;
		}

		internal List<HypertextLink> List
		{
			get { return links; }
		}

		public int Count
		{
			get { return links.Count; }
		}

		/// <summary>A link can be added where the text may be edited and no link is at the input position.</summary>
		public bool CanAdd
		{
			get { return !owner.ReadOnly && GetItem() == null; }
		}

		/// <summary>Writes the link's text in place of the selection and links it.</summary>
		public void Add(HypertextLink link)
		{
			if (link == null)
			{
				throw new ArgumentNullException("link");
			}
			if (link.Owner != null)
			{
				throw new InvalidOperationException("The link is already in an editor.");
			}
			string text = link.Text;
			int position = owner.SelectionStart;
			owner.SelectedText = text;
			link.start = position;
			link.length = text.Length;
			link.Owner = owner;
			links.Add(link);
		}

		/// <summary>Ends the link; its text stays.</summary>
		public void Remove(HypertextLink link)
		{
			if (link != null && links.Remove(link))
			{
				link.Owner = null;
			}
		}

		/// <summary>The link at the input position, or null.</summary>
		public HypertextLink GetItem()
		{
			return GetItemAt(owner.SelectionStart);
		}

		internal HypertextLink GetItemAt(int position)
		{
			foreach (HypertextLink link in links)
			{
				if (position >= link.start && position <= link.start + link.length)
				{
					return link;
				}
			}
			return null;
		}

		internal void Clear()
		{
			foreach (HypertextLink link in links)
			{
				link.Owner = null;
			}
			links.Clear();
		}

		/// <summary>
		/// Moves the links after an edit that replaced oldLength characters at position with
		/// newLength characters. Text typed at an end of a link goes outside it when the link has
		/// DoubledInputPosition; an edit across a link keeps the parts of the link outside the edit.
		/// </summary>
		internal void Shift(int position, int oldLength, int newLength)
		{
			int oldEnd = position + oldLength;
			int delta = newLength - oldLength;
			foreach (HypertextLink link in links)
			{
				int a = link.start;
				int b = link.start + link.length;
				if (oldLength == 0)
				{
					bool atEnd = (position == a || position == b) && a < b;
					if ((position > a && position < b) || (atEnd && !link.DoubledInputPosition))
					{
						link.length += delta;
					}
					else if (position <= a)
					{
						link.start += delta;
					}
					continue;
				}
				if (b <= position)
				{
					continue;
				}
				if (a >= oldEnd)
				{
					link.start += delta;
					continue;
				}
				int keepBefore = Math.Max(0, Math.Min(b, position) - a);
				int keepAfter = Math.Max(0, b - Math.Max(a, oldEnd));
				if (keepBefore > 0)
				{
					link.length = keepBefore + (keepAfter > 0 ? newLength + keepAfter : 0);
				}
				else
				{
					link.start = keepAfter > 0 ? position + newLength : position;
					link.length = keepAfter;
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new List<HypertextLink>(links).GetEnumerator();
		}
	}
}
