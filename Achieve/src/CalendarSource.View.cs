using System;
using System.Collections;
using System.Drawing;

using Dalriza.WeekView;

/// <summary>
/// The calendar data source as the week view control sees it (ICalendarView): the view asks by
/// record index (one index a day from the zero date) and this half answers from the date-range
/// methods, keeps the selection and hands edits on to the document.
/// </summary>
public abstract partial class CalendarSource
{
	private int _compoundStart = -1;
	private string _compoundName;
	private object _activeView;

	/// <summary>
	/// The view (window) whose time chart the schedule follows; the last one activated.
	/// </summary>
	public object ActiveView
	{
		get { return _activeView; }
	}

	/// <summary>
	/// Called when a view is activated or left (null): remembers it and redraws the views.
	/// </summary>
	public virtual void ActiveTimeChartChangedHandler(object view)
	{
		_activeView = view;
		this.OnDataChanged(EventArgs.Empty);
	}

	/// <summary>
	/// The header of a day column: the long date when it fits, else shorter forms.
	/// </summary>
	public virtual TextLabel GetColumnHeaderDisplayInfo(int columnIndex)
	{
		DateTime date = this.GetDateInfo(columnIndex);
		TextLabel label = new TextLabel();

		label.AddLine(date.ToLongDateString());
		label.AddLine(date.ToString("ddd d MMM"));
		label.AddLine(date.ToString("dd/MM"));
		label.Center = true;
		if (date == DateTime.Today)
		{
			label.BackColor = SystemColors.Highlight;
			label.ForeColor = SystemColors.HighlightText;
		}
		return label;
	}

	/// <summary>
	/// The range is a list of record indexes (GetRecordIndexInfo); the first and last give the days.
	/// </summary>
	public virtual ArrayList GetAppointmentsInRange(ArrayList range)
	{
		if (range == null || range.Count == 0)
		{
			return new ArrayList();
		}
		return this.GetAppointmentsInRange(this.GetDateInfo((int)range[0]), this.GetDateInfo((int)range[range.Count - 1]));
	}

	public virtual ArrayList GetEventsInRange(ArrayList range)
	{
		if (range == null || range.Count == 0)
		{
			return new ArrayList();
		}
		return this.GetEventsInRange(this.GetDateInfo((int)range[0]), this.GetDateInfo((int)range[range.Count - 1]));
	}

	public virtual ArrayList GetTimeChartAreasInRange(ArrayList range)
	{
		if (range == null || range.Count == 0)
		{
			return new ArrayList();
		}
		return this.GetTimeChartAreasInRange(this.GetDateInfo((int)range[0]), this.GetDateInfo((int)range[range.Count - 1]));
	}

	#region Selection

	public virtual bool IsAppointmentSelected(IAppointment appointment)
	{
		return IndexOfAppointment(appointment) >= 0;
	}

	/// <summary>
	/// Selects the appointment; when flag is false the selection is replaced, else extended.
	/// </summary>
	public virtual void SelectAppointment(IAppointment appointment, bool flag)
	{
		if (!flag)
		{
			selectedEvents.Clear();
			selectedAppointments.Clear();
		}
		if (IndexOfAppointment(appointment) < 0)
		{
			selectedAppointments.Add(appointment);
		}
		this.OnAppointmentSelectionChanged(EventArgs.Empty);
	}

	public virtual void UnselectAppointment(IAppointment appointment)
	{
		int index = IndexOfAppointment(appointment);

		if (index >= 0)
		{
			selectedAppointments.RemoveAt(index);
			this.OnAppointmentSelectionChanged(EventArgs.Empty);
		}
	}

	public virtual bool IsEventSelected(ICalendarEvent calendarEvent)
	{
		return IndexOfEvent(calendarEvent) >= 0;
	}

	public virtual void SelectEvent(ICalendarEvent calendarEvent, bool flag)
	{
		if (!flag)
		{
			selectedAppointments.Clear();
			selectedEvents.Clear();
		}
		if (IndexOfEvent(calendarEvent) < 0)
		{
			selectedEvents.Add(calendarEvent);
		}
		this.OnEventSelectionChanged(EventArgs.Empty);
	}

	public virtual void UnselectEvent(ICalendarEvent calendarEvent)
	{
		int index = IndexOfEvent(calendarEvent);

		if (index >= 0)
		{
			selectedEvents.RemoveAt(index);
			this.OnEventSelectionChanged(EventArgs.Empty);
		}
	}

