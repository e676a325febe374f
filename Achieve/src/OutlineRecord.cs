using System;
using System.Collections;

/// <summary>
/// A row of the master outline: one record (a result area, a project or a task) shown under one
/// RecordNode. It is a DataRecord over the record's own row, so ordering, priority, parent state
/// and undo act on the record itself.
/// </summary>
public abstract class OutlineRecord : DataRecord
{
	private RecordNode node;
	private DataRecord record;
	private int level;
	private int priority;

	protected OutlineRecord(RecordNode node, DataRecord record) : base(record.DataRow, record.DatabaseTable)
	{
		this.node = node;
		this.record = record;
		this.priority = record.GetPriority();
	}

	#region Outline

	/// <summary>
	/// The node of the record's parent in the view; broken is true when the record names a parent
	/// the view has no node for.
	/// </summary>
	public virtual RecordNode FindNodeMatchingParentRecord(OutlineView view, out bool broken)
	{
		broken = false;
		object parentId = ParentId;
		if (view != null && DataRecord.IsValidId(parentId) && parentId is Guid)
		{
			RecordNode parentNode = view.GetFirstNodeForRecord((Guid)parentId);
			broken = parentNode == null;
			return parentNode;
		}
		return null;
	}

	/// <summary>
	/// The node this row belongs under, null for the top of the outline.
	/// </summary>
	public RecordNode CreateReferenceToLocalParent(OutlineView view)
	{
		bool broken;
		RecordNode parentNode = FindNodeMatchingParentRecord(view, out broken);
		if (parentNode == null && broken && node != null)
		{
			view.AddParentingMismatchNode(node);
		}
		return parentNode;
	}

	/// <summary>
	/// A row whose record's own ids already place it under the given row keeps its parent; any
	/// other parent is set on the record.
	/// </summary>
	public override void SetParent(DataRecord parent)
	{
		if (parent != null && node != null && node.Document != null)
		{
			bool broken;
			RecordNode parentNode = FindNodeMatchingParentRecord(node.Document, out broken);
			if (parentNode != null && parentNode.Record == parent)
			{
				return;
			}
		}
		base.SetParent(parent);
	}

	public virtual void SetParentRecordId(object parentId)
	{
		record.ParentId = parentId;
	}

	public virtual object GetOutlineFieldValue(OutlineColumn field)
	{
		return DBNull.Value;
	}

	public void SetOutlineFieldValue(OutlineColumn field, object val)
	{
		BeginEdit();
		try
		{
			SetOutlineFieldValueImp(field, val);
		}
		finally
		{
			EndEdit();
		}
	}

	protected virtual void SetOutlineFieldValueImp(OutlineColumn field, object val)
	{
	}

