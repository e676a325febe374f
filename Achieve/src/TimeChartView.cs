using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using Dalriza.Achieve.Model;

/// <summary>
/// Defines the base model for displaying a timechart.
/// </summary>
public partial class TimeChartView : CandidateWishList, IDisposable
{
	private EventHandler m_commandActionAdded;
	private EventHandler m_updated;
	private bool m_needsRefresh;
	protected DocumentModel Document;
	protected ProjectDataSet Database;
	protected TimeChartCache AreaManager;
	protected TimeChartAreaRecordList TimeChartAreaRecords;
	private TaskSchedulePage m_activeItem;
	private int m_firstRecordIndex;
	private DateTime m_dateInfo;
	private ArrayList m_selection;
	private ArrayList m_auxiliaryItems;
	private Stack m_stateStack;
	private int m_lastRecordIndex;
	private Guid m_resultAreaId;

	/// <summary>
	/// Sets the database used by this model, creates the time chart area manager and filters on the given time chart.
	/// </summary>
	/// <param name="database">The database to use.</param>
	/// <param name="timeChartId">The id of the time chart to filter on.</param>
	public virtual void SetDatabase(ProjectDataSet database, object timeChartId)
	{
		Database = database;
		// Database must be assigned first, because creating the manager builds the record
		// collection from it.
		AreaManager = CreateTimeChartAreaManager();
		// Runs after the manager exists so that the new filter refreshes the new manager's
		// instances.
		SetTimeChartId(timeChartId);
	}

	/// <summary>
	/// Sets the current time chart id for this model.  All result areas for shown items will share this id too.
	/// </summary>
	/// <param name="timeChartId">The id of the time chart to filter on.</param>
	public virtual void SetTimeChartId(object timeChartId)
	{
		// With no record collection, the time chart id is ignored.
		if(TimeChartAreaRecords != null)
		{
			TimeChartAreaRecords.FilterOnTimeChartId(timeChartId);
			if(AreaManager != null)
				AreaManager.RefreshInstances(); 
		}
	}

