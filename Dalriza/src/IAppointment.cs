/*
 * Contract for a comparable, timed item with a start, end, text and completion state. Its members
 * cover identity checks, overlap and date tests, moving, cloning and undo support.
 */
using Dalriza.WeekView;
using System;
using System.Security.Cryptography;


public interface IAppointment : IComparable
{
    bool MatchesId(IAppointment appt);

    CompositeKey GetAppointmentId();

    int Compare(IAppointment appt);

    bool Intersects(IAppointment appt);

    DateTime GetStartDateTime();

    /// <summary>
    /// SetStartDateTime and SetEndDateTime each take a flag for the opposite end and return a bool
    /// result.
    /// </summary>
    bool SetStartDateTime(DateTime dtmVal, bool bAdjustEnd);

    DateTime GetEndDateTime();

    bool SetEndDateTime(DateTime dtmVal, bool bAdjustStart);

    void Move(DateTime startTime);

    DateTime GetStartTime(DateTime targetDate, int iMinTime);

    DateTime GetEndTime(DateTime targetDate, int iMaxTime);

    TimeSpan GetDuration();

    bool IsInDate(DateTime targetDate);

    bool IsInContainer(DateTime startTime, int timeExtent);

    string GetText();

    void SetText(string sText);

    string DisplayText { get; }

    string GetRangeText();

    IAppointment CloneAppointment();

    /// <summary>
    /// Returns an IUndoableAction, the type that UndoManager.RecordAction stacks.
    /// </summary>
    IUndoableAction CreateAction();

    void CancelCreate();

    bool IsDropModeBlock { get; }

    CompletionState CompletionState { get; set; }

    bool HasCompletionState { get; }

    bool IsTentative { get; }
}
