/*
 * Wraps an appointment renderer, an optional hit-test result and a snap interval in minutes as an
 * interaction target, and answers cursor, data-tip and capability queries for it. The hit test
 * chooses the cursor. The snap interval and the truncated state decide whether a data tip appears,
 * and the tip text comes from the appointment.
 */
using System.Drawing;

public class RangeHandleTarget : IElementInteraction, ICursorProvider, IDataTipProvider
{
    private AppointmentRenderer mySchedulerItem;
    private AppointmentRenderer.HitTestResult myHitTestResult;
    /// <summary>
    /// Both constructors overwrite this default with their snapToMinutes argument.
    /// </summary>
    private int mySnapToMinutesValue = 15;

    public RangeHandleTarget(AppointmentRenderer item, AppointmentRenderer.HitTestResult hit, int snapToMinutes) 
    {
        mySchedulerItem = item;
        myHitTestResult = hit;
        mySnapToMinutesValue = snapToMinutes;
    }

    public RangeHandleTarget(AppointmentRenderer item, int snapToMinutes) 
    {
        mySchedulerItem = item;
        // This constructor leaves myHitTestResult at its default value.
        mySnapToMinutesValue = snapToMinutes;
    }

    public virtual bool Matches(IElementInteraction item) 
    {
        RangeHandleTarget position = item as RangeHandleTarget;
        // Two targets match when their renderers match the same appointment and their snap values
        // are equal. The hit-test result is not compared.
        return (position != null &&
                mySchedulerItem.MatchesAppointment(position.mySchedulerItem) &&
                mySnapToMinutesValue == position.mySnapToMinutesValue);
    }

	#region IDataTipProvider Members

	public virtual System.Windows.Forms.Cursor GetCursor(Point viewPoint, IControllerClient client) {
        // Resize hits show the vertical resize cursor, and anything else shows the arrow.
        if (AppointmentRenderer.IsResizeHit(myHitTestResult)) {
            return System.Windows.Forms.Cursors.SizeNS;
        }
        return System.Windows.Forms.Cursors.Arrow;
    }

    public virtual bool MatchesDataTipItem(IDataTipProvider item) 
    {
        // A provider that is not a RangeHandleTarget becomes null here, so it never matches.
        return Matches(item as RangeHandleTarget);
    }

    public virtual bool NeedsDataTip(Point viewPoint, IControllerClient client) 
    {
        // Items whose text is cut off always get a tip. The others get one only when the start or
        // end minute is off the snap grid. For example, with snap 15, a 10:15 to 10:40 range shows
        // a tip because 40 % 15 = 10. A snap of zero throws DivideByZeroException.
        if (!mySchedulerItem.IsTruncated()) 
        {
            if (mySchedulerItem.GetAppointment() != null) 
            {
                System.DateTime start = mySchedulerItem.GetAppointment().GetStartDateTime();
                if (start.Minute % mySnapToMinutesValue == 0) 
                {
                    return !(mySchedulerItem.GetAppointment().GetEndDateTime().Minute % mySnapToMinutesValue == 0);                                    
                }
                return true;
            }
            // An item with no appointment shows no tip.
            return false;
        }
        return true;
    }

    public virtual string GetDataTipText(Point viewPoint, IControllerClient client)
    {            
        // Joins the range text and the display text with one space. A null appointment makes this
        // throw NullReferenceException.
        return mySchedulerItem.GetAppointment().GetRangeText() + @" " + mySchedulerItem.GetAppointment().DisplayText;
    }

    public bool IsSelectable 
    {
        get 
        {
            // Capabilities are fixed: the target is selectable, draggable, editable, clickable and
            // double-clickable, but not activatable.
            return true;
        }
    }
    
    public bool IsActivatable 
    {
        get 
        {
            return false;
        }
    } 
    
    public bool IsDraggable 
    {
        get 
        {
            return true;
        }
    }
    
    public bool IsEditable 
    {
        get 
        {
            return true;
        }
    }
    
    public bool IsClickable 
    {
        get 
        {
            return true;
        }
    }
    
    public bool IsDoubleClickable 
    {
        get 
        {
            return true;
        }
    }

	#endregion
    #region Accessors
	    
    public IAppointment GetElement() {
        // Returns the renderer's appointment, which may be null, as NeedsDataTip allows for.
        return mySchedulerItem.GetAppointment();
    }

    public AppointmentRenderer GetSchedulerItem() 
    {
        return mySchedulerItem;
    }
    
    public AppointmentRenderer.HitTestResult GetHitTestResult() 
    {
        return myHitTestResult;
    }
    
	#endregion
}
