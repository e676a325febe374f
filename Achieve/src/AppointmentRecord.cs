using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using Dalriza.Achieve.DWP;
using Dalriza.Record;

/// <summary>Represents an Appointment.</summary>
[Caption("Subject")]
public class AppointmentRecord : AppointmentBase, IInformationFormProvider {
	/// <summary>
	/// Shared by every appointment; the time bar brush picks one of these by ShowTimeAs.
	/// </summary>
	private static Color freeColor = Color.White;
	private static Color busyColor = Color.Blue;
	private static Color outOfOfficeColor = Color.Purple;
	private static Color tentativeBackColor = Color.White;
	private static Color tentativeForeColor = Color.Blue;
	/// <summary>
	/// Tentative time is drawn as a hatch of the tentative fore and back colours, not a solid fill.
	/// </summary>
	private static HatchStyle tentativeHatchStyle = HatchStyle.WideUpwardDiagonal;

	/// <summary>
	/// The colours the appointment page marks the show-time-as choices with.
	/// </summary>
	public static readonly Color CalendarGreen = Color.FromArgb(0, 160, 0);
	public static readonly Color CalendarOrange = Color.Orange;
	public static readonly Color CalendarBlue = Color.Blue;
	public static readonly Color CalendarDarkBlue = Color.DarkBlue;
	public static readonly Color CalendarLightBlue = Color.LightBlue;
	public static readonly Color CalendarMagenta = Color.Magenta;

	// ------------------------------------------------------------------------------
	// Public Methods
	// ------------------------------------------------------------------------------
	public AppointmentRecord(DataRowView rowView, DataViewRecordList recordContext)
		: base(rowView, recordContext) { }
	public AppointmentRecord(DataRow row)
		: base(row) { }
	public AppointmentRecord(ProjectDataSet dataSet)
		: base(dataSet) { }
	public AppointmentRecord(AppointmentRecord original)
		: base(original) { }

	public bool CanDisplayInMainForm{
		get{
			return true;
		}
	}

	public int FindDisplayViewContainerId{
		get{
			return (int)DocumentViewContainerId.WeekSchedule;
		}
	}

	public bool CanOpenInformationForm{
		get{
			return true;
		}
	}
	/// <summary>
	/// Always names AppointmentForm with command 30, whatever the state of this appointment.
	/// </summary>
	public void GetInformationFormDetails(out object recordId, out int commandId, out Type infoFormType){
		recordId = this.RecordId;
		commandId = 30;
		infoFormType = typeof(AppointmentForm);
	}

	// ------------------------------------------------------
	// Other Methods
	// ------------------------------------------------------
	public static Dalriza.WeekView.CompositeKey GetPresentationRecord(DataRow row){
		// Get the appointment
		ProjectDataSet dataSet = (ProjectDataSet)row.Table.DataSet.ExtendedProperties["Database"];
		AppointmentRecord appointment = dataSet.Appointments.FindById(row["AppointmentId"]);

		return new Dalriza.WeekView.CompositeKey(appointment.AppointmentId);
	}

	public Dalriza.WeekView.CompositeKey GetKey(){
		return new Dalriza.WeekView.CompositeKey(this.AppointmentId);
	}

	public RecurrenceOccurrence GetRecurrencePattern(){
		return this.RecurrenceRecord;
	}

	/// <summary>
	/// Remove this appointment's association with a recurring series. This should
	/// be called on a recurring event when we would like it to stand alone and
	/// break off from the series. It doesn't delete it, just removes the 
	/// "I am recurring" properties.
	/// </summary>
	public virtual void SeparateFromRecurrence()
	{
		// Remove the occurrence from the recurrence record
		this.DeleteAppointmentOccurrence(this.RecurrenceDate, false);

		// Remove the appointment's recurrence fields so that it's "non-recurring"
		this.MakeNonRecurring(false);
	}

