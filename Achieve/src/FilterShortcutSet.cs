using System;
using System.Collections;

/// <summary>
/// The filter shortcuts 1 to 9 as the grid views use them: each slot number holds the id of the
/// saved filter its shortcut applies. ShortcutRecord stores them in the document and reads them
/// back.
/// </summary>
public class FilterShortcutSet
{
	private Hashtable shortcuts = new Hashtable();
	private bool modified;

	/// <summary>
	/// The filter id in the slot, or Guid.Empty when the slot is free.
	/// </summary>
	public Guid Get(int slot)
	{
		object filterId = shortcuts[slot];
		return (filterId == null) ? Guid.Empty : (Guid)filterId;
	}

	/// <summary>
	/// Puts a filter id in the slot; an empty id frees it.
	/// </summary>
	public void Set(Guid filterId, int slot)
	{
		if (DataRecord.IsValidId(filterId))
			shortcuts[slot] = filterId;
		else
			shortcuts.Remove(slot);
		modified = true;
	}

	/// <summary>
	/// Marks the slots as changed since they were stored (true) or as matching the stored ones.
	/// </summary>
	public void Set(bool modified)
	{
		this.modified = modified;
	}
}