	public virtual int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		return null;
	}

	public virtual void InitializeDefaultsForNewRecord(DocumentModel session)
	{
	}

	public virtual void SetDefaultChildPriority(DocumentModel session)
	{
	}

	public virtual bool IsDeferred(DocumentModel session)
	{
		return false;
	}

	/// <summary>
	/// Child rows that are not completed.
	/// </summary>
	public virtual int GetNonCompletedChildCount()
	{
		int count = 0;
		if (node != null)
		{
			foreach (RecordNode child in node.Children)
			{
				InformationRecord info = child.Record as InformationRecord;
				if (child.Record != null && (info == null || !info.IsCompleted))
				{
					count++;
				}
			}
		}
		return count;
	}

	public void ResetOrdinalIndexCache(OutlineView view)
	{
		SetCollectionIndex(-1);
	}

	public virtual OutlineRecord GetOwner()
	{
		return this;
	}

	public RecordNode GetOutlineNode()
	{
		return node;
	}

	protected virtual bool CanMakeParentForDrop(DataRecord child, DataRecord dropTarget, bool movingInto)
	{
		return true;
	}

	protected virtual bool CanMakeParentForOutdent(DataRecord child)
	{
		return true;
	}

	protected virtual bool RequiresPromotion(DataRecord child, DataRecord parent, bool movingInto)
	{
		return false;
	}

	public override DataRecord MakeChildFromDrop(DataRecord record, DataRecord target, bool rearrange, CompositeAction action, bool doUpdate)
	{
		if (!CanMakeParentForDrop(record, target, true))
		{
			return null;
		}
		return base.MakeChildFromDrop(record, target, rearrange, action, doUpdate);
	}

	public override void Outdent(CompositeAction action)
	{
		OutlineRecord parent = ParentRecord as OutlineRecord;
		OutlineRecord newParent = parent != null ? parent.ParentRecord as OutlineRecord : null;
		if (newParent != null && !newParent.CanMakeParentForOutdent(this))
		{
			return;
		}
		base.Outdent(action);
	}

	#endregion

	#region The record underneath

	public override DataRecord MainInstance
	{
		get { return record; }
	}

	public override bool IsValid
	{
		get { return record.IsValid; }
	}

	public override object ParentId
	{
		get { return record.ParentId; }
		set { record.ParentId = value; }
	}

	/// <summary>
	/// The row of the record's parent in the same outline.
	/// </summary>
	public override DataRecord ParentRecord
	{
		get
		{
			if (node == null || node.Document == null)
			{
				return null;
			}
			// Each kind of row finds its parent by its own ids (a task under its project too).
			bool broken;
			RecordNode parentNode = FindNodeMatchingParentRecord(node.Document, out broken);
			return parentNode != null ? parentNode.Record : null;
		}
		set
		{
			SetParent(value);
		}
	}

	public override bool HasPotentialParentInCollection()
	{
		return record.HasPotentialParentInCollection();
	}

	public override object SaveParentState()
	{
		return record.SaveParentState();
	}

	public override void RestoreParentState(object state)
	{
		record.RestoreParentState(state);
	}

	public override bool GetExpansionState()
	{
		return record.GetExpansionState();
	}

	public override void SetExpansionState(bool expanded)
	{
		record.SetExpansionState(expanded);
	}

	public override int GetPriority()
	{
		return record.GetPriority();
	}

	public override IUndoableAction SetPriority(int priority, bool doUpdate)
	{
		return record.SetPriority(priority, doUpdate);
	}

	public override int GetOrdinal()
	{
		return record.GetOrdinal();
	}

	public override IUndoableAction SetOrdinal(int ordinal, bool doUpdate)
	{
		return record.SetOrdinal(ordinal, doUpdate);
	}

	#endregion

	#region Properties

	public DataRecord Record
	{
		get { return record; }
	}

	/// <summary>
	/// Depth of the row in the rows the view shows.
	/// </summary>
	public int Level
	{
		get { return level; }
		set { level = value; }
	}

	/// <summary>
	/// The priority the row shows: never lower than its parent row's.
	/// </summary>
	public int Priority
	{
		get { return priority; }
		set { priority = value; }
	}

	/// <summary>
	/// True while the row passes the view's filter.
	/// </summary>
	public bool IsMatch
	{
		get { return node != null && node.IsVisible; }
	}

	/// <summary>
	/// True when the row is not under the node of its record's parent.
	/// </summary>
	public bool NeedToReparent
	{
		get
		{
			if (node == null || node.Document == null)
			{
				return false;
			}
			bool broken;
			RecordNode parentNode = FindNodeMatchingParentRecord(node.Document, out broken);
			return (parentNode != null ? parentNode : node.Document.Root) != node.Parent;
		}
	}

	public virtual string Title
	{
		get { return string.Empty; }
	}

	public string ZoomRootTitle
	{
		get { return Title; }
	}

	/// <summary>
	/// Rows of one parent sort by kind first: result areas, then projects, then tasks.
	/// </summary>
	public virtual int OutlineRecordTypeSortValue
	{
		get { return 0; }
	}

	#endregion
}
