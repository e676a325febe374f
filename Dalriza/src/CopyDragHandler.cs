/*
 * Drags a group of calendar events as one, moving them or keeping the originals in place as a copy
 * while the control key is held. The constructor clones every event in the list except the one
 * being dragged and records each clone's start time relative to the dragged event. Each move
 * shifts the dragged event to the time under the pointer and every other event by its recorded
 * offset. The copy mode and cursor follow the control key on each move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

public class CopyDragHandler : DragHandler
{
    private bool performingCopy;
    private ArrayList otherEventUis;
    private ArrayList otherEvents;
    /// <summary>
    /// Maps each cloned event to its start time minus the dragged event's start time.
    /// </summary>
    private Hashtable eventOffsets;
    private Cursor moveCursor;
    private Cursor copyCursor;

    public CopyDragHandler(SchedulerControl uiCtrl, DragContext owner, ArrayList list) : base(uiCtrl, owner)
    {
        otherEventUis = new ArrayList();
        otherEvents = new ArrayList();
        eventOffsets = new Hashtable();

        foreach (CalendarEventBlock event2 in list)
        {
            // The dragged event is already held by the base class, so only the other events are
            // cloned here.
            if (!event2.MatchesEvent(originalEventUi))
            {
                CalendarEventBlock item = new CalendarEventBlock(event2);
                otherEventUis.Add(item);
                otherEvents.Add(item.Event);
                // Example: the dragged event starts 09:00 and another at 10:30, so the stored
                // offset is 1:30; moving to 13:00 places the other at 14:30.
                TimeSpan span = item.Event.GetStartDate() - originalEvent.GetStartDate();
                eventOffsets[item.Event] = span;
            }
        }

        // Cursor load failures are ignored; the getters below then return the arrow cursor.
        try
        {
            copyCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), StringDecryptor.Decrypt("ᒭᒻᒪᒰᒬᒸᒹᓂᒗᒬᒾᒻ"));
            moveCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), StringDecryptor.Decrypt("ᒭᒻᒪᒰᒶᒸᒿᒮᒗᒬᒾᒻ"));
        }
        catch { }
    }

    public override ArrayList GetDragEventUIs() { ArrayList uiList = base.GetDragEventUIs(); uiList.AddRange(otherEventUis); return uiList; }

    public override bool Matches(CalendarEventBlock eventUI) { if (base.Matches(eventUI)) return true; foreach (CalendarEventBlock ui in otherEventUis) { if (ui.MatchesEvent(eventUI)) return true; } return false; }
    /// <summary>
    /// Falls back to the base, which returns the dragged event block whether or not it matches.
    /// </summary>
    public override CalendarEventBlock GetMatchingEventUI(CalendarEventBlock eventUI) { foreach (CalendarEventBlock ui in otherEventUis) { if (ui.MatchesEvent(eventUI)) return ui; } return base.GetMatchingEventUI(eventUI); }

    /// <summary>
    /// In copy mode the original is drawn alongside the dragged copy from the start.
    /// </summary>
    public override bool DragStart(Point point, bool performCopy) { dragStarted = true; performingCopy = performCopy; schedulerControl.ConvertClientToLogical(point); drawDragEvent = true; drawOriginalEvent = performCopy; return true; }

    public override void DragMove(Point point, bool ctrlKeyDown)
    {
        UpdateControlKeyState(ctrlKeyDown);
        Point logicalPoint = schedulerControl.ConvertClientToLogical(point);
        DateTime dateTime = schedulerControl.GetDateTimeAt(logicalPoint);
        // Events are only moved and the view invalidated when the time under the pointer changes.
        if (dateTime != originalEvent.GetStartDate())
        {
            schedulerControl.Invalidate(false);
            originalEvent.MoveEvent(dateTime);
            foreach (ICalendarEvent event2 in otherEvents) { TimeSpan span = (TimeSpan)eventOffsets[event2]; event2.MoveEvent(dateTime.Add(span)); }
            eventInfoChanged = true;
        }
    }

    public override void UpdateControlKeyState(bool ctrlKeyDown)
    {
        if (ctrlKeyDown)
        {
            // Invalidates only when switching into copy mode, so the original appears or
            // disappears at once.
            if (!performingCopy) schedulerControl.Invalidate(false);
            drawOriginalEvent = true;
            Cursor.Current = GetCopyCursor();
        }
        else
        {
            if (performingCopy) schedulerControl.Invalidate(false);
            drawOriginalEvent = false;
            Cursor.Current = GetMoveCursor();
        }
        performingCopy = ctrlKeyDown;
    }

    /// <summary>
    /// Releases both cursors before the base cleanup; the getters then fall back to the arrow.
    /// </summary>
    public override void Dispose()
    {
        if (copyCursor != null) { copyCursor.Dispose(); copyCursor = null; }
        if (moveCursor != null) { moveCursor.Dispose(); moveCursor = null; }
        base.Dispose();
    }

    public override bool PerformingCopy { get => performingCopy; set => performingCopy = value; }

    public Cursor GetMoveCursor() => moveCursor != null ? moveCursor : Cursors.Arrow;
    public Cursor GetCopyCursor() => copyCursor != null ? copyCursor : Cursors.Arrow;
}
