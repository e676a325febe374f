using System;
using System.Collections;
using Microsoft.Office.Interop.Outlook;

/// <summary>
/// Holds one Outlook folder for the length of a sync step and releases it on Dispose.
/// </summary>
public class SyncSession : IDisposable
{
	private MAPIFolder folder;

	public SyncSession(MAPIFolder folder)
	{
		this.folder = folder;
	}

	public MAPIFolder MAPIFolder
	{
		get { return folder; }
	}

	public MAPIFolder Folder
	{
		get { return folder; }
	}

	/// <summary>
	/// The subfolders; the caller disposes the collection.
	/// </summary>
	public FolderCollection Folders
	{
		get { return new FolderCollection(folder.Folders); }
	}

	/// <summary>
	/// The items of the folder; the caller disposes the collection.
	/// </summary>
	public ItemCollection Items
	{
		get { return new ItemCollection(folder.Items); }
	}

	/// <summary>
	/// The first item of the folder when the folder holds items of the given type, else null.
	/// </summary>
	public object GetItemByIndex(OlItemType itemType)
	{
		if (folder.DefaultItemType != itemType)
		{
			return null;
		}
		Items items = folder.Items;
		try
		{
			return items.GetFirst();
		}
		finally
		{
			SyncEngine.ReleaseComObject(items);
		}
	}

	public void Dispose()
	{
		if (folder != null)
		{
			SyncEngine.ReleaseComObject(folder);
			folder = null;
		}
	}
}

/// <summary>
/// The subfolders of an Outlook folder or of the session, looked up by name.
/// </summary>
public class FolderCollection : IDisposable
{
	private Folders folders;

	public FolderCollection(Folders folders)
	{
		this.folders = folders;
	}

	/// <summary>
	/// The subfolder of the given name; throws when there is none.
	/// </summary>
	public SyncSession this[string name]
	{
		get { return new SyncSession(folders[name]); }
	}

	/// <summary>
	/// Looks the name up among the subfolders that hold the given item type, ignoring case; null
	/// when none matches.
	/// </summary>
	public SyncSession GetItem(string name, object itemType)
	{
		foreach (MAPIFolder candidate in folders)
		{
			if (string.Equals(candidate.Name, name, StringComparison.OrdinalIgnoreCase)
				&& (!(itemType is OlItemType) || candidate.DefaultItemType == (OlItemType)itemType))
			{
				return new SyncSession(candidate);
			}
			SyncEngine.ReleaseComObject(candidate);
		}
		return null;
	}

	public void Dispose()
	{
		if (folders != null)
		{
			SyncEngine.ReleaseComObject(folders);
			folders = null;
		}
	}
}

/// <summary>
/// The items of an Outlook folder, which can be filtered and sorted before they are walked.
/// </summary>
public class ItemCollection : IEnumerable, IDisposable
{
	private Items items;

	public ItemCollection(Items items)
	{
		this.items = items;
	}

	public ItemCollection Restrict(string filter)
	{
		return new ItemCollection(items.Restrict(filter));
	}

	public void Sort(string property, bool descending)
	{
		items.Sort("[" + property + "]", descending);
	}

	public object Add(OlItemType itemType)
	{
		return items.Add(itemType);
	}

	public IEnumerator GetEnumerator()
	{
		return items.GetEnumerator();
	}

	public void Dispose()
	{
		if (items != null)
		{
			SyncEngine.ReleaseComObject(items);
			items = null;
		}
	}
}
