using System;
using System.Drawing;
using Dalriza.Achieve.DWP;

/// <summary>
/// Base for schedule items drawn by the planner; every property here defaults to false or Busy, so
/// an item shows no icons until a subclass overrides them.
/// </summary>
public abstract class ScheduleWeekViewItem : WeekViewAppointment
{
    /// <summary>
    /// Subclasses decide whether the item is linked to the given project or task key.
    /// </summary>
    public abstract bool IsForProject(Guid projectIdKey);
    public abstract bool IsForTask(Guid taskIdKey);

    /// <summary>
    /// Creates a <see cref="ScheduleWeekViewItem"/>.
    /// </summary>
    public ScheduleWeekViewItem(Dalriza.WeekView.CompositeKey appointmentData) : base(appointmentData)
    {
    }
    
    /// <summary>
    /// Creates a copy of a <see cref="ScheduleWeekViewItem"/>.
    /// </summary>
    public ScheduleWeekViewItem(ScheduleWeekViewItem copy) : base(copy.GetAppointmentId(), copy.GetStartDateTime(), copy.GetEndDateTime(), copy.GetText())
    {
    }
    
    /// <summary>
    /// Virtual method to update the underlying data.
    /// </summary>
    public virtual void Update(){}
    
    /// <summary>
    /// Create the <see cref="Brush"/> that
    /// is used to paint the background.
    /// </summary>
    public virtual Brush CreateBackgroundBrush()
    {
        // A clone is returned so the caller can dispose the brush without disposing the shared
        // stock White brush.
        return (Brush)Brushes.White.Clone();
    }
    
    /// <summary>
    /// Creates the <see cref="Brush"/> that
    /// is used to paint the time bar.
    /// </summary>
    public virtual Brush CreateTimeBarBrush()
    {
        // Cloned for the same reason as the background brush; the caller owns and disposes the
        // result.
        return (Brush)Brushes.Blue.Clone();
    }
    
    /// <summary>
    /// Initializes the specified minutes before a reminder
    /// should be signaled.
    /// </summary>
    public virtual void InitializeReminder(int minutes)
    {
    }
    

    /// <summary>
    /// Adjusts the dates based upon the argument.
    /// </summary>
    protected virtual void AdjustInstanceDate(DateTime date)
    {
        // Only the calendar day is taken from the argument; hour, minute, second and millisecond
        // stay those of the current start. For example, a start of 09:30 moved to 5 March becomes
        // 5 March 09:30.
        DateTime startDateTime = this.GetStartDateTime();
        DateTime newStartDateTime = new DateTime
        (
            date.Year,
            date.Month,
            date.Day,
            startDateTime.Hour,
            startDateTime.Minute,
            startDateTime.Second,
            startDateTime.Millisecond
        );
        // Move is given only the new start, so the length of the item is left to Move to keep.
        Move(newStartDateTime);
    }
    
    /// <summary>
    /// Flag indicating whether the <see cref="ScheduleWeekViewItem"/> is a part of a recurring series.
    /// </summary>
    public virtual bool IsRecurring
    {
        get {return false;}
    }

    /// <summary>
    /// Flag indicating whether the <see cref="ScheduleWeekViewItem"/> has a reminder.
    /// </summary>
    public virtual bool HasReminder
    {
        get {return false;}
    }
    
    /// <summary>
    /// Flag indicating whether the <see cref="ScheduleWeekViewItem"/> is an MVP.
    /// </summary>
    public virtual bool IsMVP
    {
        get {return false;}
    }

    /// <summary>
    /// Flag indicating whether the series can be permanently modified.
    /// </summary>
    public virtual bool BreaksRecurrence
    {
        get {return false;}
    }

    /// <summary>
    /// Indicates how the time of the event is shown.
    /// </summary>
    public virtual ShowTimeAs ShowTimeAs
    {
        get {return ShowTimeAs.Busy;}
    }

    /// <summary>
    /// Sets the tag of this appointment.
    /// </summary>
    public virtual Guid AppointmentPTCTag
    {
        // No tag here (setting one does nothing); subclasses that store a tag override it.
        get {return Guid.Empty;}
        set{}
    }
   
    /// <summary>
    /// Flag indicating whether this appointment is linked to a project
    /// </summary>
    public virtual bool HasProject
    {
        get {return false;}
    }
    
    /// <summary>
    /// Flag indicating whether this appointment is linked to a task
    /// </summary>
    public virtual bool HasTask
    {
        get {return false;}
    }

}