	/// <summary>
	/// Removes the occurrence on the given date from this appointment's series by recording a
	/// deletion for that date in the recurrence; with createUndo the returned action's Undo takes the
	/// deletion back.
	/// </summary>
	public virtual IUndoableAction DeleteAppointmentOccurrence(DateTime occurrenceDate, bool createUndo)
	{
		RecurrenceOccurrence recurrence = this.RecurrenceRecord;
		if (recurrence != null)
		{
			DeletionRecord deletion = new DeletionRecord(this.Database);
			deletion.BeginEdit();
			deletion.RecurrenceId = recurrence.RecurrenceId;
			deletion.Date = occurrenceDate;
			deletion.EndEdit();
			if (createUndo)
				return new DataRowDeleteAction(deletion.DataRow);
		}
		return null;
	}

	/// <summary>
	/// Takes away the "I am recurring" properties; with createUndo the old ones are kept in a
	/// RecurrenceChangeCommand that is returned.
	/// </summary>
	public virtual IUndoableAction MakeNonRecurring(bool createUndo)
	{
		IUndoableAction undo = createUndo ? new RecurrenceChangeCommand(this) : null;
		this.BeginEdit();
		this.IsRecurring = false;
		this.BreaksRecurrence = false;
		this.RecurrenceId = Guid.Empty;
		this.EndEdit();
		return undo;
	}

	/// <summary>
	/// Marks the appointment changed (its modification stamp, which the table passes on to its
	/// views) once its recurrence has been set up.
	/// </summary>
	public virtual void Edit()
	{
		this.RaiseRecordChanged();
	}

	/// <summary>
	/// Makes the appointment that replaces the occurrence of this series at originalStart: a copy
	/// of this one that breaks the recurrence on that date and starts at newStart, with the same
	/// length. Like an appointment split off the series, it is not itself recurring, so the week
	/// shows it once.
	/// </summary>
	public virtual AppointmentRecord CreateRecurrenceExceptionRecord(DateTime originalStart, DateTime newStart)
	{
		TimeSpan length = this.Duration;
		AppointmentRecord exception = new AppointmentRecord(this.Database);
		exception.CopyContent(this, false);
		exception.BeginEdit();
		exception.IsRecurring = false;
		exception.BreaksRecurrence = true;
		exception.RecurrenceId = this.RecurrenceId;
		exception.RecurrenceDate = originalStart;
		exception.StartDateTime = newStart;
		exception.EndDateTime = newStart.Add(length);
		exception.EndEdit();
		return exception;
	}

	/// <summary>Gets a brush representing the background color for this Appointment.</summary>
	/// <returns>A brush or null.</returns>
	public virtual Brush CreateBackgroundBrush(){
		// A label colour wins over the project's label; white is used only when neither is
		// available.
		ColoredLabelRecord label = this.Label;
		if (label != null){
			return label.CreateBrush();
		}

		ProjectEntity project = MasterProject;
		if (project != null && project.HasLabel)
			return project.CreateLabelBrush();

		return new SolidBrush(Color.White);
	}

	/// <summary>Gets a brush representing the color for the time bar.</summary>
	/// <returns>A Brush.</returns>
	public virtual Brush CreateTimeBarBrush(){
		// Each call returns a new brush, which the caller owns and disposes. Any other ShowTimeAs
		// value is drawn blue, like Busy.
		switch(ShowTimeAs){
			case ShowTimeAs.Free:{
				return new SolidBrush(freeColor);
			}
			case ShowTimeAs.Busy:{
				return new SolidBrush(busyColor);
			}
			case ShowTimeAs.Tentative:{
				return new HatchBrush(tentativeHatchStyle, tentativeBackColor, tentativeForeColor);
			}
			case ShowTimeAs.OutOfOffice:{
				return new SolidBrush(outOfOfficeColor);
			}
			default:{
				return new SolidBrush(Color.Blue);
			}
		}
	}

