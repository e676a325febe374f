using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>
/// Defines a view extension that supports DateTime style enumeration.
/// </summary>
public abstract partial class CalendarSource : ICalendarView, IDisposable
{
	/// <summary>
	/// A DateTime that can be used for comparison, and represents the minimum value.
	/// </summary>
	public static readonly DateTime MinSupportedDate;

	/// <summary>
	/// A DateTime that can be used for comparison, and represents the maximum value.
	/// </summary>
	public static readonly DateTime MaxSupportedDate;

	/// <summary>
	/// occurs when the appointment selection is changed
	/// </summary>
	private EventHandler _onAppointmentSelectionChanged;

	/// <summary>
	/// occurs when the event selection is changed
	/// </summary>
	private EventHandler _onEventSelectionChanged;

	/// <summary>
	/// Occurs when data is changed in this Data Source.
	/// </summary>
	private EventHandler _onDataChanged;

	/// <summary>
	/// Occurs when the a command is added to this Data Source.
	/// </summary>
	private EventHandler _onCommandActionAdded;

	/// <summary>
	/// The document model this data source works with.
	/// </summary>
	private DocumentModel _achieveUI;

	/// <summary>
	/// Identifies all the instances that have not yet been disposed of.
	/// </summary>
	private bool _disposed = false;

	/// <summary>
	/// The image that corresponds to the action, 'Unspecified' completion state.
	/// </summary>
	private Image _unspecifiedImage;

	/// <summary>
	/// The image that corresponds to the action, 'Completed' completion state.
	/// </summary>
	private Image _completedImage;

	/// <summary>
	/// The image that corresponds to the action, 'Not Completed' completion state.
	/// </summary>
	private Image _notCompletedImage;

	/// <summary>
	/// The primary image.
	/// </summary>
	private Image _primaryImage;

	/// <summary>
	/// The secondary image.
	/// </summary>
	private Image _secondaryImage;

	/// <summary>
	/// The tertiary image.
	/// </summary>
	private Image _tertiaryImage;

	/// <summary>
	/// The quaternary image.
	/// </summary>
	private Image _quaternaryImage;

	/// <summary>
	/// The view settings to use.
	/// </summary>
	protected TaskSchedulePage viewSettings;

	/// <summary>
	/// Initializes a new instance of the <see cref="T:CalendarSource"/> class.
	/// </summary>
	/// <param name="achieveUI">The document model.</param>
	public CalendarSource(DocumentModel achieveUI)
		: this(achieveUI, DateTime.Today)
	{
	}

	/// <summary>
	/// The zero date of the view extension.
	/// </summary>
	private DateTime _zeroDate = DateTime.Today;

	/// <summary>
	/// The currently selected appointments in the view.
	/// </summary>
	protected ArrayList selectedAppointments = new ArrayList();

	/// <summary>
	/// The currently selected events in the view.
	/// </summary>
	protected ArrayList selectedEvents = new ArrayList();

	/// <summary>
	/// The appointment items.
	/// </summary>
	protected ArrayList appointmentItems = new ArrayList();

	/// <summary>
	/// The event items.
	/// </summary>
	protected ArrayList eventItems = new ArrayList();

	/// <summary>
	/// The sort order stack.
	/// </summary>
	/// <value></value>
	private Stack _sortOrderStack = new Stack();

	/// <summary>
	/// Initializes a new instance of the <see cref="T:CalendarSource"/> class.
	/// </summary>
	/// <param name="achieveUI">The document model.</param>
	/// <param name="zeroDate">The zero date.</param>
	public CalendarSource(DocumentModel achieveUI, DateTime zeroDate)
	{
		// save the document model
		_achieveUI = achieveUI;

		// save the zero date
		_zeroDate = zeroDate;

		// use dispose so we can get rid of the images
		Icon icon = null;

		using (icon = Dalriza.Achieve.Resources.AchieveResources.UnspecifiedCompletionStateIcon)
		{
			_unspecifiedImage = icon.ToBitmap();
		}

		using (icon = Dalriza.Achieve.Resources.AchieveResources.CompletedCompletionStateIcon)
		{
			_completedImage = icon.ToBitmap();
		}

		using (icon = Dalriza.Achieve.Resources.AchieveResources.NotCompletedCompletionStateIcon)
		{
			_notCompletedImage = icon.ToBitmap();
		}
	}

	/// <summary>
	/// Called when data should be updated in the backend.
	/// </summary>
	public virtual void UpdateData()
	{
	}

	#region IDisposable Members

