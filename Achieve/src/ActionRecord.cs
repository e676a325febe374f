/*
 * Wraps one row of the GoalActionEntries table as a typed record, reading and writing columns by
 * position (0 TrackingId, 1 ActionId, 2 Date, 3 Completed, 4 Contribution) through the base
 * indexer. Each constructor binds the record to its row and then gives it a new Guid if its
 * TrackingId fails DataRecord.IsValidId. Lookups, copying and property metadata all go through
 * database.GoalActionEntries, reached from the record's ProjectDataSet. The related
 * GoalActionRecord is found through ActionId in database.GoalActions and cached.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza.Record;

/// <summary>
/// This is the base class for LinkedActionRecord.
/// All database access logic is implemented here.
/// No events declared/used here.
/// </summary>
public class ActionRecord : ScheduleRecordBase
{
	
	#region Constructors
	/// <summary>
	/// Binds this record to the GoalActionEntries table before touching TrackingId, since the id
	/// check reads the bound row.
	/// </summary>
	public ActionRecord( ProjectDataSet database )
	{
		database.GoalActionEntries.InitializeRecord( this );
		if (!DataRecord.IsValidId(TrackingId))
		{
			TrackingId =Guid.NewGuid();
			
		}
	}
	/// <summary>
	/// Copies column values through the source's table, so the source must already belong to a
	/// ProjectDataSet; a detached source raises ArgumentException.
	/// </summary>
	public ActionRecord( ActionRecord source )
	{
		ProjectDataSet database = source.Database;
		if ( database != null )
		{
			database.GoalActionEntries.CopyRecord( source , this );
			if (!DataRecord.IsValidId(TrackingId))
			{
				TrackingId =Guid.NewGuid();
			}					
		}
		else
		{
			throw new ArgumentException( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") );
		}
	}
	/// <summary>
	/// The base constructor attaches the record to the view row, and a missing or invalid id is
	/// then replaced with a new Guid.
	/// </summary>
	public ActionRecord( DataRowView source , DataViewRecordList collection )
		: base( source , collection )
	{
		if (!DataRecord.IsValidId(TrackingId))
		{
			TrackingId =Guid.NewGuid();
		}			
	}
	public ActionRecord( DataRow targetRow )
		: base( targetRow )
	{
		if (!DataRecord.IsValidId(TrackingId))
		{
			TrackingId =Guid.NewGuid();
		}			
	}
	#endregion
	
	/// <summary>
	/// Builds the copy with the LinkedActionRecord copy constructor, so the runtime instance must
	/// be a LinkedActionRecord or the cast throws InvalidCastException.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new LinkedActionRecord( (LinkedActionRecord)this );
	}
	/// <summary>
	/// A null copies table is replaced with a new one, so callers may start a deep copy without
	/// supplying a map.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable copies)
	{
		if (copies == null) copies = new Hashtable();
		
		DataRecord copy = CopyShallow();
		DeepCopyInto( (LinkedActionRecord)copy , copies );
		return copy;
	}
	
	/// <summary>
	/// Caller-supplied values win except the type display name, which is always replaced with this
	/// record's own before the base search runs.
	/// </summary>
	public override void PerformSearch( SearchContext operand , ArrayList list , string searchDisplayName , string searchTypeDisplayName , string searchPath , object searchObject , object searchObjectUntrackedInstance , object firstElseSecond )
	{
		if ( searchDisplayName == null )
		{
			searchDisplayName = this.RecordDisplayName;
		}
		searchTypeDisplayName = this.RecordTypeDisplayName;
		
		if ( searchObjectUntrackedInstance == null )
		{
			searchObjectUntrackedInstance = this;
		}
		if ( searchObject == null )
		{
			searchObject = this;
		}
		base.PerformSearch( operand , list , searchDisplayName , searchTypeDisplayName , searchPath , searchObject , searchObjectUntrackedInstance , firstElseSecond );
	}
	
	#region Find Record methods
	/// <summary>
	/// Delegates to the table's FindById, so the result is whatever that table holds for the Guid.
	/// </summary>
	public static LinkedActionRecord LoadById( ProjectDataSet database , Guid actionRecordId )
	{
		return database.GoalActionEntries.FindById(actionRecordId);
	}
	
	public static ArrayList LoadByCriteria( ProjectDataSet database , RecordSelectCriteria criteria )
	{
		return database.GoalActionEntries.SelectBase( criteria );
	}

	#endregion

	#region RecordBase implementation
	
	public override System.Reflection.PropertyInfo GetProperty( string name )
	{
		return Database.GoalActionEntries.GetPropertyInfo( name );
	}
	
	public override System.Reflection.PropertyInfo[] GetProperties( params string[] names )
	{
		return Database.GoalActionEntries.GetPropertyInfos( names );
	}

	/// <summary>
	/// Reads the row's first id column directly, converting DBNull to null so callers need no
	/// DBNull checks.
	/// </summary>
	public static object ReadNullableValue( DataRow row )
	{
		object value = row[StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ")];
		if (value is DBNull)
		{
			return null;
		}
		return value;
	}

	/// <summary>
	/// Same as ReadNullableValue but for a chosen DataRowVersion, such as Original to see the value
	/// before pending edits.
	/// </summary>
	public static object ReadNullableVersionedValue( DataRow row , DataRowVersion version )
	{
		object value = row[StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ"), version];
		if (value is DBNull)
		{
			return null;
		}
		return value;
	}
	
	/// <summary>
	/// Returns the two id column names in a fixed order, first the record's own key and then the
	/// related action key.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList( new string[]{StringDecoder.Decode("ᒽᓛᓊᓌᓔᓒᓗᓐᒲᓍ") ,StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ")} );
	}		
	#endregion
	

	#region Deep copy routines
	
	private void DeepCopyInto( LinkedActionRecord copy , Hashtable copies )
	{
		
	}
	#endregion
	
	#region Records in detail collections
	
	/// <summary>
	/// Finds the owning ProjectDataSet through the DataSet's ExtendedProperties; if the DataSet or
	/// that entry is missing, no table is set.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				SetDatabaseTable(database.GoalActionEntries);
			}
		}
	}
	
	

	#region ---- RecordId implementation
	/// <summary>
	/// Exposes TrackingId as the generic record id; the setter unboxes, so anything other than a
	/// boxed Guid throws InvalidCastException.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return this.TrackingId;
		}
		set
		{
			this.TrackingId = (System.Guid)value;
		}
	}

	#endregion ----


	#region ---- field TrackingId
	[FieldName("TrackingId")]
	[Column("TrackingId")]
	public virtual Guid TrackingId
	{
		get
		{
			// A DBNull column reads as Guid.Empty rather than throwing on the unbox.
			return this[0] is System.DBNull ? Guid.Empty : (Guid)this[0];
		}
		// Values that fail the validity check are stored as DBNull, which the getter reads back
		// as Guid.Empty.
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{
				this[0] = System.DBNull.Value;
			}
		}
	}	// TrackingId
	#endregion ----

	#region ---- field ActionId
	/// <summary>
	/// Key of the related GoalActionRecord, stored like TrackingId: invalid ids become DBNull and
	/// read back as Guid.Empty.
	/// </summary>
	[FieldName("ActionId")]
	[Column("ActionId")]
	public virtual Guid ActionId
	{
		get
		{
			return this[1] is System.DBNull ? Guid.Empty : (Guid)this[1];
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[1] = value;
			}
			else
			{
				this[1] = System.DBNull.Value;
			}
		}
	}	// ActionId
	#endregion ----

	#region ---- field Date
	/// <summary>
	/// Lets callers tell a missing date apart from whatever ToDateTime returns for DBNull.
	/// </summary>
	[FieldName("HasDate")]
	public virtual bool HasDate
	{
		get
		{
			return !(this[2] is System.DBNull);
		}
	}	// HasDate

	[SearchableField("Date", SearchableFieldType.Date)]
	[FieldName("Date")]
	[Column("Date")]
	public virtual DateTime Date
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[2]);
		}
	}	// Date
	#endregion ----

	#region ---- field Completed
	/// <summary>
	/// Reads false when the column holds no usable value.
	/// </summary>
	[FieldName("Completed")]
	[Column("Completed")]
	public virtual bool Completed
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[3], false);
		}
		set
		{
			this[3] = value;
		}
	}	// Completed
	#endregion ----

	#region ---- field Contribution
	/// <summary>
	/// Reads 0 when the column holds no usable value.
	/// </summary>
	[FieldName("Contribution")]
	[Column("Contribution")]
	public virtual double Contribution
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[4], 0d);
		}
		set
		{
			this[4] = value;
		}
	}	// Contribution
	#endregion ----


	#region ---- field Action
	/// <summary>
	/// Returns the Action record related to this record.
	/// Via 'ActionId'
	/// </summary>
	protected GoalActionRecord actionPropertyCachedValue;
	/// <summary>
	/// Holds the ActionId that actionPropertyCachedValue was looked up for, so a changed ActionId
	/// can be detected.
	/// </summary>
	protected object ActionPropertyCachedValueIndex;

	/// <summary>
	/// Returns the cached record only when one is cached and ActionId still equals the stored
	/// index; otherwise it looks the record up again. For example, if ActionId changes from A to B,
	/// the record cached for A is dropped and B is fetched. A null lookup result is not cached, so
	/// every later call repeats the lookup, and with no Database the result is null.
	/// </summary>
	protected GoalActionRecord GetAction()
	{
		object actionId = ActionId;
		if (actionPropertyCachedValue != null)
		{
			if (actionId != null && actionId.Equals(ActionPropertyCachedValueIndex))
			{
				return actionPropertyCachedValue;
			}
			actionPropertyCachedValue = null;
			ActionPropertyCachedValueIndex = actionId;
		}
		ProjectDataSet database = Database;
		if (database != null)
		{
			actionPropertyCachedValue = database.GoalActions.FindById(actionId);
			ActionPropertyCachedValueIndex = actionId;
		}
		return actionPropertyCachedValue;
	}

	/// <summary> Read:	Get the related (one/single) record ("Action")</summary>
	public virtual GoalActionRecord Action
	{
		get
		{
			return GetAction();
		}
	}	// action
	#endregion ----
	


	#endregion ~~~~ end Records in detail collection

	#region ~~~ RecordType field and property
	/// <summary>
	/// This value must match StaticRecordType below, which returns the same 40.
	/// </summary>
	public override int RecordType
	{
		get
		{
			return 40;
		}
	}	// public int RecordType
	/// <summary> Read:  Returns the value for this record.</summary>
	public static int StaticRecordType
	{
		get
		{
			return 40;
		}
	}
	#endregion ~~~~ end RecordType )

	#region " ~~~ cast "
	/// <summary>
	/// Casts ParentCollection, so reading this throws if the record sits in a list of another type.
	/// </summary>
	public virtual GoalActionEntryList Collection
	{
		get
		{
			return (GoalActionEntryList)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}
	
	
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}
	#endregion " ~~~~ end cast "

	#region " ~~~ cast override "
	
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒰᓘᓊᓕᒪᓌᓝᓒᓘᓗᒽᓛᓊᓌᓔᓒᓗᓐ");
		}
	}
	
	/// <summary>
	/// Always empty, so a search started with a null display name matches against an empty name.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return String.Empty;
		}
	}
	#endregion " ~~~~ end cast override "

	public class ActionRecordTag
	{
	}
}	// public class ActionRecord