	/// <summary>Copies the content of another appointment to this appointment.</summary>
	/// <param name="source"></param>
	/// <param name="copyDates"></param>
	public virtual void CopyContent(AppointmentRecord source, bool copyDates){
		// Every assignment falls inside one edit, and EndEdit runs even if a setter throws, so the
		// edit is never left open.
		this.BeginEdit();
		try{
			Subject = source.Subject;
			Location = source.Location;
			Keywords = source.Keywords;
			IsAllDayEvent = source.IsAllDayEvent;
			// With copyDates false the start and end stay as they are, so a copy can keep its own
			// slot.
			if (copyDates){
				StartDateTime = source.StartDateTime;
				EndDateTime = source.EndDateTime;
			}
			CompletionState = source.CompletionState;
			Priority = source.Priority;
			LabelId = source.LabelId;
			MeetingId = source.MeetingId;
			// Reminder fields are copied after CompletionState because that setter can switch
			// HasReminder itself; the source value has the last word.
			HasReminder = source.HasReminder;
			ReminderTime = source.ReminderTime;
			ReminderSound = source.ReminderSound;
			ShowTimeAs = source.ShowTimeAs;
			BillingInformation = source.BillingInformation;
			CompanyText = source.CompanyText;
			MileageInformation = source.MileageInformation;
			Notes = source.Notes;
			ProjectId = source.ProjectId;
			TaskId = source.TaskId;
			ActualWorkTime = source.ActualWorkTime;
			EvaluationScore = source.EvaluationScore;
			EvaluationNotes = source.EvaluationNotes;
			IsMVP = source.IsMVP;
			IsForeign = source.IsForeign;
			IsPrivate = source.IsPrivate;
		}
		finally{
			this.EndEdit();
		}
	}

	/// <summary>
	/// Does nothing when there is no start date. A negative timeFromStart turns the reminder off;
	/// zero or more sets it and clears any snooze.
	/// </summary>
	public virtual void InitializeReminder(int timeFromStart){
		if (this.HasStartDateTime){
			if (timeFromStart >= 0){
				this.HasReminder = true;
				this.ReminderTime = timeFromStart;
				this.ReminderSnooze = 0;
			}
			else{
				this.HasReminder = false;
			}
		}
	}

	/// <summary>Builds the display text of an appointment from its parts.</summary>
	public static string BuildDisplayText(string subject, ProjectEntity project, TaskRecord taskQuickView, string location){
		// The location, and the task and project group, are appended whether or not a subject was
		// written. With only a project, the group is written without a leading separator.
		StringBuilder result = new StringBuilder();

		bool appendSpace = false;

		// Handle subject
		if (subject != null && subject.Length > 0){
			result.Append(subject);
			appendSpace = true;
		}

		// Handle location
		if (location != null && location.Length > 0){
			result.Append(StringDecoder.Decode("ᒉᒩᒉ"));
			result.Append(location);
			appendSpace = true;
		}

		// Handle Task, Project columns
		if (project != null || taskQuickView != null){
			// A project whose name equals the subject is left out to avoid saying the same thing
			// twice, unless a task is also present, in which case both are shown.
			if (taskQuickView != null || project == null || project.Name != subject){ // Only include project if it doesn't match the subject
				if (appendSpace){
					result.Append(StringDecoder.Decode("ᒉᒑ"));
				}
				else{
					result.Append(StringDecoder.Decode("ᒑ"));
				}

				// The task is written before the project, with a separator between them only when
				// both exist.
				if (taskQuickView != null){
					result.Append(taskQuickView.Name);
					if (project != null){
						result.Append(StringDecoder.Decode("ᒉᒘᒉ"));
					}
				}
				if (project != null){
					result.Append(project.Name);
				}
				result.Append(StringDecoder.Decode("ᒒ"));
			}
		}

		return result.ToString();
	}

	public void MarkAsFreeAllDay(){
		IsAllDayEvent = true;
		ShowTimeAs = ShowTimeAs.Free;
	}

	/// <summary>Determines if this appointment is a duplicate of any appointment in the index.</summary>
	/// <param name="index">An index of appointments</param>
	/// <param name="register">If true, this appointment is added into the index.</param>
	/// <returns>True if this appointment is a duplicate of an appointment in the index.</returns>
	public bool ExistsIn(AppointmentIndex index, bool register){
		// Only appointments with the same StartDateTime share a bucket, so only those are
		// compared. The bucket is created on the first lookup even if nothing is added.
		ArrayList group = index.ListFor(this);
		foreach(AppointmentRecord other in group){
			if (this.IsDuplicate(other)) {
				return true;
			}
		}

		// An appointment is registered only when no duplicate is found, so the index keeps the
		// first of each duplicate group.
		if (register) {
			index.AddItem(this);
		}

		return false;
	}

