using System;

/// <summary>
/// The parent of a record as SaveParentState keeps it, so RestoreParentState can put the record
/// back under it; records keep further values (their project, result area ...) in subclasses.
/// </summary>
public class RecordParentState
{
	private object parentId;

	public RecordParentState(object parentId)
	{
		this.parentId = parentId;
	}

	public object ParentId
	{
		get { return parentId; }
	}

	public void SetParentId(object parentId)
	{
		this.parentId = parentId;
	}
}
