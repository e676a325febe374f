using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// The stored filter shortcuts 1 to 9 of the grid views. Each column holds the id of the saved
/// grid filter its shortcut applies (GridFilterState.GetId()), or none.
/// </summary>
public class ShortcutRecordBase : ScheduleRecordBase
{
	public ShortcutRecordBase(ProjectDataSet database)
	{
		database.FilterShortcuts.InitializeRecord(this);
	}

	/// <summary>
	/// As with the other records, copying needs an original attached to a database.
	/// </summary>
	public ShortcutRecordBase(ShortcutRecordBase original)
	{
		ProjectDataSet database = original.Database;
		if (database != null)
		{
			database.FilterShortcuts.CopyRecord(original, this);
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	public ShortcutRecordBase(DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
	}

	public ShortcutRecordBase(DataRow dataRow)
		: base(dataRow)
	{
	}

	#region Initialize DatabaseTable
	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			ProjectDataSet database = (ProjectDataSet)ds.ExtendedProperties["Database"];
			if (database != null)
			{
				this.SetDatabaseTable(database.FilterShortcuts);
			}
		}
	}
	#endregion

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)this.DatabaseBase; }
	}

	#region Database fields expressed as properties

	/// <summary>
	/// The filter id in a slot column; an empty id clears the slot.
	/// </summary>
	private Guid GetShortcut(int ordinal)
	{
		object value = this[ordinal];
		return (value is DBNull) ? Guid.Empty : (Guid)value;
	}

	private void SetShortcut(int ordinal, Guid value)
	{
		if (DataRecord.IsValidId(value))
			this[ordinal] = value;
		else
			this[ordinal] = System.DBNull.Value;
	}

	[Column("FilterShortcut1")]
	[FieldName("FilterShortcut1")]
	public virtual Guid FilterShortcut1
	{
		get { return GetShortcut(1); }
		set { SetShortcut(1, value); }
	}

	[Column("FilterShortcut2")]
	[FieldName("FilterShortcut2")]
	public virtual Guid FilterShortcut2
	{
		get { return GetShortcut(2); }
		set { SetShortcut(2, value); }
	}

	[Column("FilterShortcut3")]
	[FieldName("FilterShortcut3")]
	public virtual Guid FilterShortcut3
	{
		get { return GetShortcut(3); }
		set { SetShortcut(3, value); }
	}

	[Column("FilterShortcut4")]
	[FieldName("FilterShortcut4")]
	public virtual Guid FilterShortcut4
	{
		get { return GetShortcut(4); }
		set { SetShortcut(4, value); }
	}

	[Column("FilterShortcut5")]
	[FieldName("FilterShortcut5")]
	public virtual Guid FilterShortcut5
	{
		get { return GetShortcut(5); }
		set { SetShortcut(5, value); }
	}

	[Column("FilterShortcut6")]
	[FieldName("FilterShortcut6")]
	public virtual Guid FilterShortcut6
	{
		get { return GetShortcut(6); }
		set { SetShortcut(6, value); }
	}

	[Column("FilterShortcut7")]
	[FieldName("FilterShortcut7")]
	public virtual Guid FilterShortcut7
	{
		get { return GetShortcut(7); }
		set { SetShortcut(7, value); }
	}

	[Column("FilterShortcut8")]
	[FieldName("FilterShortcut8")]
	public virtual Guid FilterShortcut8
	{
		get { return GetShortcut(8); }
		set { SetShortcut(8, value); }
	}

	[Column("FilterShortcut9")]
	[FieldName("FilterShortcut9")]
	public virtual Guid FilterShortcut9
	{
		get { return GetShortcut(9); }
		set { SetShortcut(9, value); }
	}
	#endregion

	#region Defaults
	/// <summary>
	/// Defaults of the shortcut row; ShortcutRecord derives its defaults from this.
	/// </summary>
	public class ShortcutRecordBaseDefaults
	{
		public ShortcutRecordBaseDefaults()
		{
		}
	}
	#endregion
}
