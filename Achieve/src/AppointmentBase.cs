using System;
using System.Data;
using System.Data.SqlTypes;
using Dalriza.Record;
using Dalriza.Achieve.DWP;
using System.Collections;
using System.Reflection;

public partial class AppointmentBase : ScheduleRecordBase
{
	/// <summary>
	/// Default constructor for the Appointment class.
	/// </summary>
	/// <param name="database">The database in which to locate the record.</param>
	public AppointmentBase( ProjectDataSet database )
	{
		// The table fills this row's columns first, so the id check below only fills in an id the
		// table did not already supply.
		database.Appointments.InitializeRecord(this);

		// Every constructor ends with this check, so a wrapped record always carries a usable id
		// even when its row held none.
		if( !DataRecord.IsValidId( this.AppointmentId ) )
		{
			this.AppointmentId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// CopyConstructor for the Appointment class.
	/// </summary>
	/// <param name="original">The Appointment that we're copying.</param>
	public AppointmentBase( AppointmentBase original )
	{
		// A copy is created through the original's table, so an original without a database cannot
		// be copied and throws instead.
		if( original.Database != null )
		{
			original.Database.Appointments.CopyRecord( original, this );
			
			// The copied row may bring the original's id or none; a fresh one is assigned only
			// when it is missing or invalid.
			if( !DataRecord.IsValidId( this.AppointmentId ) )
			{
				this.AppointmentId = System.Guid.NewGuid();
			}			
		}
		else
			throw new System.ArgumentException("Attempted to copy a Appointment from a null database" );
	}

	/// <summary>
	/// Default constructor for the Appointment class.
	/// </summary>
	/// <param name="dataRowView">The DataRowView to be wrapped by the Appointment component.</param>
	/// <param name="list">The list containing the Appointment component.</param>
	public AppointmentBase( DataRowView dataRowView, DataViewRecordList list ) : base( dataRowView, list )
	{
		if( !DataRecord.IsValidId( this.AppointmentId ) )
		{
			this.AppointmentId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Default constructor for the Appointment class.
	/// </summary>
	/// <param name="dataRow">The DataRow to be wrapped by the Appointment component.</param>
	public AppointmentBase( DataRow dataRow ) : base( dataRow )
	{
		if( !DataRecord.IsValidId( this.AppointmentId ) )
		{
			this.AppointmentId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copies the Appointment, shallowly
	/// </summary>
	/// <returns>A copied Appointment</returns>
	public override DataRecord CopyShallow()
	{
		// The copy is built as an AppointmentRecord by casting through object, so this only works when
		// the instance really is an AppointmentRecord.
		return new AppointmentRecord( (AppointmentRecord)(object)this );
	}
	
	/// <summary>
	/// Copies the Appointment, deep. Any record will be cloned.
	/// </summary>
	/// <returns>A copied Appointment</returns>
	public override DataRecord CopyDeep( System.Collections.Hashtable translateTable )
	{
		// A null table is replaced here, so callers may pass null for a top-level copy.
		if( translateTable == null )
			translateTable = new System.Collections.Hashtable();
			
		DataRecord addRecord = CopyShallow();

		// The helper body is empty, so a deep copy currently yields the same result as a shallow
		// one and the table is left unchanged.
		this.CopyDeepHelper( (AppointmentRecord)(object)addRecord, translateTable );

		return addRecord;
	}

	/// <summary>
	/// Retrieves information about matches to searches.
	/// </summary>
	/// <param name="searchContext">The context of the search.</param>
	/// <param name="fromString">A string to indicate what part of the object showed a match result.</param>
	/// <param name="typeString">A string to indicate what type of object matched the result.</param>
	/// <param name="searchString">The search string to retrieve matches on.</param>
	/// <param name="matchedObject">The final object that was matched by the result.</param>
	/// <param name="parentObject">The parent object that the matched object is required to previously navigate to.</param>
	/// <param name="navigationUrl">The navigation target of the result.</param>
	public override void PerformSearch(SearchContext searchContext, System.Collections.ArrayList searchFunnel, 
										string fromString, 
										string typeString, string searchString, 
										object matchedObject, 
										object parentObject, object navigationUrl )
	{
		// Set Default values.
		if( fromString == null )
			fromString = this.RecordDisplayName;

		// The type label is always overwritten, whatever the caller passed, so search results show
		// this record type.
		typeString = RecordTypeDisplayName;

		if( parentObject == null )
			parentObject = this;

		if( matchedObject == null )
			matchedObject = this;

		// Null parent and match objects default to this record, so a hit found here navigates back
		// to the appointment itself.
		base.PerformSearch( searchContext, searchFunnel, fromString, typeString, searchString, matchedObject, parentObject, navigationUrl );
	}

	public static AppointmentRecord LoadById( ProjectDataSet database, System.Guid AppointmentID )
	{
		return database.Appointments.FindById(AppointmentID);
	}

	public static ArrayList LoadByCriteria( ProjectDataSet database, RecordSelectCriteria searchCriteria )
	{
		return database.Appointments.SelectBase(searchCriteria);
	}

	/// <summary>
	/// Gets the <see cref="PropertyInfo"/> of the field with the given name.
	/// </summary>
	/// <param name="fieldName">Name of the database field.</param>
	/// <returns>An instance of the property info class.</returns>
	public override PropertyInfo GetProperty(string fieldName)
	{
		return Database.Appointments.GetPropertyInfo(fieldName);
	}

	/// <summary>
	/// Gets the <see cref="PropertyInfo"/> of the all given field names.
	/// </summary>
	/// <param name="fieldNames">Names of the database fields.</param>
	/// <returns>Instances of the property info class.</returns>
	public override PropertyInfo[] GetProperties(params string[] fieldNames)
	{
		return Database.Appointments.GetPropertyInfos(fieldNames);
	}

	/// <summary>
	/// Gets the record id from the data row.
	/// </summary>
	/// <param name="dataRow">The data row.</param>
	/// <returns>The record id.</returns>
	static public object ReadNullableValue( DataRow dataRow )
	{
		object recordID = dataRow[ "AppointmentId" ];

		// A database null is returned as a plain null, so callers test against null rather than
		// DBNull.
		return recordID is System.DBNull ? null : recordID;
	}

	/// <summary>
	/// Gets the record id from the data row.
	/// </summary>
	/// <param name="dataRow">The data row.</param>
	/// <param name="rowVersion">The specific row version to query.</param>
	/// <returns>The record id.</returns>
	static public object ReadNullableVersionedValue( DataRow dataRow, DataRowVersion rowVersion )
	{
		// Reads the requested version, such as the original value before an edit, and maps DBNull
		// to null as above.
		object recordID = dataRow[ "AppointmentId", rowVersion ];

		return recordID is System.DBNull ? null : recordID;
	}

	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// These columns hold ids of this record and of linked label, project, task and recurrence
		// records.
		string[] fields = new string[]{"AppointmentId",
"LabelId",
"ProjectId",
"TaskId",
"RecurrenceId"};
		return new System.Collections.ArrayList(fields);
	}

	/// <summary>
	/// Makes a deep copy of the record.
	/// </summary>
	/// <param name="copy">The copy that we will be returning.</param>
	/// <param name="translateTable">The table used to map copied records.</param>
	private void CopyDeepHelper( AppointmentRecord copy, System.Collections.Hashtable translateTable )
	{
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet;
		
		// Records not yet attached to a data set skip this step; the table is taken from the data
		// set's "Database" extended property.
		if( (dataSet=this.DataSet) != null )
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties["Database"];
			
			if( database != null )
			{
				SetDatabaseTable(database.Appointments);
			}
		}
	}

	#region Property Overrides

	/// <summary>
	/// Gets/sets record identity.
	/// </summary>
	/// <remarks>
	/// Only applicable to records that are uniquely identified by one column.
	/// </remarks>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return AppointmentId;
		}
		set
		{
			// Throws if the value is not a Guid; the cast is not checked.
			this.AppointmentId = (System.Guid)value;
		}
	}
	
	#endregion
	#region Auto-Generated Methods
	#region AppointmentId
	/// <summary>
	/// Sets reference_this
	/// </summary>
	[FieldName("AppointmentId")]
	[Column("AppointmentId")]
	public virtual System.Guid AppointmentId
	{
		get
		{
			return ScheduleRecordBase.ToGuid( this[ 0 ] );
		}
		set
		{
			// Invalid Guids are stored as DBNull, so the column holds either a real id or null.
			if( DataRecord.IsValidId( value ) )
				this[ 0 ] = value;
			else
				this[ 0 ] = System.DBNull.Value;
		}
	}
	#endregion

	#region Subject
	/// <summary>
	/// Sets subject
	/// </summary>
	[FieldName("Subject")]
	[Column("Subject")]
	[SearchableField("Subject", SearchableFieldType.String )]
	public virtual string Subject
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 1 ], string.Empty); ;
		}
		set
		{
			this[ 1 ] = value;
		}
	}
	#endregion

	#region Location
	/// <summary>
	/// Sets location
	/// </summary>
	[FieldName("Location")]
	[Column("Location")]
	[SearchableField("Location", SearchableFieldType.String )]
	public virtual string Location
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 2 ], string.Empty); ;
		}
		set
		{
			this[ 2 ] = value;
		}
	}
	#endregion

	#region Keywords
	/// <summary>
	/// Sets keywords
	/// </summary>
	[FieldName("Keywords")]
	[Column("Keywords")]
	[SearchableField("Keywords", SearchableFieldType.String )]
	public virtual string Keywords
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 3 ], string.Empty); ;
		}
		set
		{
			this[ 3 ] = value;
		}
	}
	#endregion

	#region IsAllDayEvent
	/// <summary>
	/// Sets is_all_day_event
	/// </summary>
	[FieldName("IsAllDayEvent")]
	[Column("IsAllDayEvent")]
	public virtual bool IsAllDayEvent
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 4 ], false) ; 
		}
		set
		{
			this[ 4 ] = value;
		}
	}
	#endregion

	#region HasStartDateTime
	/// <summary>
	/// Indicates if start_date_time is valid.
	/// </summary>
	[FieldName("HasStartDateTime")]
	public virtual bool HasStartDateTime
	{
		get
		{
			// Reading StartDateTime on a null column falls back to the formatter's default, so
			// check this first when the start may be missing.
			return !( this[ 5 ] is System.DBNull );
		}
	}
	#endregion

	#region StartDateTime
	/// <summary>
	/// Sets start_date_time
	/// </summary>
	[FieldName("StartDateTime")]
	[Column("StartDateTime")]
	[SearchableField("StartDateTime", SearchableFieldType.DateTime )]
	public virtual System.DateTime StartDateTime
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 5 ] );
		}
		set
		{
			this[ 5 ] = value;
		}
	}
	#endregion

	#region HasEndDateTime
	/// <summary>
	/// Indicates if end_date_time is valid.
	/// </summary>
	[FieldName("HasEndDateTime")]
	public virtual bool HasEndDateTime
	{
		get
		{
			return !( this[ 6 ] is System.DBNull );
		}
	}
	#endregion

	#region EndDateTime
	/// <summary>
	/// Sets end_date_time
	/// </summary>
	[FieldName("EndDateTime")]
	[Column("EndDateTime")]
	[SearchableField("EndDateTime", SearchableFieldType.DateTime )]
	public virtual System.DateTime EndDateTime
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 6 ] );
		}
		set
		{
			this[ 6 ] = value;
		}
	}
	#endregion

	#region Priority
	/// <summary>
	/// Sets priority
	/// </summary>
	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{
		get
		{
			object field = this[ 7 ];

			// A null priority reads as 100000, and stored values are capped at 100000, so the
			// getter never returns more than that.
			if (field is System.DBNull)
				return 100000;
			else
				return Math.Min((int)field, 100000); 
		}
		set
		{
			this[ 7 ] = value;
		}
	}
	#endregion

	#region PriorityText
	/// <summary>
	/// Maps entity to datafield in base type (non-polymorphically derived).
	/// </summary>
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			int field = Priority;

			return ScheduleRecordBase.PriorityToText( field );
		}
		set
		{
			// Text set here goes through the integer parser and then the ordinary Priority setter.
			Priority = ScheduleRecordBase.PriorityFromText( value );
		}
	}
	#endregion

	#region LabelId
	/// <summary>
	/// Sets label_id
	/// </summary>
	[FieldName("LabelId")]
	[Column("LabelId")]
	public virtual System.Guid LabelId
	{
		get
		{
			return ScheduleRecordBase.ToGuid( this[ 8 ] );
		}
		set
		{
			if( DataRecord.IsValidId( value ) )
				this[ 8 ] = value;
			else
				this[ 8 ] = System.DBNull.Value;
		}
	}
	#endregion

	#region MeetingId
	/// <summary>
	/// Sets meeting_id
	/// </summary>
	[FieldName("MeetingId")]
	[Column("MeetingId")]
	public virtual int MeetingId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 9 ], 0) ; 
		}
		set
		{
			this[ 9 ] = value;
		}
	}
	#endregion

	#region HasReminder
	/// <summary>
	/// Sets has_reminder
	/// </summary>
	[FieldName("HasReminder")]
	[Column("HasReminder")]
	public virtual bool HasReminder
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 10 ], false) ; 
		}
		set
		{
			this[ 10 ] = value;
		}
	}
	#endregion

	#region ReminderTime
	/// <summary>
	/// Sets reminder_time
	/// </summary>
	[FieldName("ReminderTime")]
	[Column("ReminderTime")]
	public virtual int ReminderTime
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 11 ], 0) ; 
		}
		set
		{
			this[ 11 ] = value;
		}
	}
	#endregion

	#region ReminderSound
	/// <summary>
	/// Sets reminder_sound
	/// </summary>
	[FieldName("ReminderSound")]
	[Column("ReminderSound")]
	[SearchableField("ReminderSound", SearchableFieldType.String )]
	public virtual string ReminderSound
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 12 ], string.Empty); ;
		}
		set
		{
			this[ 12 ] = value;
		}
	}
	#endregion

	#region ShowTimeAs
	
	public static string ConvertShowTimeAsToText(Dalriza.Achieve.DWP.ShowTimeAs value)
	{
		return EnumDescription.GetName( value );
	}
	
	public static Dalriza.Achieve.DWP.ShowTimeAs ParseShowTimeAs( string value)
	{
		return (Dalriza.Achieve.DWP.ShowTimeAs)EnumDescription.GetValue(typeof(Dalriza.Achieve.DWP.ShowTimeAs), value);
	}
	
	/// <summary>
	/// Sets show_time_as
	/// </summary>
	/// <remarks>This field does not map directly to the database and cannot be searched on as a result</remarks>
	[FieldName("ShowTimeAs")]
	public virtual Dalriza.Achieve.DWP.ShowTimeAs ShowTimeAs
	{
		get
		{
			// A null column reads as 1, not 0, so the default display state differs from the
			// enum's zero value.
			return (Dalriza.Achieve.DWP.ShowTimeAs)ScheduleRecordBase.ValueOrDefault(this[13], (int)Dalriza.Achieve.DWP.ShowTimeAs.Busy); 
		}
		set
		{
			// Stored as its integer value; the enum is not written to the column directly.
			this[ 13 ] = (int)value;
		}
	}
	#endregion



	#region ShowTimeAsAsint
	
	/// <summary>
	/// Sets AppointmentShowTimeAs
	/// </summary>
	[Column("ShowTimeAs")]
	public virtual int ShowTimeAsAsint
	{
		get
		{
			// The integer view reads through ShowTimeAs, so a null column gives 1 here too.
			return (int) this.ShowTimeAs;
		}
		set
		{
			this.ShowTimeAs = (Dalriza.Achieve.DWP.ShowTimeAs)value;
		}
	}
	#endregion

	#region ShowTimeAsText
	/// <summary>
	/// Maps entity to datafield in base type (non-polymorphically derived).
	/// </summary>
	[Label("ShowTimeAsText")]
	[FieldName("ShowTimeAsText")]
	public virtual string ShowTimeAsText
	{
		get
		{
			Dalriza.Achieve.DWP.ShowTimeAs field = this.ShowTimeAs;
			
			return ConvertShowTimeAsToText( field );
		}
		set
		{
			// The text form round-trips through the parse and format helpers on EnumDescription.
			ShowTimeAs = ParseShowTimeAs( value );
		}
	}
	#endregion


	#region BillingInformation
	/// <summary>
	/// Sets billing_information
	/// </summary>
	[FieldName("BillingInformation")]
	[Column("BillingInformation")]
	[SearchableField("BillingInformation", SearchableFieldType.String )]
	public virtual string BillingInformation
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 14 ], string.Empty); ;
		}
		set
		{
			this[ 14 ] = value;
		}
	}
	#endregion

	#region CompanyText
	/// <summary>
	/// Sets company
	/// </summary>
	[FieldName("CompanyText")]
	[Column("CompanyText")]
	[SearchableField("CompanyText", SearchableFieldType.String )]
	public virtual string CompanyText
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 15 ], string.Empty); ;
		}
		set
		{
			this[ 15 ] = value;
		}
	}
	#endregion

	#region MileageInformation
	/// <summary>
	/// Sets mileage
	/// </summary>
	[FieldName("MileageInformation")]
	[Column("MileageInformation")]
	[SearchableField("MileageInformation", SearchableFieldType.String )]
	public virtual string MileageInformation
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 16 ], string.Empty); ;
		}
		set
		{
			this[ 16 ] = value;
		}
	}
	#endregion

	#region Notes
	/// <summary>
	/// Sets notes
	/// </summary>
	[FieldName("Notes")]
	[Column("Notes")]
	[SearchableField("Notes", SearchableFieldType.String )]
	public virtual string Notes
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 17 ], string.Empty); ;
		}
		set
		{
			this[ 17 ] = value;
		}
	}
	#endregion

	#region ProjectId
	/// <summary>
	/// Sets project_id
	/// </summary>
	[FieldName("ProjectId")]
	[Column("ProjectId")]
	public virtual System.Guid ProjectId
	{
		get
		{
			return ScheduleRecordBase.ToGuid( this[ 18 ] );
		}
		set
		{
			if( DataRecord.IsValidId( value ) )
				this[ 18 ] = value;
			else
				this[ 18 ] = System.DBNull.Value;
		}
	}
	#endregion

	#region TaskId
	/// <summary>
	/// Sets task_id
	/// </summary>
	[FieldName("TaskId")]
	[Column("TaskId")]
	public virtual System.Guid TaskId
	{
		get
		{
			return ScheduleRecordBase.ToGuid( this[ 19 ] );
		}
		set
		{
			if( DataRecord.IsValidId( value ) )
				this[ 19 ] = value;
			else
				this[ 19 ] = System.DBNull.Value;
		}
	}
	#endregion

	#region ActualWorkTime
	/// <summary>
	/// Sets actual_work_time
	/// </summary>
	[FieldName("ActualWorkTime")]
	[Column("ActualWorkTime")]
	public virtual int ActualWorkTime
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 20 ], 0) ; 
		}
		set
		{
			this[ 20 ] = value;
		}
	}
	#endregion

	#region EvaluationScore
	/// <summary>
	/// Sets evaluation_score
	/// </summary>
	[FieldName("EvaluationScore")]
	[Column("EvaluationScore")]
	public virtual int EvaluationScore
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 21 ], 0) ; 
		}
		set
		{
			this[ 21 ] = value;
		}
	}
	#endregion

	#region EvaluationNotes
	/// <summary>
	/// Sets evaluation_notes
	/// </summary>
	[FieldName("EvaluationNotes")]
	[Column("EvaluationNotes")]
	[SearchableField("EvaluationNotes", SearchableFieldType.String )]
	public virtual string EvaluationNotes
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 22 ], string.Empty); ;
		}
		set
		{
			this[ 22 ] = value;
		}
	}
	#endregion

	#region IsMVP
	/// <summary>
	/// Sets is_mvp
	/// </summary>
	[FieldName("IsMVP")]
	[Column("IsMVP")]
	public virtual bool IsMVP
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 23 ], false) ; 
		}
		set
		{
			this[ 23 ] = value;
		}
	}
	#endregion

	#region IsRecurring
	/// <summary>
	/// Sets is_recurring
	/// </summary>
	[FieldName("IsRecurring")]
	[Column("IsRecurring")]
	public virtual bool IsRecurring
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 24 ], false) ; 
		}
		set
		{
			this[ 24 ] = value;
		}
	}
	#endregion

	#region BreaksRecurrence
	/// <summary>
	/// Sets breaks_recurrence
	/// </summary>
	[FieldName("BreaksRecurrence")]
	[Column("BreaksRecurrence")]
	public virtual bool BreaksRecurrence
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 25 ], false) ; 
		}
		set
		{
			this[ 25 ] = value;
		}
	}
	#endregion

	#region RecurrenceId
	/// <summary>
	/// Sets recurrence_id
	/// </summary>
	[FieldName("RecurrenceId")]
	[Column("RecurrenceId")]
	public virtual System.Guid RecurrenceId
	{
		get
		{
			return ScheduleRecordBase.ToGuid( this[ 26 ] );
		}
		set
		{
			if( DataRecord.IsValidId( value ) )
				this[ 26 ] = value;
			else
				this[ 26 ] = System.DBNull.Value;
		}
	}
	#endregion

	#region HasRecurrenceDate
	/// <summary>
	/// Indicates if recurrence_date is valid.
	/// </summary>
	[FieldName("HasRecurrenceDate")]
	public virtual bool HasRecurrenceDate
	{
		get
		{
			return !( this[ 27 ] is System.DBNull );
		}
	}
	#endregion

	#region RecurrenceDate
	/// <summary>
	/// Sets recurrence_date
	/// </summary>
	[FieldName("RecurrenceDate")]
	[Column("RecurrenceDate")]
	[SearchableField("RecurrenceDate", SearchableFieldType.DateTime )]
	public virtual System.DateTime RecurrenceDate
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 27 ] );
		}
		set
		{
			this[ 27 ] = value;
		}
	}
	#endregion

	#region IsForeign
	/// <summary>
	/// Sets is_foreign
	/// </summary>
	[FieldName("IsForeign")]
	[Column("IsForeign")]
	public virtual bool IsForeign
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 28 ], false) ; 
		}
		set
		{
			this[ 28 ] = value;
		}
	}
	#endregion

	#region IsPrivate
	/// <summary>
	/// Sets is_private
	/// </summary>
	[FieldName("IsPrivate")]
	[Column("IsPrivate")]
	public virtual bool IsPrivate
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 29 ], false) ; 
		}
		set
		{
			this[ 29 ] = value;
		}
	}
	#endregion

	#region PTCTag
	/// <summary>
	/// Sets PTCTag
	/// </summary>
	[FieldName("PTCTag")]
	[Column("PTCTag")]
	public virtual System.Guid PTCTag
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[ 30 ]); 
		}
		set
		{
			System.Guid emptyGuid = System.Guid.Empty;

			// Unlike the other Guid setters, only Guid.Empty maps to DBNull here; any other value
			// is stored as given.
			if(emptyGuid.Equals(value))
				this[ 30 ] = System.DBNull.Value;
			else
				this[ 30 ] = value;
		}
	}
	#endregion

	#region HasLastExpiredReminder
	/// <summary>
	/// Indicates if last_expired_reminder is valid.
	/// </summary>
	[FieldName("HasLastExpiredReminder")]
	public virtual bool HasLastExpiredReminder
	{
		get
		{
			return !( this[ 31 ] is System.DBNull );
		}
	}
	#endregion

	#region LastExpiredReminder
	/// <summary>
	/// Sets last_expired_reminder
	/// </summary>
	[FieldName("LastExpiredReminder")]
	[Column("LastExpiredReminder")]
	[SearchableField("LastExpiredReminder", SearchableFieldType.DateTime )]
	public virtual System.DateTime LastExpiredReminder
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 31 ] );
		}
		set
		{
			this[ 31 ] = value;
		}
	}
	#endregion

	#region HasDateModified
	/// <summary>
	/// Indicates if date_modified is valid.
	/// </summary>
	[FieldName("HasDateModified")]
	public virtual bool HasDateModified
	{
		get
		{
			return !( this[ 32 ] is System.DBNull );
		}
	}
	#endregion

	#region DateModified
	/// <summary>
	/// Sets date_modified
	/// </summary>
	[FieldName("DateModified")]
	[Column("DateModified")]
	[SearchableField("DateModified", SearchableFieldType.DateTime )]
	public virtual System.DateTime DateModified
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 32 ] );
		}
		set
		{
			this[ 32 ] = value;
		}
	}
	#endregion

	#region CompletionState
	
	public static string ConvertCompletionStateToText(Dalriza.Achieve.DWP.AppointmentCompletionState value)
	{
		return EnumDescription.GetName( value );
	}
	
	public static Dalriza.Achieve.DWP.AppointmentCompletionState ParseCompletionState( string value)
	{
		return (Dalriza.Achieve.DWP.AppointmentCompletionState)EnumDescription.GetValue(typeof(Dalriza.Achieve.DWP.AppointmentCompletionState), value);
	}
	
	/// <summary>
	/// Sets completion_state
	/// </summary>
	/// <remarks>This field does not map directly to the database and cannot be searched on as a result</remarks>
	[FieldName("CompletionState")]
	public virtual Dalriza.Achieve.DWP.AppointmentCompletionState CompletionState
	{
		get
		{
			// A null column reads as state 0.
			return (Dalriza.Achieve.DWP.AppointmentCompletionState)ScheduleRecordBase.ValueOrDefault(this[33], (int)Dalriza.Achieve.DWP.AppointmentCompletionState.Unspecified); 
		}
		set
		{
			this[ 33 ] = (int)value;
		}
	}
	#endregion



	#region CompletionStateAsint
	
	/// <summary>
	/// Sets AppointmentCompletionState
	/// </summary>
	[Column("CompletionState")]
	public virtual int CompletionStateAsint
	{
		get
		{
			return (int) this.CompletionState;
		}
		set
		{
			this.CompletionState = (Dalriza.Achieve.DWP.AppointmentCompletionState)value;
		}
	}
	#endregion

	#region CompletionStateText
	/// <summary>
	/// Maps entity to datafield in base type (non-polymorphically derived).
	/// </summary>
	[FieldName("CompletionStateText")]
	[Label("CompletionStateText")]
	public virtual string CompletionStateText
	{
		get
		{
			Dalriza.Achieve.DWP.AppointmentCompletionState field = this.CompletionState;
			
			return ConvertCompletionStateToText( field );
		}
		set
		{
			CompletionState = ParseCompletionState( value );
		}
	}
	#endregion


	#region ReminderSnooze
	/// <summary>
	/// Sets reminderSnooze
	/// </summary>
	[FieldName("ReminderSnooze")]
	[Column("ReminderSnooze")]
	public virtual int ReminderSnooze
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[ 34 ], 0) ; 
		}
		set
		{
			this[ 34 ] = value;
		}
	}
	#endregion

	#region HasReminderSnoozeDate
	/// <summary>
	/// Indicates if reminder_snooze_date is valid.
	/// </summary>
	[FieldName("HasReminderSnoozeDate")]
	public virtual bool HasReminderSnoozeDate
	{
		get
		{
			return !( this[ 35 ] is System.DBNull );
		}
	}
	#endregion

	#region ReminderSnoozeDate
	/// <summary>
	/// Sets reminder_snooze_date
	/// </summary>
	[FieldName("ReminderSnoozeDate")]
	[Column("ReminderSnoozeDate")]
	public virtual System.DateTime ReminderSnoozeDate
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[ 35 ] );
		}
	}
	#endregion

	#endregion
	#region Access to referenced records

	#region Label
	/// <summary>
	/// Manages the <see cref="DataRecord"/> property, Label.
	/// </summary>
	public virtual ColoredLabelRecord Label
	{
		get
		{
			return GetCachedLabel();
		}
	}
	#region caching mechanism

	private ColoredLabelRecord cachedLabel = null;
	private object cachedLabelId = null;

	protected ColoredLabelRecord GetCachedLabel()
	{
		object recordUid = this.LabelId;
		// The cache is kept only while LabelId still equals the id it was loaded for; a changed id
		// clears it and queries again.
		if (this.cachedLabel != null)
		{
			// The id is a boxed Guid and never null, so this compares Guid values.
			if (recordUid != null && recordUid.Equals(this.cachedLabelId))
			{
				return this.cachedLabel;
			}
			this.cachedLabel = null;
			this.cachedLabelId = recordUid;
		}
		// query for the foreign record
		ProjectDataSet database = Database;
		// With no database the cached value stays null and null is returned; no lookup is
		// attempted.
		if (database != null)
		{
			// An empty LabelId is still passed to the lookup as is.
			this.cachedLabel = database.Labels.FindById(recordUid);
			this.cachedLabelId = recordUid;
		}
		return this.cachedLabel;
	}

	#endregion
	#endregion

	#region MasterProject
	/// <summary>
	/// Manages the <see cref="DataRecord"/> property, MasterProject.
	/// </summary>
	public virtual ProjectEntity MasterProject
	{
		get
		{
			return GetCachedMasterProject();
		}
	}
	#region caching mechanism

	private ProjectEntity cachedProject = null;
	private object cachedProjectId = null;

	protected ProjectEntity GetCachedMasterProject()
	{
		object recordUid = this.ProjectId;
		// Same cache rule as the label: reused only while ProjectId has not changed since it was
		// loaded.
		if (this.cachedProject != null)
		{
			if (recordUid != null && recordUid.Equals(this.cachedProjectId))
			{
				return this.cachedProject;
			}
			this.cachedProject = null;
			this.cachedProjectId = recordUid;
		}
		// query for the foreign record
		ProjectDataSet database = Database;
		if (database != null)
		{
			this.cachedProject = database.Projects.FindById(recordUid);
			this.cachedProjectId = recordUid;
		}
		return this.cachedProject;
	}

	#endregion
	#endregion

	#region AssociatedTask
	/// <summary>
	/// Manages the <see cref="DataRecord"/> property, AssociatedTask.
	/// </summary>
	public virtual TaskRecord AssociatedTask
	{
		get
		{
			return GetCachedAssociatedTask();
		}
	}
	#region caching mechanism

	private TaskRecord cachedTask = null;
	private object cachedTaskId = null;

	protected TaskRecord GetCachedAssociatedTask()
	{
		object recordUid = this.TaskId;
		// Same cache rule, keyed on TaskId.
		if (this.cachedTask != null)
		{
			if (recordUid != null && recordUid.Equals(this.cachedTaskId))
			{
				return this.cachedTask;
			}
			this.cachedTask = null;
			this.cachedTaskId = recordUid;
		}
		// query for the foreign record
		ProjectDataSet database = Database;
		if (database != null)
		{
			this.cachedTask = database.Tasks.FindById(recordUid);
			this.cachedTaskId = recordUid;
		}
		return this.cachedTask;
	}

	#endregion
	#endregion

	#region RecurrenceRecord
	/// <summary>
	/// Manages the <see cref="DataRecord"/> property, RecurrenceRecord.
	/// </summary>
	public virtual RecurrenceOccurrence RecurrenceRecord
	{
		get
		{
			return GetCachedRecurrenceRecord();
		}
	}
	#region caching mechanism

	private RecurrenceOccurrence cachedRecurrence = null;
	private object cachedRecurrenceId = null;

	protected RecurrenceOccurrence GetCachedRecurrenceRecord()
	{
		object recordUid = this.RecurrenceId;
		// Same cache rule, keyed on RecurrenceId.
		if (this.cachedRecurrence != null)
		{
			if (recordUid != null && recordUid.Equals(this.cachedRecurrenceId))
			{
				return this.cachedRecurrence;
			}
			this.cachedRecurrence = null;
			this.cachedRecurrenceId = recordUid;
		}
		// query for the foreign record
		ProjectDataSet database = Database;
		if (database != null)
		{
			this.cachedRecurrence = database.Recurrences.FindById(recordUid);
			this.cachedRecurrenceId = recordUid;
		}
		return this.cachedRecurrence;
	}

	#endregion
	#endregion
	#endregion

	#region Custom Code
	
	public override int RecordType
	{
		get
		{
			// The record type is always 0 for appointments.
			return StaticRecordType;
		}
	}
	
	public static Int32 StaticRecordType
	{
		get
		{
			return 0;
		}
	}

	
	/// <summary>
	/// Gets/Sets the collection that contains the item.
	/// </summary>
	/// <value>The collection that contains the item.</value>
	public virtual AppointmentList Collection
	{
		get
		{
			// Casting through object means this throws if the parent collection is not a
			// AppointmentList.
			return (AppointmentList)(object)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// Gets the corresponding database manager.
	/// </summary>
	/// <value>An instance of the database implementation.</value>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)(object)DatabaseBase;
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return "Appointment";
		}
	}

	public override string RecordDisplayName
	{
		get
		{
			// The display name is empty, so search results fall back on the type name to identify
			// the match.
			return string.Empty;
		}
	}
	#endregion

	public class AppointmentHelper
	{
		public AppointmentHelper()
		{
		}
	}
}
