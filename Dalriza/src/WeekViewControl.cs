using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The week view: one column a day (from an ICalendarView data source) with the all-day events in a
/// band under the day headers and the appointments laid out by time of day below, over the time
/// chart areas. It draws through AppointmentRenderer / CalendarEventBlock (ChartControl,
/// SchedulerControl), selects items on click and reports double and right clicks on an item. A drag
/// moves the selected appointments, a drag on an edge resizes one, and a drag over empty slots makes
/// a new appointment of that range.
/// </summary>
public class WeekViewControl : Control, ChartControl, SchedulerControl
{
	private const int HeaderHeight = 20;
	private const int EventRowHeight = 18;
	private const int GutterWidth = 48;
	private const int TimeBarWidth = 6;

	private ICalendarView dataSource;
	private DateTime activeDay = DateTime.Today;
	private int dayCount = 5;
	private bool hideWeekends;
	private int startMinutes = 8 * 60;
	private int endMinutes = 18 * 60;
	private int timeScale = 30;
	private Color highlightColor = Color.LightGoldenrodYellow;

	private ArrayList columnDates = new ArrayList();
	private ArrayList appointments = new ArrayList();
	private ArrayList events = new ArrayList();
	private ArrayList timeChartAreas = new ArrayList();
	private Hashtable appointmentLanes = new Hashtable();
	private Hashtable eventRows = new Hashtable();
	private int eventRowCount;
	private object pressedItem;
	private IAppointment dropBlock;
	private AppointmentDragHandler dragHandler;
	private Point dragOrigin;
	private IAppointment dragRange;

	public event WeekViewItemEventHandler ItemDoubleClicked;
	public event WeekViewItemEventHandler ItemRightClicked;
	public event WeekViewItemEventHandler BlockDropped;
	public event EventHandler DropCancelled;