	/// <summary>Determines if another appointment is a duplicate of this one.
	/// Recurring appointments are only duplicates if their recurrence date
	/// ranges intersect.</summary>
	/// <param name="other"></param>
	/// <returns></returns>
	public virtual bool IsDuplicate(AppointmentRecord other){
		// An appointment is never its own duplicate, so checking one that is already in the index
		// does not match itself.
		if(this == other) {
			return false;		
		}

		// The subjects need not match if the display texts without location do; the location is
		// ignored here on purpose.
		if(this.StartDateTime == other.StartDateTime 
		&& this.EndDateTime == other.EndDateTime 
		&& this.IsRecurring == other.IsRecurring 
		&& this.IsAllDayEvent == other.IsAllDayEvent 
		&& (this.Subject == other.Subject || this.GetDisplayText() == other.GetDisplayText())) {
			if(IsRecurring){
				// If we're here, both appointments are recurring. In this case, we try
				// to use the simple date range intersect method

				RecurrenceOccurrence recurData1 = this.GetRecurrencePattern();
				RecurrenceOccurrence recurData2 = other.GetRecurrencePattern();

				// If either recurrence record is missing, the pair is treated as a duplicate
				// rather than compared by range.
				if (recurData1 == null || recurData2 == null || recurData1.DoesRangeIntersect(recurData2)){
					return true;
				}
			}
			else{
				return true;
			}
		}

		return false;
	}

