/*
 * Event data carrying either an appointment or a calendar event, chosen by which constructor is
 * used; the other stays null.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;

// Customize the Event Args that get sent out by the Appointment Controls
public class TargetEventArgs : EventArgs 
{
	/// <summary>
	/// Set only by the IAppointment constructor; null when built from a calendar event.
	/// </summary>
	private IAppointment _Appt;
	private ICalendarEvent _Record;
	public TargetEventArgs(IAppointment appt) 
	{
		_Appt = appt;
	}
	public TargetEventArgs(ICalendarEvent record) 
	{
		_Record = record;
	}
	/// <summary>
	/// With a non-null argument exactly one of HasPrimaryValue and HasSecondaryValue is true; a
	/// null argument leaves both false.
	/// </summary>
	public bool HasPrimaryValue
	{
		get { return ( _Appt != null ); }
	}
	public bool HasSecondaryValue
	{
		get { return ( _Record != null ); }
	}
	public IAppointment PrimaryValue
	{
		get { return _Appt; }
	}
	public ICalendarEvent SecondaryValue
	{
		get { return _Record; }
	}
}