	public WeekViewControl()
	{
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
			| ControlStyles.UserPaint | ControlStyles.Selectable, true);
		BackColor = SystemColors.Window;
	}

	#region Settings

	public void SetDataSource(ICalendarView source)
	{
		dataSource = source;
		RefreshDisplay(true);
	}

	public ICalendarView GetDataSource()
	{
		return dataSource;
	}

	/// <summary>
	/// Shows the days from the given one on.
	/// </summary>
	public void SetActiveDay(DateTime date)
	{
		activeDay = date.Date;
		RefreshDisplay(true);
	}

	public DateTime GetActiveDay()
	{
		return activeDay;
	}

	public void SetDayCount(int count)
	{
		dayCount = Math.Max(1, count);
		RefreshDisplay(true);
	}

	public int GetDayCount()
	{
		return dayCount;
	}

	public void SetHideWeekends(bool hide)
	{
		hideWeekends = hide;
		RefreshDisplay(true);
	}

	public bool GetHideWeekends()
	{
		return hideWeekends;
	}

	/// <summary>
	/// The hours shown: from the time of day of start to that of end.
	/// </summary>
	public void SetTimeRange(DateTime start, DateTime end)
	{
		startMinutes = (int)start.TimeOfDay.TotalMinutes;
		endMinutes = Math.Max(startMinutes + timeScale, (int)end.TimeOfDay.TotalMinutes);
		Invalidate();
	}

	/// <summary>
	/// The minutes a grid row stands for (5 to 60).
	/// </summary>
	public void SetTimeScale(int minutes)
	{
		timeScale = Math.Min(60, Math.Max(5, minutes));
		Invalidate();
	}

	public int GetTimeScale()
	{
		return timeScale;
	}

	public void SetHighlightColor(Color color)
	{
		highlightColor = color;
		Invalidate();
	}

	public void SetFocus()
	{
		Focus();
	}

	/// <summary>
	/// Reads the days, appointments, events and time chart areas from the data source again and
	/// lays them out; with repaint the view is redrawn.
	/// </summary>
	public void RefreshDisplay(bool repaint)
	{
		columnDates.Clear();
		appointments.Clear();
		events.Clear();
		timeChartAreas.Clear();
		if (dataSource != null)
		{
			ArrayList indexes = dataSource.GetRecordIndexInfo(dataSource.GetRecordIndexForDate(activeDay), dayCount, hideWeekends);
			foreach (int index in indexes)
			{
				columnDates.Add(dataSource.GetDateInfo(index).Date);
			}
			appointments.AddRange(dataSource.GetAppointmentsInRange(indexes));
			events.AddRange(dataSource.GetEventsInRange(indexes));
			timeChartAreas.AddRange(dataSource.GetTimeChartAreasInRange(indexes));
		}
		LayoutAppointments();
		LayoutEvents();
		if (repaint)
		{
			Invalidate();
		}
	}

	/// <summary>
	/// Overlapping appointments of a day share the column side by side: each gets a lane and the
	/// lane count of its overlap group.
	/// </summary>
	private void LayoutAppointments()
	{
		appointmentLanes.Clear();
		for (int col = 0; col < columnDates.Count; col++)
		{
			DateTime date = (DateTime)columnDates[col];
			ArrayList day = new ArrayList();
			foreach (IAppointment appt in appointments)
			{
				if (appt.IsInDate(date))
				{
					day.Add(appt);
				}
			}
			day.Sort(new AppointmentStartComparer());
			ArrayList laneEnds = new ArrayList();
			ArrayList group = new ArrayList();
			DateTime groupEnd = DateTime.MinValue;
			foreach (IAppointment appt in day)
			{
				if (group.Count > 0 && appt.GetStartDateTime() >= groupEnd)
				{
					CloseLaneGroup(group, laneEnds.Count, col);
					group.Clear();
					laneEnds.Clear();
				}
				int lane = 0;
				while (lane < laneEnds.Count && (DateTime)laneEnds[lane] > appt.GetStartDateTime())
				{
					lane++;
				}
				if (lane == laneEnds.Count)
				{
					laneEnds.Add(appt.GetEndDateTime());
				}
				else
				{
					laneEnds[lane] = appt.GetEndDateTime();
				}
				group.Add(new object[] { appt, lane });
				if (appt.GetEndDateTime() > groupEnd)
				{
					groupEnd = appt.GetEndDateTime();
				}
			}
			CloseLaneGroup(group, laneEnds.Count, col);
		}
	}

	private void CloseLaneGroup(ArrayList group, int laneCount, int col)
	{
		foreach (object[] entry in group)
		{
			appointmentLanes[LaneKey((IAppointment)entry[0], col)] = new int[] { (int)entry[1], Math.Max(1, laneCount) };
		}
	}

	private static string LaneKey(IAppointment appt, int col)
	{
		return appt.GetAppointmentId().GetHashCode() + "/" + appt.GetStartDateTime().Ticks + "/" + col;
	}

	/// <summary>
	/// All-day events get the first band row free over all their days.
	/// </summary>
	private void LayoutEvents()
	{
		eventRows.Clear();
		eventRowCount = 0;
		ArrayList rowEnds = new ArrayList();
		foreach (ICalendarEvent calendarEvent in events)
		{
			int startCol = GetCalendarEventStartColIndex(calendarEvent);
			int row = 0;
			while (row < rowEnds.Count && (int)rowEnds[row] >= startCol)
			{
				row++;
			}
			if (row == rowEnds.Count)
			{
				rowEnds.Add(GetCalendarEventEndColIndex(calendarEvent));
			}
			else
			{
				rowEnds[row] = GetCalendarEventEndColIndex(calendarEvent);
			}
			eventRows[calendarEvent] = row;
		}
		eventRowCount = rowEnds.Count;
	}

	#endregion

	#region Geometry

	private int EventBandHeight
	{
		get { return Math.Max(1, eventRowCount) * EventRowHeight + 4; }
	}

	private int BodyTop
	{
		get { return HeaderHeight + EventBandHeight; }
	}

	private float PixelsPerMinute
	{
		get { return Math.Max(1, ClientSize.Height - BodyTop) / (float)Math.Max(1, endMinutes - startMinutes); }
	}

	private int ColumnWidth
	{
		get { return columnDates.Count == 0 ? 0 : Math.Max(1, (ClientSize.Width - GutterWidth) / columnDates.Count); }
	}

	private int ColumnLeft(int col)
	{
		return GutterWidth + col * ColumnWidth;
	}

	private Rectangle ColumnBodyRect(int col)
	{
		return new Rectangle(ColumnLeft(col), BodyTop, ColumnWidth, ClientSize.Height - BodyTop);
	}

	public int GetColumnCount()
	{
		return columnDates.Count;
	}

	public DateTime GetColumnDate(int col)
	{
		return (DateTime)columnDates[col];
	}

	public bool GetColumnIndexFromPosition(Point clientPoint, out int nColIndex)
	{
		nColIndex = -1;
		if (clientPoint.X < GutterWidth || ColumnWidth == 0)
		{
			return false;
		}
		nColIndex = (clientPoint.X - GutterWidth) / ColumnWidth;
		if (nColIndex >= columnDates.Count)
		{
			nColIndex = -1;
			return false;
		}
		return true;
	}

	public Point ConvertClientToLogical(Point clientPoint)
	{
		return clientPoint;
	}

	public Point ConvertClientToScreen(Point clientPoint)
	{
		return PointToScreen(clientPoint);
	}

	public DateTime ComputeDateTimeFromPosition(Point point)
	{
		int col;
		if (!GetColumnIndexFromPosition(point, out col))
		{
			col = point.X < GutterWidth ? 0 : columnDates.Count - 1;
		}
		DateTime date = col >= 0 && col < columnDates.Count ? GetColumnDate(col) : activeDay;
		int minutes = startMinutes + (int)((point.Y - BodyTop) / PixelsPerMinute);
		return RoundDateTime(date.AddMinutes(Math.Min(24 * 60, Math.Max(0, minutes))));
	}

	public DateTime GetDateTimeAt(Point logicalPoint)
	{
		return ComputeDateTimeFromPosition(logicalPoint);
	}

	public int ComputeTimeYCoord(DateTime time)
	{
		return BodyTop + (int)((time.TimeOfDay.TotalMinutes - startMinutes) * PixelsPerMinute);
	}

	/// <summary>
	/// Snaps a time to the nearest grid row.
	/// </summary>
	public DateTime RoundDateTime(DateTime time)
	{
		int minutes = (int)Math.Round(time.TimeOfDay.TotalMinutes / timeScale) * timeScale;
		return time.Date.AddMinutes(minutes);
	}

	public void InvalidateColumn(DateTime date)
	{
		Invalidate();
	}

	public void InvalidateAppointmentColumns(IAppointment appt)
	{
		Invalidate();
	}

	public Control GetDataTipParent()
	{
		return this;
	}

	#endregion

	#region Appointments (IAppointmentRenderer)

	public bool IsAppointmentSelected(IAppointment appt)
	{
		return dataSource != null && dataSource.IsAppointmentSelected(appt);
	}

	public bool ColumnDisplaysAppointment(IAppointment appt, int nColIndex)
	{
		return nColIndex >= 0 && nColIndex < columnDates.Count && appt.IsInDate(GetColumnDate(nColIndex));
	}

	public Rectangle GetAppointmentRectInColumn(IAppointment appt, int nColIndex, bool painting)
	{
		DateTime date = GetColumnDate(nColIndex);
		int[] lane = appointmentLanes[LaneKey(appt, nColIndex)] as int[];
		if (lane == null)
		{
			lane = new int[] { 0, 1 };
		}
		int width = Math.Max(TimeBarWidth * 2, (ColumnWidth - 6) / lane[1]);
		int top = ComputeTimeYCoord(appt.GetStartTime(date, 0));
		int bottom = ComputeTimeYCoord(appt.GetEndTime(date, 24 * 60));
		return new Rectangle(ColumnLeft(nColIndex) + 2 + lane[0] * width, top, width, Math.Max(6, bottom - top));
	}

	public Rectangle GetAppointmentDragRectangle(IAppointment appt)
	{
		int col = GetAppointmentStartColIndex(appt);
		return col < 0 ? Rectangle.Empty : GetAppointmentRectInColumn(appt, col, false);
	}

	public int GetTimeBarWidth()
	{
		return TimeBarWidth;
	}

	public Pen GetAppointmentPen(IAppointment appt)
	{
		return new Pen(SystemColors.ControlDarkDark);
	}

	public Brush GetAppointmentBackgroundBrush(IAppointment appt)
	{
		return dataSource != null ? dataSource.GetAppointmentBackgroundBrush(appt) : new SolidBrush(SystemColors.Window);
	}

	public Brush GetAppointmentTimeBarBrush(IAppointment appt)
	{
		return dataSource != null ? dataSource.GetAppointmentTimeBarBrush(appt) : new SolidBrush(SystemColors.Highlight);
	}

	public Font GetAppointmentTextFont(IAppointment appt)
	{
		return new Font(Font, FontStyle.Regular);
	}

	public Brush GetAppointmentTextBrush(IAppointment appt)
	{
		return new SolidBrush(SystemColors.WindowText);
	}

	public ArrayList GetAppointmentIcons(IAppointment appt)
	{
		return dataSource != null ? dataSource.GetAppointmentIcons(appt) : new ArrayList();
	}

	public int GetAppointmentStartColIndex(IAppointment appt)
	{
		for (int col = 0; col < columnDates.Count; col++)
		{
			if (ColumnDisplaysAppointment(appt, col))
			{
				return col;
			}
		}
		return -1;
	}

	public int GetAppointmentEndColIndex(IAppointment appt)
	{
		for (int col = columnDates.Count - 1; col >= 0; col--)
		{
			if (ColumnDisplaysAppointment(appt, col))
			{
				return col;
			}
		}
		return -1;
	}

	public bool ShouldPerformImageDrag(IAppointment appt)
	{
		return false;
	}

	public TimeSpan ComputeDragTimeOffset(IAppointment appt, Point mousePoint)
	{
		return ComputeDateTimeFromPosition(mousePoint) - appt.GetStartDateTime();
	}

	public Point ComputeDragOffset(IAppointment appt, Point mousePoint)
	{
		Rectangle rect = GetAppointmentDragRectangle(appt);
		return new Point(mousePoint.X - rect.Left, mousePoint.Y - rect.Top);
	}

	public Graphics GetBitmapGraphics()
	{
		return CreateGraphics();
	}

	#endregion

	#region Time chart areas

	public ResourceDayColumn GetTimeChartAreaRegionInColumn(ITimeChartAppointment tca, int nColIndex)
	{
		DateTime date = GetColumnDate(nColIndex);
		int top = ComputeTimeYCoord(tca.GetStartTime(date, 0));
		int bottom = ComputeTimeYCoord(tca.GetEndTime(date, 24 * 60));
		return new ResourceDayColumn(tca, date, new Rectangle(ColumnLeft(nColIndex), top, ColumnWidth, Math.Max(1, bottom - top)), 0);
	}

	public Brush GetTimeChartAreaBrush(ITimeChartAppointment tca)
	{
		return dataSource != null ? dataSource.GetTimeChartAreaBrush(tca) : new SolidBrush(BackColor);
	}

	public Pen GetTimeChartAreaPen(ITimeChartAppointment tca)
	{
		return new Pen(SystemColors.ControlLight);
	}

	public Font GetTimeChartAreaTextFont(ITimeChartAppointment tca)
	{
		return new Font(Font, FontStyle.Italic);
	}

	public Brush GetTimeChartAreaTextBrush(ITimeChartAppointment tca)
	{
		return new SolidBrush(SystemColors.GrayText);
	}

	#endregion

	#region Events (ICalendarEventLayout)

	public bool IsCalendarEventSelected(ICalendarEvent calendarEvent)
	{
		return dataSource != null && dataSource.IsEventSelected(calendarEvent);
	}

	public bool IsCalendarEventVisible(ICalendarEvent calendarEvent)
	{
		return GetCalendarEventStartColIndex(calendarEvent) >= 0;
	}

	public Rectangle GetCalendarEventRect(ICalendarEvent calendarEvent, bool clipTop)
	{
		int startCol = GetCalendarEventStartColIndex(calendarEvent);
		int endCol = GetCalendarEventEndColIndex(calendarEvent);
		object row = eventRows[calendarEvent];
		int top = HeaderHeight + 2 + (row == null ? 0 : (int)row) * EventRowHeight;
		if (startCol < 0)
		{
			return Rectangle.Empty;
		}
		return new Rectangle(ColumnLeft(startCol) + 2, top, (endCol - startCol + 1) * ColumnWidth - 4, EventRowHeight - 2);
	}

	public int GetCalendarEventStartColIndex(ICalendarEvent calendarEvent)
	{
		for (int col = 0; col < columnDates.Count; col++)
		{
			if (calendarEvent.IsInDate(GetColumnDate(col)))
			{
				return col;
			}
		}
		return -1;
	}

	public int GetCalendarEventEndColIndex(ICalendarEvent calendarEvent)
	{
		for (int col = columnDates.Count - 1; col >= 0; col--)
		{
			if (calendarEvent.IsInDate(GetColumnDate(col)))
			{
				return col;
			}
		}
		return -1;
	}

	public Brush GetCalendarEventBackgroundBrush(ICalendarEvent calendarEvent)
	{
		return dataSource != null ? dataSource.GetCalendarEventBackgroundBrush(calendarEvent) : new SolidBrush(SystemColors.Window);
	}

	public Pen GetCalendarEventPen(ICalendarEvent calendarEvent)
	{
		return new Pen(SystemColors.ControlDarkDark);
	}

	public Font GetCalendarEventTextFont(ICalendarEvent calendarEvent)
	{
		return new Font(Font, FontStyle.Regular);
	}

	public Brush GetCalendarEventTextBrush(ICalendarEvent calendarEvent)
	{
		return new SolidBrush(SystemColors.WindowText);
	}

	public ArrayList GetCalendarEventIcons(ICalendarEvent calendarEvent)
	{
		return dataSource != null ? dataSource.GetCalendarEventIcons(calendarEvent) : new ArrayList();
	}

	#endregion

	#region Painting

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		g.Clear(BackColor);
		if (columnDates.Count == 0)
		{
			return;
		}
		// Time chart areas lie behind the grid.
		foreach (ITimeChartAppointment area in timeChartAreas)
		{
			for (int col = 0; col < columnDates.Count; col++)
			{
				if (area.IsInDate(GetColumnDate(col)))
				{
					ResourceDayColumn region = GetTimeChartAreaRegionInColumn(area, col);
					Rectangle rect = region.Bounds();
					using (Brush brush = GetTimeChartAreaBrush(area))
					{
						g.FillRectangle(brush, rect);
					}
				}
			}
		}
		using (Pen gridPen = new Pen(SystemColors.ControlLight))
		using (Brush gutterText = new SolidBrush(SystemColors.GrayText))
		{
			for (int minutes = startMinutes; minutes <= endMinutes; minutes += timeScale)
			{
				int y = ComputeTimeYCoord(DateTime.Today.AddMinutes(minutes));
				g.DrawLine(gridPen, GutterWidth, y, ClientSize.Width, y);
				if (minutes % 60 == 0)
				{
					g.DrawString(DateTime.Today.AddMinutes(minutes).ToShortTimeString(), Font, gutterText, 2, y);
				}
			}
			for (int col = 0; col < columnDates.Count; col++)
			{
				Rectangle header = new Rectangle(ColumnLeft(col), 0, ColumnWidth, HeaderHeight);
				TextLabel label = dataSource.GetColumnHeaderDisplayInfo(dataSource.GetRecordIndexForDate(GetColumnDate(col)));
				// A header with colours of its own (today's) keeps them, so its text stays readable.
				if (GetColumnDate(col) == activeDay && label.BackColor.IsEmpty)
				{
					using (Brush active = new SolidBrush(highlightColor))
					{
						g.FillRectangle(active, header);
					}
				}
				else if (!label.BackColor.IsEmpty)
				{
					using (Brush back = new SolidBrush(label.BackColor))
					{
						g.FillRectangle(back, header);
					}
				}
				label.DrawText(g, Font, header);
				g.DrawLine(gridPen, ColumnLeft(col), 0, ColumnLeft(col), ClientSize.Height);
			}
			g.DrawLine(gridPen, GutterWidth, HeaderHeight, ClientSize.Width, HeaderHeight);
			g.DrawLine(gridPen, GutterWidth, BodyTop, ClientSize.Width, BodyTop);
		}
		foreach (ICalendarEvent calendarEvent in events)
		{
			new CalendarEventBlock(calendarEvent).DrawCalendarEvent(g, this);
		}
		g.SetClip(new Rectangle(GutterWidth, BodyTop, ClientSize.Width - GutterWidth, ClientSize.Height - BodyTop));
		// While dragging, the dragged appointments are drawn where the drag put them (the originals only
		// when the handler asks for them).
		bool dragging = dragHandler != null && dragHandler.DragStarted;
		foreach (IAppointment appt in appointments)
		{
			if (!dragging || dragHandler.DrawOriginalAppointment || !dragHandler.Matches(new AppointmentRenderer(appt)))
			{
				new AppointmentRenderer(appt).DrawAppointment(g, this);
			}
		}
		if (dragging && dragHandler.DrawDragAppointment)
		{
			foreach (AppointmentRenderer ui in dragHandler.GetDragAppointmentUIs())
			{
				ui.DrawAppointment(g, this, true);
			}
		}
		if (dropBlock != null)
		{
			new AppointmentRenderer(dropBlock).DrawAppointment(g, this);
		}
		g.ResetClip();
	}

	#endregion

	#region Mouse

	/// <summary>
	/// The appointment or all-day event at a point, or null.
	/// </summary>
	public object GetItemAt(Point point)
	{
		for (int i = appointments.Count - 1; i >= 0; i--)
		{
			IAppointment appt = (IAppointment)appointments[i];
			if (new AppointmentRenderer(appt).HitTest(this, point) != AppointmentRenderer.HitTestResult.NoHit)
			{
				return appt;
			}
		}
		foreach (ICalendarEvent calendarEvent in events)
		{
			if (GetCalendarEventRect(calendarEvent, false).Contains(point))
			{
				return calendarEvent;
			}
		}
		return null;
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		Focus();
		if (dropBlock != null)
		{
			OnDropModeMouseDown(e);
			return;
		}
		pressedItem = GetItemAt(e.Location);
		if (dataSource == null)
		{
			return;
		}
		bool extend = (ModifierKeys & Keys.Control) == Keys.Control;
		if (pressedItem is IAppointment)
		{
			dataSource.SelectAppointment((IAppointment)pressedItem, extend);
		}
		else if (pressedItem is ICalendarEvent)
		{
			dataSource.SelectEvent((ICalendarEvent)pressedItem, extend);
		}
		else if (!extend)
		{
			dataSource.ClearSelection();
			int col;
			if (GetColumnIndexFromPosition(e.Location, out col) && e.Button == MouseButtons.Left)
			{
				activeDay = GetColumnDate(col);
			}
		}
		Invalidate();
		if (e.Button == MouseButtons.Left && e.Clicks == 1)
		{
			BeginDrag(e.Location);
		}
		if (e.Button == MouseButtons.Right && ItemRightClicked != null)
		{
			ItemRightClicked(this, new WeekViewItemEventArgs(pressedItem));
		}
	}

	/// <summary>
	/// Readies the drag of the pressed appointment (a copy of it, so a cancelled drag leaves it as it
	/// was): its edge resizes it (DateRangeDragHandler), its body moves it with the other selected ones
	/// (MultiAppointmentDragHandler). On an empty slot the drag makes a new range from that slot down.
	/// </summary>
	private void BeginDrag(Point point)
	{
		dragOrigin = point;
		dragRange = null;
		IAppointment pressed = pressedItem as IAppointment;
		if (pressed != null)
		{
			AppointmentRenderer ui = new AppointmentRenderer(new AppointmentRenderer(pressed));
			RangeHandleTarget target = new RangeHandleTarget(ui, ui.HitTest(this, point), timeScale);
			ArrayList selected = new ArrayList();
			foreach (IAppointment appt in dataSource.GetSelectedAppointments())
			{
				selected.Add(new AppointmentRenderer(appt));
			}
			dragHandler = AppointmentRenderer.IsResizeHit(target.GetHitTestResult())
				? (AppointmentDragHandler)new DateRangeDragHandler(this, target)
				: new MultiAppointmentDragHandler(this, target, selected);
		}
		else if (pressedItem == null && point.Y >= BodyTop && GetColumnIndexFromPosition(point, out int col))
		{
			DateTime start = ComputeDateTimeFromPosition(point);
			dragRange = new WeekViewAppointment(new Dalriza.WeekView.CompositeKey(Guid.NewGuid()), start, start.AddMinutes(timeScale), string.Empty);
			dragHandler = new DateRangeDragHandler(this, new RangeHandleTarget(new AppointmentRenderer(dragRange), AppointmentRenderer.HitTestResult.ResizeDown, timeScale));
		}
	}

	/// <summary>
	/// Ends the drag: the moved or resized appointments go to the data source as one undo step, and a
	/// range dragged out over empty slots becomes a new appointment, selected and opened.
	/// </summary>
	private void EndDrag(Point point, bool cancelled)
	{
		AppointmentDragHandler handler = dragHandler;
		dragHandler = null;
		if (handler == null)
		{
			return;
		}
		if (handler.DragStarted)
		{
			handler.DragEnd(point, false, cancelled);
			if (dragRange == null && handler.AppointmentInfoHasChanged)
			{
				dataSource.BeginCompoundAction("Move Appointment");
				foreach (AppointmentRenderer ui in handler.GetDragAppointmentUIs())
				{
					dataSource.AppointmentChanged(ui.GetAppointment());
				}
				dataSource.EndCompoundAction();
			}
			else if (dragRange != null && !cancelled && dragRange.GetEndDateTime() > dragRange.GetStartDateTime())
			{
				IAppointment created = dataSource.CreateNewAppointment(dragRange.GetStartDateTime(), dragRange.GetEndDateTime());
				if (created != null)
				{
					dataSource.CompleteAppointmentCreate(created, true);
					dataSource.SelectAppointment(created, false);
					if (ItemDoubleClicked != null)
					{
						ItemDoubleClicked(this, new WeekViewItemEventArgs(created));
					}
				}
			}
		}
		handler.Dispose();
		Invalidate();
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		EndDrag(e.Location, false);
	}

	protected override void OnDoubleClick(EventArgs e)
	{
		base.OnDoubleClick(e);
		if (pressedItem != null && ItemDoubleClicked != null)
		{
			ItemDoubleClicked(this, new WeekViewItemEventArgs(pressedItem));
		}
	}

	#endregion

	#region Drop mode

	/// <summary>
	/// Whether a block is waiting to be placed (EnterDropMode).
	/// </summary>
	public bool IsInDropMode()
	{
		return dropBlock != null;
	}

	/// <summary>
	/// Lets the user place a block: it follows the mouse with its start snapped to the time scale
	/// and its length kept. A left click in a day column puts it there and raises BlockDropped with
	/// the block; a right click or Esc cancels (DropCancelled).
	/// </summary>
	public void EnterDropMode(IAppointment block)
	{
		dropBlock = block;
		Point point = PointToClient(Cursor.Position);
		if (ClientRectangle.Contains(point))
		{
			MoveDropBlock(point);
		}
		Focus();
		Invalidate();
	}

	/// <summary>
	/// Ends drop mode without placing the block.
	/// </summary>
	public void CancelDropMode()
	{
		if (dropBlock == null)
		{
			return;
		}
		dropBlock = null;
		Invalidate();
		if (DropCancelled != null)
		{
			DropCancelled(this, EventArgs.Empty);
		}
	}

	private bool MoveDropBlock(Point point)
	{
		int col;
		if (!GetColumnIndexFromPosition(point, out col) || point.Y < BodyTop)
		{
			return false;
		}
		dropBlock.Move(RoundDateTime(ComputeDateTimeFromPosition(point)));
		Invalidate();
		return true;
	}

	private void OnDropModeMouseDown(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			CancelDropMode();
		}
		else if (e.Button == MouseButtons.Left && MoveDropBlock(e.Location))
		{
			// Drop mode ends before the event, so its handler can start the next drop at once.
			IAppointment block = dropBlock;
			dropBlock = null;
			if (BlockDropped != null)
			{
				BlockDropped(this, new WeekViewItemEventArgs(block));
			}
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		if (dropBlock != null)
		{
			MoveDropBlock(e.Location);
		}
		else if (dragHandler != null && e.Button == MouseButtons.Left)
		{
			// The drag starts once the mouse leaves the system's drag rectangle around the press.
			Size drag = SystemInformation.DragSize;
			if (!dragHandler.DragStarted && (Math.Abs(e.X - dragOrigin.X) > drag.Width / 2 || Math.Abs(e.Y - dragOrigin.Y) > drag.Height / 2))
			{
				dragHandler.DragStart(dragOrigin, false);
			}
			if (dragHandler.DragStarted)
			{
				dragHandler.DragMove(e.Location, false);
			}
		}
		else if (e.Button == MouseButtons.None)
		{
			// An appointment's edge shows the resize cursor.
			IAppointment appt = GetItemAt(e.Location) as IAppointment;
			AppointmentRenderer ui = appt == null ? null : new AppointmentRenderer(appt);
			Cursor = ui == null ? Cursors.Default : new RangeHandleTarget(ui, ui.HitTest(this, e.Location), timeScale).GetCursor(e.Location, null);
		}
	}

	/// <summary>
	/// A drag that starts outside the week (as DropModeController's OnDragEnter, OnDragOver,
	/// OnDragDrop and OnDragLeave drive it): the block its DragEnter handler put in drop mode follows
	/// the mouse and is placed where it is dropped (BlockDropped); a drop off the days or leaving the
	/// week cancels it.
	/// </summary>
	protected override void OnDragOver(DragEventArgs e)
	{
		base.OnDragOver(e);
		if (dropBlock != null)
		{
			e.Effect = MoveDropBlock(PointToClient(new Point(e.X, e.Y))) ? DragDropEffects.Copy : DragDropEffects.None;
		}
	}

	protected override void OnDragDrop(DragEventArgs e)
	{
		base.OnDragDrop(e);
		if (dropBlock != null)
		{
			Point point = PointToClient(new Point(e.X, e.Y));
			OnDropModeMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			CancelDropMode();
		}
	}

	protected override void OnDragLeave(EventArgs e)
	{
		base.OnDragLeave(e);
		CancelDropMode();
	}

	protected override bool IsInputKey(Keys keyData)
	{
		return (keyData == Keys.Escape && (dropBlock != null || dragHandler != null)) || base.IsInputKey(keyData);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		if (e.KeyCode == Keys.Escape && dropBlock != null)
		{
			CancelDropMode();
			e.Handled = true;
		}
		else if (e.KeyCode == Keys.Escape && dragHandler != null)
		{
			EndDrag(PointToClient(Cursor.Position), true);
			e.Handled = true;
		}
	}

	#endregion

	private class AppointmentStartComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((IAppointment)x).GetStartDateTime().CompareTo(((IAppointment)y).GetStartDateTime());
		}
	}
}

public delegate void WeekViewItemEventHandler(object sender, WeekViewItemEventArgs e);

/// <summary>
/// The item (an IAppointment or an ICalendarEvent, or none) a week view click was on.
/// </summary>
public class WeekViewItemEventArgs : EventArgs
{
	private object item;

	public WeekViewItemEventArgs(object item)
	{
		this.item = item;
	}

	public object GetItem()
	{
		return item;
	}

	public bool IsAppointment()
	{
		return item is IAppointment;
	}

	public bool IsEvent()
	{
		return item is ICalendarEvent;
	}
}