	/// <summary>
	/// Releases any unmanaged resources that may be have been allocated with this instance.
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);
		// The finalizer's Dispose(false) is not needed once Dispose(true) has run.
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Destructor, just ensures that Dispose is called
	/// </summary>
	~TimeChartView() 
	{
		Dispose ( false );
	}

	/// <summary>
	/// Accesses the document of the timechart as a panel.
	/// </summary>
	public DocumentModel DocumentPanel
	{
		get { return Document; }
	}

	/// <summary>
	/// Retrieves a collection of EventWrappers for the given items.
	/// </summary>
	/// <param name="items">The items to look up.</param>
	/// <returns>ArrayList of EventWrappers.</returns>
	public virtual ArrayList GetEventsInRange(ArrayList items)
	{
		return EmptyList;
	}

	/// <summary>
	/// Retrieves a list of all timechartAreas for the given items.
	/// </summary>
	/// <param name="items">The items to look up.</param>
	/// <returns>A list of time chart areas.</returns>
	public virtual ArrayList GetTimeChartAreasInRange(ArrayList items)
	{
		return EmptyList;
	}

	/// <summary>
	/// Retrieves the drawing brush to use for rendering a particular record within this time chart.
	/// </summary>
	/// <param name="area">The record that a brush is needed for.</param>
	/// <returns>A new Brush instance which may be used for painting.</returns>
	public virtual Brush GetTimeChartAreaBrush(ITimeChartAppointment area)
	{
		// A clone is returned so the caller owns the brush and can dispose it without touching the
		// shared stock brush.
		return (Brush)Brushes.Transparent.Clone();
	}

	/// <summary>
	/// Retreives date in a timechart given an index.
	/// </summary>
	/// <param name="index">The index of the Date that is desired.</param>
	/// <returns>The DateTime found in the collection at the specified index.</returns>
	public virtual DateTime GetDateInfo(int index)
	{
		// Indices are whole-day offsets from m_dateInfo and are not limited to the visible range.
		// Negative indices give earlier dates.
		return m_dateInfo.AddDays(index);
	}

	/// <summary>
	/// Retrieves the index in the date collection for a given date, limited to the visible range. The index is the same as that specified in GetDateInfo (invert.)
	/// </summary>
	/// <param name="date">The date for which an index is desired.</param>
	/// <returns>The index of the date, limited to the first and last record index.</returns>
	public virtual int GetRecordIndexForDate(DateTime date)
	{
		// The time of day is dropped from date, and TimeSpan.Days truncates toward zero. A date
		// three days after m_dateInfo, at any hour, gives 3.
		TimeSpan ts = (date.Date - m_dateInfo);
		// Min is applied last, so LastRecordIndex wins if FirstRecordIndex is greater than it.
		return Math.Min(Math.Max(ts.Days, FirstRecordIndex), LastRecordIndex);
	}

	/// <summary>
	/// Gets a list of increasing indices from a starting index depending on parameters.
	/// </summary>
	/// <param name="index">First index in the generated list.</param>
	/// <param name="count">Length of the list to be generated. Includes the first index.</param>
	/// <param name="forward">Indicates forward (increasing indices) or backward (decreasing).</param>
	/// <returns>A list of indices.</returns>
	public virtual ArrayList GetRecordIndexInfo(int index, int count, bool forward)
	{
		ArrayList info = new ArrayList();
		// The starting index is added as given. It is neither checked against IsSkipRecord nor
		// clamped to the visible range.
		info.Add(index);
		int j = index;
		for (int i = 1; i < count; i++)
		{
			// Each further entry is the next non-skipped index. Once LastRecordIndex is reached it
			// repeats, so index 3 and count 3 with LastRecordIndex 4 gives 3, 4, 4. A count of one
			// or less yields only the starting index.
			j = GetNextNonSkipRecord(j, forward, 1);
			info.Add(j);
		}
		return info;
	}

	/// <summary>
	/// Determines whether a given index should be ignored. Indices may be skipped to produce Workday Only or Calendar Day timelines.
	/// </summary>
	/// <param name="index">Proposed index to skip.</param>
	/// <param name="forward">Whether motion will be forwards (increasing) or backwards (decreasing) indices.</param>
	/// <returns>If the index should be skipped.</returns>
	public virtual bool IsSkipRecord(int index, bool forward)
	{
		return false;
	}

	/// <summary>
	/// Retrieves the index of the next visible index.
	/// </summary>
	/// <param name="index">A current index.</param>
	/// <param name="forward">Whetehr motion will be forwards (increasing) or backwards (decreasing) indices.</param>
	/// <param name="amount">A number to indicate how many indices should be proceeded or regressed through. Will be duplicitious for monotonic views.</param>
	/// <returns></returns>
	public virtual int GetNextNonSkipRecord(int index, bool forward, int amount)
	{
		// Always steps to higher indices, whatever the value of forward. Each step moves one
		// index, then walks past any index IsSkipRecord rejects. For example, index 4 and amount 2
		// with index 6 skipped gives 5, then 7.
		while (amount > 0)
		{
			index++; amount--;
			for (; IsSkipRecord(index, forward); index++) ;
		}
		// Only the upper bound is applied, and only after all steps. An amount of zero or less
		// returns the index unchanged unless it exceeds LastRecordIndex.
		return Math.Min(LastRecordIndex, index);
	}

	/// <summary>
	/// Retrieves the index of the next visible index preceding the parameter.
	/// </summary>
	/// <param name="index">A current index.</param>
	/// <param name="forward">Whetehr motion will be forwards (increasing) or backwards (decreasing) indices.</param>
	/// <param name="amount">A number to indicate how many indices should be proceeded or regressed through. Will be duplicitious for monotonic views.</param>
	/// <returns></returns>
	public virtual int GetPreviousNonSkipRecord(int index, bool forward, int amount)
	{
		while (amount > 0)
		{
			// Mirror of GetNextNonSkipRecord: always steps to lower indices and passes over
			// skipped ones.
			index--; amount--;
			for (; IsSkipRecord(index, forward); index--) ;
		}
		// Only the lower bound is applied, and only after all steps.
		return Math.Max(FirstRecordIndex, index);
	}

	/// <summary>
	/// Retrieves a read-only list of all selected appointments.
	/// </summary>
	/// <returns></returns>
	public virtual ArrayList GetSelectedAppointments()
	{
		return ArrayList.ReadOnly(m_selection);
			
	}

	/// <summary>
	/// Retrieves an arraylist of all selected events in the view.
	/// </summary>
	/// <returns></returns>
	public virtual ArrayList GetSelectedEvents()
	{
		return EmptyList;
	}

	/// <summary>
	/// Clears the selection currently in this TimeChart.  If the selection contained any activities, an events is sent.
	/// </summary>
	public virtual void ClearSelection()
	{
		// Handlers are notified only when something was actually removed.
		if (m_selection.Count > 0)
		{
			m_selection.Clear();
			OnAppointmentSelectionChanged(EventArgs.Empty);
		}
	}

	#region EventInvokation

	/// <summary>
	/// Provides notification that the appointment selection has changed.
	/// </summary>
	public event EventHandler AppointmentSelectionChanged;

	/// <summary>
	/// Invokes the AppointmentSelectionChanged event.
	/// </summary>
	/// <param name="e">A structure that contains event data (EventHandler standard.)</param>
	protected virtual void OnAppointmentSelectionChanged(EventArgs e)
	{
		if (AppointmentSelectionChanged != null)
			AppointmentSelectionChanged(this, e);  // Invoke
	}

	/// <summary>
	/// Provides notification that the event selection has changed.
	/// </summary>
	public event EventHandler EventSelectionChanged;

	/// <summary>
	/// Invokes the EventSelectionChanged event.
	/// </summary>
	/// <param name="e">A structure that contains event data (EventHandler standard.)</param>
	protected virtual void OnEventSelectionChanged(EventArgs e)
	{
		if (EventSelectionChanged != null)
			EventSelectionChanged(this, e);  // Invoke
	}

	/// <summary>
	/// Updates all views of the document and sends a notification through the Updated handlers.
	/// </summary>
	public virtual void UpdateAllViews()
	{
		// The Updated handlers are notified even when there is no document.
		if (Document != null)
			Document.UpdateAllViews();
		OnUpdated(EventArgs.Empty);
	}

	#endregion

	/// <summary>
	/// Allows updated TimeChartAreas to be set as the given ResultArea.
	/// </summary>
	/// <param name="resultAreaId">The Guid id of the result area to be set for all seleceted TimeChartAreas.</param>
	public virtual void SetSelectedTimeChartAreasResultAreaId(Guid resultAreaId)
	{
		// Every selected item must be a TimeChartAreaWeekViewItem, or the cast throws partway through the
		// loop.
		foreach (TimeChartAreaWeekViewItem area in m_selection)
		{
			area.Record.ResultAreaId = resultAreaId;
			area.Update();
		}
		
		// Raised once after all areas are updated, even when the selection is empty.
		OnUpdated(EventArgs.Empty);
	}

	/// <summary>
	/// Creats the TimeChartCache that will handle all TimeChartArea activity instance needs for this model.  
	/// </summary>
	/// <returns>A reference to the manager so that overriders might setup a different time chart area record collection.</returns>
	protected virtual TimeChartCache CreateTimeChartAreaManager()
	{
		CreateTimeChartAreaRecordCollection();

		// Without a record collection, AreaManager keeps its previous value, and that value is
		// returned.
		if(TimeChartAreaRecords != null)
		{
			AreaManager = new TimeChartCache(TimeChartAreaRecords);
			// Changes inside the manager reach the Updated handlers through
			// OnTimeChartAreaManagerUpdated.
			AreaManager.InstanceDataUpdated += new EventHandler(OnTimeChartAreaManagerUpdated);
		}
		return AreaManager;
	}

	/// <summary>
	/// Creates the record collection that will be used for the TimeChartArea manager.  Derived types may use this method to 
	/// somehow customize the way this record collection is created.
	/// </summary>
	protected virtual void CreateTimeChartAreaRecordCollection()
	{
		if(TimeChartAreaRecords == null && Database != null)
		{
			// Created only once and only when a database is set. An existing collection is kept.
			TimeChartAreaRecords = new TimeChartAreaRecordList(Database, null);
		}
	}

	/// <summary>
	/// Updates many TimeChart areas that are currently selected.  Upon completion, the internal collection of selected 
	/// time chart areas is refreshed for the update.
	/// </summary>
	protected virtual void UpdateSelected()
	{
		if(AreaManager != null)
		{
			ArrayList newSel = new ArrayList();
			foreach(TimeChartAreaWeekViewItem area in m_selection)
			{
				if(area.Record.IsValid)
				{
					// The manager may hand back a different instance for the same record, so the
					// selection keeps the instance it returns, not the old one.
					var instance = AreaManager.GetTimeChartAreaInstance(area.Record, area.GetStartDateTime(), m_dateInfo);
					if(instance != null)
					{
						instance.Update();
						newSel.Add(instance);
					}
				}
			}
		
			// The list is refilled in place rather than replaced, because GetSelectedAppointments
			// hands out read-only wrappers over this same list. Areas whose record is no longer
			// valid, or that have no instance, drop out of the selection. No selection event is
			// raised here.
			m_selection.Clear();
			foreach(TimeChartAreaWeekViewItem area in newSel)
				m_selection.Add(area);
		}
	}

	/// <summary>
	/// Adds a handler that is called once a CommandAction has been added to a time chart area.
	/// </summary>
	/// <param name="handler">The handler to add.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddCommandActionHandler(EventHandler handler)
	{
		m_commandActionAdded += handler;
	}

	/// <summary>
	/// Removes a handler that was added with AddCommandActionHandler.
	/// </summary>
	/// <param name="handler">The handler to remove.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveCommandActionHandler(EventHandler handler)
	{
		m_commandActionAdded -= handler;
	}

	/// <summary>
	/// Notifies the command action handlers.
	/// </summary>
	/// <param name="e">Empty EventArgs.</param>
	protected virtual void OnCommandActionAdded(System.EventArgs e)
	{
		if (m_commandActionAdded != null)
			m_commandActionAdded(this, e);
	}

	/// <summary>
	/// Adds a handler that is called when some aspect of the TimeChart changed.
	/// </summary>
	/// <param name="handler">The handler to add.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddUpdatedHandler(EventHandler handler)
	{
		m_updated += handler;
	}

	/// <summary>
	/// Removes a handler that was added with AddUpdatedHandler.
	/// </summary>
	/// <param name="handler">The handler to remove.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveUpdatedHandler(EventHandler handler)
	{
		m_updated -= handler;
	}

	/// <summary>
	/// Notifies the updated handlers.
	/// </summary>
	/// <param name="e">Empty EventArgs</param>
	protected virtual void OnUpdated(System.EventArgs e)
	{
		if (m_updated != null)
			m_updated(this, e);
	}

	/// <summary>
	/// Returns whether the model needs to be refreshed.
	/// </summary>
	public bool NeedsRefresh
	{
		get	{ return m_needsRefresh; }
	}

	/// <summary>
	/// Sets whether the model needs to be refreshed.
	/// </summary>
	/// <param name="value">The new value.</param>
	public void SetNeedsRefresh(bool value)
	{
		m_needsRefresh = value;
	}

	/// <summary>
	/// Access the document which the model represents.
	/// </summary>
	public DocumentModel CurrentDocument
	{
		get { return Document; }
	}

	/// <summary>
	/// Returns a boolean value indicating whether this timechart contains a selection.
	/// </summary>
	public bool HasSelection
	{
		get { 	return m_selection.Count > 0; }
	}

	/// <summary>
	/// The total number of selected TimeChartAreas.
	/// </summary>
	public int SelectionCount
	{
		get { return m_selection.Count; }
	}

	/// <summary>
	/// Accesses the active item of the model.
	/// </summary>
	public TaskSchedulePage ActiveItem
	{
		get { return m_activeItem; }
	}

	/// <summary>
	/// Sets the active item of the model.
	/// </summary>
	/// <param name="item">The new active item.</param>
	public void SetActiveItem(TaskSchedulePage item)
	{
		m_activeItem = item;
	}

	/// <summary>
	/// Accesses first date index in the view.
	/// </summary>
	public int FirstRecordIndex
	{
		get { return m_firstRecordIndex; }
	}

	/// <summary>
	/// Sets the first date index in the view.
	/// </summary>
	/// <param name="index">The new first index.</param>
	public void SetFirstRecordIndex(int index)
	{
		m_firstRecordIndex = index;
	}

	/// <summary>
	/// Accesses last date index in the view.
	/// </summary>
	public int LastRecordIndex
	{
		get { return m_lastRecordIndex; }
	}

	/// <summary>
	/// Sets the last date index in the view.
	/// </summary>
	/// <param name="index">The new last index.</param>
	public void SetLastRecordIndex(int index)
	{
		m_lastRecordIndex = index;
	}

	/// <summary>
	/// Accesses the result area id of the model.
	/// </summary>
	public Guid ResultAreaId
	{
		get { return m_resultAreaId; }
	}

	/// <summary>
	/// Sets the result area id of the model.
	/// </summary>
	/// <param name="resultAreaId">The new result area id.</param>
	public void SetResultAreaId(Guid resultAreaId)
	{
		m_resultAreaId = resultAreaId;
	}

	/// <summary>
	/// Handles when time chart area instances are updated within the manager.
	/// </summary>
	/// <param name="sender">Manager that was updated.</param>
	/// <param name="e">Empty EventArgs.</param>
	private void OnTimeChartAreaManagerUpdated(object sender, System.EventArgs e)
	{
		OnUpdated(EventArgs.Empty);
	}

	/// <summary>
	/// This single instance is shared by all views, so a caller that changes it changes it
	/// everywhere.
	/// </summary>
	protected static readonly ArrayList EmptyList = new ArrayList();
}