	private int IndexOfAppointment(IAppointment appointment)
	{
		for (int i = 0; i < selectedAppointments.Count; i++)
		{
			if (((IAppointment)selectedAppointments[i]).MatchesId(appointment))
			{
				return i;
			}
		}
		return -1;
	}

	private int IndexOfEvent(ICalendarEvent calendarEvent)
	{
		for (int i = 0; i < selectedEvents.Count; i++)
		{
			if (((ICalendarEvent)selectedEvents[i]).MatchesId(calendarEvent))
			{
				return i;
			}
		}
		return -1;
	}

	#endregion

	#region Drawing

	/// <summary>
	/// The icons of an appointment: its completion state, then reminder, MVP, recurrence and broken
	/// recurrence (the four images LoadIcons sets).
	/// </summary>
	public virtual ItemList GetAppointmentIcons(IAppointment appointment)
	{
		ItemList icons = new ItemList();
		ScheduleWeekViewItem item = appointment as ScheduleWeekViewItem;

		if (appointment.HasCompletionState)
		{
			AddIcon(icons, GetCompletionIcon(appointment.CompletionState));
		}
		if (item != null)
		{
			if (item.HasReminder)
			{
				AddIcon(icons, _primaryImage);
			}
			if (item.IsMVP)
			{
				AddIcon(icons, _secondaryImage);
			}
			if (item.BreaksRecurrence)
			{
				AddIcon(icons, _quaternaryImage);
			}
			else if (item.IsRecurring)
			{
				AddIcon(icons, _tertiaryImage);
			}
		}
		return icons;
	}

	public virtual ItemList GetCalendarEventIcons(ICalendarEvent calendarEvent)
	{
		ItemList icons = new ItemList();
		EventInstance item = calendarEvent as EventInstance;

		if (calendarEvent.HasCompletionState)
		{
			AddIcon(icons, GetCompletionIcon(calendarEvent.CompletionState));
		}
		if (item != null && item.IsMVP)
		{
			AddIcon(icons, _secondaryImage);
		}
		return icons;
	}

	private Image GetCompletionIcon(CompletionState state)
	{
		switch (state)
		{
			case CompletionState.Completed:
				return _completedImage;
			case CompletionState.NotCompleted:
				return _notCompletedImage;
			default:
				return _unspecifiedImage;
		}
	}

	private static void AddIcon(ItemList icons, Image image)
	{
		if (image != null)
		{
			icons.Add(new ImageEntry(image, Guid.Empty));
		}
	}

	public virtual Brush GetAppointmentBackgroundBrush(IAppointment appointment)
	{
		ScheduleWeekViewItem item = appointment as ScheduleWeekViewItem;

		if (item != null)
		{
			return item.CreateBackgroundBrush();
		}
		return new SolidBrush(SystemColors.Window);
	}

	public virtual Brush GetAppointmentTimeBarBrush(IAppointment appointment)
	{
		ScheduleWeekViewItem item = appointment as ScheduleWeekViewItem;

		if (item != null)
		{
			return item.CreateTimeBarBrush();
		}
		return new SolidBrush(Color.Blue);
	}

	public virtual Brush GetCalendarEventBackgroundBrush(ICalendarEvent calendarEvent)
	{
		EventInstance item = calendarEvent as EventInstance;

		if (item != null)
		{
			return item.CreateBackgroundBrush();
		}
		return new SolidBrush(SystemColors.Window);
	}

	#endregion

	#region Edits

	/// <summary>
	/// An item moved or resized in the view writes its times back to its record (kept for Undo); an
	/// occurrence of a series that moved becomes an appointment breaking the series on its date.
	/// The item then reads its record again.
	/// </summary>
	public virtual void AppointmentChanged(IAppointment appointment)
	{
		ScheduleWeekViewItem item = appointment as ScheduleWeekViewItem;
		AppointmentRecord record = item is AppointmentWeekViewItem ? ((AppointmentWeekViewItem)item).DetailSyncEnabled : null;

		if (record != null && record.IsValid)
		{
			DateTime start = item.GetStartDateTime();
			DateTime end = item.GetEndDateTime();
			if (record.IsRecurring && !record.BreaksRecurrence)
			{
				DateTime occurrence = item.GetAppointmentId().RangeStart.Date + record.StartDateTime.TimeOfDay;
				if (start != occurrence || end - start != record.Duration)
				{
					AppointmentRecord exception = record.CreateRecurrenceExceptionRecord(occurrence, start);
					exception.EndDateTime = end;
					if (_achieveUI != null)
						_achieveUI.ExecuteCommand(new CreateItemCommand("Change Appointment", exception), true, null);
				}
			}
			else if (start != record.StartDateTime || end != record.EndDateTime)
			{
				if (_achieveUI != null)
					_achieveUI.UndoManager.RecordAction(new AppointmentEditCommand("Change Appointment", record));
				record.StartDateTime = start;
				record.EndDateTime = end;
			}
		}
		if (item != null)
		{
			item.Update();
		}
		this.UpdateAllViews();
	}

