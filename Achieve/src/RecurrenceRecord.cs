/*
 * Two types share this file. SchedulerView is a calendar source that, once Initialize has given it
 * a document, an appointment list and a time-chart area list, builds three instance managers and
 * sends range queries, new-item requests and refreshes to them; it falls back to the base source
 * while a manager is null, and it adds block-scheduled project tasks to appointment queries.
 * RecurrenceRecord wraps one row of the document's Recurrences table: typed properties read and
 * write its ten columns by index and map DBNull to defaults. Two child collections, each made on
 * first use, select the appointments and deletions whose RecurrenceId matches the record. Copying,
 * searching and property lookup go through the ProjectDataSet tables the record belongs to.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;

using Dalriza.Record;
using Dalriza.Common.Recurrence;

#region SchedulerView

public partial class SchedulerView : CalendarSource
{
	/// <summary>
	/// The appointment and event managers are built over this list, and BeginBatchUpdate and
	/// EndBatchUpdate go to it.
	/// </summary>
	private AppointmentList m_secondaryView;
	/// <summary>
	/// SetActiveTimeChart filters this list to the chosen chart before the area manager refreshes
	/// from it.
	/// </summary>
	private TimeChartAreaRecordList m_sourceCollection;
	private AppointmentInstanceManager m_appointmentManager;
	private EventInstanceFactory m_eventManager;
	private TimeChartCache m_timeChartAreaManager;
	/// <summary>
	/// Id last passed to SetActiveTimeChart; GetTimeChartAreasInRange uses the area manager only
	/// while this is a valid id.
	/// </summary>
	private object m_activeTimeChartId;
	/// <summary>
	/// Only ViewKey reads and writes this; nothing else in the class uses it.
	/// </summary>
	private Guid m_viewKey;

	/// <summary>
	/// A source without a document yet; Initialize gives it one.
	/// </summary>
	public SchedulerView()
		: base(null)
	{}

	public SchedulerView(DocumentModel masterView, AppointmentList secondaryView, TimeChartAreaRecordList sourceCollection)
		: this(masterView, secondaryView, sourceCollection, DateTime.Today)
	{}

	/// <summary>
	/// The base constructor already gets the document and date; Initialize sets the context again
	/// and builds the managers, so a source made with the parameterless constructor can be brought
	/// to the same state later.
	/// </summary>
	public SchedulerView(DocumentModel masterView, AppointmentList secondaryView, TimeChartAreaRecordList sourceCollection, DateTime date)
		: base(masterView, date)
	{
		this.Initialize(masterView, secondaryView, sourceCollection, date);
	}

	#region UpdateData

	/// <summary>
	/// Order matters: the base update runs first, then every manager rebuilds its instances, and
	/// only then is the selection remapped, so UpdateSelected finds the new instances rather than
	/// stale ones.
	/// </summary>
	public override void UpdateData()
	{
		base.UpdateData();

		if (m_appointmentManager != null)
		{
			m_appointmentManager.RefreshInstances();
		}

		if (m_eventManager != null)
		{
			m_eventManager.RefreshInstances();
		}

		this.UpdateSelected();
	}

	#endregion

	#region Initialize

	/// <summary>
	/// Must run before any query uses the managers. The fields are set before the three Create
	/// calls because those calls read m_secondaryView and m_sourceCollection. Calling it again
	/// replaces all three managers.
	/// </summary>
	public virtual void Initialize(DocumentModel masterView, AppointmentList secondaryView, TimeChartAreaRecordList sourceCollection, DateTime date)
	{
		base.SetContext(masterView);
        
		m_secondaryView = secondaryView;
		m_sourceCollection = sourceCollection;
		this.SetZeroDate(date);

		// Each Create method also stores its result in its field, so these assignments write the
		// same object a second time.
		m_appointmentManager = this.CreateAppointmentManager();
		m_eventManager = this.CreateEventManager();
		m_timeChartAreaManager = this.CreateTimeChartAreaManager();
	}

	#endregion

	#region GetAppointmentsInRange

	/// <summary>
	/// Both bounds are cut to midnight. AddProjectBlocks gets end plus one day as an exclusive
	/// bound, so the whole end day gets blocks. Example: a query from Monday 10:00 to Wednesday
	/// 15:00 becomes Monday to Wednesday, and blocks are made for Monday, Tuesday and Wednesday.
	/// </summary>
	public override ArrayList GetAppointmentsInRange(DateTime start, DateTime end)
	{
		start = start.Date;
		end = end.Date;

		if (m_appointmentManager != null)
		{
			ArrayList result = m_appointmentManager.GetAppointmentsInRange(start, end);
			this.AddProjectBlocks(start, end.AddDays(1), result);
			return result;
		}

		// Without an appointment manager no project blocks are added.
		return base.GetAppointmentsInRange(start, end);
	}

	/// <summary>
	/// The blocks the block scheduler placed: each task of a block-scheduled project that has its
	/// target days shows, on each day of the work week (the five days from the calendar options' first
	/// day of the work week) from its target start to its target end, as a block of its project over
	/// the document's working day.
	/// </summary>
	protected virtual void AddProjectBlocks(DateTime start, DateTime end, ArrayList result)
	{
		DocumentModel document = this.GetContext();
		if (document == null)
			return;
		// Only the time of day of the work-day start and end is used; each block runs from that
		// time on its own day.
		TimeSpan dayStart = document.WorkDayStart.TimeOfDay;
		TimeSpan dayEnd = document.WorkDayEnd.TimeOfDay;
		DayOfWeek firstDay = document.CalendarViewSettings.FirstDayOfWeek;
		// SelectBase gets no criteria; each project returned is then checked with IsScheduled.
		foreach (ProjectEntity project in document.GetDatabase().Projects.SelectBase(null))
		{
			if (!project.IsScheduled)
				continue;
			foreach (TaskRecord task in project.Tasks.CopyRecords())
			{
				if (!task.HasTargetStartDate || !task.HasTargetEndDate)
					continue;
				// The walk stops at the task's target end day or at the exclusive end bound,
				// whichever comes first. Days before start are skipped inside the loop, so a task
				// that began long before the window still steps through its earlier days.
				for (DateTime day = task.TargetStartDate.Date; day <= task.TargetEndDate.Date && day < end; day = day.AddDays(1))
				{
					// The expression is the day's offset from firstDay in the week, 0 to 6, and
					// the +7 keeps the left side of % non-negative. Offsets 5 and 6 are skipped.
					// Example with firstDay Monday (1): Saturday (6) gives 5 and Sunday (0) gives
					// 6, both skipped; Friday (5) gives 4 and is kept.
					if (day < start || ((int)day.DayOfWeek - (int)firstDay + 7) % 7 >= 5)
						continue;
					// The key holds the task id, an empty Guid and the day, so each day of a task
					// gets its own block.
					ProjectTaskChartArea block = new ProjectTaskChartArea(new Dalriza.WeekView.CompositeKey(task.TaskId, Guid.Empty, day), task, project);
					// The start is set before the end, and Update runs after both are set, before
					// the block joins the result.
					block.SetStartDateTime(day + dayStart, false);
					block.SetEndDateTime(day + dayEnd, true);
					block.Update();
					result.Add(block);
				}
			}
		}
	}

	#endregion

	#region GetEventsInRange

	/// <summary>
	/// Bounds are cut to midnight as for appointments, but no project blocks are added to events.
	/// </summary>
	public override ArrayList GetEventsInRange(DateTime start, DateTime end)
	{
		start = start.Date;
		end = end.Date;

		if (m_eventManager != null)
		{
			return m_eventManager.GetEventsInRange(start, end);
		}

		return base.GetEventsInRange(start, end);
	}

	#endregion

	#region CreateNewAppointment

	/// <summary>
	/// A new appointment or all-day event dragged out or dropped in the view is a new record of the
	/// appointment table, made by the manager that holds its instances.
	/// </summary>
	public override IAppointment CreateNewAppointment(DateTime start, DateTime end)
	{
		// Uses the manager that also holds the appointment instances, so the new appointment comes
		// from the same source as the appointments in the view.
		if (m_appointmentManager != null)
		{
			return m_appointmentManager.CreateNewAppointment(start, end);
		}

		return base.CreateNewAppointment(start, end);
	}

	public override ICalendarEvent CreateNewEvent(DateTime start, DateTime end)
	{
		if (m_eventManager != null)
		{
			return m_eventManager.CreateNewEvent(start, end);
		}

		return base.CreateNewEvent(start, end);
	}

	#endregion

	#region GetTimeChartAreasInRange

	/// <summary>
	/// Areas come from the manager only after SetActiveTimeChart has stored a valid chart id;
	/// otherwise the base source answers.
	/// </summary>
	public override ArrayList GetTimeChartAreasInRange(DateTime start, DateTime end)
	{
		start = start.Date;
		end = end.Date;

		if (DataRecord.IsValidId(m_activeTimeChartId) && m_timeChartAreaManager != null)
		{
			return m_timeChartAreaManager.GetTimeChartAreasInRange(start, end);
		}

		return base.GetTimeChartAreasInRange(start, end);
	}

	#endregion

	#region SetActiveTimeChart

	public override void SetActiveTimeChart(object timeChartId)
	{
		if (m_timeChartAreaManager != null)
		{
			// Passing the current id again does nothing, so the list is not filtered again. An
			// invalid id is still stored, which sends GetTimeChartAreasInRange to the base source,
			// but the list filter and the manager's instances stay as they were. Without an area
			// manager the id is not stored at all.
			if (m_activeTimeChartId == null || !m_activeTimeChartId.Equals(timeChartId))
			{
				m_activeTimeChartId = timeChartId;

				if (DataRecord.IsValidId(timeChartId))
				{
					// The list is filtered first so the refresh rebuilds instances from the chosen
					// chart's areas only.
					m_sourceCollection.FilterOnTimeChartId(timeChartId);
					m_timeChartAreaManager.RefreshInstances();
				}
			}
		}
	}

	#endregion

	#region BeginBatchUpdate

	/// <summary>
	/// Needs the list from Initialize; the field is null before that and after Dispose. Pair each
	/// call with EndBatchUpdate.
	/// </summary>
	public void BeginBatchUpdate()
	{
		m_secondaryView.BeginUpdate();
	}
	#endregion

	#region EndBatchUpdate

	public void EndBatchUpdate()
	{
		m_secondaryView.EndUpdate();
	}

	#endregion

	#region Dispose

	/// <summary>
	/// With the references dropped, every override that checks a manager for null answers from the
	/// base source from then on.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			m_secondaryView = null;
			m_sourceCollection = null;
			m_appointmentManager = null;
			m_eventManager = null;
			m_timeChartAreaManager = null;
		}

		base.Dispose(disposing);
	}

	#endregion

	#region CreateAppointmentManager

	/// <summary>
	/// A derived view can supply its own manager here; the base version also stores it in the
	/// field.
	/// </summary>
	protected virtual AppointmentInstanceManager CreateAppointmentManager()
	{
		m_appointmentManager = new AppointmentInstanceManager(m_secondaryView);

		return m_appointmentManager;
	}
	#endregion

	#region CreateEventManager

	protected virtual EventInstanceFactory CreateEventManager()
	{
		m_eventManager = new EventInstanceFactory(m_secondaryView);

		return m_eventManager;
	}

	#endregion

	#region CreateTimeChartAreaManager

	protected virtual TimeChartCache CreateTimeChartAreaManager()
	{
		m_timeChartAreaManager = new TimeChartCache(m_sourceCollection);

		return m_timeChartAreaManager;
	}

	#endregion

	#region UpdateSelected

	/// <summary>
	/// Rebuilds both selections from the refreshed managers. Appointment items are looked up again
	/// by record and appointment id and replaced by the current instance. Items whose record is no
	/// longer valid, or that have no current instance, are dropped. Items that are not appointment
	/// items, such as project blocks, are kept unchanged.
	/// </summary>
	protected override void UpdateSelected()
	{
		if (m_appointmentManager != null)
		{
			// The new items are gathered first; the selection is cleared and refilled only after
			// the loop over it has ended.
			ArrayList newSelected = new ArrayList();

			foreach (ScheduleWeekViewItem selected in selectedAppointments)
			{
				// A project block stays selected as it is.
				AppointmentWeekViewItem k = selected as AppointmentWeekViewItem;
				if (k == null)
					newSelected.Add(selected);
				else if (k.DetailSyncEnabled.IsValid)
				{
					// The found instance is updated before it joins the selection.
					ScheduleWeekViewItem it = m_appointmentManager.GetAppointmentInstance(k.DetailSyncEnabled, k.GetAppointmentId());

					if (it != null)
					{
						it.Update();
						newSelected.Add(it);
					}
				}
			}

			selectedAppointments.Clear();

			foreach (ScheduleWeekViewItem r in newSelected)
			{
				selectedAppointments.Add(r);
			}
		}

		if (m_eventManager != null)
		{
			ArrayList newSelected = new ArrayList();

			// Unlike the appointment loop, every selected item here is treated as an event
			// instance; it is dropped when its appointment is no longer valid or has no current
			// instance.
			foreach (CalendarEventInstance k in selectedEvents)
			{
				if (k.GetAppointment().IsValid)
				{
					EventInstance it = m_eventManager.GetCalendarEventInstance(k.GetAppointment(), k.GetEventId());

					if (it != null)
					{
						it.Update();
						newSelected.Add(it);
					}
				}
			}

			selectedEvents.Clear();

			foreach (EventInstance e in newSelected)
			{
				selectedEvents.Add(e);
			}
		}
	}

	#endregion

	#region ActiveTimeChartId

	public override object ActiveTimeChartId
	{
		get
		{
			return m_activeTimeChartId;
		}
	}

	#endregion

	#region ViewKey

	public Guid ViewKey
	{
		get
		{
			return m_viewKey;
		}

		set
		{
			m_viewKey = value;
		}
	}
	#endregion
}

#endregion

#region RecurrenceRecord

public class RecurrenceRecord : ScheduleRecordBase
{
	/// <summary>
	/// Positions of the columns in the row; the properties below read and write this[index] with
	/// these values, so they must follow the table's column order.
	/// </summary>
	private const int RecurrenceIdColumn = 0;
	private const int RecurrencePatternColumn = 1;
	private const int PeriodColumn = 2;
	private const int Data1Column = 3;
	private const int Data2Column = 4;
	private const int RangeStartColumn = 5;
	private const int RangeTypeColumn = 6;
	private const int RangePeriodColumn = 7;
	private const int RangeEndColumn = 8;
	private const int DateModifiedColumn = 9;

	public RecurrenceRecord(ProjectDataSet database)
	{
		// The table fills the new record first, and a fresh Guid is made only if that left
		// RecurrenceId empty. Each constructor ends this way, so a constructed record always has a
		// valid id.
		database.Recurrences.InitializeRecord(this);

		if (!DataRecord.IsValidId(this.RecurrenceId))
			this.RecurrenceId = Guid.NewGuid();
	}

	/// <summary>
	/// The row is copied through the table of baseRecord's database; a record with no database
	/// gives ArgumentException and no copy is made.
	/// </summary>
	public RecurrenceRecord(RecurrenceRecord baseRecord)
	{
		ProjectDataSet db = baseRecord.Database;
		if (db != null)
		{
			db.Recurrences.CopyRecord(baseRecord, this);

			if (!DataRecord.IsValidId(this.RecurrenceId))
				this.RecurrenceId = Guid.NewGuid();
		}
		else
			throw new ArgumentException("The database property needs to be set on the recurrence being copied before CopyDeep is called.");
	}

	public RecurrenceRecord(DataRowView dataView, DataViewRecordList columns) : base(dataView, columns) 
	{
		if (!DataRecord.IsValidId(this.RecurrenceId))
			this.RecurrenceId = Guid.NewGuid();
	}

	public RecurrenceRecord(DataRow record) : base(record) 
	{
		if (!DataRecord.IsValidId(this.RecurrenceId))
			this.RecurrenceId = Guid.NewGuid();
	}

	#region CopyShallow

	public override DataRecord CopyShallow()
	{
		// The cast requires this record to be a RecurrenceOccurrence; for any other type it throws
		// InvalidCastException.
		RecurrenceOccurrence result = new RecurrenceOccurrence((RecurrenceOccurrence)this);

		return result;
	}

	#endregion

	#region CopyDeep

	public override DataRecord CopyDeep(Hashtable idMapping)
	{
		// A null map is replaced, so CopyRelatedRecord always receives a map.
		if (idMapping == null)
			idMapping = new Hashtable();

		// The row is copied first; then the deletions of this recurrence are copied and pointed at
		// the copy.
		DataRecord result = this.CopyShallow();
		this.RecurrenceRecordCopyDeep((RecurrenceOccurrence)result, idMapping);

		return result;
	}

	#endregion

	#region PerformSearch

	public override void PerformSearch(SearchContext search, ArrayList displayFieldOrder,
		string displayField, string recordType, string containerForm, object key, object baseTable, object searchableFieldOwner)
	{
		// The recordType passed in is always replaced by this record's type name. A null
		// displayField becomes RecordDisplayName, which is empty here, and a null key or baseTable
		// becomes this record.
		if (displayField == null)
			displayField = this.RecordDisplayName;
		
		recordType = this.RecordTypeDisplayName;

		if (baseTable == null)
			baseTable = this;

		if (key == null)
			key = this;

		base.PerformSearch(search, displayFieldOrder, displayField, recordType,
			containerForm, key, baseTable, searchableFieldOwner);
	}

	#endregion

	#region LoadById

	public static RecurrenceOccurrence LoadById(ProjectDataSet database, Guid recordId)
	{
		return database.Recurrences.FindById(recordId);
	}

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.Recurrences.SelectBase(selectCriteria);
	}

	#endregion		

	#region ResolveProperty

	public override PropertyInfo GetProperty(string propertyName)
	{
		// Needs Database to be set; the lookup goes through its Recurrences table.
		return this.Database.Recurrences.GetPropertyInfo(propertyName);
	}

	#endregion

	#region ResolveProperties

	public override PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return this.Database.Recurrences.GetPropertyInfos(propertyNames);
	}

	#endregion

	#region ReadNullableValue

	/// <summary>
	/// DBNull in the RecurrenceId column comes back as null, so callers never see DBNull.
	/// </summary>
	public static object ReadNullableValue(System.Data.DataRow dataRow)
	{
		object result = dataRow["RecurrenceId"];

		if (result is System.DBNull)
		{
			return null;
		}

		return result;
	}

	/// <summary>
	/// Same as ReadNullableValue, but it reads the given row version.
	/// </summary>
	public static object ReadNullableVersionedValue(System.Data.DataRow dataRow, DataRowVersion version)
	{
		object result = dataRow["RecurrenceId", version];

		if (result is System.DBNull)
		{
			return null;
		}

		return result;
	}

	#endregion

	#region OverrideGetIDFieldNames

	/// <summary>
	/// RecurrenceId is the only key column.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[]{"RecurrenceId"});
	}

	#endregion

	#region PerformMergeConsistencyCheck

	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();
	}

	#endregion

	#region RecurrenceRecordCopyDeep

	/// <summary>
	/// Deletions are selected from the Deletions table by this record's RecordId, not through
	/// RecurrenceDeletions. Each copy that CopyRelatedRecord returns is pointed at the new
	/// recurrence's id, and a null return is skipped. Nothing is copied when the record has no
	/// database.
	/// </summary>
	private void RecurrenceRecordCopyDeep(RecurrenceOccurrence copyRecord, Hashtable idMapping)
	{
		ProjectDataSet db = this.Database;

		if (db != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter("RecurrenceId", RecordFilterOperator.Equal, this.RecordId);
			foreach (DeletionRecord recurrenceDeletion in db.Deletions.SelectBase(selectCriteria))
			{
				DeletionRecord recurrenceDeletionCopy = (DeletionRecord)base.CopyRelatedRecord(recurrenceDeletion, "RecurrenceId", idMapping);

				if (recurrenceDeletionCopy != null)
					recurrenceDeletionCopy.RecurrenceId = copyRecord.RecurrenceId;
			}
		}
	}

	#endregion

	#region DeepSearchHelper

	protected override void DeepSearchHelper(SearchContext search, string containerForm, object key, object searchableFieldOwner)
	{
		ProjectDataSet db = this.Database;
		if (db != null)
		{
			// The search covers only this record's row, and runs only while the search is still
			// going and the Recurrences table is not a top searchable table.
			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.Recurrences))
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);

				selectCriteria.AddRecordIdFilter("RecurrenceId", RecordFilterOperator.Equal, this.RecordId);

				db.Recurrences.Search(selectCriteria, search, containerForm, this, key, searchableFieldOwner);
			}
		}
	}

	#endregion

	#region InitializeDatabaseTable

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = this.DataSet;
		if (dataSet != null)
		{
			// The owning ProjectDataSet is found through the DataSet's "Database" extended
			// property; nothing is set when the record has no DataSet or the property is missing.
			ProjectDataSet db = (ProjectDataSet)dataSet.ExtendedProperties["Database"];
			if (db != null)
			{
				this.SetDatabaseTable(db.Recurrences);
			}
		}
	}

	#endregion

	#region RecordId

	[Label("RecordId")]
	public override Object RecordId
	{
		get
		{
			return this.RecurrenceId;
		}
		set
		{
			// The value is cast to Guid, so a value of any other type throws InvalidCastException.
			this.RecurrenceId = (Guid)value;
		}
	}
	#endregion

	#region RecurrenceId

	[FieldNameAttribute("RecurrenceId"), ColumnAttribute("RecurrenceId")]
	public virtual Guid RecurrenceId
	{
		get
		{
			// DBNull reads as Guid.Empty, and the setter writes DBNull for any id IsValidId
			// rejects, so an invalid id and an empty column mean the same thing.
			object value = this[RecurrenceIdColumn];

			if (value is System.DBNull)
				return Guid.Empty;

			return (Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[RecurrenceIdColumn] = value;
			else
				this[RecurrenceIdColumn] = System.DBNull.Value;
		}
	}

	#endregion

	#region RecurrencePattern

	[FieldNameAttribute("RecurrencePattern")]
	public virtual RecurrencePattern RecurrencePattern
	{
		get
		{
			// ValueOrDefault is given Weekly as the fallback for this column.
			return (RecurrencePattern)ScheduleRecordBase.ValueOrDefault(this[RecurrencePatternColumn], (int)RecurrencePattern.Weekly);
		}

		set
		{
			this[RecurrencePatternColumn] = (int)value;
		}
	}
	
	/// <summary>
	/// The ColumnAttribute is on this int form. RecurrencePattern and RecurrencePatternText read
	/// and write the same column, as an enum and as display text.
	/// </summary>
	[ColumnAttribute("RecurrencePattern")]
	public virtual int RecurrencePatternAsint
	{
		get
		{
			return (int)this.RecurrencePattern;
		}
		set
		{
			this.RecurrencePattern = (RecurrencePattern)value;
		}
	}

	/// <summary>
	/// EnumDescription converts in both directions; RecurrencePatternText uses these two methods.
	/// </summary>
	public static string FormatRecurrencePattern(RecurrencePattern value)
	{
		return EnumDescription.GetName(value);
	}

	public static RecurrencePattern ParseRecurrencePattern(string displayText)
	{
		return (RecurrencePattern)EnumDescription.GetValue(typeof(RecurrencePattern), displayText);
	}

	[Label("RecurrencePatternText"), FieldNameAttribute("RecurrencePatternText")]
	public virtual string RecurrencePatternText
	{
		get
		{
			return FormatRecurrencePattern(this.RecurrencePattern);
		}
		set
		{
			this.RecurrencePattern = ParseRecurrencePattern(value);
		}
	}
	#endregion

	#region Period

	[ColumnAttribute("Period"), FieldNameAttribute("Period")]
	public virtual int Period
	{
		get
		{
			// Period, Data1, Data2 and RangePeriod all fall back to 0.
			return ScheduleRecordBase.ValueOrDefault(this[PeriodColumn], 0);
		}
		set
		{
			this[PeriodColumn] = value;
		}
	}

	#endregion

	#region Data1

	[ColumnAttribute("Data1"), FieldNameAttribute("Data1")]
	public virtual int Data1
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[Data1Column], 0);
		}
		set
		{
			this[Data1Column] = value;
		}
	}

	#endregion

	#region Data2

	[FieldNameAttribute("Data2"), ColumnAttribute("Data2")]
	public virtual int Data2
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[Data2Column], 0);
		}
		set
		{
			this[Data2Column] = value;
		}
	}

	#endregion

	#region HasRangeStart

	[FieldNameAttribute("HasRangeStart")]
	public virtual bool HasRangeStart
	{
		get
		{
			// The RangeStart setter writes DBNull for any date that HasDate rejects, so this turns
			// false after such a write.
			return (!(this[RangeStartColumn] is System.DBNull));
		}
	}
	#endregion

	#region RangeStart

	/// <summary>
	/// HasRangeStart tells an unset start apart from the value ScheduleRecordBase.ToDateTime returns for
	/// DBNull.
	/// </summary>
	[ColumnAttribute("RangeStart"), FieldNameAttribute("RangeStart"), SearchableField("RangeStart", SearchableFieldType.DateTime)]
	public virtual DateTime RangeStart
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[RangeStartColumn]);
		}
		set
		{
			// Dates that HasDate rejects are stored as DBNull, so setting one clears the range
			// start.
			this[RangeStartColumn] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}
	#endregion

	#region RangeType

	[FieldNameAttribute("RangeType")]
	public virtual RecurrenceRange RangeType
	{
		get
		{
			// The fallback is NoEnd, so a row without a range type reads as a series with no end.
			return (RecurrenceRange)ScheduleRecordBase.ValueOrDefault(this[RangeTypeColumn], (int)RecurrenceRange.NoEnd);
		}
		set
		{
			this[RangeTypeColumn] = (int)value;
		}
	}

	[ColumnAttribute("RangeType")]
	public virtual int RangeTypeAsint
	{
		get
		{
			return (int)this.RangeType;
		}
		set
		{
			this.RangeType = (RecurrenceRange)value;
		}
	}

	public static string FormatRecurrenceRange(RecurrenceRange value)
	{
		return EnumDescription.GetName(value);
	}

	public static RecurrenceRange ParseRecurrenceRange(string displayText)
	{
		return (RecurrenceRange)EnumDescription.GetValue(typeof(RecurrenceRange), displayText);
	}

	[FieldNameAttribute("RangeTypeText"), Label("RangeTypeText")]
	public virtual string RangeTypeText
	{
		get
		{
			return FormatRecurrenceRange(this.RangeType);
		}
		set
		{
			this.RangeType = ParseRecurrenceRange(value);
		}
	}
	#endregion

	#region RangePeriod

	[ColumnAttribute("RangePeriod"), FieldNameAttribute("RangePeriod")]
	public virtual int RangePeriod
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[RangePeriodColumn], 0);
		}
		set
		{
			this[RangePeriodColumn] = value;
		}
	}

	#endregion

	#region HasRangeEnd

	[FieldNameAttribute("HasRangeEnd")]
	public virtual bool HasRangeEnd
	{
		get
		{
			return (!(this[RangeEndColumn] is System.DBNull));
		}
	}
	#endregion

	#region RangeEnd

	/// <summary>
	/// Check HasRangeEnd before trusting this value.
	/// </summary>
	[FieldNameAttribute("RangeEnd"), ColumnAttribute("RangeEnd"), SearchableField("RangeEnd", SearchableFieldType.DateTime)]
	public virtual DateTime RangeEnd
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[RangeEndColumn]);
		}
		set
		{
			// Works like RangeStart: a date that HasDate rejects is stored as DBNull, and
			// HasRangeEnd turns false.
			this[RangeEndColumn] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}

	#endregion

	#region HasDateModified

	[FieldNameAttribute("HasDateModified")]
	public virtual bool HasDateModified
	{
		get
		{
			return (!(this[DateModifiedColumn] is System.DBNull));
		}
	}
	#endregion

	#region DateModified

	[SearchableField("DateModified", SearchableFieldType.DateTime), FieldNameAttribute("DateModified"), ColumnAttribute("DateModified")]
	public virtual DateTime DateModified
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[DateModifiedColumn]);
		}
		set
		{
			// Written as given, with no HasDate check like the range dates have;
			// RecurrenceOccurrence.OnRecordChanged sets it to DateTime.Now on each change.
			this[DateModifiedColumn] = value;
		}
	}
	#endregion

	#region Appointments

	private RecurrenceAppointmentList m_appointments;
	public virtual RecurrenceAppointmentList Appointments
	{
		get
		{
			// Made on first read and kept. The list keeps the Database the record had at that
			// moment, so the record should belong to its database before this is first read.
			if (m_appointments == null)
			{
				m_appointments = this.CreateAppointmentsCollection();
			}

			return m_appointments;

		}
	}

	protected virtual RecurrenceAppointmentList CreateAppointmentsCollection()
	{
		return new RecurrenceAppointmentList(this);
	}
	#endregion

	#region RecurrenceDeletions

	private RecurrenceDeletionList m_recurrenceDeletions;
	public virtual RecurrenceDeletionList RecurrenceDeletions
	{
		get
		{
			if (m_recurrenceDeletions == null)
			{
				m_recurrenceDeletions = this.CreateRecurrenceDeletionsCollection();
			}

			return m_recurrenceDeletions;

		}
	}

	protected virtual RecurrenceDeletionList CreateRecurrenceDeletionsCollection()
	{
		return new RecurrenceDeletionList(this);
	}

	#endregion

	#region RecordType

	public override int RecordType
	{
		get
		{
			// The same constant as StaticRecordType; the two must stay equal.
			return 1;
		}
	}

	#endregion

	#region DetailSyncEnabled

	public static int StaticRecordType
	{
		get
		{
			return 1;
		}
	}

	#endregion

	#region Collection

	public virtual RecurrenceList Collection
	{
		get
		{
			// The cast fails if the parent collection is of another type.
			return (RecurrenceList)this.ParentCollection;
		}
		set
		{
			this.ParentCollection = value;
		}
	}
	#endregion

	#region Database

	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)this.DatabaseBase;
		}
	}
	#endregion

	#region RecordTypeDisplayName

	public override string RecordTypeDisplayName
	{
		get
		{
			// This decoded text is the type name that PerformSearch reports for every recurrence.
			return StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒻᓎᓌᓘᓛᓍ");
		}
	}

	#endregion

	#region RecordDisplayName

	public override string RecordDisplayName
	{
		get
		{
			// Empty, so PerformSearch's default display field is an empty string.
			return string.Empty;
		}
	}

	#endregion

	#region AssignRule

	/// <summary>
	/// Stores the rule a recurrence dialog edited: pattern, interval, the two pattern values and the
	/// range (RecurrenceOccurrence.CreateWorkingMaster reads them back into a rule). For the old
	/// yearly floating pattern the interval field holds the month.
	/// </summary>
	public virtual void AssignRule(RecurrenceRule rule)
	{
		this.RecurrencePattern = rule.Pattern;
		// Example: a YearlyFloatingOld rule with YearlyFloatingMonth 3 stores 3 in Period,
		// whatever its Interval is; any other pattern stores its Interval.
		this.Period = rule.Pattern == RecurrencePattern.YearlyFloatingOld ? rule.YearlyFloatingMonth : rule.Interval;
		this.Data1 = rule.DayMask;
		this.Data2 = rule.SecondaryValue;
		this.RangeStart = rule.StartDate;
		this.RangeType = rule.Range;
		this.RangePeriod = rule.Occurrences;
		// An end date is kept only for AfterDate; every other range type passes
		// DataRecord.MinDateTime instead of the rule's end date.
		this.RangeEnd = rule.Range == RecurrenceRange.AfterDate ? rule.EndDate : DataRecord.MinDateTime;
	}

	#endregion

	#region RecurrenceStub

	public class RecurrenceStub
	{
		public RecurrenceStub()
		{
		}
	}

	#endregion

	#region RecurrenceAppointmentList

	/// <summary>
	/// Appointments whose RecurrenceId equals the parent's id, read from the Appointments table.
	/// </summary>
	public class RecurrenceAppointmentList : RecordCollection
	{
		private ProjectDataSet m_database;
		private RecurrenceRecord m_recordParentObject;

		public RecurrenceAppointmentList(RecurrenceRecord recordParentObject)
		{
			// Keeps the parent's Database as it is when the list is made.
			this.m_database = recordParentObject.Database;
			this.m_recordParentObject = recordParentObject;
		}
		#region GetSelectCriteria

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter("RecurrenceId", RecordFilterOperator.Equal, m_recordParentObject.RecordId);

			return selectCriteria;
		}

		#endregion

		#region GetTable

		public override IRecordTable GetTable()
		{
			return this.m_database.Appointments;
		}
		#endregion

		#region AssociateRecord

		protected override void AssociateRecord(DataRecord record)
		{
			AppointmentRecord recurrenceAppointment = (AppointmentRecord)record;

			// Set the value for the foreign key on the record
			// being added to this collection
			recurrenceAppointment.RecurrenceId = this.m_recordParentObject.RecurrenceId;

			// The foreign key is set first; then the cache is cleared, so the next read selects
			// the records again and includes this one.
			this.InvalidateCache();
		}
		#endregion
	}
	#endregion

	#region RecurrenceDeletionList

	/// <summary>
	/// Deletions whose RecurrenceId equals the parent's id, read from the Deletions table; they
	/// work the same way as RecurrenceAppointmentList.
	/// </summary>
	public class RecurrenceDeletionList : RecordCollection
	{
		private ProjectDataSet m_database;
		private RecurrenceRecord m_recordParentObject;

		public RecurrenceDeletionList(RecurrenceRecord recordParentObject)
		{
			this.m_database = recordParentObject.Database;
			this.m_recordParentObject = recordParentObject;
		}
		#region GetSelectCriteria

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter("RecurrenceId", RecordFilterOperator.Equal, m_recordParentObject.RecordId);

			return selectCriteria;
		}

		#endregion

		#region GetTable

		public override IRecordTable GetTable()
		{
			return this.m_database.Deletions;
		}
		#endregion

		#region AssociateRecord

		protected override void AssociateRecord(DataRecord record)
		{
			DeletionRecord recurrenceDeletion = (DeletionRecord)record;

			// Set the value for the foreign key on the record
			// being added to this collection
			recurrenceDeletion.RecurrenceId = this.m_recordParentObject.RecurrenceId;

			this.InvalidateCache();
		}
		#endregion
	}

	#endregion
}

#endregion
