using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// Base of the records kept in a RecordTable: one DataRow of the table, with its id, edit
/// bracket, ordering, priority and outline state.
/// </summary>
public partial class DataRecord
{
	/// <summary>
	/// The date that stands for "no date".
	/// </summary>
	public static readonly DateTime MinDateTime = DateTime.MinValue;
	public static readonly DateTime MinimalTime = MinDateTime;
	public static readonly DateTime EmptyDate = MinDateTime;

	/// <summary>
	/// The parent id of a record at the top of an outline.
	/// </summary>
	public static readonly Guid Id_Null = Guid.Empty;

	protected DataRow dataRow;
	protected IRecordTable recordTable;

	protected DataRowView dataRowView;
	private RecordListBase parentCollection;

	private object[] valuesBeforeEdit;
	private int editLevel;
	private int collectionIndex = -1;
	private bool expanded = true;
	private bool cacheExpired;
	private int dataUpdateLevel;

	public DataRecord()
	{
	}

	public DataRecord(DataRow row, IRecordTable table)
	{
		this.dataRow = row;
		this.recordTable = table;
	}

	public DataRecord(DataRow row)
	{
		this.dataRow = row;
	}

	/// <summary>
	/// A record shown in a record list, over one row of the list's data view.
	/// </summary>
	public DataRecord(DataRowView row, DataViewRecordList owner)
	{
		this.dataRowView = row;
		this.dataRow = row.Row;
		this.parentCollection = owner;
		this.recordTable = owner.DatabaseTable;
	}

	public DataRow DataRow
	{
		get { return dataRow; }
	}

	/// <summary>
	/// The record list that shows this record, if any.
	/// </summary>
	public virtual RecordListBase ParentCollection
	{
		get { return parentCollection; }
		set { parentCollection = value; }
	}

	/// <summary>
	/// Binds the record to a new view of its row; the values it cached from the old one have
	/// expired.
	/// </summary>
	public void ResetDataRowView(DataRowView row)
	{
		this.dataRowView = row;
		this.dataRow = row.Row;
		this.cacheExpired = true;
	}

	/// <summary>
	/// Forgets the record's view of its row, before its list is built again.
	/// </summary>
	public void ClearDataRowViewIndex()
	{
		this.dataRowView = null;
		this.cacheExpired = false;
	}

	/// <summary>
	/// True once the record was bound to a new row view since ClearDataRowViewIndex.
	/// </summary>
	public bool CacheExpired()
	{
		return cacheExpired;
	}

