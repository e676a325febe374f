/*
 * Contract between appointment-drawing code and the view that hosts it. It covers column layout
 * and per-appointment rectangles, pens, brushes, fonts and icons. It also covers point conversions
 * between client, logical and screen space, and mapping between y coordinates and times. The
 * remaining members handle column invalidation and drag support.
 */
using System;
using Dalriza.WeekView;
using System.Drawing;

public interface IAppointmentRenderer {
    bool IsAppointmentSelected(IAppointment appt);
    int GetColumnCount();
    bool ColumnDisplaysAppointment(IAppointment appt, int nColIndex);
    Rectangle GetAppointmentRectInColumn(IAppointment appt, int nColIndex, bool painting);
    Rectangle GetAppointmentDragRectangle(IAppointment appt);
    int GetTimeBarWidth();
    Pen GetAppointmentPen(IAppointment appt);
    Brush GetAppointmentBackgroundBrush(IAppointment appt);
    Brush GetAppointmentTimeBarBrush(IAppointment appt);
    Font GetAppointmentTextFont(IAppointment appt);
    Brush GetAppointmentTextBrush(IAppointment appt);
    System.Collections.ArrayList GetAppointmentIcons(IAppointment appt);
    int GetAppointmentStartColIndex(IAppointment appt);
    int GetAppointmentEndColIndex(IAppointment appt);
    /// <summary>
    /// The bool reports whether a column was found, and the index comes back through nColIndex.
    /// </summary>
    bool GetColumnIndexFromPosition(Point clientPoint, out int nColIndex);
    Point ConvertClientToLogical(Point clientPoint);
    Point ConvertClientToScreen(Point clientPoint);
    DateTime ComputeDateTimeFromPosition(Point point);
    int ComputeTimeYCoord(DateTime time);
    DateTime RoundDateTime(DateTime time);
    void InvalidateColumn(DateTime date);
    void InvalidateAppointmentColumns(IAppointment appt);
    System.Windows.Forms.Control GetDataTipParent();
    bool ShouldPerformImageDrag(IAppointment appt);
    TimeSpan ComputeDragTimeOffset(IAppointment appt, Point mousePoint);
    Point ComputeDragOffset(IAppointment appt, Point mousePoint);
    /// <summary>
    /// Returns a Graphics, which is IDisposable, so callers and implementers must agree who
    /// releases it.
    /// </summary>
    Graphics GetBitmapGraphics();

    /// <summary>
    /// ITimeChartAppointment extends IAppointment, so a time-chart area can also be passed to the
    /// appointment members above.
    /// </summary>
    ResourceDayColumn GetTimeChartAreaRegionInColumn(ITimeChartAppointment tca, int nColIndex);
    Brush GetTimeChartAreaBrush(ITimeChartAppointment tca);
    Pen GetTimeChartAreaPen(ITimeChartAppointment tca);
    Font GetTimeChartAreaTextFont(ITimeChartAppointment tca);
    Brush GetTimeChartAreaTextBrush(ITimeChartAppointment tca);
}
