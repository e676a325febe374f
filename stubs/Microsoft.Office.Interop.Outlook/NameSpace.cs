// Plain stand-in for the Outlook host program: the session that holds the store of folders and
// items. Folders and items are kept as one XML tree, saved to the store file after each change;
// an item object is a working copy of its stored record until Save writes it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class NameSpace
	{
		private static readonly string[] DefaultFolderNames =
		{
			"Deleted Items", "Outbox", "Sent Items", "Inbox", "Calendar", "Contacts", "Journal", "Notes", "Tasks", "Drafts"
		};

		private static readonly OlItemType[] DefaultFolderItemTypes =
		{
			OlItemType.olMailItem, OlItemType.olMailItem, OlItemType.olMailItem, OlItemType.olMailItem,
			OlItemType.olAppointmentItem, OlItemType.olContactItem, OlItemType.olJournalItem, OlItemType.olNoteItem,
			OlItemType.olTaskItem, OlItemType.olMailItem
		};

		private Application application;
		private string storeFile;
		private XElement store;
		private Dictionary<string, XElement> folderById = new Dictionary<string, XElement>();
		private Dictionary<string, XElement> itemById = new Dictionary<string, XElement>();

		internal NameSpace(Application application, string storeFile)
		{
			this.application = application;
			this.storeFile = storeFile;
			if (storeFile != null && File.Exists(storeFile))
			{
				store = XElement.Load(storeFile);
			}
			else
			{
				store = CreateStore();
			}
			foreach (XElement folder in store.Descendants("folder"))
			{
				folderById[(string)folder.Attribute("id")] = folder;
			}
			foreach (XElement item in store.Descendants("item"))
			{
				itemById[(string)item.Attribute("id")] = item;
			}
		}

		public Application Application
		{
			get { return application; }
		}

		public string StoreID
		{
			get { return (string)store.Attribute("id"); }
		}

		public string CurrentProfileName
		{
			// This stub always gives this fixed name, unlike Outlook, which gives the name of the
			// profile in use.
			get { return "Outlook"; }
		}

		/// <summary>The top-level folders: the one root folder of the store.</summary>
		public Folders Folders
		{
			get { return new Folders(this, store); }
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
		{
			string kind = folderType.ToString();
			XElement folder = store.Descendants("folder").FirstOrDefault(f => (string)f.Attribute("default") == kind);
			if (folder == null)
			{
				throw new COMException("The default folder does not exist.");
			}
			return new MAPIFolder(this, folder);
		}

		/// <summary>
		/// The item or folder with the entry id. The second argument (a store id or a folder of the
		/// store) may be left out; a store id of another store finds nothing.
		/// </summary>
		public object GetItemFromID(string entryIDItem)
		{
			return GetItemFromID(entryIDItem, null);
		}

		public object GetItemFromID(string entryIDItem, object entryIDStore)
		{
			string storeId = entryIDStore as string;
			if (entryIDItem != null && (storeId == null || storeId.Length == 0 || storeId == StoreID))
			{
				XElement record;
				if (itemById.TryGetValue(entryIDItem, out record))
				{
					return OutlookItem.FromRecord(this, record);
				}
				if (folderById.TryGetValue(entryIDItem, out record))
				{
					return new MAPIFolder(this, record);
				}
			}
			throw new COMException("The item could not be found.");
		}

		public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore)
		{
			MAPIFolder folder = GetItemFromID(entryIDFolder, entryIDStore) as MAPIFolder;
			if (folder == null)
			{
				throw new COMException("The folder could not be found.");
			}
			return folder;
		}

		/// <summary>Stand-in: there is no window to pick a folder in, so the choice is always cancelled.</summary>
		public MAPIFolder PickFolder()
		{
			return null;
		}

		internal object CreateItem(OlItemType itemType, XElement folder)
		{
			OutlookItem item = OutlookItem.Create(itemType);
			item.Attach(this, folder ?? GetDefaultFolderRecord(itemType));
			return item;
		}

		internal XElement GetDefaultFolderRecord(OlItemType itemType)
		{
			for (int i = 0; i < DefaultFolderItemTypes.Length; i++)
			{
				if (DefaultFolderItemTypes[i] == itemType && (itemType != OlItemType.olMailItem || DefaultFolderNames[i] == "Drafts"))
				{
					return GetDefaultFolder((OlDefaultFolders)i).Record;
				}
			}
			return GetDefaultFolder(OlDefaultFolders.olFolderInbox).Record;
		}

		internal XElement AddFolder(XElement parent, string name, OlItemType itemType)
		{
			if (parent.Elements("folder").Any(f => string.Equals((string)f.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)))
			{
				throw new COMException("A folder with this name already exists.");
			}
			XElement folder = NewFolder(name, itemType);
			parent.Add(folder);
			folderById[(string)folder.Attribute("id")] = folder;
			Persist();
			return folder;
		}

		internal void RemoveFolder(XElement folder)
		{
			foreach (XElement inner in folder.DescendantsAndSelf("folder").ToList())
			{
				folderById.Remove((string)inner.Attribute("id"));
			}
			foreach (XElement item in folder.Descendants("item").ToList())
			{
				itemById.Remove((string)item.Attribute("id"));
			}
			folder.Remove();
			Persist();
		}

		/// <summary>Stores an item's record in the folder, replacing its earlier record.</summary>
		internal void StoreItem(XElement folder, XElement record)
		{
			string id = (string)record.Attribute("id");
			XElement old;
			if (itemById.TryGetValue(id, out old) && old.Parent != null)
			{
				old.Remove();
			}
			folder.Add(record);
			itemById[id] = record;
			Persist();
		}

		internal void RemoveItem(string id)
		{
			XElement old;
			if (id != null && itemById.TryGetValue(id, out old))
			{
				old.Remove();
				itemById.Remove(id);
				Persist();
			}
		}

		internal bool HasItem(string id)
		{
			return id != null && itemById.ContainsKey(id);
		}

		internal XElement GetItemRecord(string id)
		{
			XElement record;
			return id != null && itemById.TryGetValue(id, out record) ? record : null;
		}

		internal static string NewEntryId()
		{
			return Guid.NewGuid().ToString("N").ToUpperInvariant();
		}

		private void Persist()
		{
			if (storeFile == null)
			{
				return;
			}
			string folder = Path.GetDirectoryName(storeFile);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			string temporary = storeFile + ".tmp";
			store.Save(temporary);
			if (File.Exists(storeFile))
			{
				File.Delete(storeFile);
			}
			File.Move(temporary, storeFile);
		}

		private static XElement NewFolder(string name, OlItemType itemType)
		{
			return new XElement("folder",
				new XAttribute("id", NewEntryId()),
				new XAttribute("name", name),
				new XAttribute("type", itemType.ToString()));
		}

		private static XElement CreateStore()
		{
			XElement root = NewFolder("Personal Folders", OlItemType.olMailItem);
			for (int i = 0; i < DefaultFolderNames.Length; i++)
			{
				XElement folder = NewFolder(DefaultFolderNames[i], DefaultFolderItemTypes[i]);
				folder.Add(new XAttribute("default", ((OlDefaultFolders)i).ToString()));
				root.Add(folder);
			}
			return new XElement("store", new XAttribute("id", NewEntryId()), root);
		}
	}
}