	/// <summary>
	/// Finds the record's row in the view; false when the view does not show it.
	/// </summary>
	public bool RebindToDataView(DataView view)
	{
		if (view != null && dataRow != null)
		{
			for (int i = 0; i < view.Count; i++)
			{
				if (view[i].Row == dataRow)
				{
					ResetDataRowView(view[i]);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Called when the rows of the view that shows the record moved.
	/// </summary>
	public virtual void DataViewChanged(DataView view)
	{
		RebindToDataView(view);
	}

	/// <summary>
	/// Brings the record's values in line with each other; records override it.
	/// </summary>
	public virtual void PerformConsistencyCheck()
	{
	}

	/// <summary>
	/// True when the record names a parent, which may be in the same list.
	/// </summary>
	public virtual bool HasPotentialParentInCollection()
	{
		return IdHasValue(ParentId);
	}

	internal void Attach(DataRow row, IRecordTable table)
	{
		this.dataRow = row;
		this.recordTable = table;
	}

	public virtual IRecordTable DatabaseTable
	{
		get { return recordTable; }
	}

	/// <summary>
	/// The value of the table's single primary key column.
	/// </summary>
	public virtual object RecordId
	{
		get
		{
			if (dataRow == null || dataRow.Table.PrimaryKey.Length != 1)
			{
				return null;
			}
			return dataRow[dataRow.Table.PrimaryKey[0]];
		}
		set
		{
			dataRow[dataRow.Table.PrimaryKey[0]] = value;
		}
	}

	/// <summary>
	/// The id of the record's parent; records without parents have none and cannot take one.
	/// </summary>
	public virtual object ParentId
	{
		get { return null; }
		set { throw new NotSupportedException(); }
	}

	/// <summary>
	/// The parent record: the one its list puts above it, else the one its table holds under
	/// ParentId.
	/// </summary>
	public virtual DataRecord ParentRecord
	{
		get
		{
			if (parentCollection != null)
			{
				return parentCollection.GetParentRecord(this);
			}
			return (recordTable != null && IdHasValue(ParentId)) ? recordTable.GetBaseRecordWithId(ParentId) : null;
		}
		set
		{
			ParentId = value != null ? value.RecordId : null;
		}
	}

	/// <summary>
	/// The kind of record, as its table knows it.
	/// </summary>
	public virtual int RecordType
	{
		get { return recordTable != null ? recordTable.RecordType : 0; }
	}

	/// <summary>
	/// The rules that rank records of this kind, or null when they are not ranked.
	/// </summary>
	public virtual ITaskPriorityRules RecordPrioritizer
	{
		get { return null; }
	}

	/// <summary>
	/// Takes over from the given record the values that records related to each other share.
	/// </summary>
	public virtual void PropagateRelatedProperties(DataRecord record)
	{
	}

	/// <summary>
	/// A copy of the record alone; each kind of record makes its own.
	/// </summary>
	public virtual DataRecord CopyShallow()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// A copy of the record with what it owns; copies maps the records copied so far to their
	/// copies.
	/// </summary>
	public virtual DataRecord CopyDeep(Hashtable copies)
	{
		if (copies == null)
		{
			copies = new Hashtable();
		}
		DataRecord copy = CopyShallow();
		copies[this] = copy;
		return copy;
	}

	/// <summary>
	/// A record is valid while its row is in its table.
	/// </summary>
	public virtual bool IsValid
	{
		get
		{
			return dataRow != null && dataRow.RowState != DataRowState.Detached && dataRow.RowState != DataRowState.Deleted;
		}
	}

	/// <summary>
	/// A new record's row is not yet added to its table.
	/// </summary>
	public bool IsNew
	{
		get { return dataRow != null && dataRow.RowState == DataRowState.Detached; }
	}

	public virtual bool IsEdit
	{
		get { return editLevel > 0; }
	}

	/// <summary>
	/// The record that holds the data; a record shown in several places answers its main one.
	/// </summary>
	public virtual DataRecord MainInstance
	{
		get { return this; }
	}

	public virtual bool Matches(DataRecord other)
	{
		return EqualId(other);
	}

	public bool Matches(DataRow row)
	{
		return row != null && row == dataRow;
	}

	public bool Matches(DataRowView row)
	{
		return row != null && Matches(row.Row);
	}

	public bool EqualId(DataRecord other)
	{
		return other != null && object.Equals(RecordId, other.RecordId);
	}

	/// <summary>
	/// Opens an edit; the values at the outer BeginEdit are kept for CreateUndoAction.
	/// </summary>
	public virtual void BeginEdit()
	{
		if (editLevel == 0 && dataRow != null)
		{
			valuesBeforeEdit = (object[])dataRow.ItemArray.Clone();
			dataRow.BeginEdit();
		}
		editLevel++;
	}

	public virtual void EndEdit()
	{
		EndEdit(true);
	}

	/// <summary>
	/// Closes an edit, keeping the changes when accept is true and dropping them otherwise.
	/// </summary>
	public virtual void EndEdit(bool accept)
	{
		if (editLevel == 0)
		{
			return;
		}
		editLevel--;
		if (editLevel == 0 && dataRow != null)
		{
			if (accept)
			{
				dataRow.EndEdit();
			}
			else
			{
				dataRow.CancelEdit();
				if (recordTable != null)
				{
					recordTable.EditCancelled(this);
				}
			}
		}
	}

	/// <summary>
	/// Drops the changes of the open edit.
	/// </summary>
	public virtual void CancelEdit()
	{
		EndEdit(false);
	}

	/// <summary>
	/// Makes an action that puts the record back to its values before the last edit, or that
	/// takes out a record added and never edited since (a pasted copy); with applyNow this is done
	/// at once and the action's Undo restores the edit.
	/// </summary>
	public virtual IUndoableAction CreateUndoAction(bool applyNow)
	{
		if (valuesBeforeEdit == null && dataRow != null && dataRow.RowState == DataRowState.Added)
		{
			DataRowAddAction added = new DataRowAddAction(dataRow);
			if (applyNow)
			{
				added.Redo();
			}
			return added;
		}
		RecordValuesAction action = new RecordValuesAction(this, valuesBeforeEdit);
		if (applyNow)
		{
			action.Redo();
		}
		return action;
	}

	internal void SetValues(object[] values)
	{
		if (values == null || dataRow == null)
		{
			return;
		}
		dataRow.BeginEdit();
		for (int i = 0; i < values.Length && i < dataRow.Table.Columns.Count; i++)
		{
			if (!dataRow.Table.Columns[i].ReadOnly)
			{
				dataRow[i] = values[i];
			}
		}
		dataRow.EndEdit();
	}

	/// <summary>
	/// Tells the record that its parent changed.
	/// </summary>
	protected virtual void ParentChanged()
	{
	}

	public void RaiseParentChanged()
	{
		ParentChanged();
	}

	/// <summary>
	/// Tells the record that a column value of its row changed (the table calls it once per
	/// change; values the record sets here do not call it again).
	/// </summary>
	protected virtual void OnRecordChanged()
	{
	}

	public void RaiseRecordChanged()
	{
		OnRecordChanged();
	}

	/// <summary>
	/// Called when a field of the record changed.
	/// </summary>
	public virtual void OnFieldChanged()
	{
	}

	public virtual object SaveParentState()
	{
		return ParentId;
	}

	/// <summary>
	/// Puts back a parent id kept by SaveParentState, through the table's parent column; records
	/// that keep more than the id override it.
	/// </summary>
	public virtual void RestoreParentState(object state)
	{
		DataColumn column = GetParentColumn();
		if (column != null && dataRow != null)
		{
			dataRow[column] = IdHasValue(state) ? state : DBNull.Value;
		}
	}

	private DataColumn GetParentColumn()
	{
		RecordTable table = recordTable as RecordTable;
		return table != null ? table.GetParentColumn() : null;
	}

	public virtual bool GetExpansionState()
	{
		return expanded;
	}

	public virtual void SetExpansionState(bool expanded)
	{
		this.expanded = expanded;
	}

	/// <summary>
	/// Shows or hides the record's children; with createUndoAction the returned action puts the
	/// old state back, else null is returned.
	/// </summary>
	public IUndoableAction SetExpansionState(bool expanded, bool createUndoAction)
	{
		IUndoableAction action = createUndoAction ? new ExpansionStateAction(this) : null;
		SetExpansionState(expanded);
		return action;
	}

	public virtual void ClearVisibilityCache()
	{
	}

	public void SetCollectionIndex(int index)
	{
		collectionIndex = index;
	}

	public int GetCollectionIndex()
	{
		return collectionIndex;
	}

	/// <summary>
	/// The ordinal of the record in its table's ordinal column, or -1 without one.
	/// </summary>
	public virtual int GetOrdinal()
	{
		DataColumn column = recordTable != null ? recordTable.GetOrdinalColumn() : null;
		if (column == null || dataRow == null || dataRow[column] is DBNull)
		{
			return -1;
		}
		return Convert.ToInt32(dataRow[column]);
	}

	public virtual IUndoableAction SetOrdinal(int ordinal, bool doUpdate)
	{
		OrdinalAction action = new OrdinalAction(StringDecryptor.Decrypt(""), this);
		DataColumn column = recordTable != null ? recordTable.GetOrdinalColumn() : null;
		if (column != null && dataRow != null)
		{
			dataRow[column] = ordinal;
		}
		return action;
	}

	/// <summary>
	/// The position of the record among the rows of its table ordered by ordinal.
	/// </summary>
	public virtual int GetOrdinalIndex()
	{
		DataColumn column = recordTable != null ? recordTable.GetOrdinalColumn() : null;
		if (column == null || dataRow == null)
		{
			return -1;
		}
		return Array.IndexOf(dataRow.Table.Select(null, "[" + column.ColumnName + "] ASC"), dataRow);
	}

	/// <summary>
	/// The priority in the row's priority column; unranked without one.
	/// </summary>
	public virtual int GetPriority()
	{
		DataColumn column = GetPriorityColumn();
		if (column == null || dataRow[column] is DBNull)
		{
			return UnrankedPriority;
		}
		return Convert.ToInt32(dataRow[column]);
	}

	public virtual IUndoableAction SetPriority(int priority, bool doUpdate)
	{
		PriorityAction action = new PriorityAction(StringDecryptor.Decrypt(""), this);
		DataColumn column = GetPriorityColumn();
		if (column != null)
		{
			dataRow[column] = priority;
		}
		return action;
	}

	private DataColumn GetPriorityColumn()
	{
		if (dataRow == null || dataRow.RowState == DataRowState.Deleted)
		{
			return null;
		}
		return dataRow.Table.Columns[StringDecryptor.Decrypt("ᒹᓛᓒᓘᓛᓒᓝᓢ")];
	}

	public virtual bool GetPriorityCompleted()
	{
		return false;
	}

	/// <summary>
	/// Orders the record against another by priority, unranked records last; with useOrdinal,
	/// records of equal priority are ordered by their ordinal.
	/// </summary>
	public virtual int PriorityCompare(DataRecord other, bool useOrdinal)
	{
		int priority = GetPriority();
		int otherPriority = other.GetPriority();
		int result;
		if (IsUnrankedPriority(priority) || IsUnrankedPriority(otherPriority))
		{
			result = IsUnrankedPriority(priority).CompareTo(IsUnrankedPriority(otherPriority));
		}
		else
		{
			result = priority.CompareTo(otherPriority);
		}
		if (result == 0 && useOrdinal)
		{
			result = GetOrdinal().CompareTo(other.GetOrdinal());
		}
		return result;
	}

	/// <summary>
	/// The record's number in the list that shows it, counting from 1; 0 outside a list.
	/// </summary>
	public int Index
	{
		get { return collectionIndex + 1; }
	}

	/// <summary>
	/// True when the list that shows the record shows children under it.
	/// </summary>
	public bool HasChildren()
	{
		return parentCollection != null && parentCollection.HasChildrenInCollection(this);
	}

	/// <summary>
	/// The number of parents above the record: those its list shows (inCollection) or those
	/// its parent ids name.
	/// </summary>
	public int GetOutlineLevel(bool inCollection)
	{
		int level = 0;
		for (DataRecord parent = GetParent(this, inCollection); parent != null; parent = GetParent(parent, inCollection))
		{
			level++;
		}
		return level;
	}

	private static DataRecord GetParent(DataRecord record, bool inCollection)
	{
		if (inCollection)
		{
			return record.parentCollection != null ? record.parentCollection.GetParentRecord(record) : null;
		}
		return record.ParentRecord;
	}

	/// <summary>
	/// Records of the same table can change places in an outline.
	/// </summary>
	public bool IsRelated(DataRecord record)
	{
		return record != null && record.DatabaseTable == DatabaseTable;
	}

	/// <summary>
	/// Opens a change of the record's values during which a change of parent is not yet passed
	/// on to the table.
	/// </summary>
	public void BeginRecordDataUpdate()
	{
		dataUpdateLevel++;
	}

	/// <summary>
	/// Closes BeginRecordDataUpdate; at the outer one, notifyParentChange passes a change of
	/// parent on to the table.
	/// </summary>
	public void EndRecordDataUpdate(bool notifyParentChange)
	{
		if (dataUpdateLevel > 0)
		{
			dataUpdateLevel--;
		}
		if (dataUpdateLevel == 0 && notifyParentChange && recordTable != null)
		{
			recordTable.NotifyParentChanged(this);
		}
	}

	/// <summary>
	/// Puts the record under the given parent, or at the top of the outline for null.
	/// </summary>
	public virtual void SetParent(DataRecord parent)
	{
		object parentId = parent != null ? parent.RecordId : Id_Null;
		if (object.Equals(parentId, ParentId))
		{
			return;
		}
		RecordParentState state = SaveParentState() as RecordParentState;
		if (state != null)
		{
			state.SetParentId(parentId);
			RestoreParentState(state);
		}
		else
		{
			RestoreParentState(parentId);
		}
		// A change in the table's parent column was already passed on by the table.
		if (GetParentColumn() == null)
		{
			ParentChanged();
			if (recordTable != null && dataUpdateLevel == 0)
			{
				recordTable.NotifyParentChanged(this);
			}
		}
	}

	/// <summary>
	/// True when the record has a parent, so it can move up to its parent's level.
	/// </summary>
	public bool CanOutdent
	{
		get { return IdHasValue(ParentId) && ParentRecord != null; }
	}

	/// <summary>
	/// Moves the record up one level, to just after its old parent; the steps go into action
	/// when it is given.
	/// </summary>
	public virtual void Outdent(CompositeAction action)
	{
		DataRecord parent = ParentRecord;
		if (parent == null)
		{
			return;
		}
		parent.InsertAfter(this, action);
	}

	/// <summary>
	/// Expands every parent above the record, so the record is shown.
	/// </summary>
	public IUndoableAction ExpandAllParents(bool createUndoAction)
	{
		CompositeAction action = createUndoAction ? new CompositeAction() : null;
		for (DataRecord parent = ParentRecord; parent != null; parent = parent.ParentRecord)
		{
			if (!parent.GetExpansionState())
			{
				AddAction(action, parent.SetExpansionState(true, createUndoAction));
			}
		}
		return action;
	}

	/// <summary>
	/// Expands the record and every record under it in its list; with createUndoAction the
	/// steps go into action.
	/// </summary>
	public void ExpandAllChildren(bool createUndoAction, CompositeAction action)
	{
		if (!GetExpansionState())
		{
			AddAction(action, SetExpansionState(true, createUndoAction && action != null));
		}
		ArrayList children = parentCollection != null ? parentCollection.GetChildrenInCollection(this) : null;
		if (children != null)
		{
			foreach (DataRecord child in new ArrayList(children))
			{
				child.ExpandAllChildren(createUndoAction, action);
			}
		}
	}

	/// <summary>
	/// Swaps places with the record above it.
	/// </summary>
	public void MoveUp(DataRecord upRecord, CompositeAction action)
	{
		SwapPosition(upRecord, action);
	}

	/// <summary>
	/// Swaps places with the record below it.
	/// </summary>
	public void MoveDown(DataRecord downRecord, CompositeAction action)
	{
		SwapPosition(downRecord, action);
	}

	private void SwapPosition(DataRecord other, CompositeAction action)
	{
		if (other == null || other == this)
		{
			return;
		}
		bool createUndoAction = action != null;
		int priority = GetPriority();
		int ordinal = GetOrdinal();
		AddAction(action, SetPriority(other.GetPriority(), createUndoAction));
		AddAction(action, SetOrdinal(other.GetOrdinal(), createUndoAction));
		AddAction(action, other.SetPriority(priority, createUndoAction));
		AddAction(action, other.SetOrdinal(ordinal, createUndoAction));
	}

	/// <summary>
	/// Puts the record just before this one, under the same parent; this record and those after
	/// it that would share its place move down.
	/// </summary>
	public virtual void InsertBefore(DataRecord record, CompositeAction action)
	{
		PlaceRecord(record, false, action);
	}

	/// <summary>
	/// Puts the record just after this one, under the same parent; the records after it that
	/// would share its place move down.
	/// </summary>
	public virtual void InsertAfter(DataRecord record, CompositeAction action)
	{
		PlaceRecord(record, true, action);
	}

	/// <summary>
	/// Places a dragged record before or after this one, or under it as its child.
	/// </summary>
	public void MoveRelativeTo(DataRecord target, RecordDropPlacement placement, CompositeAction action)
	{
		if (target == null || target == this)
		{
			return;
		}
		if (placement == RecordDropPlacement.Before)
		{
			target.InsertBefore(this, action);
		}
		else if (placement == RecordDropPlacement.After)
		{
			target.InsertAfter(this, action);
		}
		else
		{
			target.MakeChildFromDrop(this, null, false, action, true);
		}
	}

	/// <summary>
	/// Makes a dropped record a child of this one, shown under it; with rearrange it is placed
	/// next to the target afterwards, else after the other children.
	/// </summary>
	public virtual DataRecord MakeChildFromDrop(DataRecord record, DataRecord target, bool rearrange, CompositeAction action, bool doUpdate)
	{
		if (record == null || record == this)
		{
			return null;
		}
		if (action != null && !object.Equals(record.ParentId, RecordId))
		{
			action.AddAction(new ParentStateAction(record));
		}
		record.SetParent(this);
		if (!rearrange)
		{
			ArrayList children = parentCollection != null ? parentCollection.GetChildrenInCollection(this) : null;
			DataRecord last = children != null && children.Count > 0 ? (DataRecord)children[children.Count - 1] : null;
			if (last != null && last != record)
			{
				last.InsertAfter(record, action);
			}
		}
		if (!GetExpansionState())
		{
			AddAction(action, SetExpansionState(true, action != null));
		}
		return record;
	}

	/// <summary>
	/// Makes a dropped record a record at the top of the outline.
	/// </summary>
	public virtual DataRecord MakeTopLevelFromDrop(DataRecord target, bool rearrange, CompositeAction action, bool doUpdate)
	{
		if (action != null && IdHasValue(ParentId))
		{
			action.AddAction(new ParentStateAction(this));
		}
		SetParent(null);
		return this;
	}

	private void PlaceRecord(DataRecord record, bool after, CompositeAction action)
	{
		if (record == null || record == this)
		{
			return;
		}
		bool createUndoAction = action != null;
		if (!object.Equals(record.ParentId, ParentId))
		{
			if (createUndoAction)
			{
				action.AddAction(new ParentStateAction(record));
			}
			record.SetParent(ParentRecord);
		}

		ITaskPriorityRules rules = RecordPrioritizer;
		if (rules == null)
		{
			rules = new RecordPriorityManager();
		}
		ArrayList siblings = new ArrayList();
		foreach (DataRecord sibling in rules.GetRelatedRecords(this, null))
		{
			if (!sibling.EqualId(record) && object.Equals(sibling.ParentId, ParentId))
			{
				siblings.Add(sibling);
			}
		}
		siblings.Add(this);
		siblings.Sort(new PositionComparer(rules));

		// The record takes this record's place; placed after, it then moves one down from it.
		AddAction(action, rules.SetPriority(record, rules.GetPriority(this), rules.GetOrdinal(this), createUndoAction));
		int next = siblings.IndexOf(this);
		if (after)
		{
			AddAction(action, rules.ShiftPriorityDown(record, this, int.MaxValue, createUndoAction));
			next++;
		}

		// Each record that now shares the place of the one before it moves down one.
		PositionComparer comparer = new PositionComparer(rules);
		DataRecord previous = record;
		for (; next < siblings.Count; next++)
		{
			DataRecord sibling = (DataRecord)siblings[next];
			if (comparer.Compare(sibling, previous) != 0)
			{
				break;
			}
			AddAction(action, rules.ShiftPriorityDown(sibling, previous, int.MaxValue, createUndoAction));
			previous = sibling;
		}
	}

	private static void AddAction(CompositeAction action, IUndoableAction step)
	{
		if (action != null && step != null)
		{
			action.AddAction(step);
		}
	}

	/// <summary>
	/// Orders records by their place in an outline: priority, then ordinal.
	/// </summary>
	private class PositionComparer : IComparer
	{
		private ITaskPriorityRules rules;

		public PositionComparer(ITaskPriorityRules rules)
		{
			this.rules = rules;
		}

		public int Compare(object x, object y)
		{
			DataRecord first = (DataRecord)x;
			DataRecord second = (DataRecord)y;
			int result = rules.GetPriority(first).CompareTo(rules.GetPriority(second));
			if (result == 0)
			{
				result = rules.GetOrdinal(first).CompareTo(rules.GetOrdinal(second));
			}
			return result;
		}
	}

	/// <summary>
	/// Makes an action that deletes the record's row and whose Undo brings it back; with
	/// applyNow the row is deleted at once. Null for a record not in its table.
	/// </summary>
	public virtual IUndoableAction CreateDeleteAction(bool applyNow)
	{
		if (!IsValid || IsNew)
		{
			return null;
		}
		DataRowAddAction action = new DataRowAddAction(dataRow);
		if (applyNow)
		{
			action.Redo();
		}
		return action;
	}

	/// <summary>
	/// Deletes the record's row; with createUndoAction the returned action brings it back.
	/// </summary>
	public virtual IUndoableAction DeleteRecord(bool createUndoAction, bool doUpdate)
	{
		IUndoableAction action = CreateDeleteAction(true);
		return createUndoAction ? action : null;
	}

	/// <summary>
	/// The value of the record's property of that name, else of its row's column of that name.
	/// </summary>
	public object GetFieldValue(string fieldName)
	{
		if (fieldName == null)
		{
			return null;
		}
		PropertyInfo property = GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
		if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
		{
			return property.GetValue(this, null);
		}
		if (dataRow != null && dataRow.RowState != DataRowState.Deleted && dataRow.Table.Columns.Contains(fieldName))
		{
			return dataRow[fieldName];
		}
		return null;
	}

	/// <summary>
	/// The priority that decides how the record is drawn in a list.
	/// </summary>
	public virtual int GetDisplayAppearancePriority(bool columnIsVisible, bool checkStatus)
	{
		return GetPriority();
	}

	public const int UnrankedPriority = 0;

	/// <summary>
	/// True for no priority: none in the row, or the 100000 a record's Priority reads for none.
	/// </summary>
	public static bool IsUnrankedPriority(int priority)
	{
		return priority == UnrankedPriority || priority >= 100000;
	}

	/// <summary>
	/// Priorities run in bands of 100: 1-99 A, 100-199 B, 200-299 C, 300 and above D.
	/// </summary>
	public static PriorityRange GetPriorityRange(int priority)
	{
		if (IsUnrankedPriority(priority))
		{
			return PriorityRange.None;
		}
		if (priority < 100)
		{
			return PriorityRange.A;
		}
		if (priority < 200)
		{
			return PriorityRange.B;
		}
		if (priority < 300)
		{
			return PriorityRange.C;
		}
		return PriorityRange.D;
	}

	/// <summary>
	/// True for a priority with a place in its band ("C5"), the order the user acts on, as against
	/// the band alone ("C", the band's first value).
	/// </summary>
	public static bool IsActionPriority(int priority)
	{
		return !IsUnrankedPriority(priority) && (priority % 100) != 0;
	}

	public virtual void PerformSearch(SearchContext search, ArrayList searchProperties, string recordName,
		string recordType, string searchId, object searchArg, object partId, object context)
	{
		if (searchProperties == null || !search.ContinueSearch)
		{
			return;
		}
		foreach (SearchableField field in searchProperties)
		{
			if (!field.IsSearchable())
			{
				continue;
			}
			string text;
			if (field.GetFieldType() == SearchableFieldType.Date || field.GetFieldType() == SearchableFieldType.DateTime)
			{
				DateTime date = field.GetDate(this);
				if (!search.SearchDateFields || date == MinDateTime)
				{
					continue;
				}
				text = date.ToString();
			}
			else
			{
				if (field.GetFieldType() == SearchableFieldType.MultiLineString ? !search.SearchNoteFields : !search.SearchTextFields)
				{
					continue;
				}
				text = field.GetNormalizedText(this);
			}
			// The records' overrides name the searched and the owning record (each this when not
			// given); a match keeps them as its data and context, which the find window opens.
			search.FindMatches(text, recordName, recordType, field.GetFieldName(), searchId, searchArg != null ? searchArg : this, partId != null ? partId : this, context);
		}
	}

	/// <summary>
	/// True for an id that names a record: not null, not DBNull and not an empty Guid.
	/// </summary>
	public static bool IdHasValue(object id)
	{
		if (id == null || id is DBNull)
		{
			return false;
		}
		if (id is Guid)
		{
			return !Guid.Empty.Equals(id);
		}
		return true;
	}

	public static bool IsValidId(object id)
	{
		return IdHasValue(id);
	}

	public static bool s_ObjectHasValue(object id)
	{
		return IdHasValue(id);
	}

	/// <summary>
	/// True for an id a view may show without having registered it yet: any valid id.
	/// </summary>
	public static bool IsSpecialRecordId(Guid id)
	{
		return IdHasValue(id);
	}

	/// <summary>
	/// A valid record, or a valid record id (the id CellValueAction keeps of its record).
	/// </summary>
	public static bool IsValidRecord(object record)
	{
		DataRecord dataRecord = record as DataRecord;
		return dataRecord != null ? dataRecord.IsValid : IsValidId(record);
	}

	/// <summary>
	/// The searchable fields of a record class, from its [SearchableField] properties.
	/// </summary>
	public static ArrayList GetSearchableFields(Type recordClass)
	{
		ArrayList list = new ArrayList();
		if (recordClass == null)
		{
			return list;
		}
		foreach (PropertyInfo property in recordClass.GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			foreach (SearchableFieldAttribute attribute in property.GetCustomAttributes(typeof(SearchableFieldAttribute), true))
			{
				list.Add(new SearchableField(attribute.MemberName, attribute.FieldType, property, true));
			}
		}
		return list;
	}

	/// <summary>
	/// Fills the cache with the record class's properties by their column name ([Column]) and
	/// by their own name.
	/// </summary>
	public static void CollectProperties(Hashtable propertyCache, Type recordClass)
	{
		if (propertyCache == null || recordClass == null)
		{
			return;
		}
		foreach (PropertyInfo property in recordClass.GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			propertyCache[property.Name] = property;
			foreach (ColumnAttributeAttribute attribute in property.GetCustomAttributes(typeof(ColumnAttributeAttribute), true))
			{
				propertyCache[attribute.Name] = property;
			}
		}
	}

	/// <summary>
	/// True for a date that is set: not the "no date" value and not the largest date.
	/// </summary>
	public static bool IsValidDate(DateTime date)
	{
		return date != MinDateTime && date != DateTime.MaxValue;
	}

	/// <summary>
	/// The action levels of changes to records (see IUndoableAction.ActionLevel): an update of
	/// a record's values makes lists that show it refresh.
	/// </summary>
	public sealed class ChangeType
	{
		public const int Update = 10;

		private ChangeType()
		{
		}
	}

	/// <summary>
	/// The value of a record's name cell in an outline: the name together with whether the
	/// record's children are shown. Records set their name and expansion from it.
	/// </summary>
	public class GridRecord
	{
		private bool isExpanded;
		private string name;
		private DataRecord template;
		private int outlineLevel = -1;
		private bool hasChildren;
		private bool hasChildrenSet;

		public GridRecord(bool isExpanded, string name, DataRecord template)
		{
			this.isExpanded = isExpanded;
			this.name = name;
			this.template = template;
		}

		public bool IsExpanded
		{
			get { return isExpanded; }
			set { isExpanded = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The record the cell belongs to.
		/// </summary>
		public DataRecord Template
		{
			get { return template; }
		}

		/// <summary>
		/// The number of parents above the record in its list, for the indent.
		/// </summary>
		/// <summary>
		/// The template's level, unless one was set.
		/// </summary>
		public virtual int OutlineLevel
		{
			get { return outlineLevel >= 0 ? outlineLevel : (template != null ? template.GetOutlineLevel(true) : 0); }
			set { outlineLevel = value; }
		}

		/// <summary>
		/// Whether the template has children, unless it was set.
		/// </summary>
		public bool HasChildren
		{
			get { return hasChildrenSet ? hasChildren : template != null && template.HasChildren(); }
			set { hasChildren = value; hasChildrenSet = true; }
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// Compares name cells (and other values) by their text, for filtering a grid column.
	/// </summary>
	public class RecordComparer : IComparer
	{
		private bool ignoreCase;

		public RecordComparer(bool ignoreCase)
		{
			this.ignoreCase = ignoreCase;
		}

		public int Compare(object x, object y)
		{
			return string.Compare(GetText(x), GetText(y), ignoreCase);
		}

		private static string GetText(object value)
		{
			if (value == null || value is DBNull)
			{
				return string.Empty;
			}
			GridRecord record = value as GridRecord;
			if (record != null)
			{
				return record.Name != null ? record.Name : string.Empty;
			}
			return value.ToString();
		}
	}

	/// <summary>
	/// Shows a column of the record's row as a property of the record to bound controls.
	/// </summary>
	public class ColumnPropertyDescriptor : PropertyDescriptor
	{
		private Type componentType;
		private DataColumn column;

		public ColumnPropertyDescriptor(Type componentType, DataColumn column) : base(column.ColumnName, null)
		{
			this.componentType = componentType;
			this.column = column;
		}

		public override Type ComponentType
		{
			get { return componentType; }
		}

		public override Type PropertyType
		{
			get { return column.DataType; }
		}

		public override bool IsReadOnly
		{
			get { return column.ReadOnly; }
		}

		public override object GetValue(object component)
		{
			DataRow row = ((DataRecord)component).DataRow;
			if (row == null || row.RowState == DataRowState.Deleted)
			{
				return DBNull.Value;
			}
			return row[column.ColumnName];
		}

		public override void SetValue(object component, object value)
		{
			// A record's own property of the column's name carries the value, with what it does besides
			// (an address made primary clears the contact's others).
			PropertyInfo property = component.GetType().GetProperty(column.ColumnName);
			if (property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(value))
				property.SetValue(component, value, null);
			else
				((DataRecord)component).DataRow[column.ColumnName] = value == null ? DBNull.Value : value;
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}

/// <summary>
/// Puts a record's values back to a saved set; Undo and Redo swap the saved and current values.
/// </summary>
public class RecordValuesAction : UndoAction
{
	private DataRecord record;
	private object[] values;

	public RecordValuesAction(DataRecord record, object[] values)
	{
		this.record = record;
		this.values = values;
	}

	public override bool CanUndo()
	{
		return record.IsValid && values != null;
	}

	public override bool CanRedo()
	{
		return CanUndo();
	}

	public override bool Undo()
	{
		return Swap();
	}

	public override bool Redo()
	{
		return Swap();
	}

	private bool Swap()
	{
		if (!CanUndo())
		{
			return false;
		}
		object[] current = (object[])record.DataRow.ItemArray.Clone();
		record.SetValues(values);
		values = current;
		// One step: true would have the undo history go on to the action below.
		return false;
	}
}
