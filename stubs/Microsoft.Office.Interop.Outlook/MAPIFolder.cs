// Plain stand-in for the Outlook host program: a folder of the store, its subfolders and items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class MAPIFolder
	{
		private NameSpace session;
		private XElement record;

		internal MAPIFolder(NameSpace session, XElement record)
		{
			this.session = session;
			this.record = record;
		}

		internal XElement Record
		{
			get { return record; }
		}

		public NameSpace Session
		{
			get { return session; }
		}

		public string Name
		{
			get { return (string)record.Attribute("name"); }
			// Any folder can be renamed here, default folders included, while Outlook refuses to
			// rename its default folders.
			set { record.SetAttributeValue("name", value); }
		}

		public string EntryID
		{
			get { return (string)record.Attribute("id"); }
		}

		public string StoreID
		{
			get { return session.StoreID; }
		}

		public OlItemType DefaultItemType
		{
			get { return (OlItemType)Enum.Parse(typeof(OlItemType), (string)record.Attribute("type")); }
		}

		/// <summary>The folder path, such as \\Personal Folders\Inbox.</summary>
		public string FolderPath
		{
			get
			{
				List<string> names = new List<string>();
				for (XElement folder = record; folder != null && folder.Name == "folder"; folder = folder.Parent)
				{
					names.Insert(0, (string)folder.Attribute("name"));
				}
				return "\\\\" + string.Join("\\", names.ToArray());
			}
		}

		/// <summary>The folder above, or the session for a top-level folder.</summary>
		public object Parent
		{
			get
			{
				if (record.Parent != null && record.Parent.Name == "folder")
				{
					return new MAPIFolder(session, record.Parent);
				}
				return session;
			}
		}

		public Folders Folders
		{
			get { return new Folders(session, record); }
		}

		/// <summary>A view of the items the folder holds now.</summary>
		public Items Items
		{
			get { return new Items(session, record); }
		}

		/// <summary>Stand-in: there is no window to show the folder in.</summary>
		public void Display()
		{
		}

		public void Delete()
		{
			if (record.Attribute("default") != null || record.Parent == null || record.Parent.Name != "folder")
			{
				throw new COMException("This folder cannot be deleted.");
			}
			// As in Outlook, default folders and top-level folders raise a COMException instead of
			// being deleted.
			session.RemoveFolder(record);
		}

		public override bool Equals(object obj)
		{
			MAPIFolder other = obj as MAPIFolder;
			return other != null && other.record == record;
		}

		public override int GetHashCode()
		{
			return record.GetHashCode();
		}
	}

	public class Folders : IEnumerable
	{
		private NameSpace session;
		private XElement parent;
		private int cursor;

		internal Folders(NameSpace session, XElement parent)
		{
			this.session = session;
			this.parent = parent;
		}

		private List<XElement> List
		{
			get { return parent.Elements("folder").ToList(); }
		}

		public int Count
		{
			get { return List.Count; }
		}

		/// <summary>By 1-based position or by name.</summary>
		public MAPIFolder this[object index]
		{
			get
			{
				List<XElement> list = List;
				XElement found = null;
				if (index is string)
				{
					found = list.FirstOrDefault(f => string.Equals((string)f.Attribute("name"), (string)index, StringComparison.OrdinalIgnoreCase));
				}
				else
				{
					int position = Convert.ToInt32(index);
					if (position >= 1 && position <= list.Count)
					{
						found = list[position - 1];
					}
				}
				if (found == null)
				{
					throw new COMException("The folder could not be found.");
				}
				return new MAPIFolder(session, found);
			}
		}


		/// <summary>Adds a subfolder; the store root cannot get a sibling.</summary>
		public MAPIFolder Add(string name)
		{
			return Add(name, Type.Missing);
		}

		public MAPIFolder Add(string name, object type)
		{
			if (parent.Name != "folder")
			{
				throw new COMException("A folder cannot be added here.");
			}
			OlItemType itemType = type is OlItemType ? (OlItemType)type
				: (OlItemType)Enum.Parse(typeof(OlItemType), (string)parent.Attribute("type"));
			return new MAPIFolder(session, session.AddFolder(parent, name, itemType));
		}

		public void Remove(int index)
		{
			this[index].Delete();
		}

		public MAPIFolder GetFirst()
		{
			cursor = 0;
			return GetNext();
		}

		public MAPIFolder GetNext()
		{
			List<XElement> list = List;
			if (cursor >= list.Count)
			{
				return null;
			}
			return new MAPIFolder(session, list[cursor++]);
		}

		public IEnumerator GetEnumerator()
		{
			return List.Select(f => new MAPIFolder(session, f)).ToList().GetEnumerator();
		}
	}
}