	public virtual void EventChanged(ICalendarEvent calendarEvent)
	{
		EventInstance item = calendarEvent as EventInstance;

		if (item != null)
		{
			item.Update();
		}
		this.UpdateAllViews();
	}

	/// <summary>
	/// A new appointment dragged out in the view; none by default (a data source that can make
	/// records overrides it).
	/// </summary>
	public virtual IAppointment CreateNewAppointment(DateTime start, DateTime end)
	{
		return null;
	}

	public virtual void CompleteAppointmentCreate(IAppointment appointment, bool flag)
	{
		RecordCreation(appointment.CreateAction(), flag);
	}

	public virtual void CancelAppointmentCreate(IAppointment appointment)
	{
		appointment.CancelCreate();
	}

	public virtual ICalendarEvent CreateNewEvent(DateTime start, DateTime end)
	{
		return null;
	}

	public virtual void CompleteEventCreate(ICalendarEvent calendarEvent, bool flag)
	{
		RecordCreation(calendarEvent.CreateAction(), flag);
	}

	public virtual void CancelEventCreate(ICalendarEvent calendarEvent)
	{
		calendarEvent.CancelCreate();
	}

	/// <summary>
	/// The creation is kept for Undo when flag is set; the views are told either way.
	/// </summary>
	private void RecordCreation(IUndoableAction action, bool flag)
	{
		if (action != null && flag && _achieveUI != null)
		{
			_achieveUI.UndoManager.RecordAction(action);
		}
		this.UpdateAllViews();
	}

	public virtual IAppointment CreateCopy(IAppointment appointment)
	{
		return appointment.CloneAppointment();
	}

	public virtual ICalendarEvent CreateCopy(ICalendarEvent calendarEvent)
	{
		return calendarEvent.CloneCalendarEvent();
	}

	/// <summary>
	/// The actions recorded between BeginCompoundAction and EndCompoundAction become one Undo step
	/// named description; the views are updated once at the end.
	/// </summary>
	public virtual void BeginCompoundAction(string description)
	{
		if (_achieveUI != null)
		{
			_compoundStart = _achieveUI.UndoManager.UndoActions.Count;
			_compoundName = description;
			_achieveUI.BeginUpdate();
		}
	}

	public virtual void EndCompoundAction()
	{
		if (_achieveUI != null && _compoundStart >= 0)
		{
			_achieveUI.UndoManager.GroupLastActions(_achieveUI.UndoManager.UndoActions.Count - _compoundStart, _compoundName);
			_compoundStart = -1;
			_achieveUI.EndUpdate();
		}
	}

	/// <summary>
	/// Steps the completion state: unspecified -> completed -> not completed -> unspecified.
	/// </summary>
	public virtual void ToggleCompletionState(IAppointment appointment)
	{
		if (appointment.HasCompletionState)
		{
			appointment.CompletionState = NextCompletionState(appointment.CompletionState);
			this.AppointmentChanged(appointment);
		}
	}

	public virtual void ToggleCompletionState(ICalendarEvent calendarEvent)
	{
		if (calendarEvent.HasCompletionState)
		{
			calendarEvent.CompletionState = NextCompletionState(calendarEvent.CompletionState);
			this.EventChanged(calendarEvent);
		}
	}

	private static CompletionState NextCompletionState(CompletionState state)
	{
		switch (state)
		{
			case CompletionState.Unspecified:
				return CompletionState.Completed;
			case CompletionState.Completed:
				return CompletionState.NotCompleted;
			default:
				return CompletionState.Unspecified;
		}
	}

	#endregion
}
