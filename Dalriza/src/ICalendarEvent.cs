/*
 * Date-based counterpart of IAppointment that repeats a subset of its members under date names,
 * with MoveEvent in place of Move. It adds an IsEvent flag and drops the per-day time bounds,
 * range text, drop-mode and tentative members.
 */
using System;
using Dalriza.WeekView;

public interface ICalendarEvent : IComparable
{
    bool IsEvent { get; }
    bool MatchesId(ICalendarEvent appt);

    CompositeKey GetEventId();

    int Compare(ICalendarEvent appt);

    bool Intersects(ICalendarEvent appt);

    DateTime GetStartDate();

    bool SetStartDate(DateTime dtmVal, bool bAdjustEnd);

    DateTime GetEndDate();

    bool SetEndDate(DateTime dtmVal, bool bAdjustStart);

    void MoveEvent(DateTime startTime);

    TimeSpan GetDuration();

    bool IsInDate(DateTime targetDate);

    bool IsInContainer(DateTime startTime, int timeExtent);

    string GetText();

    void SetText(string sText);

    string DisplayText { get; }


    ICalendarEvent CloneCalendarEvent();

    /// <summary>
    /// Returns an IUndoableAction, so events and appointments feed the same undo stack type.
    /// </summary>
    IUndoableAction CreateAction();

    void CancelCreate();

    CompletionState CompletionState { get; set; }

    bool HasCompletionState { get; }
}
