/*
 * Moves one or more appointments on a chart by mouse drag and paints the feedback while the drag
 * runs. A drag handler is built from the hit target, which gives it the primary appointment's
 * renderer and appointment. Callers drive it in order: DragStart once, DragMove for each pointer
 * move, DragEnd once, then Dispose. The multi-appointment handler keeps each extra appointment's
 * start offset from the primary, so every move shifts the whole group together. Holding Control
 * turns the move into a copy, which redraws the original and switches the cursor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Insertion position ordered only by its integer start; the whole-day flag is carried along but
/// plays no part in comparing or matching.
/// </summary>
public struct SortKey : IInsertionPosition, IComparable
{
    private int start;
    private bool wholeday;
    /// <summary>
    /// Start 0 with the whole-day flag false, because the single-argument constructor clears the
    /// flag.
    /// </summary>
    public static readonly SortKey Empty = new SortKey(0);

    public SortKey(int start)
    {
        this.start = start;
        wholeday = false;
    }

    public SortKey(bool wholeday, int pos)
    {
        this.wholeday = wholeday;
        start = pos;
    }

    /// <summary>
    /// Orders by start alone, so two keys with equal starts compare as 0 even when only one is
    /// whole-day; any object that is not a SortKey, null included, sorts after this key (-1).
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj is SortKey)
        {
            SortKey other = (SortKey)obj;
            return start.CompareTo(other.start);
        }

        return -1;
    }

    /// <summary>
    /// Equal starts match whatever the whole-day flags are; any other IInsertionPosition
    /// implementation never matches.
    /// </summary>
    public bool Matches(IInsertionPosition iother)
    {
        if (iother is SortKey)
        {
            SortKey other = (SortKey)iother;
            return start == other.start;
        }

        return false;
    }

    public int Ordinal
    {
        get { return start; }
        set { start = value; }
    }

    public bool Flagged
    {
        get { return wholeday; }
        set { wholeday = value; }
    }
}

/// <summary>
/// Base handler for dragging a single appointment: it only records that the drag started and closes
/// the data tip at the end, and never moves the appointment itself.
/// </summary>
public class AppointmentDragHandler
{
    protected ChartControl view;
    protected AppointmentRenderer appointmentUi;
    protected IAppointment appointment;
    protected AppointmentRenderer.HitTestResult hitTestResult;
    protected bool isDragStarted;
    protected bool drawOriginal;
    protected bool drawDragAppointment;
    protected bool appointmentInfoChanged;
    protected MultiLineTooltip dataTip;

    /// <summary>
    /// The renderer is created from the hit element, and the appointment and hit-test result are
    /// read from that renderer and from the target at construction time.
    /// </summary>
    public AppointmentDragHandler(ChartControl view, RangeHandleTarget dki)
    {
        this.view = view;
        appointmentUi = new AppointmentRenderer(dki.GetElement());
        appointment = appointmentUi.GetAppointment();
        hitTestResult = dki.GetHitTestResult();
    }

    /// <summary>
    /// Returns a new list on each call, so callers may change it without touching the handler's
    /// state.
    /// </summary>
    public virtual ArrayList GetDragAppointmentUIs()
    {
        ArrayList al = new ArrayList();
        al.Add(appointmentUi);
        return al;
    }

    public virtual bool Matches(AppointmentRenderer ui)
    {
        if (ui.MatchesAppointment(appointmentUi))
            return true;

        return false;
    }

    /// <summary>
    /// The argument is ignored: the base handler has only one renderer, so it always returns that
    /// one.
    /// </summary>
    public virtual AppointmentRenderer GetMatchingAppointmentUI(AppointmentRenderer ui)
    {
        return appointmentUi;
    }

    public virtual bool DragStart(Point screenclient, bool control)
    {
        isDragStarted = true;
        return true;
    }

    public virtual void DragMove(Point screenclient, bool control)
    {
        // Do nothing.
    }

    /// <summary>
    /// Any data tip is hidden and disposed first and the field is nulled, so a later drag creates a
    /// new tip.
    /// </summary>
    public virtual void DragEnd(Point screenclient, bool control, bool cancelled)
    {
        if (dataTip != null)
        {
            dataTip.Hide();
            dataTip.Dispose();
            dataTip = null;
        }

        // A cancelled drag reports no change, even if DragMove already moved the appointment.
        if (cancelled)
            appointmentInfoChanged = false;
    }

    public virtual void UpdateControlKeyState(bool ctrl)
    {
    }

    public virtual void Dispose()
    {
        // NOP
    }

    protected virtual void ShowDataTip(Point screenclient, bool above)
    {
        if (dataTip == null)
        {
            dataTip = new MultiLineTooltip(view.GetDataTipParent());
            dataTip.AddLine(StringDecryptor.Decrypt("ᒹᓕᓊᓌᓎᓑᓘᓕᓍᓎᓛ"));
            dataTip.BringToFront();
        }

        dataTip.SetLine(0, appointment.GetRangeText());

        Point tipPos = view.ConvertClientToScreen(screenclient);
        // Offsets are in multiples of the tip's text size: with text 80x16 and above true, the tip
        // sits 160 px right and 32 px up from the pointer; with above false, 160 px right and 16
        // px down.
        int direction = above ? -2 : 1;
        Size tipSize = dataTip.TextSize;
        tipPos.Offset(tipSize.Width * 2, direction * tipSize.Height);
        dataTip.PositionAt(tipPos);
    }

    public virtual bool DragStarted
    {
        get { return isDragStarted; }
    }

    public virtual bool DrawOriginalAppointment
    {
        get { return drawOriginal; }
    }

    public virtual bool DrawDragAppointment
    {
        get { return drawDragAppointment; }
    }

    public virtual AppointmentRenderer AppointmentUI
    {
        get { return appointmentUi; }
    }

    public virtual bool AppointmentInfoHasChanged
    {
        get { return appointmentInfoChanged; }
    }

    /// <summary>
    /// The base handler never copies, so the setter discards the value.
    /// </summary>
    public virtual bool PerformingCopy
    {
        get { return false; }
        set { }
    }
}

/// <summary>
/// Handler that can drag a group of appointments, can use a drag image for a single one, and tracks
/// the Control key to switch between move and copy.
/// </summary>
public class MultiAppointmentDragHandler : AppointmentDragHandler
{
    private bool controlkey;
    private ImageDragger appointmentUIDragger;
    private Cursor copyCursor;
    private Cursor moveCursor;
    private bool cursorsLoaded;

    /// <summary>
    /// Parallel lists: each cloned renderer in apptUIsInDrag supplies the appointment at the same
    /// position in occurrencesInDrag.
    /// </summary>
    private ArrayList occurrencesInDrag = new ArrayList();
    private ArrayList apptUIsInDrag = new ArrayList();
    /// <summary>
    /// Maps each extra appointment to its start offset from the primary appointment's start, read
    /// back in DragMove.
    /// </summary>
    private Hashtable occurrenceOffsets = new Hashtable();
    private Point grabOffset = new Point(0, 0);
    /// <summary>
    /// Time between the primary appointment's start and the time under the grab point, set in
    /// DragStart and subtracted in DragMove.
    /// </summary>
    private TimeSpan dayOffset = new TimeSpan(0, 0, 0, 0);

    /// <summary>
    /// Creates a MultiAppointmentDragHandler object for the dragging of a series of appointments
    /// </summary>
    public MultiAppointmentDragHandler(ChartControl view, RangeHandleTarget dki, ArrayList appointmentUIs) :
        base(view, dki)
    {
        //Initialize members
        this.occurrencesInDrag = new ArrayList();
        this.apptUIsInDrag = new ArrayList();
        this.occurrenceOffsets = new Hashtable();
        this.grabOffset = new Point(0, 0);
        this.dayOffset = new TimeSpan(0, 0, 0, 0);
        cursorsLoaded = false;

        AppointmentRenderer uiclone;
        // The primary renderer is skipped, so it is never cloned or offset against itself.
        foreach (AppointmentRenderer ui in appointmentUIs)
        {
            if (!ui.MatchesAppointment(appointmentUi))
            {
                uiclone = new AppointmentRenderer(ui);
                this.apptUIsInDrag.Add(uiclone);
                this.occurrencesInDrag.Add(uiclone.GetAppointment());
                // Offset from the primary's start: if the primary starts at 09:00 and this one at
                // 11:30, the offset is 2:30, and moving the primary to 10:00 later puts this one
                // at 12:30.
                TimeSpan occStart = uiclone.GetAppointment().GetStartDateTime() - appointment.GetStartDateTime();
                this.occurrenceOffsets[uiclone.GetAppointment()] = occStart;
            }
        }

        // A failed cursor load is ignored; CopyCursor and MoveCursor then fall back to the arrow
        // cursor.
        try
        {
            copyCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), "APPTCOPY.CUR");
            moveCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), "APPTMOVE.CUR");
        }
        catch
        {
        }
    }

    /// <summary>
    /// Creates a MultiAppointmentDragHandler object for the dragging of a single appointment
    /// </summary>
    public MultiAppointmentDragHandler(ChartControl view, RangeHandleTarget dki) :
        base(view, dki)
    {
        try
        {
            cursorsLoaded = true;
            copyCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), "APPTCOPY.CUR");
            moveCursor = new Cursor(typeof(Dalriza.Resources.CommonResources), "APPTMOVE.CUR");
        }
        catch
        {
        }
    }

    public override ArrayList GetDragAppointmentUIs()
    {
        ArrayList al = base.GetDragAppointmentUIs();
        al.AddRange(apptUIsInDrag);
        return al;
    }

    /// <summary>
    /// Determines if a given appointment ui is part of the drag.
    /// </summary>
    public override bool Matches(AppointmentRenderer ui)
    {
        if (base.Matches(ui))
            return true;

        foreach (AppointmentRenderer child in apptUIsInDrag)
            if (child.MatchesAppointment(ui))
                return true;

        return false;
    }

    /// <summary>
    /// Looks among the cloned extra renderers first and falls back to the primary renderer when
    /// none matches.
    /// </summary>
    public override AppointmentRenderer GetMatchingAppointmentUI(AppointmentRenderer ui)
    {
        foreach (AppointmentRenderer child in apptUIsInDrag)
            if (child.MatchesAppointment(ui))
                return child;

        return base.GetMatchingAppointmentUI(ui);
    }

    public override bool DragStart(Point screenclient, bool controlKey)
    {
        isDragStarted = true;
        controlkey = controlKey;

        // Later steps (drag image creation, time offset) work in the view's logical coordinates,
        // not client pixels.
        Point cPoint = view.ConvertClientToLogical(screenclient);

        // determine whether or not to use drag image
        bool useDragImage = false;

        // A drag image is only considered when the primary is the only appointment in the drag,
        // and even then only if the view agrees.
        if (apptUIsInDrag.Count == 0)
            useDragImage = view.ShouldPerformImageDrag(appointment);

        if (useDragImage)
        {
            appointmentUIDragger = appointmentUi.CreateImageDragger(view, cPoint, out grabOffset);
            drawDragAppointment = false;

            // origianl appointments should only be drawn when performing copy, otherwise
            // an extra appointment will be drawn while performing the move
            if (controlKey)
                drawOriginal = true;
            else
            {
                drawOriginal = false;
                // Invalidating the original's columns repaints them without the original, since
                // only the drag image stands for it during a move.
                view.InvalidateAppointmentColumns(appointment);
            }
        }
        else
        {
            appointmentUIDragger = null;
            drawDragAppointment = true;

            // origianl appointments should only be drawn when performing copy, otherwise
            // an extra appointment will be drawn while performing the move
            if (controlKey)
                drawOriginal = true;
            else
                drawOriginal = false;
        }

        // compute the offset between the point being grabbed
        // and the time the appointment begins
        this.dayOffset = view.ComputeDragTimeOffset(appointment, cPoint);

        return true;
    }

    public override void DragMove(Point screenclient, bool control)
    {
        // make sure the effects are what we want
        UpdateControlKeyState(control);

        // DragMove begins with UpdateControlKeyState, so the copy/move state and cursor follow the
        // Control key on every move.
        Point cPoint = view.ConvertClientToLogical(screenclient);

        // calculate the new start time for the appointment
        DateTime newStart = view.ComputeDateTimeFromPosition(cPoint).Subtract(dayOffset);
        // Example: grabbed 30 minutes after the start with the pointer at 10:47, the raw start is
        // 10:17, which the view then rounds.
        newStart = view.RoundDateTime(newStart);

        // Appointments are moved only when the rounded start changes, so small pointer moves
        // inside one rounding step neither move anything nor set the changed flag.
        if (newStart != appointment.GetStartDateTime())
        {
            // var to keep track of how much we changed the date for shadow appointment
            System.TimeSpan diff;

            // inform things to redraw
            if (appointmentUIDragger == null)
            {
                // Invalidating before Move marks the old positions for repaint; the invalidation
                // after the move further below marks the new ones.
                view.InvalidateAppointmentColumns(appointment);

                // redraw all the child appointments
                foreach (IAppointment apt in occurrencesInDrag)
                    view.InvalidateAppointmentColumns(apt);
            }

            // move the dragged appointment, then the others by their offsets
            appointment.Move(newStart);
            // Each extra appointment lands at the new primary start plus its stored offset,
            // keeping the group's spacing.
            foreach (IAppointment apt in occurrencesInDrag)
            {
                diff = (System.TimeSpan)occurrenceOffsets[apt];
                apt.Move(newStart.Add(diff));
            }

            // signal the app info has changed
            appointmentInfoChanged = true;
        }

        // need to draw the image (if any) at the new location
        if (appointmentUIDragger != null)
        {
            // The drag image's corner is placed at the pointer minus the grab offset, so the
            // grabbed point stays under the pointer.
            Point apptPos = screenclient;
            apptPos.Offset(-grabOffset.X, -grabOffset.Y);
            Point sPos = view.ConvertClientToScreen(apptPos);
            appointmentUIDragger.UpdateDragPosition(sPos);
            appointmentUIDragger.Visible = true;

            // Keeps the pointer's X but lifts Y by the grab offset, so the tip is placed from the
            // top of the drag image.
            Point tipPos = screenclient;
            tipPos.Offset(0, -grabOffset.Y);
            ShowDataTip(tipPos, true);
        }
        // redraw
        else
        {
            view.InvalidateAppointmentColumns(appointment);

            // redraw all the child appointments
            foreach (IAppointment apt in occurrencesInDrag)
                view.InvalidateAppointmentColumns(apt);

            ShowDataTip(screenclient, true);
        }
    }

    public override void DragEnd(Point screenclient, bool control, bool cancelled)
    {
        // The base call closes the data tip and clears the changed flag on cancel before the
        // cursor and drag image are released here.
        base.DragEnd(screenclient, control, cancelled);

        // restore the cursor(s)
        Cursor.Current = Cursors.Default;

        // The image dragger is disposed and nulled, so a later DragStart decides afresh whether to
        // use one.
        if (appointmentUIDragger != null)
        {
            appointmentUIDragger.Hide();
            appointmentUIDragger.Dispose();
            appointmentUIDragger = null;
        }

    }


    public override void UpdateControlKeyState(bool control)
    {

        // Control on means copy: the original stays drawn and the copy cursor is shown; Control
        // off means move.
        if (control)
        {
            // only redraw if necessary
            if (!controlkey)
            {
                // A full repaint happens only when the Control state flips, not on every move with
                // the key held.
                view.Invalidate(true);
            }
            drawOriginal = true;

            Cursor.Current = this.CopyCursor;
        }
        else
        {
            //  only redraw if necessary
            if (controlkey)
            {
                view.Invalidate(true);
            }
            drawOriginal = false;

            Cursor.Current = this.MoveCursor;
        }

        // The stored state is updated last, so the comparisons above test the state from before
        // this call.
        controlkey = control;
    }

    public override void Dispose()
    {
        if (moveCursor != null)
        {
            moveCursor.Dispose();
            moveCursor = null;
        }

        if (copyCursor != null)
        {
            copyCursor.Dispose();
            copyCursor = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// Copy mode is the Control key state last seen by DragStart or UpdateControlKeyState.
    /// </summary>
    public override bool PerformingCopy
    {
        get { return controlkey; }
        set { controlkey = value; }
    }

    public bool CursorsLoaded
    {
        get { return cursorsLoaded; }
        set { cursorsLoaded = value; }
    }

    /// <summary>
    /// Falls back to the arrow cursor when the resource cursor could not be loaded or has been
    /// disposed.
    /// </summary>
    public Cursor CopyCursor
    {
        get
        {
            return copyCursor == null ?
                Cursors.Arrow :
                this.copyCursor;
        }
    }

    public Cursor MoveCursor
    {
        get
        {
            return moveCursor == null ?
                Cursors.Arrow :
                this.moveCursor;
        }
    }

}
