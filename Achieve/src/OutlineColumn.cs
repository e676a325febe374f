using System;
using System.ComponentModel;

/// <summary>
/// A column of the master outline: its id tells the rows which of their record's fields to show.
/// </summary>
public class OutlineColumn
{
	private long id;
	private string name;

	public OutlineColumn(long id, string name)
	{
		this.id = id;
		this.name = name;
	}

	public long Id
	{
		get { return id; }
	}

	public string Name
	{
		get { return name; }
	}
}

/// <summary>
/// Binds an outline column to the grid: reads and writes the column's field of each outline row.
/// </summary>
public class OutlineColumnDescriptor : PropertyDescriptor
{
	private OutlineColumn column;

	public OutlineColumnDescriptor(OutlineColumn column) : base(column.Name, null)
	{
		this.column = column;
	}

	public override Type ComponentType
	{
		get { return typeof(OutlineRecord); }
	}

	public override Type PropertyType
	{
		get { return typeof(object); }
	}

	public override bool IsReadOnly
	{
		get { return false; }
	}

	public override object GetValue(object component)
	{
		object value = ((OutlineRecord)component).GetOutlineFieldValue(column);
		// An unset date reads as DataRecord.MinDateTime; its cell stays empty, as in the record lists.
		if (value is DateTime && (DateTime)value == DataRecord.MinDateTime)
			return DBNull.Value;
		return value;
	}

	public override void SetValue(object component, object value)
	{
		// An empty date cell (GetValue's DBNull) goes back to the record as its unset date.
		if (value is DBNull && ((OutlineRecord)component).GetOutlineFieldValue(column) is DateTime)
			value = DataRecord.MinDateTime;
		((OutlineRecord)component).SetOutlineFieldValue(column, value);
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
