/*
 * Base for drag operations on one calendar event block, holding a new block built from the owner's
 * block, the owner's hit-test result and flags the view reads while drawing. Here a drag only sets
 * the started flag, and an end with doMove clears the changed flag; subclasses override the move
 * and key handling. GetDragEventUIs and the matching methods tell the view which blocks belong to
 * the drag.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

public class DragHandler
{
    protected SchedulerControl schedulerControl;
    protected CalendarEventBlock originalEventUi;
    protected ICalendarEvent originalEvent;
    protected CalendarEventBlock.HitTestResult hitTest;
    protected bool dragStarted;
    protected bool drawOriginalEvent;
    protected bool drawDragEvent;
    /// <summary>
    /// Set by subclasses when a move changes the event; DragEnd with doMove clears it.
    /// </summary>
    protected bool eventInfoChanged;

    public DragHandler(SchedulerControl uiCtrl, DragContext owner) { schedulerControl = uiCtrl; originalEventUi = new CalendarEventBlock(owner.GetEventBlock()); originalEvent = originalEventUi.Event; hitTest = owner.GetHitTestResult(); }

    public virtual ArrayList GetDragEventUIs() { ArrayList eventList = new ArrayList(); eventList.Add(originalEventUi); return eventList; }

    public virtual bool Matches(CalendarEventBlock eventUI) { if (eventUI.MatchesEvent(originalEventUi)) return true; return false; }
    /// <summary>
    /// Always returns the dragged block, whatever block is passed in.
    /// </summary>
    public virtual CalendarEventBlock GetMatchingEventUI(CalendarEventBlock eventUI) { return originalEventUi; }

    public virtual bool DragStart(Point point, bool performCopy) { dragStarted = true; return true; }
    public virtual void DragMove(Point point, bool ctrlKeyDown) { }
    public virtual void DragEnd(Point point, bool ctrlKeyDown, bool doMove) { if (doMove) eventInfoChanged = false; }
    public virtual void UpdateControlKeyState(bool ctrlKeyDown) { }
    public virtual void Dispose() { }

    public virtual bool DragStarted => dragStarted;
    public virtual bool DrawOriginalEvent => drawOriginalEvent;
    public virtual bool DrawDragEvent => drawDragEvent;
    public virtual CalendarEventBlock EventUI => originalEventUi;
    public virtual bool EventInfoHasChanged => eventInfoChanged;
    /// <summary>
    /// The base never copies: the getter is always false and the setter ignores its value.
    /// </summary>
    public virtual bool PerformingCopy { get => false; set { } }
}