	/// <summary>
	/// Releases unmanaged and - optionally - managed resources
	/// </summary>
	public void Dispose()
	{
		Dispose(true);

		// take the instance out of the finalization queue
		System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Finalizes an instance of the <see cref="CalendarSource"/> class.
	/// </summary>
	/// <remarks>
	/// This finalizer calls Dispose(false).
	/// </remarks>
	~CalendarSource()
	{
		Dispose(false);
	}

	#endregion

	/// <summary>
	/// Called to get a set of appointments in a given range.
	/// </summary>
	/// <param name="startTime">the start time.</param>
	/// <param name="endTime">the end time.</param>
	/// <returns></returns>
	public virtual ArrayList GetAppointmentsInRange(DateTime startTime, DateTime endTime)
	{
		return new ArrayList();
	}

	/// <summary>
	/// Called to get a set of events in a given range.
	/// </summary>
	/// <param name="startTime">the start time.</param>
	/// <param name="endTime">the end time.</param>
	/// <returns></returns>
	public virtual ArrayList GetEventsInRange(DateTime startTime, DateTime endTime)
	{
		return new ArrayList();
	}

	/// <summary>
	/// Called to get a set of time chart areas in a given range.
	/// </summary>
	/// <param name="startTime">the start time.</param>
	/// <param name="endTime">the end time.</param>
	/// <returns></returns>
	public virtual ArrayList GetTimeChartAreasInRange(DateTime startTime, DateTime endTime)
	{
		// by default, just return a blank set.
		return new ArrayList();
	}

	/// <summary>
	/// Gets the time chart area brush.
	/// </summary>
	/// <param name="timeChartArea">The time chart area.</param>
	/// <returns>The brush to use or a null reference.</returns>
	public virtual Brush GetTimeChartAreaBrush(ITimeChartAppointment timeChartArea)
	{
		TimeChartAreaWeekViewItem achieveTimeChartArea = null;

		achieveTimeChartArea = timeChartArea as TimeChartAreaWeekViewItem;

		if (achieveTimeChartArea != null)
		{
			return achieveTimeChartArea.CreateBackgroundBrush();
		}

		return (Brush)Brushes.Transparent.Clone();
	}

	/// <summary>
	/// Gets the date that corresponds to the given positional index.
	/// </summary>
	/// <param name="index">The positional index.</param>
	/// <returns>the date represented by the positional index.</returns>
	public virtual DateTime GetDateInfo(int index)
	{
		return this.GetZeroDate().AddDays(index);
	}

	/// <summary>
	/// Gets the record index for date.
	/// </summary>
	/// <param name="date">The date.</param>
	/// <returns>the index for the given date.</returns>
	public virtual int GetRecordIndexForDate(DateTime date)
	{
		TimeSpan ts = date.Date.Subtract(this.GetZeroDate());

		if (ts.Days < GetMinRecordIndex() || ts.Days > GetMaxRecordIndex())
		{
			throw new ArgumentOutOfRangeException();
		}

		return ts.Days;
	}

	/// <summary>
	/// Gets the record index info.
	/// </summary>
	/// <param name="startIndex">The start index.</param>
	/// <param name="numIndicies">The num indicies.</param>
	/// <returns>an arraylist of ints that indicate the indicies from start date to end date.</returns>
	public virtual ArrayList GetRecordIndexInfo(int startIndex, int numIndicies, bool hideWeekEnds)
	{
		ArrayList ret = new ArrayList();

		ret.Add(startIndex);

		int i;
		int nextIndex = startIndex;

		for(i = 1; i < numIndicies; i++)
		{
			nextIndex = this.GetNextNonSkipRecord(nextIndex, hideWeekEnds, 1);
			ret.Add(nextIndex);
		}

		return ret;
	}

	/// <summary>
	/// Determines whether the specified index should be skipped.
	/// </summary>
	/// <param name="recordIndex"></param>
	/// <param name="hideWeekEnds"></param>
	/// <returns>
	/// 	<c>true</c> if the specified index is skip record; otherwise, <c>false</c>.
	/// </returns>
	public virtual bool IsSkipRecord(int recordIndex, bool hideWeekEnds)
	{
		if (recordIndex <= GetMinRecordIndex() || recordIndex >= GetMaxRecordIndex())
		{
			return false;
		}

		DayOfWeek dow = _zeroDate.AddDays(recordIndex).DayOfWeek;

		if (dow == DayOfWeek.Saturday || dow == DayOfWeek.Sunday)
		{
			return hideWeekEnds;
		}

		return false;
	}

	/// <summary>
	/// Gets the next non skip record.
	/// </summary>
	/// <param name="recordIndex"></param>
	/// <param name="hideWeekEnds"></param>
	/// <param name="skip"></param>
	/// <returns></returns>
	public virtual int GetNextNonSkipRecord(int recordIndex, bool hideWeekEnds, int skip)
	{
		while (skip > 0)
		{
			recordIndex++;
			skip--;

			recordIndex = Math.Min(Math.Max(recordIndex, this.GetMinRecordIndex()), this.GetMaxRecordIndex());
			for (; this.IsSkipRecord(recordIndex, hideWeekEnds); recordIndex++)
			{
			}
		}

		return recordIndex;
	}

	/// <summary>
	/// Gets the previous non skip record.
	/// </summary>
	/// <param name="recordIndex"></param>
	/// <param name="hideWeekEnds"></param>
	/// <param name="skip"></param>
	/// <returns></returns>
	public virtual int GetPreviousNonSkipRecord(int recordIndex, bool hideWeekEnds, int skip)
	{
		while (skip > 0)
		{
			recordIndex--;
			skip--;

			recordIndex = Math.Min(Math.Max(recordIndex, this.GetMinRecordIndex()), this.GetMaxRecordIndex());
			for (; this.IsSkipRecord(recordIndex, hideWeekEnds); recordIndex--)
			{ 
			}
		}

		return recordIndex;
	}

	/// <summary>
	/// Fired when the Appointment Selection is changed.
	/// </summary>
	public event EventHandler AppointmentSelectionChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { _onAppointmentSelectionChanged += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { _onAppointmentSelectionChanged -= value; }
	}

	/// <summary>
	/// Raises the <see cref="E:AppointmentSelectionChanged"/> event.
	/// </summary>
	/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
	protected virtual void OnAppointmentSelectionChanged(EventArgs e)
	{
		if (_onAppointmentSelectionChanged != null)
		{
			_onAppointmentSelectionChanged(this, e);
		}
	}

	/// <summary>
	/// Fired when the event selection is changed.
	/// </summary>
	public event EventHandler EventSelectionChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { _onEventSelectionChanged += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { _onEventSelectionChanged -= value; }
	}

	/// <summary>
	/// Raises the <see cref="E:EventSelectionChanged"/> event.
	/// </summary>
	/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
	protected virtual void OnEventSelectionChanged(EventArgs e)
	{
		if (_onEventSelectionChanged != null)
		{
			_onEventSelectionChanged(this, e);
		}
	}

	/// <summary>
	/// Gets a copy of the selected appointments. 
	/// </summary>
	/// <returns>a list of all the selected appointments.</returns>
	public virtual ArrayList GetSelectedAppointments()
	{
		return ArrayList.ReadOnly(selectedAppointments);
	}

	/// <summary>
	/// Gets a copy of the selected events. 
	/// </summary>
	/// <returns>a list of all the selected events.</returns>
	public virtual ArrayList GetSelectedEvents()
	{
		return ArrayList.ReadOnly(selectedEvents);
	}

	/// <summary>
	/// Clears the selection.
	/// </summary>
	public virtual void ClearSelection()
	{	
		if (selectedAppointments.Count > 0)
		{
			selectedAppointments.Clear();
			this.OnAppointmentSelectionChanged(EventArgs.Empty);
		}

		if (selectedEvents.Count > 0)
		{
			selectedEvents.Clear();
			this.OnEventSelectionChanged(EventArgs.Empty);
		}
	}

	/// <summary>
	/// Updates all views that use this given data source.
	/// </summary>
	public virtual void UpdateAllViews()
	{
		this.OnDataChanged(EventArgs.Empty);
	}

	/// <summary>
	/// The id of the time chart whose areas the view shows (none here).
	/// </summary>
	public virtual object ActiveTimeChartId
	{
		get { return null; }
	}

	/// <summary>
	/// Sets the active time chart.
	/// </summary>
	/// <param name="timeChart"></param>
	public virtual void SetActiveTimeChart(object timeChart)
	{
		// do nothing.
	}

	/// <summary>
	/// Resets the zero date.
	/// </summary>
	public virtual void ResetZeroDate(DateTime newZeroDate)
	{
		this.SetZeroDate(newZeroDate);
	}	

	/// <summary>
	/// Releases unmanaged and - optionally - managed resources
	/// </summary>
	/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
	protected virtual void Dispose(bool disposing)
	{
		if (_disposed)
		{
			return;
		}

		if (disposing)
		{
			if (_unspecifiedImage != null)
			{
				_unspecifiedImage.Dispose();
				_unspecifiedImage = null;
			}

			if (_completedImage != null)
			{
				_completedImage.Dispose();
				_completedImage = null;
			}

			if (_notCompletedImage != null)
			{
				_notCompletedImage.Dispose();
				_notCompletedImage = null;
			}
		}

		_disposed = true;
	}

	/// <summary>
	/// Updates the selected items so the camera and UI are aware of deletions. 
	/// </summary>
	protected virtual void UpdateSelected()
	{
		// do nothing by default.
	}

	/// <summary>
	/// Registers a handler from the event queue.
	/// </summary>
	/// <param name="handler">The handler to register.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDataChangedHandler(EventHandler handler)
	{
		_onDataChanged += handler;
	}

	/// <summary>
	/// Unregisters a handler from the event queue.
	/// </summary>
	/// <param name="handler">The handler to unregister.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDataChangedHandler(EventHandler handler)
	{
		_onDataChanged -= handler;
	}

	/// <summary>
	/// Raises the <see cref="E:DataChanged"/> event.
	/// </summary>
	protected virtual void OnDataChanged(EventArgs e)
	{
		if (_onDataChanged != null)
		{
			_onDataChanged(this, e);
		}
	}

	/// <summary>
	/// Registers a handler from the event queue.
	/// </summary>
	/// <param name="handler">The handler to register.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddCommandActionAddedHandler(EventHandler handler)
	{
		_onCommandActionAdded += handler;
	}

	/// <summary>
	/// Unregisters a handler from the event queue.
	/// </summary>
	/// <param name="handler">The handler to unregister.</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveCommandActionAddedHandler(EventHandler handler)
	{
		_onCommandActionAdded -= handler;
	}

	/// <summary>
	/// Raises the <see cref="E:CommandActionAdded"/> event.
	/// </summary>
	/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
	protected virtual void OnCommandActionAdded(EventArgs e)
	{
		if (_onCommandActionAdded != null)
		{
			_onCommandActionAdded(this, e);
		}
	}

	/// <summary>
	/// Gets a boolean value that identifies the data source
	/// as having been disposed of.
	/// </summary>
	public bool GetIsDisposed()
	{
		return _disposed;
	}

	/// <summary>
	/// Sets a boolean value that identifies the data source
	/// as having been disposed of.
	/// </summary>
	public void SetIsDisposed(bool value)
	{
		_disposed = value;
	}

	/// <summary>
	/// Gets a boolean value that identifies if the view 
	/// has any selection of items.
	/// </summary>
	public bool HasSelection
	{
		get
		{
			return this.selectedAppointments.Count > 0 || this.selectedEvents.Count > 0;
		}
	}

	/// <summary>
	/// Gets a boolean value that identifies if the data source
	/// has any events selected.
	/// </summary>
	public bool HasSelectedEvents()
	{
		return this.selectedEvents.Count > 0;
	}

	/// <summary>
	/// Gets the number of selected items in the view.
	/// </summary>
	public int GetSelectedItemCount()
	{
		return this.selectedEvents.Count + this.selectedAppointments.Count;
	}

	/// <summary>
	/// Gets the image corresponding to the 'Unspecified' completion state action.
	/// </summary>
	public Image GetUnspecifiedIcon()
	{
		return _unspecifiedImage;
	}

	/// <summary>
	/// Sets the image corresponding to the 'Unspecified' completion state action.
	/// </summary>
	public void SetUnspecifiedIcon(Image value)
	{
		_unspecifiedImage = value;
	}

	/// <summary>
	/// Gets the image corresponding to the 'Completed' completion state action.
	/// </summary>
	public Image GetCompletedIcon()
	{
		return _completedImage;
	}

	/// <summary>
	/// Sets the image corresponding to the 'Completed' completion state action.
	/// </summary>
	public void SetCompletedIcon(Image value)
	{
		_completedImage = value;
	}

	/// <summary>
	/// Gets the image corresponding to the 'Not Completed' completion state action.
	/// </summary>
	public Image GetNotCompletedIcon()
	{
		return _notCompletedImage;
	}

	/// <summary>
	/// Sets the image corresponding to the 'Not Completed' completion state action.
	/// </summary>
	public void SetNotCompletedIcon(Image value)
	{
		_notCompletedImage = value;
	}

	/// <summary>
	/// Gets the primary image.
	/// </summary>
	public Image GetPrimaryImage()
	{
		return _primaryImage;
	}

	/// <summary>
	/// Sets the primary image.
	/// </summary>
	public void SetPrimaryImage(Image value)
	{
		_primaryImage = value;
	}

	/// <summary>
	/// Gets the secondary image.
	/// </summary>
	public Image GetSecondaryImage()
	{
		return _secondaryImage;
	}

	/// <summary>
	/// Sets the secondary image.
	/// </summary>
	public void SetSecondaryImage(Image value)
	{
		_secondaryImage = value;
	}

	/// <summary>
	/// Gets the tertiary image.
	/// </summary>
	public Image GetTertiaryImage()
	{
		return _tertiaryImage;
	}

	/// <summary>
	/// Sets the tertiary image.
	/// </summary>
	public void SetTertiaryImage(Image value)
	{
		_tertiaryImage = value;
	}


	/// <summary>
	/// Gets the minimum record index number.
	/// </summary>
	public int GetMinRecordIndex()
	{
		return _minIndexNumber;
	}

	/// <summary>
	/// Sets the minimum record index number.
	/// </summary>
	public void SetMinRecordIndex(int value)
	{
		_minIndexNumber = value;
	}

	/// <summary>
	/// Gets the maximum record index number.
	/// </summary>
	public int GetMaxRecordIndex()
	{
		return _maxIndexNumber;
	}

	/// <summary>
	/// Sets the maximum record index number.
	/// </summary>
	public void SetMaxRecordIndex(int value)
	{
		_maxIndexNumber = value;
	}

	/// <summary>
	/// Gets the quaternary image.
	/// </summary>
	public Image GetQuaternaryImage()
	{
		return _quaternaryImage;
	}

	/// <summary>
	/// Sets the quaternary image.
	/// </summary>
	public void SetQuaternaryImage(Image value)
	{
		_quaternaryImage = value;
	}


	/// <summary>
	/// Gets the view settings.
	/// </summary>
	/// <returns>The view settings.</returns>
	public TaskSchedulePage GetViewSettings()
	{
		return viewSettings;
	}

	/// <summary>
	/// Sets the view settings.
	/// </summary>
	/// <param name="value">The view settings.</param>
	public void SetViewSettings(TaskSchedulePage value)
	{
		viewSettings = value;
	}

	/// <summary>
	/// Gets the zero date.
	/// </summary>
	/// <returns>The zero date.</returns>
	public DateTime GetZeroDate()
	{
		return _zeroDate;
	}

	/// <summary>
	/// Sets the zero date.
	/// </summary>
	/// <param name="value">The zero date.</param>
	public void SetZeroDate(DateTime value)
	{
		_zeroDate = value;
	}


	/// <summary>
	/// Gets a boolean value that identifies the selection 
	/// as something that can be MVP Tracked.
	/// </summary>
	public bool CanBeMVPTracked()
	{
		bool ret = false;
		ArrayList appointments = this.GetSelectedAppointments();
		ArrayList events = this.GetSelectedEvents();

		if (appointments != null && events != null && (appointments.Count + events.Count > 1))
		{
			ret = false;
		}
		else if (appointments != null && appointments.Count == 1)
		{
			ScheduleWeekViewItem apt = (ScheduleWeekViewItem)appointments[0];

			ret = apt.IsMVP;
		}
		else if (events != null && events.Count == 1)
		{
			EventInstance evt = (EventInstance)events[0];
			ret = evt.IsMVP;
		}

		return ret;
	}

	/// <summary>
	/// Identifies the minimum value.
	/// </summary>
	private int _minIndexNumber = Int32.MinValue;

	/// <summary>
	/// Identifies the maximum value.
	/// </summary>
	private int _maxIndexNumber =  Int32.MaxValue;

	/// <summary>
	/// The cached indentification number.
	/// </summary>
	private int _cachedIdentificationNumber = -1;

	/// <summary>
	/// Gets the instance identification number.
	/// </summary>
	public int GetInstanceNumber()
	{
		if (this._cachedIdentificationNumber < 0)
		{
			if (this._achieveUI != null)
			{
				return _achieveUI.IdentificationNumber;
			}
			else
			{
				return 15;
			}
		}
		else
		{
			return this._cachedIdentificationNumber;
		}
	}

	/// <summary>
	/// Sets the cached identification number.
	/// </summary>
	public void SetVisibleRecordCount(int value)
	{
		this._cachedIdentificationNumber = value;
	}

	/// <summary>
	/// Gets the document model.
	/// </summary>
	public DocumentModel GetContext()
	{
		return this._achieveUI;
	}

	/// <summary>
	/// Sets the document model.
	/// </summary>
	public void SetContext(DocumentModel value)
	{
		this._achieveUI = value;
	}

	static CalendarSource()
	{
		CalendarSource.MaxSupportedDate = DateTime.MaxValue.AddDays(-1.0).Date;

		CalendarSource.MinSupportedDate = DateTime.MinValue.AddDays(2.0).Date;
	}

}
