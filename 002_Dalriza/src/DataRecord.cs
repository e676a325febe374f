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

	protected DataRow dataRow;
	protected IRecordTable recordTable;

	protected DataRowView dataRowView;
	private RecordCollection2 parentCollection;

	private object[] valuesBeforeEdit;
	private int editLevel;
	private int collectionIndex = -1;
	private bool expanded = true;
	private bool cacheExpired;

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
	public virtual RecordCollection2 ParentCollection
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
		return a(ParentId);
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
			return (recordTable != null && a(ParentId)) ? recordTable.GetBaseRecordWithId(ParentId) : null;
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
	/// Makes an action that puts the record back to its values before the last edit; with
	/// applyNow the values are put back at once and the action's Undo restores the edit.
	/// </summary>
	public virtual IUndoableAction CreateUndoAction(bool applyNow)
	{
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
	/// Called when a field of the record changed.
	/// </summary>
	public virtual void cvt()
	{
	}

	public virtual object SaveParentState()
	{
		return ParentId;
	}

	public virtual void RestoreParentState(object state)
	{
	}

	public virtual bool GetExpansionState()
	{
		return expanded;
	}

	public virtual void SetExpansionState(bool expanded)
	{
		this.expanded = expanded;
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
		DataRow[] rows = dataRow.Table.Select(null, "[" + column.ColumnName + "] ASC");
		return Array.IndexOf(rows, dataRow);
	}

	public virtual int GetPriority()
	{
		return UnrankedPriority;
	}

	public virtual IUndoableAction SetPriority(int priority, bool doUpdate)
	{
		return new PriorityAction(StringDecryptor.Decrypt(""), this);
	}

	public virtual bool GetPriorityCompleted()
	{
		return false;
	}

	public const int UnrankedPriority = 0;

	public static bool IsUnrankedPriority(int priority)
	{
		return priority == UnrankedPriority;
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
			search.FindMatches(text, recordName, recordType, field.GetFieldName(), searchId, this, field, context);
		}
	}

	/// <summary>
	/// True for an id that names a record: not null, not DBNull and not an empty Guid.
	/// </summary>
	public static bool a(object id)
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
		return a(id);
	}

	public static bool s_ObjectHasValue(object id)
	{
		return a(id);
	}

	public static bool IsValidRecord(object record)
	{
		DataRecord dataRecord = record as DataRecord;
		return dataRecord != null && dataRecord.IsValid;
	}

	/// <summary>
	/// The searchable fields of a record class, from its [SearchableField] properties.
	/// </summary>
	public static ArrayList a(Type recordClass)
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
	public static void a(Hashtable propertyCache, Type recordClass)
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
		return true;
	}
}
