/*
 * Wraps one row of the ProgressEntries table as a typed record. The columns are read by index: 0
 * entry id, 1 date, 2 goal id, 3 text and 4 score. DBNull in a column reads as an empty default,
 * and invalid values are written back as DBNull. Each constructor makes sure the record ends up
 * with a usable id. The Goal property loads the referenced goal and caches it against the goal id
 * it was loaded for.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza.Record;

public partial class ProgressEntry : ScheduleRecordBase
{
	/// <summary>
	/// The table fills the record first, and a new Guid is assigned only if the loaded id fails
	/// IsValidId, so a valid existing id is kept.
	/// </summary>
	public ProgressEntry(ProjectDataSet database_)
	{
		database_.ProgressEntries.InitializeRecord(this);

		if (!DataRecord.IsValidId(EntryId))
			EntryId = System.Guid.NewGuid();
	}
	
	/// <summary>
	/// Copying goes through the original's database. An original with no database throws
	/// ArgumentException, and the copy gets a new Guid only when its copied id is not valid.
	/// </summary>
	public ProgressEntry(ProgressEntry original_) //Copy constructor
	{
		ProjectDataSet database = original_.Database;
		if (database != null)
		{
			database.ProgressEntries.CopyRecord(original_, this);
			
			if (!DataRecord.IsValidId(EntryId))
				EntryId = System.Guid.NewGuid();
		}
		else
		{
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	public ProgressEntry(System.Data.DataRowView rowView_, DataViewRecordList collectionView_) : base (rowView_,collectionView_)
	{
		if (!DataRecord.IsValidId(EntryId))
			EntryId = System.Guid.NewGuid();
	}

	public ProgressEntry(System.Data.DataRow row_) : base (row_)
	{	
		if (!DataRecord.IsValidId(EntryId))
			EntryId = System.Guid.NewGuid();
	}

	public override DataRecord CopyShallow()
	{
		return new ScoredRecord((ScoredRecord)(object)this);
	}

	public override DataRecord CopyDeep(System.Collections.Hashtable alreadyCopied_)
	{
		// A null table of already-copied records is replaced by an empty one, so callers may pass
		// null.
		if (alreadyCopied_ == null)
			alreadyCopied_ = new System.Collections.Hashtable();
		
		DataRecord copy = CopyShallow();
		CopyDeepInto((ScoredRecord)copy,alreadyCopied_);

		return copy;
	}

	public override void PerformSearch(SearchContext progressMeter_, System.Collections.ArrayList matches_, string displayNameSearch_, string typeSearch_, string textSearch_, object sender_, object topSender_, object parentSender_)
	{
		// The display name falls back only when null. The type search text is always replaced with
		// RecordTypeDisplayName, whatever the caller passed, and both sender and top sender
		// default to this record.
		if (displayNameSearch_ == null)
			displayNameSearch_ = RecordDisplayName;
		typeSearch_ = RecordTypeDisplayName;
		if(topSender_ == null)
			topSender_ = this;
		if(sender_ == null)
			sender_ = this;
		base.PerformSearch(progressMeter_, matches_, displayNameSearch_, typeSearch_, textSearch_, sender_, topSender_, parentSender_);
	}

	public static ScoredRecord LoadById(ProjectDataSet database_, System.Guid entryId)
	{
		return database_.ProgressEntries.FindById(entryId);
	}

	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database_, RecordSelectCriteria selectCriteria_)
	{
		return database_.ProgressEntries.SelectBase(selectCriteria_);
	}

	public override System.Reflection.PropertyInfo GetProperty(string propertyName_)
	{
		return (Database.ProgressEntries.GetPropertyInfo(propertyName_));
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames__)
	{
		return (Database.ProgressEntries.GetPropertyInfos(propertyNames__));
	}

	public static object ReadNullableValue(System.Data.DataRow row_)
	{
		object value = row_[StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ")];
		if (value is System.DBNull)
			return null;
		else
			return value;
	}

	/// <summary>
	/// Like ReadNullableValue, but reads the requested DataRowVersion, such as Original or Current,
	/// instead of the current value.
	/// </summary>
	public static object ReadNullableVersionedValue(System.Data.DataRow row_, System.Data.DataRowVersion rowVersion_)
	{
		object value = row_[StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ"), rowVersion_];
		if (value is System.DBNull)
			return null;
		else
			return value;
	}

	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		string[] result = {StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ"),StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ")};
		return new ArrayList(result);
	}

	private void CopyDeepInto(ScoredRecord copy_, System.Collections.Hashtable alreadyCopied_)
	{
	}

	protected override void InitializeDatabaseTable()
	{
		// The owning ProjectDataSet is looked up in the DataSet's ExtendedProperties. If the
		// DataSet or that entry is missing, no table is set.
		System.Data.DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
				SetDatabaseTable(database.ProgressEntries);
		}
	}

	[ Label("RecordId")
	]
	public override System.Object RecordId
	{
		get
		{
			return this.EntryId;
		}
		set
		{
			// Unboxing to Guid means a null or non-Guid value throws instead of being stored.
			this.EntryId = (System.Guid)value;
		}
	}
#region Properties for column 'EntryId'
	[ FieldNameAttribute("EntryId"),
	  ColumnAttribute("EntryId")
	]
	public virtual System.Guid EntryId
	{
		get
		{
			// Column 0 holds the id, and DBNull reads as Guid.Empty. On write, a value that
			// DataRecord.IsValidId rejects is stored as DBNull.
			object value = this[0];
			if (value is System.DBNull)
				return System.Guid.Empty;
			else
				return (System.Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}
#endregion

	[ FieldNameAttribute("HasDate")
	]
	public virtual bool HasDate
	{
		get
		{
			// True exactly when the date column (index 1) holds something other than DBNull.
			return !(this[1] is System.DBNull);
		}
	}

#region Properties for column 'Date'
	[ ColumnAttribute("Date"),
	  FieldNameAttribute("Date"),
	  SearchableField("Date",SearchableFieldType.DateTime)
	]
	public virtual System.DateTime Date
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[1]);
		}
		set
		{
			// Dates that ScheduleRecordBase.HasDate rejects are stored as DBNull, which then makes
			// HasDate return false.
			this[1] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}
#endregion

#region Properties for column 'GoalId'
	[ FieldNameAttribute("GoalId"),
	  ColumnAttribute("GoalId")
	]
	public virtual System.Guid GoalId
	{
		get
		{
			object value = this[2];
			if (value is System.DBNull)
				return System.Guid.Empty;
			else
				return (System.Guid)value;
		}
		set
		{
			// Same storage rule as EntryId, so reading a row with no goal gives Guid.Empty.
			if (DataRecord.IsValidId(value))
				this[2] = value;
			else
				this[2] = System.DBNull.Value;
		}
	}
#endregion

#region Properties for column 'Text'
	[ SearchableField("Text",SearchableFieldType.String),
	  FieldNameAttribute("Text"),
	  ColumnAttribute("Text")
	]
	public virtual string Text
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[3],"");
		}
		set
		{
			// The value is stored as given, while the getter turns a missing value into an empty
			// string.
			this[3] = value;
		}
	}
#endregion

#region Properties for column 'Score'
	[ ColumnAttribute("Score"),
	  FieldNameAttribute("Score")
	]
	public virtual byte Score
	{
		get
		{
			// A DBNull score reads as 0.
			return ScheduleRecordBase.ValueOrDefault(this[4], (byte)0);
		}
		set
		{
			this[4] = value;
		}
	}
#endregion

	/// <summary>
	/// Cached goal record and the goal id it was looked up for.
	/// </summary>
	private ProjectRecord goal;
	private object goalId;

	/// <summary>
	/// Returns the cached goal while GoalId still equals the cached id. Otherwise it looks the goal
	/// up again. For example, a goal cached for id A is dropped once GoalId becomes B, and B is
	/// then looked up. Without a database, the result is null.
	/// </summary>
	protected ProjectRecord LoadGoal()
	{
		object goalId = GoalId;

		if (this.goal != null)
		{
			if ((goalId != null) && (goalId.Equals(this.goalId)))
			{
				return this.goal;
			}
			else
			{
				this.goal = null;
				this.goalId = goalId;
			}
		}

		ProjectDataSet database = Database;

		if (database != null)
		{
			// If the lookup finds nothing, goal stays null and the next call repeats the lookup.
			this.goal = database.Goals.FindById(goalId);
			this.goalId = goalId;
		}

		return this.goal;
	}

	//Property getters for tables that reference this one.
	public virtual ProjectRecord Goal
	{
		get
		{
			return LoadGoal();
		}
	}

	public override int RecordType
	{
		get
		{
			// The record type is always the fixed value returned by GetRecordType, which is
			// 46.
			return GetRecordType();
		}
	}

	public static int GetRecordType()
	{
		return 46;
	}

	public virtual ProgressEntryList Collection
	{
		get
		{
			// A ParentCollection that is not a ProgressEntryList makes this cast throw.
			return (ProgressEntryList)this.ParentCollection;
		}
		set
		{
			this.ParentCollection = value;
		}
	}

	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)this.DatabaseBase;
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜ");
		}
	}

	public override string RecordDisplayName
	{
		get
		{
			// Always empty, so a search started with a null display name searches on an empty
			// string.
			return string.Empty;
		}
	}
	public class Placeholder
	{
	}
}
