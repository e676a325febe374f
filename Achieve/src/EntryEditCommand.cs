/*
 * Records an item's weekday, duration, start time, text and week offset when the command is built,
 * so that one edit to that item can be undone and redone. Undo first copies the item's current
 * values into the redo fields and then writes the recorded values back. Redo writes the redo
 * fields back onto the item.
 */
using System;

public class EntryEditCommand : UndoAction
{
    /// <summary>
    /// Every method reads this item; when it is null, CanUndo and CanRedo report false and nothing
    /// is changed.
    /// </summary>
    private ChartItem m_evt;
    private DateTime m_startTime;
    private TimeSpan m_duration;
    private string m_text;
    private DayOfWeek m_dayOfWeek;
    private int m_weekOffset;

    /// <summary>
    /// Only Undo fills these fields, so Redo replays the state the item had at the most recent
    /// Undo.
    /// </summary>
    private DateTime m_startTimeRedo;
    private TimeSpan m_durationRedo;
    private string m_textRedo;
    private DayOfWeek m_dayOfWeekRedo;
    private int m_weekOffsetRedo;

    /// <summary>
    /// The values read here are the ones Undo restores, so the command must be built before the
    /// item is changed.
    /// </summary>
    public EntryEditCommand(string name, ChartItem evt) : base(name)
    {
        m_dayOfWeek = evt.Weekday;
        m_duration = evt.Duration;
        m_startTime = evt.StartTime;
        m_text = evt.Text;
        m_weekOffset = evt.WeekOffset;
        m_evt = evt;
    }

    override public bool CanUndo()
    {
        return m_evt != null;
    }

    override public bool Undo()
    {
        // An item that is null or not valid is left alone, and the redo fields keep whatever they
        // held before.
        if (m_evt != null && m_evt.IsValid)
        {
            m_dayOfWeekRedo = m_evt.Weekday;
            m_durationRedo = m_evt.Duration;
            m_startTimeRedo = m_evt.StartTime;
            m_textRedo = m_evt.Text;
            m_weekOffsetRedo = m_evt.WeekOffset;
            m_evt.Weekday = m_dayOfWeek;
            m_evt.Duration = m_duration;
            m_evt.StartTime = m_startTime;
            m_evt.Text = m_text;
            m_evt.WeekOffset = m_weekOffset;
        }

        return false;
    }

    override public bool CanRedo()
    {
        return m_evt != null;
    }

    override public bool Redo()
    {
        if (m_evt != null && m_evt.IsValid)
        {
            m_evt.Weekday = m_dayOfWeekRedo;
            m_evt.Duration = m_durationRedo;
            m_evt.StartTime = m_startTimeRedo;
            m_evt.Text = m_textRedo;
            m_evt.WeekOffset = m_weekOffsetRedo;
        }

        return false;
    }
}