	public override void PerformSearch(SearchContext fields, ArrayList parentNameHeaders, string recordHeader, string searchWords, string caption, object queryInfo, object displayData, object orderedData){
		string detailRecord;
		// The search caption gets the date, plus the time unless it is an all-day event, and falls
		// back to the plain display text when there is no start.
		if (HasStartDateTime){
			DateTime date = StartDateTime;
			if (IsAllDayEvent){
				detailRecord = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), date.ToShortDateString(), DisplayText);
			}
			else{
				detailRecord = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᓤᒚᓦᒉᒖᒉᓤᒛᓦ"), date.ToShortDateString(), date.ToShortTimeString(), DisplayText);
			}
		}
		else{
			detailRecord = DisplayText;
		}

		base.PerformSearch(fields, parentNameHeaders, recordHeader, searchWords, detailRecord, queryInfo, displayData, orderedData);
	}

	// ------------------------------------------------------
	// Write/ Modification Methods
	// ------------------------------------------------------
	protected override void OnRecordChanged(){
		// Every record change stamps the current local time, and through the DateModified setter
		// also the recurrence record when this breaks a series.
		this.DateModified = DateTime.Now;
	}

	// ------------------------------------------------------------------------------
	// Properties
	// ------------------------------------------------------------------------------
	public override DateTime StartDateTime{
		get{
			return base.StartDateTime;
		}
		set{
			DateTime original = base.StartDateTime;
			// A snooze belongs to the old start time, so moving the start clears it; setting the
			// same value keeps it.
			if (original != value){
				this.ReminderSnooze = 0;
			}
			base.StartDateTime = value;
		}
	}

	public TimeSpan Duration{
		get{
			DateTime start = StartDateTime;
			DateTime end = EndDateTime;
			
			// An invalid start or end gives zero. A reversed range still gives a positive length:
			// start 10:00 and end 09:30 make 30 minutes.
			if (ScheduleRecordBase.HasDate(start) && ScheduleRecordBase.HasDate(end)){
				if (end >= start){
					return end - start;
				}
				else{
					return start - end;
				}
			}

			return new TimeSpan(0);
		}
	}

	public virtual string DisplayText{
		get{
			return BuildDisplayText(Subject, MasterProject, AssociatedTask, Location);
		}
	}

	public string GetDisplayText(){
		return BuildDisplayText(Subject, MasterProject, AssociatedTask, null); // Do not include location in this one
	}

	public override string Keywords{
		get{
			return base.Keywords;
		}
	}

	public virtual bool HasNextReminderDate{
		get{
			if(this.IsRecurring){
				RecurrenceOccurrence recurData = this.RecurrenceRecord;
				if (recurData != null){
					// The search starts from the date part of the last expired reminder, and
					// HasNextDate may move nextDate forward by ref.
					DateTime nextDate = this.LastExpiredReminder.Date;

					if (recurData.HasNextDate(this.HasLastExpiredReminder, ref nextDate, DateTime.Today)){
						// and has a potential next occurrence
						return true;
					}
				}
			}
			return false;
		}
	}

	public override DateTime DateModified{
		set{
			base.DateModified = value;
			if (this.BreaksRecurrence){
				RecurrenceOccurrence recurrence = this.RecurrenceRecord;
				if (recurrence != null){
					recurrence.DateModified = value;
				}
			}
		}
	}

	public override AppointmentCompletionState CompletionState{
		get{
			return base.CompletionState;
		}
		set{
			base.CompletionState = value;

			// For a non-recurring appointment, Completed or NotCompleted switches the reminder
			// off. Any other state switches it on only if the start is still in the future.
			// Recurring appointments keep their reminder as it is.
			if (!IsRecurring){ // Don't do if recurring.
				if (value == AppointmentCompletionState.Completed || value == AppointmentCompletionState.NotCompleted){
					this.HasReminder = false;
				}
				else if (this.StartDateTime > DateTime.Now){ // Turn on the reminder for any future dates that are changed from completed
                    this.HasReminder = true;
				}
			}
		}
	}

	public bool IsTaskOrProject(){
		return DataRecord.IsValidId(ProjectId) || DataRecord.IsValidId(TaskId);
	}
	
	public override string RecordDisplayName{
		get{
			return DisplayText;
		}
	}

	public override int ReminderSnooze
	{
		get
		{
			return base.ReminderSnooze;
		}
	}

	// ------------------------------------------------------------------------------
	// Print or Schedule Related Properties
	// ------------------------------------------------------------------------------

	public class AppointmentDefaults : AppointmentBase.AppointmentHelper{
		public AppointmentDefaults(){
		}
	}
	// ------------------------------------------------------------------------------
	public class AppointmentIndex{
		Hashtable bookingTimeDateHash;
			
		public AppointmentIndex(){
			bookingTimeDateHash = new Hashtable();
		}

		public ArrayList ListFor(AppointmentRecord appointment){
			return GetBucket(appointment);
		}

		/// <summary>
		/// Two passes with the same rule. First, appointments that have an appointment or calendar
		/// sync item are indexed. Then, appointments linked to a task or project are indexed.
		/// Duplicates of something already indexed are skipped.
		/// </summary>
		public void SyncWithCalendar(ArrayList appointments, DocumentModel document){
			if (document != null){
				Hashtable syncItemHash = new Hashtable();

				ArrayList syncItems = document.GetDatabase().SyncRecords.SelectBase(null);
				foreach (SyncRecord syncItem in syncItems){
					// Add throws if two matching sync items share an InternalItemId.
					if (syncItem.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.Appointment || syncItem.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent){
						syncItemHash.Add(syncItem.InternalItemId, syncItem);
					}
				}

				foreach (AppointmentRecord appointment in appointments){
					if (syncItemHash.ContainsKey(appointment.AppointmentId)){
						if (!appointment.ExistsIn(this, false)){
							this.AddItem(appointment);
						}
					}
				}
			}

			foreach (AppointmentRecord appointment in appointments){
				if (appointment.IsTaskOrProject()){
					if (!appointment.ExistsIn(this, false)){
						this.AddItem(appointment);
					}
				}
			}
		}

		public void AddItem(AppointmentRecord appointment){
			GetBucket(appointment).Add(appointment);
		}

		protected ArrayList GetBucket(AppointmentRecord appointment){
			// Buckets are keyed by the exact start time, so appointments differing by even a
			// second never meet.
			DateTime key = appointment.StartDateTime;

			ArrayList group = (ArrayList) bookingTimeDateHash[key];
			if (group == null){
				group = new ArrayList();
				bookingTimeDateHash[key] = group;
			}
			
			return group;
		}
	}
}
