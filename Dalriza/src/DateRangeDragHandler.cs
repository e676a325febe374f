/*
 * Handles dragging one edge of an appointment along a time axis, changing either its start or its
 * end time. The constructor picks the edge from the hit-test result, DragStart records that edge's
 * current time, and each DragMove converts the pointer to a time, applies it and repaints the day
 * columns of the previous and new times. When a setter returns true, the handler switches to the
 * other edge for the following moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class DateRangeDragHandler : AppointmentDragHandler
{
	/// <summary>
	/// True while the end time is being moved; set from a ResizeDown hit and flipped by DragMove.
	/// </summary>
	private bool _resizeStart = false;
	/// <summary>
	/// Time applied on the last move, used to repaint its column once the pointer moves on.
	/// </summary>
	private DateTime _prevTime = DateTime.MinValue;

	public DateRangeDragHandler(ChartControl owner, RangeHandleTarget hi) : base(owner, hi)
	{
		if (hi.GetHitTestResult() == AppointmentRenderer.HitTestResult.ResizeDown)
		{
			_resizeStart = true;
		} 
		else
		{
			_resizeStart = false; 
		}
	}

	public override bool DragStart(Point capturePoint, bool isTouch)
	{
		isDragStarted = true;
		if (_resizeStart)
		{
			// Seeds _prevTime with the edge being moved so the first DragMove repaints the column
			// it started in.
			_prevTime = appointment.GetEndDateTime();
		}
		else
		{
			_prevTime = appointment.GetStartDateTime();
		}
		drawDragAppointment = true;
		drawOriginal = false;
		return true;
	}

	public override void DragMove(Point currentPoint, bool isTouch)
	{
		Point logital= view.ConvertClientToLogical(currentPoint);
		if (!_resizeStart)
		{
			DateTime time = view.ComputeDateTimeFromPosition(logital);
			// The setter is called only when the time actually changed; the repaint and data tip
			// below run on every move.
			if (time != appointment.GetStartDateTime())
			{
				appointmentInfoChanged= true;

				if (appointment.SetStartDateTime(time, true))
				{
					// now its an end time
					_resizeStart = true;
				} 
			}
			view.InvalidateColumn(_prevTime);
			// The new time's column is invalidated only when it falls on a different date, since
			// that column was just invalidated otherwise.
			if (_prevTime.Date != time.Date)
				view.InvalidateColumn(time);
			
			_prevTime = time;
			ShowDataTip(currentPoint, true);
		} 
		else
		{
			DateTime time = view.ComputeDateTimeFromPosition(logital);
			if (time != appointment.GetEndDateTime())
			{
				appointmentInfoChanged= true;

				if (appointment.SetEndDateTime(time, true))
				{
					// now its an start time
					_resizeStart = false;
				} 
			} 
			view.InvalidateColumn(_prevTime);
			if (_prevTime.Date != time.Date)
				view.InvalidateColumn(time);
			_prevTime = time;
			ShowDataTip(currentPoint, false);
		}
	}
}
