using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using Dalriza;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.DGP;
using Dalriza.Achieve.Sync;
using Dalriza.Record;

[Caption("Name")]
public partial class ProjectEntity : ProjectBase, IRecordGridNotifiable, IKeywordsAccessor, IInformationFormProvider
{
	#region Construction

	/// <summary>
	/// All four constructors hand their source to the base class and then run InternalConstruct,
	/// which is empty, so per-instance setup placed there reaches every way a project is built.
	/// </summary>
	public ProjectEntity(ProjectDataSet database) : base(database)
	{
		InternalConstruct();
	}

	public ProjectEntity(ProjectEntity r)
		: base(r)
	{
		InternalConstruct();
	}

	public ProjectEntity(DataRowView rv, DataViewRecordList a)
		: base(rv, a)
	{
		InternalConstruct();
	}

	public ProjectEntity(DataRow dr)
		: base(dr)
	{
		InternalConstruct();
	}

	private void InternalConstruct()
	{
	}

	/// <summary>
	/// Per-project cache kept outside the record's columns: the data set's strategy supplies it
	/// through GetSharedRecordData, and the accessors near the end of the class read and write it.
	/// The -1 starting values mean not yet known: a task count of -1 makes ActiveTaskCount recount,
	/// a long value of -1 makes the first RefreshFromCache see a change for any revision other than
	/// -1, and a schedule version of -1 never matches the static counter, which starts at 0.
	/// </summary>
	protected class SharedRecordData
	{
		public SharedRecordData()
		{
			m_LongValue = -1L;
			m_CachedTaskCount = -1;
			m_ScheduleVersion = -1;
		}

		/// <summary>
		/// Stores the latest modification time and counts calls; the call that takes the counter
		/// past 200 resets it to 0 and returns true. Traced from CreateSharedRecordData, which
		/// makes the first call (counter 1), the 200th later call reaches 201 and returns true, so
		/// SetStoredDateModified writes the column through only about once in 200 changes and keeps
		/// the rest here until PrepareForSave.
		/// </summary>
		public bool TrackDateModified(DateTime date)
		{
			m_DateModified = date;

			m_DateModifiedCheckCounter++;
			if (m_DateModifiedCheckCounter > 200)
			{
				m_DateModifiedCheckCounter = 0;
				return true;
			}

			return false;
		}

		public DateTime GetDateModified()
		{
			return m_DateModified;
		}
		private DateTime m_DateModified;
		private int m_DateModifiedCheckCounter;

		public bool GetCompletedFlag()
		{
			return m_CompletedFlag;
		}

		public void SetCompletedFlag(bool value)
		{
			m_CompletedFlag = value;
		}
		private bool m_CompletedFlag;

		public long GetLongValue()
		{
			return m_LongValue;
		}

		public void SetLongValue(long value)
		{
			m_LongValue = value;
		}
		private long m_LongValue;

		public int GetCachedTaskCount()
		{
			return m_CachedTaskCount;
		}

		public void SetCachedTaskCount(int value)
		{
			m_CachedTaskCount = value;
		}
		private int m_CachedTaskCount;

		public short[] GetNotificationCodes()
		{
			return m_NotificationCodes;
		}

		public void SetNotificationCodes(short[] value)
		{
			m_NotificationCodes = value;
		}
		private short[] m_NotificationCodes;

		public int GetNotificationMask()
		{
			return m_NotificationMask;
		}

		public void SetNotificationMask(int value)
		{
			m_NotificationMask = value;
		}
		private int m_NotificationMask;

		public TaskScheduleStatus GetTaskScheduleStatus()
		{
			return m_TaskScheduleStatus;
		}

		public void SetTaskScheduleStatus(TaskScheduleStatus value)
		{
			m_TaskScheduleStatus = value;
		}
		private TaskScheduleStatus m_TaskScheduleStatus;

		public bool GetScheduleOverride()
		{
			return m_ScheduleOverride;
		}

		public void SetScheduleOverride(bool value)
		{
			m_ScheduleOverride = value;
		}
		private bool m_ScheduleOverride;

		public bool GetPendingUpdateFlag()
		{
			return m_PendingUpdateFlag;
		}

		public void SetPendingUpdateFlag(bool value)
		{
			m_PendingUpdateFlag = value;
		}
		private bool m_PendingUpdateFlag;

		public bool GetOverrideFlag()
		{
			return m_OverrideFlag;
		}

		public void SetOverrideFlag(bool value)
		{
			m_OverrideFlag = value;
		}
		private bool m_OverrideFlag;

		/// <summary>
		/// Goal record tied to the project, filled by GetOrCreateGoalRecord; the loaded flag tells
		/// whether Goals was already read, since a null record alone cannot tell not loaded from
		/// none.
		/// </summary>
		public ProjectRecord GetGoalRecord()
		{
			return m_GoalRecord;
		}

		public void SetGoalRecord(ProjectRecord value)
		{
			m_GoalRecord = value;
		}
		private ProjectRecord m_GoalRecord;

		public bool GetGoalLoadedFlag()
		{
			return m_GoalLoadedFlag;
		}

		public void SetGoalLoadedFlag(bool value)
		{
			m_GoalLoadedFlag = value;
		}
		private bool m_GoalLoadedFlag;

		public ProjectScheduleStatus GetScheduleStatus()
		{
			return m_ScheduleStatus;
		}

		public void SetScheduleStatus(ProjectScheduleStatus value)
		{
			m_ScheduleStatus = value;
		}
		private ProjectScheduleStatus m_ScheduleStatus;

		public int GetScheduleVersion()
		{
			return m_ScheduleVersion;
		}

		public void SetScheduleVersion(int value)
		{
			m_ScheduleVersion = value;
		}
		private int m_ScheduleVersion;

		/// <summary>
		/// Tri-state cache for HasPlan: Default means the sync records were not yet asked, True or
		/// False holds the answer.
		/// </summary>
		public DefaultableBoolean GetNotificationSetting()
		{
			return m_NotificationSetting;
		}

		public void SetNotificationSetting(DefaultableBoolean value)
		{
			m_NotificationSetting = value;
		}
		private DefaultableBoolean m_NotificationSetting;
	}

	public class ProjectRecordTag : ProjectBase.ProjectHelper
	{
		public ProjectRecordTag()
		{
		}
	}

	#endregion

	#region Member functions

	/// <summary>
	/// Move this project under another project
	/// </summary>
	/// <param name="parent"></param>
	/// <returns>true if able to parent, false if not</returns>
	public bool TrySetParentProject(ProjectEntity parent)
	{
		// Parenting to itself or to one of its own descendants would turn the ParentProject chain
		// into a loop, and the upward walks in this class (ancestors, priority, path name,
		// deferral) rely on that chain ending at null.
		if ((parent != null) && (this.ProjectId == parent.ProjectId))
			return false;
		if ((parent != null) && this.IsDescendant(parent))
			return false;

		// The moved project takes its new parent's result area; with a null parent it becomes
		// top-level and keeps its own.
		if (parent != null)
			ResultAreaId = parent.ResultAreaId;

		SetParent(parent);

		return true;
	}

	public override DataRecord CopyDeep(Hashtable m)
	{
		// The base copy comes first so CopyOwnedRecords can attach this project's owned records to
		// the new record r, using the same map m.
		DataRecord r = base.CopyDeep(m);

		CopyOwnedRecords(Database, r, m);

		return r;
	}

	public virtual string GetKeywords()
	{
		return Keywords;
	}

	public virtual void SetKeywords(string keywords)
	{
		Keywords = keywords;
	}

	/// <summary>
	/// CanDisplayInMainForm is true if this class item can be displayed in MainForm else false
	/// </summary>
	public bool CanDisplayInMainForm
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// FindDisplayViewContainerId gets the unique id for the view that this class item can be
	/// displayed in.
	/// </summary>
	public int FindDisplayViewContainerId
	{
		get
		{
			return (int)DocumentViewContainerId.MasterOutline;
		}
	}

	/// <summary>
	/// CanOpenInformationForm is true if this class item can be displayed with its information form
	/// (raise the InformationFormOpening event), else false
	/// </summary>
	public bool CanOpenInformationForm
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// GetInformationFormDetails gets the information form's important information
	/// </summary>
	/// <param name="recordIdentifier">data that will be passed to the form when opened</param>
	/// <param name="viewId">the view id of the container that the information form should exist
	/// w/in</param>
	/// <param name="informationFormType">the information form type to open</param>
	public void GetInformationFormDetails(out object recordIdentifier, out int viewId, out Type informationFormType)
	{
		// Goals and dreams open in GoalMainForm, other projects in ProjectRecordForm, each paired
		// with its own view id; the record id is what the opened form receives.
		recordIdentifier = RecordId;
		if (IsGoalOrDream)
		{
			viewId = 80;
			informationFormType = typeof(GoalMainForm);
		}
		else
		{
			viewId = 20;
			informationFormType = typeof(ProjectRecordForm);
		}
	}

	public static bool IsStartedStatus(ProjectStatus status)
	{
		// Only Proposed, NotStarted and Postponed count as not started; every other status,
		// Completed and Cancelled included, counts as started.
		return (status != ProjectStatus.Proposed)
			   && (status != ProjectStatus.NotStarted)
			   && (status != ProjectStatus.Postponed);
	}

	/// <summary>
	/// Recurses to the top first and adds on the way back, so the list ends root first and this
	/// project last: for Root above A above B, calling on B appends Root, A, B.
	/// </summary>
	public void AddSelfAndAncestors(ArrayList projects)
	{
		ProjectEntity pro = ParentProject;
		if (pro != null)
			pro.AddSelfAndAncestors(projects);
		projects.Add(this);
	}

	/// <summary>
	/// The result is the largest priority number along the chain. With priority4FollowsScope a
	/// range-D priority is skipped on ancestors and result areas, and on the project itself it
	/// becomes 1, so any ancestor's value can take over. Example without range-D values: own 3,
	/// parent 5, grandparent 2 gives 5. Result areas join the comparison only with
	/// goalAndResultAreaScope.
	/// </summary>
	public int GetEffectivePriority(bool goalAndResultAreaScope, bool priority4FollowsScope)
	{
		int p = this.Priority;
		if (priority4FollowsScope && (DataRecord.GetPriorityRange(p) == PriorityRange.D))
		{
			p = 1;
		}

		for (ProjectEntity proj = this.ParentProject; proj != null; proj = proj.ParentProject)
		{
			int pri = proj.Priority;
			if (!priority4FollowsScope || (DataRecord.GetPriorityRange(pri) != PriorityRange.D))
			{
				p = Math.Max(p, pri);
			}
		}

		if (goalAndResultAreaScope)
		{
			for (ResultArea area = this.ResultArea; area != null; area = area.ParentResultArea)
			{
				int pri = area.Priority;
				if (!priority4FollowsScope || (DataRecord.GetPriorityRange(pri) != PriorityRange.D))
				{
					p = Math.Max(p, pri);
				}
			}
		}

		return p;
	}

	public string GetParentPathName(bool goalAndResultAreaScope, bool priority4FollowsScope)
	{
		return BuildPathName(goalAndResultAreaScope, priority4FollowsScope, false);
	}

	/// <summary>
	/// Builds the ancestor path with a decoded string between names. With goalAndResultAreaScope
	/// and not displayAsLAP it starts from the project's own name, giving Root, Parent, Self;
	/// otherwise it starts from the parent's name and leaves the project out. Result-area names go
	/// in front only when priority4FollowsScope is set; if no project name was added yet, the first
	/// area is appended and later ones go in front.
	/// </summary>
	public string BuildPathName(bool goalAndResultAreaScope, bool priority4FollowsScope, bool displayAsLAP)
	{
		StringBuilder sb = new StringBuilder();
		bool first = true;
		ProjectEntity proj = ParentProject;

		if (goalAndResultAreaScope && !displayAsLAP)
		{
			first = false;
			sb.Append(Name);
		}
		else if (proj != null)
		{
			first = false;
			sb.Append(proj.Name);
			proj = proj.ParentProject;
		}

		// Each higher ancestor is inserted at the front, so the finished path reads from the top
		// down.
		while (proj != null)
		{
			sb.Insert(0, proj.Name + StringDecoder.Decode("ᓅ"));
			proj = proj.ParentProject;
		}

		if (priority4FollowsScope)
		{
			for (ResultArea area = this.ResultArea; area != null; area = area.ParentResultArea)
			{
				if (first)
				{
					first = false;
					sb.Append(area.Name);
				}
				else
				{
					sb.Insert(0, area.Name + StringDecoder.Decode("ᓅ"));
				}
			}
		}

		// In LAP form the own name and the path are combined through a decoded format; a top-level
		// project with no path shows only its name.
		if (displayAsLAP)
		{
			if (sb.Length > 0)
				return string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᓄᓤᒚᓦᓆ"), Name, sb.ToString());
			else
				return Name;
		}
		else
			return sb.ToString();
	}

	/// <summary>
	/// Maps each status to a fixed display string; any value not listed gets the default string.
	/// </summary>
	public static string GetStatusDisplayName(ProjectStatus status)
	{
		switch (status)
		{
			case ProjectStatus.Cancelled:
				return StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕᓕᓎᓍ");
			case ProjectStatus.Completed:
				return StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᓍ");
			case ProjectStatus.Delegated:
				return StringDecoder.Decode("ᒭᓎᓕᓎᓐᓊᓝᓎᓍ");
			case ProjectStatus.InProgress:
				return StringDecoder.Decode("ᒲᓗᒉᒹᓛᓘᓐᓛᓎᓜᓜ");
			case ProjectStatus.NotStarted:
				return StringDecoder.Decode("ᒷᓘᓝᒉᒼᓝᓊᓛᓝᓎᓍ");
			case ProjectStatus.Postponed:
				return StringDecoder.Decode("ᒹᓘᓜᓝᓙᓘᓗᓎᓍ");
			case ProjectStatus.Proposed:
				return StringDecoder.Decode("ᒹᓛᓘᓙᓘᓜᓎᓍ");
			case ProjectStatus.ShouldDelegate:
				return StringDecoder.Decode("ᒼᓑᓘᓞᓕᓍᒉᒭᓎᓕᓎᓐᓊᓝᓎ");
			case ProjectStatus.Waiting:
				return StringDecoder.Decode("ᓀᓊᓒᓝᓒᓗᓐ");
			default:
				return StringDecoder.Decode("ᒾᓗᓔᓗᓘᓠᓗ");
		}
	}

	/// <summary>
	/// Only top-level projects redraw here: a child returns at once, while a root drops its caches,
	/// tells its table and runs the parent notification, which finds no ancestors.
	/// </summary>
	public void UpdateIfRoot()
	{
		if (this.HasParent)
			return;

		InternalInvalidateDrawRoot(true, true, true);
	}

	public Brush CreateLabelBrush()
	{
		if (HasLabel)
			return LabelDataRecord.CreateBrush();
		else
			return new SolidBrush(Color.Transparent);
	}

	/// <summary>
	/// With no list the project and all its ancestors must be scheduled; with a list only its
	/// members are checked, and an empty list gives true.
	/// </summary>
	public bool AreAllScheduled(ArrayList projectsFixed)
	{
		if (projectsFixed == null)
		{
			for (ProjectEntity p = this; p != null; p = p.ParentProject)
			{
				if (!p.IsScheduled)
					return false;
			}
		}
		else
		{
			foreach (ProjectEntity p in projectsFixed)
			{
				if (!p.IsScheduled)
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Same walk as AreAllScheduled, but true as soon as one project is delayed-scheduled (priority
	/// range B or D); an empty list gives false.
	/// </summary>
	public bool HasDelayedScheduledItem(ArrayList projectsFixed)
	{
		if (projectsFixed == null)
		{
			for (ProjectEntity p = this; p != null; p = p.ParentProject)
			{
				if (p.IsDelayedScheduled)
					return true;
			}
		}
		else
		{
			foreach (ProjectEntity p in projectsFixed)
			{
				if (p.IsDelayedScheduled)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// IsClosed counts cancelled projects too, so a cancelled ancestor also returns true.
	/// </summary>
	public bool HasCompletedAncestorOrSelf(bool includeSelf)
	{
		ProjectEntity p = this;
		if (!includeSelf)
			p = ParentProject;
		while (p != null)
		{
			if (p.IsClosed)
				return true;
			p = p.ParentProject;
		}
		return false;
	}

	/// <summary>
	/// Groups the statuses by colour: green on schedule, dark orange for near deadlines and
	/// waiting, red for late or due today, navy for ongoing, need-to-start, postponed and due soon,
	/// gray for not scheduled; completed and unlisted values are black.
	/// </summary>
	public static Color GetScheduleStatusColor(ProjectScheduleStatus status, DocumentModel c)
	{
		switch (status)
		{
			case ProjectScheduleStatus.OnSchedule:
				return Color.Green;
			case ProjectScheduleStatus.CloseToDeadline:
			case ProjectScheduleStatus.Waiting:
			case ProjectScheduleStatus.NoSlack:
			case ProjectScheduleStatus.DueTomorrow:
				return Color.DarkOrange;
			case ProjectScheduleStatus.BehindSchedule:
			case ProjectScheduleStatus.Overdue:
			case ProjectScheduleStatus.DueToday:
				return Color.Red;
			case ProjectScheduleStatus.Ongoing:
			case ProjectScheduleStatus.NeedToStart:
			case ProjectScheduleStatus.Postponed:
			case ProjectScheduleStatus.DueSoon:
				return Color.Navy;
			case ProjectScheduleStatus.Completed:
				return Color.Black;
			case ProjectScheduleStatus.NotScheduled:
				return Color.Gray;
			default:
				return Color.Black;
		}
	}

	/// <summary>
	/// Only a NotStarted project moves to InProgress; an existing actual start date is kept,
	/// otherwise today becomes the start.
	/// </summary>
	public void MarkStartedIfNotStarted()
	{
		if (Status == ProjectStatus.NotStarted)
		{
			Status = ProjectStatus.InProgress;
			if (!HasActualStartDate)
				ActualStartDate = DateTime.Today;
		}
	}

	/// <summary>
	/// IsStarted is false only for NotStarted, so the project is started only from that status; the
	/// cost is then added and the stored completion realigned with the status.
	/// </summary>
	public void AddActualCost(decimal cost)
	{
		if (!IsStarted)
		{
			MarkStartedIfNotStarted();
		}

		ActualCost += cost;

		PerformConsistencyCheck();
	}

	/// <summary>
	/// Fills the project from an e-mail sync item. includedOne is read and written: subject and
	/// body are added only while it is true, and an exception while reading either sets it to
	/// false, which also skips the body. Example: a 500-character body with subjectTruncate 100
	/// keeps the first 100 characters and appends a decoded suffix.
	/// </summary>
	public void ApplySyncItem(EmailItem syncItem, int subjectTruncate,
							  bool considerSubject, bool considerBody, ref bool includedOne)
	{
		string prefix = string.Empty;
		// The deadline is copied only when the item has a reply date; without one the prefix stays
		// empty and the deadline is untouched.
		if (syncItem.HasReplyDate)
		{
			prefix = string.Format(StringDecoder.Decode("ᒉᒑᓤᒙᓦᒒ"), syncItem.ReplyDate);
			if (syncItem.HasDeadline)
				Deadline = syncItem.Deadline;
		}
		Name = string.Format(StringDecoder.Decode("ᒮᓖᓊᓒᓕᒣᒋᓤᒙᓦᒋᓤᒚᓦ"), syncItem.EntryId, prefix);

		StringBuilder sb = new StringBuilder();
		if (considerSubject)
		{
			if (includedOne)
			{
				try
				{
					string subj = syncItem.Name;
					if (syncItem.Type == SyncMailItemType.WaitingFor)
						subj = syncItem.Subject;
					sb.AppendFormat(StringDecoder.Decode("ᒑᓤᒙᓦᒒᒉ"), subj);
				}
				catch
				{
					includedOne = false;
				}
			}
		}

		if (considerBody)
		{
			if (includedOne)
			{
				try
				{
					string body = syncItem.Body;
					if (body.Length > subjectTruncate)
					{
						sb.Append(body.Substring(0, subjectTruncate));
						sb.Append(StringDecoder.Decode("ᒗᒗᒗ"));
					}
					else
					{
						sb.Append(body);
					}
				}
				catch
				{
					includedOne = false;
				}
			}
		}

		Description = sb.ToString();

		// Only waiting-for and postponed items set the status; other item types leave it as it
		// was.
		if (syncItem.Type == SyncMailItemType.WaitingFor)
			Status = ProjectStatus.Waiting;
		else if (syncItem.Type == SyncMailItemType.Postponed)
			Status = ProjectStatus.Postponed;
	}

	private bool handleCreateEvents = true;

	/// <summary>
	/// Whether the data set flags the project for a schedule update when it is added or brought
	/// back; projects filled in by a conversion turn it off.
	/// </summary>
	public bool HandleCreateEvents
	{
		get { return handleCreateEvents; }
		set { handleCreateEvents = value; }
	}

	/// <summary>
	/// Makes the project stand for the dream (when dreams become projects): its title,
	/// definition, purpose, strategy, priority, result area, status and completion; the project
	/// becomes a dream.
	/// </summary>
	public void CopyFrom(DreamBase dream)
	{
		// EndEdit sits in finally, so the edit is closed even if a setter throws. IsCompleted is
		// assigned after Status, so the dream's own flag overrides what the Status setter's
		// consistency check derived from the status.
		BeginEdit();
		try
		{
			Name = dream.Title;
			Description = dream.Definition;
			Purpose = dream.Purpose;
			Strategy = dream.Strategy;
			Priority = dream.Priority;
			ResultAreaId = dream.ResultAreaId;
			Status = ToProjectStatus(dream.Status);
			// A dream without a completion date leaves the project's CompletedDate as it was.
			if (ScheduleRecordBase.HasDate(dream.DateCompleted))
				CompletedDate = dream.DateCompleted;
			IsCompleted = dream.IsCompleted;
			ProjectType = ProjectGoalType.Dream;
		}
		finally
		{
			EndEdit();
		}
	}

	/// <summary>
	/// Makes the project stand for the goal (when goals become projects): as for a dream, and
	/// the goal's deadline, target start and actual start; the project becomes a goal.
	/// </summary>
	public void CopyFrom(DreamGoal goal)
	{
		BeginEdit();
		try
		{
			Name = goal.Title;
			Description = goal.Definition;
			Purpose = goal.Purpose;
			Strategy = goal.Strategy;
			Priority = goal.Priority;
			ResultAreaId = goal.ResultAreaId;
			Status = ToProjectStatus(goal.Status);
			// Each goal date is copied only when set, so missing goal dates keep the project's
			// current ones.
			if (ScheduleRecordBase.HasDate(goal.Deadline))
				Deadline = goal.Deadline;
			if (ScheduleRecordBase.HasDate(goal.TargetStartDate))
				PlannedStartDate = goal.TargetStartDate;
			if (ScheduleRecordBase.HasDate(goal.ActualStartDate))
				ActualStartDate = goal.ActualStartDate;
			if (ScheduleRecordBase.HasDate(goal.DateCompleted))
				CompletedDate = goal.DateCompleted;
			IsCompleted = goal.IsCompleted;
			ProjectType = ProjectGoalType.Goal;
		}
		finally
		{
			EndEdit();
		}
	}

	/// <summary>
	/// A dream's or goal's status as a project status: new is not started, pending proposed,
	/// active in progress; postponed, completed and cancelled stay.
	/// </summary>
	private static ProjectStatus ToProjectStatus(DreamGoalStatus status)
	{
		switch (status)
		{
			case DreamGoalStatus.Pending:
				return ProjectStatus.Proposed;
			case DreamGoalStatus.Active:
				return ProjectStatus.InProgress;
			case DreamGoalStatus.Postponed:
				return ProjectStatus.Postponed;
			case DreamGoalStatus.Completed:
				return ProjectStatus.Completed;
			case DreamGoalStatus.Cancelled:
				return ProjectStatus.Cancelled;
			default:
				return ProjectStatus.NotStarted;
		}
	}

	/// <summary>
	/// Copies a task's fields into the project. Inside the record data update the effort and
	/// recurrence setters skip starting the project, recomputing percent and the consistency check,
	/// and parent notification returns early, so the fields can arrive in any order;
	/// EndRecordDataUpdate(true) runs before EndEdit in finally.
	/// </summary>
	public void CopyFromTask(TaskRecord cd)
	{
		BeginEdit();
		this.BeginRecordDataUpdate();
		try
		{
			ActualCost = cd.ActualCost;
			ActualEffort = cd.ActualEffort;
			ActualEffortUnits = cd.ActualEffortUnits;
			ActualStartDate = cd.ActualStartDate;
			Assigned = cd.Assigned;
			BillingInformation = cd.BillingInformation;
			Keywords = cd.Keywords;
			Company = cd.Company;
			CompletedDate = cd.CompletedDate;
			Deadline = cd.Deadline;
			DateCreated = cd.DateCreated;
			Description = cd.Description;
			Duration = cd.Duration;
			DurationUnits = cd.DurationUnits;
			EffortDriven = cd.EffortDriven;
			EffortLeft = cd.EffortLeft;
			EffortLeftUnits = cd.EffortLeftUnits;
			ExpectedCostHigh = cd.ExpectedCostHigh;
			ExpectedCostLow = cd.ExpectedCostLow;
			ExpectedEffortText = cd.ExpectedEffortText;
			Focus = cd.Focus;
			Mileage = cd.Mileage;
			Name = cd.Name;
			Notes = cd.Notes;
			PercentCompleted = cd.PercentCompleted;
			Priority = cd.Priority;
			TargetEndDate = cd.TargetEndDate;

			BinRecurrenceData = cd.BinRecurrenceData;
			IsRecurring = cd.IsRecurring;
			RecurrenceInstance = cd.RecurrenceInstance;
			ReminderDateTime = cd.ReminderDateTime;
			ReminderSet = cd.ReminderSet;
			ReminderSetUO = cd.ReminderSetUO;
			ReminderSnooze = cd.ReminderSnooze;

			// The task's target start becomes the scheduled start, not the planned one, so
			// TargetStartDate shows it only while no planned start is set.
			ScheduledStartDate = cd.TargetStartDate;

			// Task statuses not listed here leave the project's status unchanged.
			switch (cd.Status)
			{
				case TaskStatus.Cancelled:
					Status = ProjectStatus.Cancelled;
					break;
				case TaskStatus.Completed:
					Status = ProjectStatus.Completed;
					break;
				case TaskStatus.Delegated:
					Status = ProjectStatus.Delegated;
					break;
				case TaskStatus.InProgress:
					Status = ProjectStatus.InProgress;
					break;
				case TaskStatus.NotStarted:
					Status = ProjectStatus.NotStarted;
					break;
				case TaskStatus.Postponed:
					Status = ProjectStatus.Postponed;
					break;
				case TaskStatus.Proposed:
					Status = ProjectStatus.Proposed;
					break;
				case TaskStatus.Waiting:
					Status = ProjectStatus.Waiting;
					break;
				case TaskStatus.ShouldDelegate:
					Status = ProjectStatus.ShouldDelegate;
					break;
			}

			UserBool1 = cd.UserBool1;
			UserNum1 = cd.UserNum1;
			UserNum2 = cd.UserNum2;
			UserText1 = cd.UserText1;
			UserText2 = cd.UserText2;
			UserText3 = cd.UserText3;

			// Attachments and contacts become new records of this project's data set; without a
			// data set they are skipped, and contacts for which HasPotentialParentInCollection is
			// true are left out.
			ProjectDataSet ai = Database;
			if (ai != null)
			{
				foreach (TaskAttachment gda in cd.Attachments)
				{
					AttachmentDraft refAttachment = new AttachmentDraft(ai);
					refAttachment.ProjectId = ProjectId;
					refAttachment.CopyFrom(gda);
				}
				foreach (TaskContactRecord c in cd.TaskContacts)
				{
					if (!c.HasPotentialParentInCollection())
					{
						ProjectContactRecord ps = new ProjectContactRecord(ai);
						ps.ProjectId = ProjectId;
						ps.CopyFrom(c);
					}
				}
			}
		}
		finally
		{
			EndRecordDataUpdate(true);
			EndEdit();
		}
	}

	/// <summary>
	/// DetailSyncEnabled is forced on while the goal's fields are read and restored in finally,
	/// even if a setter throws. For each listed goal status the Status setter runs the consistency
	/// check after IsCompleted was copied, so stored completion ends matching the mapped status; a
	/// Completed goal sets both.
	/// </summary>
	public void CopyFromGoal(ProjectRecord jd)
	{
		bool syncEnabled = jd.DetailSyncEnabled;
		jd.DetailSyncEnabled = true;
		try
		{
			Name = jd.Title;
			Description = jd.Definition;
			Deadline = jd.Deadline;
			PlannedStartDate = jd.TargetStartDate;
			ActualStartDate = jd.ActualStartDate;
			Priority = jd.Priority;
			IsCompleted = jd.IsCompleted;
			CompletedDate = jd.DateCompleted;
			ResultAreaId = jd.ResultAreaId;

			ProjectType = ProjectGoalType.Goal;
			Strategy = jd.Strategy;
			Purpose = jd.Purpose;
			IdealVision = jd.Vision;

			switch (jd.Status)
			{
				case DreamGoalStatus.Active:
					Status = ProjectStatus.InProgress;
					break;
				case DreamGoalStatus.Cancelled:
					Status = ProjectStatus.Cancelled;
					break;
				case DreamGoalStatus.Completed:
					IsCompleted = true;
					Status = ProjectStatus.Completed;
					break;
				case DreamGoalStatus.New:
					Status = ProjectStatus.NotStarted;
					break;
				case DreamGoalStatus.Pending:
					Status = ProjectStatus.Proposed;
					break;
				case DreamGoalStatus.Postponed:
					Status = ProjectStatus.Postponed;
					break;
			}
		}
		finally
		{
			jd.DetailSyncEnabled = syncEnabled;
		}

		// Runs after the try block, so an exception during the copy leaves the goal unlinked from
		// this project.
		jd.ProjectId = ProjectId;
	}

	/// <summary>
	/// Get the resource id that should be assigned.
	/// </summary>
	/// <returns>the default resource, or the result area's resource when none is set</returns>
	public Guid GetEffectiveResourceId()
	{
		// Falls back to the result area's resource only when no valid default is set, the project
		// is not delegated and it has no work resources; otherwise the default id is returned as
		// it is.
		Guid resourceId = DefaultResourceId;
		if (!DataRecord.IsValidId(resourceId)
			&& !IsDelegated
			&& ProjectWorkResources.Count == 0)
		{
			ResultArea rs = ResultArea;
			if (rs != null)
				resourceId = rs.GetEffectiveResourceId();
		}
		return resourceId;
	}

	#endregion

	#region Concrete methods

	/// <summary>
	/// Clearing the override makes the next ComputeTaskScheduleStatus recount the tasks and
	/// HasCachedScheduleStatus report false; the counter is static, so the bump also expires every
	/// other project's cached schedule status.
	/// </summary>
	public void InvalidateProjectCache()
	{
		SetScheduleOverride(false);
		IncrementCacheVersion();
	}

	/// <summary>
	/// With invalidate the project's cached rollups (schedule status, task count) are dropped;
	/// with paint its table is told, so the lists redraw it; with notifyParents its ancestors
	/// refresh too.
	/// </summary>
	protected void InternalInvalidateDrawRoot(bool invalidate, bool paint, bool notifyParents)
	{
		// A task count of -1 forces ActiveTaskCount to recount; the table is told only when one
		// exists.
		if (invalidate)
		{
			InvalidateProjectCache();
			SetCachedTaskCount(-1);
		}
		if (paint && (DatabaseTable != null))
			DatabaseTable.NotifyParentChanged(this);
		if (notifyParents)
			NotifyParentsOfChange();
	}

	/// <summary>
	/// A project with tasks or sub-projects takes its effort from them: its actual effort and
	/// effort left are the sums over its top-level tasks and its child projects (recalculated
	/// first). With notifyParents the ancestors refresh.
	/// </summary>
	public void RecalculateEffort(bool notifyParents)
	{
		// Non-summary projects keep their directly entered effort. Sums are in minutes: tasks with
		// 60 and 30 actual minutes plus a child project with 90 give 180. Children are
		// recalculated with notifyParents false, so only the outermost call notifies, and the
		// record data update makes both setters store the sums without starting the project,
		// recomputing percent or notifying parents.
		if (!IsSummary)
			return;

		int actual = 0;
		int left = 0;
		foreach (TaskRecord ai in Tasks)
		{
			if (ai.IsParticipatingEvent())
			{
				actual += ai.ActualEffort.TotalMinutes;
				left += ai.EffortLeft.TotalMinutes;
			}
		}
		foreach (ProjectEntity p in ChildProjects)
		{
			p.RecalculateEffort(false);
			actual += p.ActualEffort.TotalMinutes;
			left += p.EffortLeft.TotalMinutes;
		}

		BeginRecordDataUpdate();
		try
		{
			ActualEffort = new TimeDuration(actual);
			EffortLeft = new TimeDuration(left);
		}
		finally
		{
			EndRecordDataUpdate(false);
		}

		if (notifyParents)
			NotifyParentsOfChange();
	}

	/// <summary>
	/// The earliest day the block scheduler may place the project: today, or with
	/// respectingYourSchedule its planned start when that is later.
	/// </summary>
	public DateTime GetScheduledStart(bool respectingYourSchedule)
	{
		DateTime start = DateTime.Today;
		if (respectingYourSchedule && HasPlannedStartDate && (PlannedStartDate > start))
			start = PlannedStartDate;
		return start;
	}

	/// <summary>
	/// The effort left sets the percent completed: the actual effort's share of actual effort
	/// plus effort left. Without any effort the percent stays.
	/// </summary>
	protected void ApplyEffortLeft(TimeDuration effortLeft)
	{
		// Example: 120 minutes actual and 360 left give 120 / 480 = 0.25, which is 2500 basis
		// points; with no effort at all nothing is written, so there is no division by zero.
		int actual = ActualEffort.TotalMinutes;
		int total = actual + effortLeft.TotalMinutes;
		if (total > 0)
			PercentCompleted = PercentConverter.FractionToBasisPoints((double) actual / total);
	}

	/// <summary>
	/// Edits the project's recurrence as a task's (from its planned start, else today); false
	/// when the dialog is cancelled.
	/// </summary>
	public bool SetRecurrence(DocumentModel document)
	{
		// The dialog edits local copies, so a cancelled dialog leaves IsRecurring and
		// BinRecurrenceData untouched; the recurrence is based on the planned start's date, else
		// today.
		bool recurring = IsRecurring;
		byte[] data = BinRecurrenceData;
		if (!TaskRecord.EditRecurrence(ref recurring, ref data, HasPlannedStartDate ? PlannedStartDate.Date : DateTime.Today))
			return false;
		IsRecurring = recurring;
		BinRecurrenceData = data;
		return true;
	}

	/// <summary>
	/// The instance number of a recurring project counts the deadlines it has moved through: a
	/// later deadline is the next instance, an earlier one the previous.
	/// </summary>
	protected void SetDeadlineRecurrenceInstance(DateTime deadline)
	{
		// Called from the Deadline setter before base.Deadline changes, so base.Deadline still
		// holds the old deadline. Example: instance 3 with an earlier new deadline gives 2; a
		// later one, or no old deadline, gives 4. A negative instance counts as 0 and the result
		// never drops below 0.
		int instance = Math.Max(RecurrenceInstance, 0);
		if (ScheduleRecordBase.HasDate(base.Deadline) && (deadline < base.Deadline))
			instance = Math.Max(instance - 1, 0);
		else
			instance++;
		RecurrenceInstance = instance;
	}

	/// <summary>
	/// Whether a sync record links the project to an item of another program (an e-mail it
	/// was made from, an Outlook task).
	/// </summary>
	protected bool HasSyncLink()
	{
		// Counts the sync records whose InternalItemId equals this project's id; any match means a
		// link, and HasPlan caches the answer.
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter("InternalItemId", RecordFilterOperator.Equal, ProjectId);
		return Database.SyncRecords.SelectBase(criteria).Count > 0;
	}

	/// <summary>
	/// The cache drop runs inside a record data update; paint is handed to EndRecordDataUpdate, and
	/// ancestors refresh only with notifyParents.
	/// </summary>
	public void RefreshRollupData(bool invalidate, bool paint, bool notifyParents)
	{
		BeginRecordDataUpdate();
		try
		{
			InternalInvalidateDrawRoot(true, false, false);
		}
		finally
		{
			EndRecordDataUpdate(paint);
		}

		if (notifyParents)
			NotifyParentsOfChange();
	}

	/// <summary>
	/// Seeds the new cache with the record's stored modification time, so SharedDateModified starts
	/// equal to DateModified.
	/// </summary>
	public override object CreateSharedRecordData()
	{
		SharedRecordData psd = new SharedRecordData();
		psd.TrackDateModified(DateModified);
		return psd;
	}

	/// <summary>
	/// SetStoredDateModified writes the column only about once in 200 changes, so the newest time
	/// lives in the shared data; when the two differ it is copied into DateModified before saving
	/// and recorded again through SetStoredDateModified.
	/// </summary>
	public override void PrepareForSave()
	{
		base.PrepareForSave();

		DateTime now = SharedDateModified;
		if (now != this.DateModified)
		{
			BeginEdit();
			this.DateModified = now;
			EndEdit();

			SetStoredDateModified(now);
		}
	}

	/// <summary>
	/// Pre-order: the project, then its direct tasks, then each child project's subtree in the same
	/// way.
	/// </summary>
	public void CollectTreeItems(ArrayList projects)
	{
		projects.Add(this);
		foreach (TaskRecord ai in Tasks)
			projects.Add(ai);

		foreach (ProjectEntity p in ChildProjects)
			p.CollectTreeItems(projects);
	}

	public override void CheckScheduleDataUpdates(bool validateOnly, Hashtable updatedTasks)
	{
		// Whether anything upstream needs recomputing is not used at this level, so the flag is
		// simply discarded.
		bool recomputeUpstream = false;
		PropagateScheduleUpdates(ref recomputeUpstream, validateOnly, updatedTasks);
	}

	/// <summary>
	/// Collects the top-level projects whose trees need a schedule update. With excludeChildren a
	/// project not flagged pending adds nothing; otherwise it climbs to its root, marking each
	/// visited id in processed. Example: siblings A and B, both pending under root R: A marks A and
	/// R and adds R; B marks B, finds R already marked and stops, so R is added once.
	/// </summary>
	public override void GetScheduleDataUpdateRoot(ArrayList roots, Hashtable processed, bool excludeChildren)
	{
		if (excludeChildren && !PendingScheduleUpdate)
			return;
		Guid guid = ProjectId;
		if (!processed.ContainsKey(guid))
		{
			processed[guid] = true;

			ProjectEntity up = ParentProject;
			if (up == null)
				roots.Add(this);
			else
				up.GetScheduleDataUpdateRoot(roots, processed, false);
		}
	}

	public void UpdatePriorityText(DocumentModel priorities)
	{
		// Without a document passed in, the record's own database root is used; if neither exists
		// a fixed decoded text is stored.
		if (priorities == null)
			priorities = ResolveDatabaseRoot();
		if (priorities == null)
			PriorityText = StringDecoder.Decode("ᒪᒚ");
		else
			PriorityText = priorities.Priority.Name;
	}

	public ProjectRecord GetOrCreateGoalRecord(bool create)
	{
		// With shared data Goals is read once: the first call caches its first record (or null)
		// and sets the loaded flag, and later calls return the cached record without rereading.
		// With create a missing goal is built from the project and cached. Without shared data
		// Goals is read on every call and a created goal is not kept, so each call with create
		// builds a new one.
		SharedRecordData sr = (SharedRecordData) GetSharedRecordData();
		GoalCollection rc = Goals;
		if (sr != null)
		{
			if (!sr.GetGoalLoadedFlag())
			{
				if (rc.Count > 0)
					sr.SetGoalRecord(rc[0] as ProjectRecord);
				else
					sr.SetGoalRecord(null);
				sr.SetGoalLoadedFlag(true);
			}
			if (sr.GetGoalRecord() == null)
			{
				if (create)
					sr.SetGoalRecord(ProjectRecord.FromProject(this));
			}

			return sr.GetGoalRecord();
		}
		else
		{
			ProjectRecord g = null;
			if (rc.Count > 0)
				g = rc[0] as ProjectRecord;
			if (g == null)
			{
				if (create)
					g = ProjectRecord.FromProject(this);
			}
			return g;
		}
	}

	public override bool GetPriorityCompleted()
	{
		// Closed, cancelled included, counts as completed for priority purposes.
		return IsClosed;
	}

	/// <summary>
	/// Open child projects always count; tasks count only with includeTasks and when they are
	/// participating events. Closed items never count.
	/// </summary>
	public int CountIncompleteChildren(bool includeTasks)
	{
		int ret = 0;
		foreach (ProjectEntity p in ChildProjects)
		{
			if (!p.IsClosed)
				ret++;
		}

		if (includeTasks)
		{
			foreach (TaskRecord ai in Tasks)
			{
				if (ai.IsParticipatingEvent() && !ai.IsClosed)
					ret++;
			}
		}

		return ret;
	}

	public override void PerformSearch(SearchContext results, ArrayList searched, string cacheKey, string subcacheKey,
									   string parentTitle, object c1, object c2, object c3)
	{
		// At the top of a search parentTitle is null and the full path from
		// GetParentPathName(true, true), which ends with this project's own name, is used; deeper
		// calls combine the given title and this name through a decoded format.
		if (parentTitle == null)
			parentTitle = GetParentPathName(true, true);
		else
			parentTitle = string.Format(StringDecoder.Decode("ᓤᒙᓦᒘᓤᒚᓦ"), parentTitle, Name);
		base.PerformSearch(results, searched, cacheKey, subcacheKey, parentTitle, c1, c2, c3);
	}

	public override DataRecord CopyShallow()
	{
		// Only ProjectEntity copies get a fresh creation time. Other copy types keep the original
		// value.
		DataRecord r = base.CopyShallow();
		if (r is ProjectEntity)
		{
			((ProjectEntity) r).DateCreated = DateTime.Now;
		}

		return r;
	}

	/// <summary>
	/// Memoized upward walk: markCache, keyed by project id, keeps both true and false answers, so
	/// a whole tree is resolved with one visit per project. A project whose id is in areas is in
	/// scope; otherwise it takes its parent's answer, and a top-level project asks its result area
	/// through ContainsResultArea. A null markCache only turns caching off.
	/// </summary>
	public bool IsInUpdateScope(ArrayList areas, Hashtable markCache)
	{
		Guid id = ProjectId;
		object o = (markCache != null) ? markCache[id] : null;
		if (o != null)
			return (bool) o;

		if (areas.Contains(id))
		{
			if (markCache != null)
				markCache[id] = true;
			return true;
		}

		bool ret = false;
		ProjectEntity p = ParentProject;
		if (p != null)
		{
			ret = p.IsInUpdateScope(areas, markCache);
		}
		else
		{
			ResultArea r = ResultArea;
			if (r != null)
			{
				ret = r.ContainsResultArea(areas, markCache);
			}
		}

		if (markCache != null)
			markCache[id] = ret;

		return ret;
	}

	public void RefreshDeadlineTasks()
	{
		// Child trees are refreshed first; the loops run over copies from CopyRecords rather than
		// the live collections.
		foreach (ProjectEntity p in this.ChildProjects.CopyRecords())
		{
			p.RefreshDeadlineTasks();
		}

		// Only projects with a deadline recompute their tasks' dates; child projects are visited
		// either way.
		if (this.HasDeadline)
		{
			foreach (TaskRecord ai in this.Tasks.CopyRecords())
			{
				if (ai.IsParticipatingEvent())
				{
					ai.InvalidateSchedule(true);
					ai.RecomputeDates(true, true);
				}
			}
		}
	}

	/// <summary>
	/// Change the dates of the participating tasks to the specified date
	/// </summary>
	/// <param name="dt"></param>
	public void ApplyDateToTasks(DateTime dt)
	{
		// Start and end are both set to dt; the Deadline setter calls this when
		// RecomputeChildDeadlines is on and the deadline changed.
		foreach (TaskRecord ai in this.Tasks.CopyRecords())
		{
			if (ai.IsParticipatingEvent())
			{
				ai.SetDates(dt, dt);
			}
		}
	}

	public bool IsDeferredByStart(DocumentModel c)
	{
		// Uses the target start, which is the planned start or else the scheduled start.
		return IsDeferred(c, true, TargetStartDate);
	}

	/// <summary>
	/// Decided from the document's settings in order: a deadline within ForDeadline days, or
	/// already past, never defers (a deadline 3 days away with ForDeadline 5 gives false); overdue,
	/// due-today and due-tomorrow statuses never defer; close-to-deadline and due-soon escape
	/// deferral only when their setting reaches the document's threshold. Otherwise the project
	/// defers by a non-range-D priority at or above ForPriority, by a status whose flag is set, or
	/// by a target start far enough ahead.
	/// </summary>
	public virtual bool IsDeferred(DocumentModel c, bool useTargetStart, DateTime targetStart)
	{
		if (c == null)
			return false;

		AppSettings d = c.Settings;
		bool def = false;
		DateTime today = DateTime.Today;

		// if within the deferral period for deadline, then false
		DateTime deadline = this.Deadline;
		if (ScheduleRecordBase.HasDate(deadline))
		{
			TimeSpan ts = deadline - today;
			// Days are rounded, not truncated, so a deadline 2.6 days away counts as 3.
			int days = (int) Math.Round(ts.TotalDays);
			if (days <= d.Deferral.ForDeadline || days <= 0)
				return false;
		}

		ProjectScheduleStatus s = this.ScheduleStatus;
		switch (s)
		{
			case ProjectScheduleStatus.Overdue:
			case ProjectScheduleStatus.DueToday:
			case ProjectScheduleStatus.DueTomorrow:
				return false;
			case ProjectScheduleStatus.CloseToDeadline:
				// When the setting is below the document's threshold the project falls through to
				// the general rules in default.
				if (!(d.Deferral.ForCloseToDeadline >= c.CloseToDeadline))
					goto default;

				return false;
			case ProjectScheduleStatus.DueSoon:
				if (!(HasDeadline && d.Deferral.ForDueSoon >= c.DueSoon))
					goto default;

				return false;
			default:
				int priority = this.Priority;
				if ((PriorityRange.D != DataRecord.GetPriorityRange(priority)) && (priority >= d.Deferral.ForPriority))
					def = true;

				if (!def)
				{
					// then check status
					ProjectStatus stat = this.Status;
					switch (stat)
					{
						case ProjectStatus.Delegated:
							def = d.Deferral.ForDelegated ? true : def;
							break;
						case ProjectStatus.Postponed:
							def = d.Deferral.ForPostponed ? true : def;
							break;
						case ProjectStatus.Proposed:
							def = d.Deferral.ForProposed ? true : def;
							break;
						case ProjectStatus.Waiting:
							def = d.Deferral.ForWaiting ? true : def;
							break;
					}
				}

				if (!def)
				{
					if (useTargetStart)
					{
						// A period of 0 or less turns this check off. Example: period 7 and a
						// target start 10 days ahead defers.
						int days = d.Deferral.ForTargetStartPeriod;
						if ((days > 0) && ScheduleRecordBase.HasDate(targetStart))
						{
							TimeSpan ts = targetStart - today;
							int diffDays = (int) Math.Round(ts.TotalDays);
							if (diffDays >= days)
								def = true;
						}
					}
				}
				break;
		}

		return def;
	}

	public bool IsDeferredInHierarchy(DocumentModel c, bool useTargetStart)
	{
		// Stops climbing at the first deferred project, so one deferred ancestor makes the whole
		// subtree deferred.
		bool deferred = IsDeferred(c, useTargetStart, TargetStartDate);
		ProjectEntity parent = ParentProject;
		while ((deferred == false) && (parent != null))
		{
			deferred = parent.IsDeferred(c, useTargetStart, parent.TargetStartDate) ? true : deferred;
			parent = parent.ParentProject;
		}
		return deferred;
	}

	public override void ClearVisibilityCache()
	{
		// Only the override is cleared, with no version bump; the next ScheduleStatus read
		// recomputes because HasCachedScheduleStatus needs the override.
		SetScheduleOverride(false);
	}

	public static string GetScheduleStatusLabel(ProjectScheduleStatus ss, bool isDelegated)
	{
		// The delegated prefix comes first, then the enum's descriptive name.
		return string.Format(
			StringDecoder.Decode("ᓤᒙᓦᓤᒚᓦ"), (isDelegated ? StringDecoder.Decode("ᓄᒭᓆᒉ") : string.Empty),
			EnumDescription.GetName(ss));
	}

	#endregion

	#region Abstract methods

	/// <summary>
	/// Any record change updates the shared modification time and bumps the static counter, which
	/// expires the cached schedule status of all projects, not only this one.
	/// </summary>
	protected override void OnRecordChanged()
	{
		SetStoredDateModified(DateTime.Now);
		IncrementCacheVersion();
	}

	protected override object GetSharedRecordData()
	{
		// Fetched from the data set's strategy on first use and kept; the cast requires the
		// strategy to hand projects a SharedRecordData.
		if (m_ProjectSharedData == null)
			m_ProjectSharedData = (SharedRecordData) Database.Strategy.GetRecordData(this);
		return m_ProjectSharedData;
	}

	private SharedRecordData m_ProjectSharedData;

	#endregion

	#region Private member functions

	/// <summary>
	/// True when the task belongs to this project or to any project below it, searched depth-first.
	/// </summary>
	protected bool ContainsTaskInTree(TaskRecord activeItem)
	{
		if (activeItem.ProjectId.Equals(this.ProjectId))
			return true;
		foreach (ProjectEntity p in ChildProjects)
		{
			if (p.ContainsTaskInTree(activeItem))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Walks upward and clears every completed ancestor.
	/// </summary>
	protected void ReopenCompletedAncestors(ProjectEntity project)
	{
		// Only the stored completion is cleared; Status stays as it was at every level.
		if (IsCompleted)
			IsCompleted = false;

		ProjectEntity proj = ParentProject;
		if (proj != null)
			proj.ReopenCompletedAncestors(project);
	}

	/// <summary>
	/// Moving an open project under a completed parent reopens it and its completed ancestors, so
	/// no open work sits under a closed project.
	/// </summary>
	protected override void ParentChanged()
	{
		base.ParentChanged();

		ProjectEntity par = this.ParentProject;
		if ((par != null) && !IsCompleted && !IsCanceled)
			par.ReopenCompletedAncestors(this);
	}

	protected void SetCompletedDateNow()
	{
		CompletedDate = DateTime.Now;
	}

	#endregion

	#region Internal inline statusing

	protected bool IsScheduleOverridden()
	{
		return ScheduleOverride;
	}

	protected TaskScheduleStatus GetTaskScheduleStatus()
	{
		return StoredTaskScheduleStatus;
	}

	/// <summary>
	/// Storing a task status also sets the override, so later ComputeTaskScheduleStatus calls
	/// return this stored value until InvalidateProjectCache or ClearVisibilityCache clears it.
	/// </summary>
	protected void SetTaskScheduleStatus(TaskScheduleStatus status)
	{
		SetStoredTaskScheduleStatus(status);
		SetScheduleOverride(true);
	}

	protected TaskScheduleStatus ComputeTaskScheduleStatus()
	{
		// A status computed once is reused while the override is set.
		if (ScheduleOverride)
			return GetTaskScheduleStatus();

		// The summary statusing is the worst case statusing of any children
		TaskScheduleStatus ss = TaskScheduleStatus.OnSchedule;
		// Only participating tasks count, and any overdue task ends the loop. Due today replaces
		// anything; due tomorrow replaces all but due today; behind schedule all but those two;
		// close to deadline all but those three; due soon and no slack replace only on schedule,
		// so whichever comes first stays. Example: tasks due soon, close to deadline, due tomorrow
		// move the result through those three in turn.
		foreach (TaskRecord ai in Tasks)
		{
			if (ai.IsParticipatingEvent())
			{
				TaskScheduleStatus scheduleStatus = ai.ScheduleStatus;
				if (TaskScheduleStatus.Overdue == scheduleStatus)
				{
					ss = TaskScheduleStatus.Overdue;
					break;
				}
				else if (TaskScheduleStatus.DueToday == scheduleStatus)
					ss = TaskScheduleStatus.DueToday;
				else if (TaskScheduleStatus.DueTomorrow == scheduleStatus)
				{
					if (ss != TaskScheduleStatus.DueToday)
						ss = TaskScheduleStatus.DueTomorrow;
				}
				else if (TaskScheduleStatus.BehindSchedule == scheduleStatus)
				{
					if ((ss != TaskScheduleStatus.DueToday) && (ss != TaskScheduleStatus.DueTomorrow))
						ss = TaskScheduleStatus.BehindSchedule;
				}
				else if (TaskScheduleStatus.DueSoon == scheduleStatus)
				{
					if (TaskScheduleStatus.OnSchedule == ss)
						ss = TaskScheduleStatus.DueSoon;
				}
				else if (TaskScheduleStatus.NoSlack == scheduleStatus)
				{
					if (TaskScheduleStatus.OnSchedule == ss)
						ss = TaskScheduleStatus.NoSlack;
				}
				else if (TaskScheduleStatus.CloseToDeadline == scheduleStatus)
				{
					if ((ss != TaskScheduleStatus.BehindSchedule)
						&& (ss != TaskScheduleStatus.DueTomorrow)
						&& (ss != TaskScheduleStatus.DueToday))
						ss = TaskScheduleStatus.CloseToDeadline;
				}
			}
		}

		SetTaskScheduleStatus(ss);
		return ss;
	}

	/// <summary>
	/// Same ranking as ComputeTaskScheduleStatus, applied to each child project's ScheduleStatus,
	/// which is itself cached or computed recursively.
	/// </summary>
	protected ProjectScheduleStatus ComputeChildScheduleStatus()
	{
		ProjectScheduleStatus ss = ProjectScheduleStatus.OnSchedule;

		foreach (ProjectEntity p in ChildProjects)
		{
			ProjectScheduleStatus scheduleStatus = p.ScheduleStatus;
			if (ProjectScheduleStatus.Overdue == scheduleStatus)
			{
				ss = ProjectScheduleStatus.Overdue;
				break;
			}
			else if (ProjectScheduleStatus.DueToday == scheduleStatus)
				ss = ProjectScheduleStatus.DueToday;
			else if (ProjectScheduleStatus.DueTomorrow == scheduleStatus)
			{
				if (ss != ProjectScheduleStatus.DueToday)
					ss = ProjectScheduleStatus.DueTomorrow;
			}
			else if (ProjectScheduleStatus.BehindSchedule == scheduleStatus)
			{
				if ((ss != ProjectScheduleStatus.DueToday) && (ss != ProjectScheduleStatus.DueTomorrow))
					ss = ProjectScheduleStatus.BehindSchedule;
			}
			else if (ProjectScheduleStatus.DueSoon == scheduleStatus)
			{
				if (ProjectScheduleStatus.OnSchedule == ss)
					ss = ProjectScheduleStatus.DueSoon;
			}
			else if (ProjectScheduleStatus.NoSlack == scheduleStatus)
			{
				if (ProjectScheduleStatus.OnSchedule == ss)
					ss = ProjectScheduleStatus.NoSlack;
			}
			else if (ProjectScheduleStatus.CloseToDeadline == scheduleStatus)
			{
				if ((ss != ProjectScheduleStatus.DueToday)
					&& (ss != ProjectScheduleStatus.DueTomorrow)
					&& (ss != ProjectScheduleStatus.BehindSchedule))
					ss = ProjectScheduleStatus.CloseToDeadline;
			}
		}

		return ss;
	}

	/// <summary>
	/// A closed project is Completed; a waiting or postponed one says so. Otherwise the
	/// project's own dates give a status (deadline: overdue, due today, due tomorrow, within
	/// the document's CloseToDeadline or DueSoon days; target end passed: behind schedule; target
	/// start passed without an actual start: need to start; started: ongoing), and the worst of
	/// it and of its tasks' and child projects' statuses counts, ranked as in
	/// ComputeChildScheduleStatus. Without deadline, target end, tasks or sub-projects it is not
	/// scheduled.
	/// </summary>
	protected ProjectScheduleStatus ComputeScheduleStatus()
	{
		// Closed, waiting and postponed projects return at once, without looking at dates, tasks
		// or children.
		if (IsClosed)
			return ProjectScheduleStatus.Completed;
		switch (Status)
		{
			case ProjectStatus.Waiting:
				return ProjectScheduleStatus.Waiting;
			case ProjectStatus.Postponed:
				return ProjectScheduleStatus.Postponed;
		}

		DateTime today = DateTime.Today;
		ProjectScheduleStatus own = ProjectScheduleStatus.OnSchedule;
		if (HasDeadline)
		{
			DocumentModel document = ResolveDatabaseRoot();
			// Days count whole dates, ignoring the time of day. Example: a deadline 2 days off
			// with a document CloseToDeadline of 3 gives CloseToDeadline; without a document only
			// overdue, due today and due tomorrow can be set.
			int days = (Deadline.Date - today).Days;
			if (days < 0)
				own = ProjectScheduleStatus.Overdue;
			else if (days == 0)
				own = ProjectScheduleStatus.DueToday;
			else if (days == 1)
				own = ProjectScheduleStatus.DueTomorrow;
			else if ((document != null) && (days <= document.CloseToDeadline))
				own = ProjectScheduleStatus.CloseToDeadline;
			else if ((document != null) && (days <= document.DueSoon))
				own = ProjectScheduleStatus.DueSoon;
		}
		// A passed target end only counts when no deadline status applied.
		if ((own == ProjectScheduleStatus.OnSchedule) && HasTargetEndDate && (TargetEndDate.Date < today))
			own = ProjectScheduleStatus.BehindSchedule;
		// Start states apply only when the dates left the project on schedule; a NotScheduled
		// project returns without consulting tasks or children.
		if (own == ProjectScheduleStatus.OnSchedule)
		{
			if (!HasActualStartDate && HasTargetStartDate && (TargetStartDate.Date <= today))
				own = ProjectScheduleStatus.NeedToStart;
			else if (HasActualStartDate)
				own = ProjectScheduleStatus.Ongoing;
			else if (!HasDeadline && !HasTargetEndDate && (Tasks.Count == 0) && (ChildProjects.Count == 0))
				return ProjectScheduleStatus.NotScheduled;
		}

		// The task status is converted by a cast before the comparison. Calling
		// ComputeTaskScheduleStatus here sets the override, which HasCachedScheduleStatus needs
		// before the result can be reused.
		ProjectScheduleStatus ss = WorseScheduleStatus(own, (ProjectScheduleStatus) ComputeTaskScheduleStatus());
		return WorseScheduleStatus(ss, ComputeChildScheduleStatus());
	}

	/// <summary>
	/// The more urgent of two statuses, ranked as in ComputeChildScheduleStatus (overdue, due
	/// today, due tomorrow, behind schedule, close to deadline, then due soon and no slack); a
	/// status outside that ranking gives way to one inside it.
	/// </summary>
	private static ProjectScheduleStatus WorseScheduleStatus(ProjectScheduleStatus a, ProjectScheduleStatus b)
	{
		// Ties keep a. Example: own Ongoing (rank 1) against a child's DueSoon (rank 2) gives
		// DueSoon; Ongoing against OnSchedule (rank 0) stays Ongoing.
		return (ScheduleStatusRank(b) > ScheduleStatusRank(a)) ? b : a;
	}

	private static int ScheduleStatusRank(ProjectScheduleStatus status)
	{
		switch (status)
		{
			case ProjectScheduleStatus.Overdue:
				return 7;
			case ProjectScheduleStatus.DueToday:
				return 6;
			case ProjectScheduleStatus.DueTomorrow:
				return 5;
			case ProjectScheduleStatus.BehindSchedule:
				return 4;
			case ProjectScheduleStatus.CloseToDeadline:
				return 3;
			case ProjectScheduleStatus.DueSoon:
			case ProjectScheduleStatus.NoSlack:
				return 2;
			case ProjectScheduleStatus.OnSchedule:
				return 0;
			default:
				return 1;
		}
	}

	protected void RefreshFromCache(TaskCollection hp)
	{
		// A new revision of the task collection resets the cached active count to -1, so
		// ActiveTaskCount recounts only after the collection changed.
		hp.CheckCache();
		if (hp.GetCachedRevision() != StoredLongValue)
		{
			SetStoredLongValue(hp.GetCachedRevision());
			SetCachedTaskCount(-1);
		}
	}

	protected void NotifyParentsOfChange()
	{
		// Nothing happens during a record data update. While the record is being edited only the
		// shared override flag is set; otherwise every ancestor refreshes its rollups with
		// notifyParents false, since this loop already reaches each of them.
		if (!IsInRecordDataUpdate)
		{
			if (!this.IsEdit)
			{
				for (ProjectEntity p = ParentProject; p != null; p = p.ParentProject)
					p.RefreshRollupData(true, true, false);
			}
			else
			{
				SetStoredOverride(true);
			}
		}
	}

	/// <summary>
	/// Post-order walk: children go first, limited to keys in updatedTasks when given (project ids
	/// for projects, task ids for tasks), so their flags are known before this level decides. A
	/// pending flag is consumed here. If any descendant or this project was pending, this project's
	/// caches are dropped and recomputeUpstream tells the caller to do the same. With validateOnly
	/// closed projects and their subtrees are skipped.
	/// </summary>
	protected void PropagateScheduleUpdates(ref bool recomputeUpstream, bool validateOnly, Hashtable updatedTasks)
	{
		bool childRecomputesUpstream = false;

		if (validateOnly && IsClosed)
			return;

		foreach (ProjectEntity p in ChildProjects)
		{
			if ((updatedTasks == null) || updatedTasks.ContainsKey(p.ProjectId))
				p.PropagateScheduleUpdates(ref childRecomputesUpstream, validateOnly, updatedTasks);
		}

		foreach (TaskRecord ai in Tasks)
		{
			if (ai.IsParticipatingEvent())
			{
				if ((updatedTasks == null) || updatedTasks.ContainsKey(ai.TaskId))
				{
					ai.PropagateScheduleUpdates(ref childRecomputesUpstream, validateOnly, updatedTasks);
				}
			}
		}

		if (PendingScheduleUpdate)
		{
			childRecomputesUpstream = true;
			SetPendingScheduleUpdate(false);
		}

		if (childRecomputesUpstream)
		{
			recomputeUpstream = true;
			InternalInvalidateDrawRoot(true, false, false);
		}
	}
	#endregion

	#region Hierarchy properties

	/// <summary>
	/// Whether the project sits under another project.
	/// </summary>
	public bool HasParent
	{
		get
		{
			return DataRecord.IsValidId(ParentProjectId);
		}
	}

	/// <summary>
	/// Whether the given project lies below this one.
	/// </summary>
	public bool IsDescendant(ProjectEntity project)
	{
		// Starts at the given project's parent, so a project is not its own descendant.
		for (ProjectEntity p = project.ParentProject; p != null; p = p.ParentProject)
		{
			if (p.ProjectId == this.ProjectId)
				return true;
		}
		return false;
	}

	public bool IsGoalOrDream
	{
		get
		{
			ProjectGoalType t = ProjectType;
			return (t == ProjectGoalType.Goal) || (t == ProjectGoalType.Dream);
		}
	}

	public override DataRecord ImmediateAncestorRecord
	{
		get
		{
			// Top-level projects fall back to their result area; null when neither exists.
			DataRecord r = ParentProject;
			if (r == null)
				r = ResultArea;
			return r;
		}
	}

	/// <summary>
	/// Reads the master parent; assigning goes through SetParent, the same call TrySetParentProject
	/// makes after its checks.
	/// </summary>
	public override ProjectEntity ParentProject
	{
		get
		{
			return MasterParentProject;
		}
		set
		{
			SetParent(value);
		}
	}

	public override Guid ParentProjectId
	{
		get
		{
			return base.ParentProjectId;
		}
		set
		{
			// The old parent is read before the id changes, so both it and this project can be
			// flagged for a schedule update; nothing is flagged while this record is invalid, and
			// the old parent only when it is valid too.
			ProjectEntity old = ParentProject;
			base.ParentProjectId = value;
			if (this.IsValid)
			{
				if ((old != null) && old.IsValid)
					old.SetPendingScheduleUpdate(true);
				SetPendingScheduleUpdate(true);
			}
		}
	}

	#endregion

	#region IInfoRecord Members

	[Label("LAPPriorityText")]
	public virtual string LAPPriorityText
	{
		get
		{
			// Effective priority without goal or result-area scope, with range-D values following
			// the scope rules, shown as text.
			return ScheduleRecordBase.PriorityToText(GetEffectivePriority(false, true));
		}
	} // LAPPriorityText

	#endregion

	#region Persistence properties

	#region TargetStartDate

	[FieldName("HasTargetStartDate")]
	public virtual bool HasTargetStartDate
	{
		get
		{
			return ScheduleRecordBase.HasDate(TargetStartDate);
		}
	}

	[FieldName("TargetStartDate")]
	[Label("TargetStartDate")]
	public virtual DateTime TargetStartDate
	{
		get
		{
			if (HasPlannedStartDate)
				return PlannedStartDate;
			return ScheduledStartDate;
		}
		set
		{
			// A set date updates both planned and scheduled start, except when no planned start
			// exists and the value equals the scheduled start: then only the scheduled start is
			// written, so writing back the scheduled start leaves the project without a planned
			// start. An empty date clears both.
			if (ScheduleRecordBase.HasDate(value))
			{
				if (HasPlannedStartDate || (value != ScheduledStartDate))
				{
					PlannedStartDate = value;
					ScheduledStartDate = value;
				}
				else
				{
					ScheduledStartDate = value;
				}
			}
			else
			{
				PlannedStartDate = value;
				ScheduledStartDate = value;
			}
		}
	}
	#endregion

	#region ResultAreaName
	[Label("ResultAreaName")]
	[FieldName("ResultAreaName")]
	public virtual string ResultAreaName
	{
		get
		{
			ResultArea ra = ResultArea;
			if (ra != null)
				return ra.Name;
			// Shown when the project has no result area.
			return StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ");
		}
	} // ResultAreaName

	#endregion

	#region ResultAreaCategoryName

	[Label("ResultAreaCategoryName")]
	public virtual string ResultAreaCategoryName
	{
		get
		{
			ResultArea ra = ResultArea;
			if (ra != null)
				return ra.CategoryName;
			return StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ");
		}
	}
	#endregion

	#region PercentCompleted

	public override int PercentCompleted
	{
		get
		{
			return base.PercentCompleted;
		}
		set
		{
			// Percent is kept in basis points from 0 to 10000: 12000 becomes 10000 and -5 becomes
			// 0.
			value = Math.Max(0, value);
			value = Math.Min(10000, value);

			base.PercentCompleted = value;
		}
	}

	#endregion

	#region ScheduleStatus

	public ProjectScheduleStatus ScheduleStatus
	{
		get
		{
			// The stored status is used only while HasCachedScheduleStatus holds; otherwise it is
			// recomputed and stamped with the current version.
			if (!HasCachedScheduleStatus)
			{
				// compute the schedule status
				ProjectScheduleStatus pss = ComputeScheduleStatus();
				SetStoredScheduleStatus(pss);
				return pss;
			}

			return StoredScheduleStatus;
		}
	}

	public ProjectScheduleStatus GetScheduleStatus()
	{
		return ScheduleStatus;
	}

	[FieldName("ScheduleStatusText")]
	[Label("ScheduleStatusText")]
	public virtual string ScheduleStatusText
	{
		get
		{
			return GetScheduleStatusLabel(this.ScheduleStatus, IsDelegated);
		}
	}
	#endregion

	#region Status

	public override ProjectStatus Status
	{
		get
		{
			return base.Status;
		}
		set
		{
			// Every status change realigns the stored completion with the Completed status.
			base.Status = value;

			PerformConsistencyCheck();
		}
	}
	#endregion

	#region GoalDefinition

	[Label("GoalDefinition")]
	public virtual string GoalDefinition
	{
		get
		{
			// Projects of type Task have no goal definition. Reading calls GetOrCreateGoalRecord
			// with create set, so a read can create a goal record; any exception is swallowed and
			// the getter returns an empty string.
			if (ProjectType != ProjectGoalType.Task)
			{
				try
				{
					ProjectRecord g = GetOrCreateGoalRecord(true);
					if (g != null)
						return g.Definition;
				}
				catch
				{
				}
			}
			return string.Empty;
		}
		set
		{
			if (ProjectType != ProjectGoalType.Task)
			{
				try
				{
					ProjectRecord g = GetOrCreateGoalRecord(true);
					if (g != null)
						g.Definition = value;
				}
				catch
				{
				}
			}
		}
	}
	#endregion

	#region IsCanceled

	public bool IsCanceled
	{
		get
		{
			return (Status == ProjectStatus.Cancelled);
		}
	}

	#endregion

	#region IsClosed

	public bool IsClosed
	{
		get
		{
			// IsCompleted already includes the shared completed flag outside record data updates.
			if (IsCompleted)
				return true;
			switch (Status)
			{
				case ProjectStatus.Cancelled:
				case ProjectStatus.Completed:
					return true;
			}
			return false;
		}
	}

	#endregion

	#region IsCompleted

	public override bool IsCompleted
	{
		get
		{
			// The shared flag, set by the completion box, the C status code or a first completion
			// date, marks the project completed without touching Status; it is ignored during
			// record data updates.
			if (!IsInRecordDataUpdate && CompletedFlag)
				return true;
			return base.IsCompleted;
		} // IsCompleted
	}

	/// <summary>
	/// Makes the stored completion follow Status == Completed, as a dream's check does.
	/// </summary>
	public override void PerformConsistencyCheck()
	{
		// Example: an InProgress project with stored completion true has it cleared; the write
		// happens only on a mismatch.
		bool statusCompleted = Status == ProjectStatus.Completed;
		if (base.IsCompleted != statusCompleted)
			base.IsCompleted = statusCompleted;
	}

	#endregion

	#region ReadyToComplete

	/// <summary>
	/// Returns true if all children are closed
	/// </summary>
	public virtual bool ReadyToComplete
	{
		get
		{
			// Checks every task, participating or not, and every child project; with neither it is
			// true.
			bool ret = true;

			foreach (TaskRecord ai in Tasks)
			{
				if (!ai.IsClosed)
					ret = false;
			}

			foreach (ProjectEntity pn in ChildProjects)
			{
				if (!pn.IsClosed)
					ret = false;
			}

			return ret;
		}
	}
	#endregion

	#region IsSummary

	public virtual bool IsSummary
	{
		get
		{
			// Any task or child project makes a summary, whose effort comes from
			// RecalculateEffort.
			return ((Tasks.Count > 0) || (ChildProjects.Count > 0));
		}
	}
	#endregion

	#region PercentCompletedText

	[Label("PercentCompletedText")]
	[FieldName("PercentCompletedText")]
	public virtual string PercentCompletedText
	{
		get
		{
			return PercentConverter.FormatPercentWhole(PercentCompleted);
		}
		set
		{
			PercentCompleted = PercentConverter.ParsePercent(value);
		}
	}
	#endregion

	#region Cost texts

	/// <summary>
	/// The expected cost as one amount: the high estimate; setting it sets both estimates.
	/// </summary>
	[Label("ExpectedCostText")]
	public virtual string ExpectedCostText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostHigh);
		}
		set
		{
			decimal cost = ScheduleRecordBase.CostFromText(value);
			ExpectedCostLow = cost;
			ExpectedCostHigh = cost;
		}
	}

	[Label("ExpectedCostLowText")]
	public virtual string ExpectedCostLowText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostLow);
		}
		set
		{
			ExpectedCostLow = ScheduleRecordBase.CostFromText(value);
		}
	}

	[Label("ExpectedCostHighText")]
	public virtual string ExpectedCostHighText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostHigh);
		}
		set
		{
			ExpectedCostHigh = ScheduleRecordBase.CostFromText(value);
		}
	}

	[Label("ActualCostText")]
	public virtual string ActualCostText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ActualCost);
		}
		set
		{
			ActualCost = ScheduleRecordBase.CostFromText(value);
		}
	}

	#endregion

	#region IsScheduled

	public virtual bool IsScheduled
	{
		get
		{
			// Range-C priorities, projects that are not effort-driven, and postponed, completed,
			// cancelled or proposed ones stay out of scheduling.
			if (DataRecord.GetPriorityRange(Priority) == PriorityRange.C)
				return false;
			if (!EffortDriven)
				return false;
			ProjectStatus status = this.Status;
			if ((status == ProjectStatus.Postponed)
				|| (status == ProjectStatus.Completed)
				|| (status == ProjectStatus.Cancelled)
				|| (status == ProjectStatus.Proposed))
				return false;
			return true;
		}
	}
	#endregion

	#region IsDelayedScheduled

	public virtual bool IsDelayedScheduled
	{
		get
		{
			PriorityRange pr = DataRecord.GetPriorityRange(Priority);
			// Priority ranges B and D are delayed-scheduled.
			return ((pr == PriorityRange.B) || (pr == PriorityRange.D));
		}
	} // IsDelayedScheduled

	public override string Keywords
	{
		get
		{
			return base.Keywords;
		}
	}
	#endregion

	#region LabelData members

	public virtual bool HasLabel
	{
		get
		{
			return DataRecord.IsValidId(LabelDataId);
		}
	}

	public override ColorRecord LabelDataRecord
	{
		get
		{
			// With no valid label a default white-on-blue label is created and assigned, so later
			// reads get that same record instead of a new one.
			if ((base.LabelDataRecord == null) || (!base.LabelDataRecord.IsValid))
			{
				ColorRecord label = new ColorRecord(Database);
				label.ForeColor = Color.White;
				label.BackColor = Color.Blue;
				label.IsHatch = false;
				base.LabelDataRecord = label;
				return label;
			}
			else
			{
				return base.LabelDataRecord;
			}
		}
		set
		{
			base.LabelDataRecord = value;
		}
	}

	#endregion

	#region IsStarted

	public virtual bool IsStarted
	{
		get
		{
			// Unlike IsStartedStatus, only NotStarted counts as not started here.
			return (Status != ProjectStatus.NotStarted);
		}
	}
	#endregion

	#region Expected Cost

	/// <summary>
	/// Average of ExpectedCostHigh and ExpectedCostLow
	/// </summary>
	[FieldName("ExpectedCost")]
	[Label("ExpectedCost")]
	public virtual decimal ExpectedCost
	{
		get
		{
			// Example: low 100 and high 300 give 200; decimal division keeps fractions, so 100 and
			// 101 give 100.5.
			return (ExpectedCostHigh + ExpectedCostLow) / 2;
		}
		set
		{
			ExpectedCostLow = value;
			ExpectedCostHigh = value;
		}
	}
	#endregion

	#region TaskCount

	[Label("TaskCount")]
	public virtual int TaskCount
	{
		get
		{
			return Tasks.Count;
		}
	} // TaskCount

	#endregion

	#region ActiveTaskCountText

	[FieldName("ActiveTaskCountText")]
	[Label("ActiveTaskCountText")]
	public virtual string ActiveTaskCountText
	{
		get
		{
			// With tasks the active and total counts are formatted together; with none the total
			// (0) is shown alone.
			int count = Tasks.Count;
			int counted = this.ActiveTaskCount;
			if (count > 0)
				return string.Format(StringDecoder.Decode("ᓤᒙᓦᒘᓤᒚᓦ"), counted.ToString(), count.ToString());
			else
				return count.ToString();
		}
	}

	public int ActiveTaskCount
	{
		get
		{
			// The count lives in shared data and is rebuilt only when RefreshFromCache sees a new
			// revision or something reset it to -1; only open, non-summary tasks count.
			TaskCollection collection = Tasks;
			RefreshFromCache(collection);
			if (CachedTaskCount == -1)
			{
				int r = 0;
				foreach (TaskRecord ai in collection.CachedRecords)
				{
					if (!ai.IsClosed && !ai.IsSummary)
						r++;
				}
				SetCachedTaskCount(r);
			}
			return CachedTaskCount;
		}
	}
	#endregion

	#region Has Associations

	[FieldName("HasStakeholders")]
	public virtual bool HasStakeholders
	{
		get
		{
			return ProjectStakeholders.Count > 0;
		}
	}

	[FieldName("HasSubprojects")]
	public virtual bool HasSubprojects
	{
		get
		{
			return ChildProjects.Count > 0;
		}
	}

	[FieldName("HasObjectives")]
	public virtual bool HasObjectives
	{
		get
		{
			return ProjectObjectives.Count > 0;
		}
	}

	[FieldName("HasPriorities")]
	public virtual bool HasPriorities
	{
		get
		{
			return ProjectPriorities.Count > 0;
		}
	}

	[FieldName("HasCandidateStrategies")]
	public virtual bool HasCandidateStrategies
	{
		get
		{
			return Strategies.Count > 0;
		}
	}

	[FieldName("HasRisks")]
	public virtual bool HasRisks
	{
		get
		{
			return ProjectRisks.Count > 0;
		}
	}

	[FieldName("HasContacts")]
	public virtual bool HasContacts
	{
		get
		{
			return Contacts.Count > 0;
		}
	}

	[FieldName("HasIssues")]
	public virtual bool HasIssues
	{
		get
		{
			return ProjectIssues.Count > 0;
		}
	}

	#endregion

	#region Effort

	public override TimeDuration EffortLeft
	{
		get
		{
			return base.EffortLeft;
		}
		set
		{
			// Acts only on a real change in minutes. For a non-summary project outside a record
			// data update a new effort left starts a not-started project and recomputes percent
			// completed; summary projects take both efforts from RecalculateEffort instead.
			if (value.TotalMinutes != base.EffortLeft.TotalMinutes)
			{
				base.EffortLeft = value;
				if (!IsInRecordDataUpdate && !IsSummary)
				{
					if (Status == ProjectStatus.NotStarted)
						MarkStartedIfNotStarted();

					ApplyEffortLeft(value);
				}
				NotifyParentsOfChange();
			}
		}
	}

	public override TimeDuration ActualEffort
	{
		get
		{
			return base.ActualEffort;
		}
		set
		{
			if (value.TotalMinutes != base.ActualEffort.TotalMinutes)
			{
				base.ActualEffort = value;
				if (!IsInRecordDataUpdate && !IsSummary)
				{
					// Only an actual effort with a value starts the project; percent is then
					// recomputed with the unchanged effort left.
					if (value.HasValue && (Status == ProjectStatus.NotStarted))
						MarkStartedIfNotStarted();

					ApplyEffortLeft(EffortLeft);
				}
				NotifyParentsOfChange();
			}
		}
	}

	public override TimeDuration ExpectedEffort
	{
		get
		{
			return base.ExpectedEffort;
		}
		set
		{
			// Runs the consistency check and notifies parents on every assignment, without testing
			// for a change.
			base.ExpectedEffort = value;
			PerformConsistencyCheck();
			NotifyParentsOfChange();
		}
	}

	#endregion

	#region IsDelegated

	[FieldName("IsDelegated")]
	public virtual bool IsDelegated
	{
		get
		{
			return (Status == ProjectStatus.Delegated);
		}
	}

	#endregion

	#region StatusText

	public override string StatusText
	{
		get
		{
			// The shared completed flag shows as Completed even while Status says otherwise.
			if (this.CompletedFlag)
				return ProjectBase.StatusToText(ProjectStatus.Completed);
			return base.StatusText;
		}
	}

	#endregion

	#region AbbreviatedStatusText

	[Label("AbbreviatedStatusText")]
	[FieldName("AbbreviatedStatusText")]
	public virtual string AbbreviatedStatusText
	{
		get
		{
			if (this.CompletedFlag)
				return StringDecoder.Decode("ᒬ");

			switch (Status)
			{
				case ProjectStatus.Cancelled:
					return StringDecoder.Decode("ᒬᓗ");
				case ProjectStatus.Completed:
					return StringDecoder.Decode("ᒬ");
				case ProjectStatus.Delegated:
					return StringDecoder.Decode("ᒭ");
				case ProjectStatus.InProgress:
					return StringDecoder.Decode("ᒲᒹ");
				case ProjectStatus.NotStarted:
					return StringDecoder.Decode("ᒷᒼ");
				case ProjectStatus.Postponed:
					return StringDecoder.Decode("ᒹ");
				case ProjectStatus.Proposed:
					return StringDecoder.Decode("ᒹᒻ");
				case ProjectStatus.ShouldDelegate:
					return StringDecoder.Decode("ᒼᒭ");
				case ProjectStatus.Waiting:
					return StringDecoder.Decode("ᓀ");
				default:
					return string.Empty;
			} // switch
		} // get
		set
		{
			// Any assignment, even null, clears the shared completed flag first. Only the leading
			// letters of the trimmed, upper-cased text count; a lone C sets just the completed
			// flag and keeps Status, and text starting with any unlisted letter changes nothing
			// further.
			SetCompletedFlag(false);

			// set the status
			if (value == null)
				return;

			string s = value.ToUpper().Trim();
			if (s.Length > 0)
			{
				if (s[0] == 'N')
					Status = ProjectStatus.NotStarted;
				else if (s[0] == 'I')
					Status = ProjectStatus.InProgress;
				else if (s[0] == 'C')
				{
					// special chars c=completed, cn=Cancelled
					if ((s.Length > 1) && (s[1] == 'N'))
						Status = ProjectStatus.Cancelled;
					else
						SetCompletedFlag(true);
				}
				else if (s[0] == 'S')
					Status = ProjectStatus.ShouldDelegate;
				else if (s[0] == 'D')
					Status = ProjectStatus.Delegated;
				else if (s[0] == 'P')
				{
					// Special chars p=postponed, pr=Proposed
					if ((s.Length > 1) && (s[1] == 'R'))
						Status = ProjectStatus.Proposed;
					else
						Status = ProjectStatus.Postponed;
				}
				else if (s[0] == 'W')
					Status = ProjectStatus.Waiting;
			}
		}
	}
	#endregion

	#region CompletedDate

	public override DateTime CompletedDate
	{
		get
		{
			return base.CompletedDate;
		}
		set
		{
			// A first completion date on an open project sets the completed flag while Status
			// stays; moving one date to another leaves the flag, and clearing the date on a
			// completed project clears only the flag, not the stored completion.
			DateTime old = base.CompletedDate;
			base.CompletedDate = value;

			if (!IsCompleted && (Status != ProjectStatus.Completed)
				&& !ScheduleRecordBase.HasDate(old)
				&& ScheduleRecordBase.HasDate(value))
			{
				// mark it completed without changing status attribute
				SetCompletedFlag(true);
			}
			else if (IsCompleted && !ScheduleRecordBase.HasDate(value))
			{
				SetCompletedFlag(false);
			}
		}
	}
	#endregion

	#region CompletionBox

	[Label("CompletionBox")]
	public virtual bool CompletionBox
	{
		get
		{
			if (CompletedFlag)
				return true;
			return IsCompleted;
		}
		// Ticking sets only the shared flag; unticking clears the flag and the stored completion
		// as well.
		set
		{
			if (value)
				SetCompletedFlag(value);
			else
			{
				SetCompletedFlag(false);
				if (IsCompleted)
					IsCompleted = false;
			}
		}
	}
	#endregion

	#region Project Block Size

	/// <summary>
	/// Blocks are 15-minute units clamped to 1..16, so 15 to 240 minutes. Setting divides with
	/// truncation: 100 gives 6 blocks (90 minutes), 10 gives 1 (15), and 300 gives 20, which the
	/// ProjectBlockSize setter cuts to 16 (240).
	/// </summary>
	public int ProjectBlockSizeInMinutes
	{
		get
		{
			return Math.Min(Math.Max(1, ProjectBlockSize), 16) * 15;
		}
		set
		{
			ProjectBlockSize = Math.Max(1, value / 15);
		}
	}

	public override int ProjectBlockSize
	{
		get
		{
			return base.ProjectBlockSize;
		}
		set
		{
			base.ProjectBlockSize = Math.Max(1, Math.Min(value, 16));
		}
	}

	#endregion

	#region IsRecurring

	public override bool IsRecurring
	{
		get
		{
			return base.IsRecurring;
		}
		set
		{
			// The consistency check is skipped during record data updates, as in CopyFromTask.
			base.IsRecurring = value;
			if (!IsInRecordDataUpdate)
				PerformConsistencyCheck();
		}
	}
	#endregion


	#region Functions

	public bool HasLAP
	{
		get
		{
			// A lead time of -1 or less means none.
			return (LeadTime > -1);
		}
	}

	public bool HasAssociativePriority
	{
		get
		{
			return (DataRecord.GetPriorityRange(Priority) == PriorityRange.C);
		}
	}

	public string LAP
	{
		get
		{
			// The path starts with the project's own name and leaves result areas out.
			return GetParentPathName(true, false);
		}
	}

	public string ComboLAP
	{
		get
		{
			// The parent path is formatted after the own name; a top-level project shows its name
			// alone.
			return BuildPathName(true, false, true);
		}
	}
	#endregion


	#endregion

	#region Persistence properties from ILabelRecord

	public override DateTime Deadline
	{
		get
		{
			return base.Deadline;
		}
		set
		{
			// For a set date: a recurring project's instance moves first, while base.Deadline is
			// still old; a reminder is switched on when the deadline changes, the document makes
			// children follow the parent project and ReminderSetUO is false; the reminder time
			// then shifts with the deadline when reminders are on or a reminder date exists. An
			// empty date skips all this. Finally participating tasks take the new date when
			// RecomputeChildDeadlines is on and it changed.
			DateTime current_date = base.Deadline;
			if (ScheduleRecordBase.HasDate(value))
			{
				// Update recurrence deadline
				if (IsRecurring)
				{
					if (value != current_date)
					{
						SetDeadlineRecurrenceInstance(value);
					}
				}

				DocumentModel cp = ResolveDatabaseRoot();
				bool doReset = ReminderSet;
				if (!doReset && (value != current_date) && (cp != null))
				{
					bool b = cp.ChildrenFollowParentProject;
					if (b && !ReminderSetUO)
					{
						ReminderSet = true;
						doReset = true;
					}
				}

				DateTime oldRem = ReminderDateTime;
				if (doReset || ScheduleRecordBase.HasDate(oldRem))
					ReminderDateTime = TaskRecord.Shift(value, current_date, oldRem, cp);
			}
			base.Deadline = value;
			if (RecomputeChildDeadlines && (value != current_date))
				ApplyDateToTasks(value);
		} // set
	} // Deadline

	public override bool ReminderSet
	{
		get
		{
			return base.ReminderSet;
		}
		set
		{
			base.ReminderSet = value;
		} // set
	} // ReminderSet

	public override DateTime ReminderDateTime
	{
		get
		{
			return base.ReminderDateTime;
		}
		set
		{
			// A new reminder time cancels any snooze; assigning the same time keeps it.
			if (value != base.ReminderDateTime)
			{
				ReminderSnooze = 0;
			}
			base.ReminderDateTime = value;
		} // set
	} // ReminderDateTime

	#endregion

	#region Grid

	/// <summary>
	/// HasRecordGridCellNotifications returns true if and only if the output from RecordGridCellNotifications is non null
	/// </summary>
	[FieldName("HasNotes")]
	public bool HasNotes
	{
		get
		{
			// Notes of only whitespace don't count.
			return Notes.Trim().Length > 0;
		}
	}

	public bool HasRecordGridCellNotifications
	{
		get
		{
			// Same conditions that make RecordGridCellNotifications return a non-null array.
			ProjectGoalType pgt = ProjectType;
			if (Attachments.Count > 0
				|| IsRecurring
				|| HasNotes
				|| pgt == ProjectGoalType.Dream
				|| pgt == ProjectGoalType.Goal
				|| HasPlan)
				return true;
			return false;
		}
	} // HasRecordGridCellNotifications

	/// <summary>
	/// RecordGridCellNotifications returns images that notify the user for certain conditions in the grid
	/// </summary>
	public short[] RecordGridCellNotifications
	{
		// Each condition sets a bit (notes 1, attachments 2, recurring 4, goal 8, dream 16, plan
		// 32) and adds one icon code in that order. Example: notes and recurring give mask 5 and
		// the codes ItemIndexNotes, ItemIndexRecurring. When the mask equals the stored one the
		// cached array is returned as is, so callers share it; with no condition the result is
		// null.
		get
		{
			bool attachments = (Attachments.Count > 0);
			bool isRecurring = IsRecurring;
			bool notes = HasNotes;
			bool goal = false;
			bool dream = false;
			bool planned = HasPlan;
			ProjectGoalType t = ProjectType;
			if (t == ProjectGoalType.Goal)
				goal = true;
			else if (t == ProjectGoalType.Dream)
				dream = true;

			if (attachments || isRecurring || notes || goal || dream || planned)
			{
				int count = 0;
				int b = 0;
				if (notes)
				{
					count++;
					b |= 1;
				}
				if (attachments)
				{
					count++;
					b |= 2;
				}
				if (isRecurring)
				{
					count++;
					b |= 4;
				}
				if (goal)
				{
					count++;
					b |= 8;
				}
				if (dream)
				{
					count++;
					b |= 16;
				}
				if (planned)
				{
					count++;
					b |= 32;
				}

				if (b == NotificationMask)
					return StoredGridNotifications; // known to be valid

				// Do full computation
				short[] codes = new short[count];
				// The new array is stored before it is filled; it is the same object, so the
				// stored copy ends complete.
				SetRecordGridNotifications(codes);
				int i = 0;
				if (notes)
				{
					codes[i] = ItemIndexNotes;
					i++;
				}
				if (attachments)
				{
					codes[i] = ItemIndexAttachment;
					i++;
				}
				if (isRecurring)
				{
					codes[i] = ItemIndexRecurring;
					i++;
				}
				if (goal)
				{
					codes[i] = ItemIndexGoal;
					i++;
				}
				if (dream)
				{
					codes[i] = ItemIndexDream;
					i++;
				}
				if (planned)
				{
					codes[i] = ItemIndexPlanned;
					i++;
				}

				SetNotificationMask(b);
				return codes;
			}
			return null;
		} // get
	} // RecordGridCellNotifications

	#endregion

	#region Inline helper functions and caching

	public bool HasPlan
	{
		get
		{
			// Asks the sync records once per shared data and keeps True or False; without a data
			// set the setting stays Default, the answer is false and the question is asked again
			// later.
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
			{
				if (psd.GetNotificationSetting() == DefaultableBoolean.Default
					&& Database != null)
				{
					if (HasSyncLink())
						psd.SetNotificationSetting(DefaultableBoolean.True);
					else
						psd.SetNotificationSetting(DefaultableBoolean.False);
				}

				if (psd.GetNotificationSetting() == DefaultableBoolean.True)
					return true;
				else
					return false;
			}
			else
			{
				return false;
			}
		}
	}

	public DateTime SharedDateModified
	{
		get
		{
			SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
			if (pcd != null)
				return pcd.GetDateModified();
			return DateModified;
		}
	} // SharedDateModified

	public void SetStoredDateModified(DateTime date)
	{
		SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
		// With shared data the time is stored there and written to the DateModified column only
		// when TrackDateModified reports its counter passed 200; that write is tracked again,
		// restarting the count. Without shared data the column is written every time.
		if (pcd != null)
		{
			if (pcd.TrackDateModified(date))
			{
				DateModified = date;
				pcd.TrackDateModified(date);
			}
		}
		else
		{
			DateModified = date;
		}
	}

	/// <summary>
	/// The shared-data accessors from here on return false, 0, null or OnSchedule, or do nothing,
	/// when no shared data exists.
	/// </summary>
	protected bool CompletedFlag
	{
		get
		{
			SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
			return (pcd != null) && pcd.GetCompletedFlag();
		}
	}

	protected void SetCompletedFlag(bool b)
	{
		SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
		if (pcd != null)
			pcd.SetCompletedFlag(b);
	}

	public bool PendingScheduleUpdate
	{
		get
		{
			// Reads the field directly instead of through GetSharedRecordData, so it is false
			// until the shared data was fetched once.
			if (m_ProjectSharedData == null)
				return false;
			return m_ProjectSharedData.GetPendingUpdateFlag();
		}
	}

	public void SetPendingScheduleUpdate(bool b)
	{
		SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
		if (pcd != null)
		{
			bool old = pcd.GetPendingUpdateFlag();
			pcd.SetPendingUpdateFlag(b);

			// Only a false-to-true change registers the main instance in the data set's
			// AffectedProjects, so repeated flagging adds it once per pending cycle; without a
			// data set or for an invalid record the flag is set without registering.
			if (b && !old)
			{
				ProjectDataSet db = Database;
				if ((db != null) && IsValid)
				{
					db.AffectedProjects.Add(this.MainInstance);
				}
			}
		}
	}

	public bool StoredOverride
	{
		get
		{
			SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
			return (pcd != null) && pcd.GetOverrideFlag();
		}
	}

	/// <summary>
	/// Set by NotifyParentsOfChange while the record is being edited.
	/// </summary>
	public void SetStoredOverride(bool b)
	{
		SharedRecordData pcd = (SharedRecordData) GetSharedRecordData();
		if (pcd != null)
			pcd.SetOverrideFlag(b);
	}

	protected long StoredLongValue
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetLongValue();
			return 0L;
		}
	}

	protected void SetStoredLongValue(long value)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetLongValue(value);
	}

	protected int CachedTaskCount
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetCachedTaskCount();
			return 0;
		}
	}

	protected void SetCachedTaskCount(int count)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetCachedTaskCount(count);
	}

	protected short[] StoredGridNotifications
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetNotificationCodes();
			return null;
		}
	}

	protected void SetRecordGridNotifications(short[] value)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetNotificationCodes(value);
	}

	protected int NotificationMask
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetNotificationMask();
			return 0;
		}
	}

	protected void SetNotificationMask(int value)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetNotificationMask(value);
	}

	protected TaskScheduleStatus StoredTaskScheduleStatus
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetTaskScheduleStatus();
			return TaskScheduleStatus.OnSchedule;
		}
	}

	protected void SetStoredTaskScheduleStatus(TaskScheduleStatus status)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetTaskScheduleStatus(status);
	}

	public bool ScheduleOverride
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			return (psd != null) && psd.GetScheduleOverride();
		}
	}

	public void SetScheduleOverride(bool value)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
			psd.SetScheduleOverride(value);
	}

	protected bool HasCachedScheduleStatus
	{
		get
		{
			// A status counts as cached only while the override is set and its stored version
			// equals the static counter.
			if (ScheduleOverride)
			{
				SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
				if (psd != null)
					return psd.GetScheduleVersion() == m_ProjectActiveScheduleStatusCheckCounter;
			}
			return false;
		}
	}

	protected ProjectScheduleStatus StoredScheduleStatus
	{
		get
		{
			SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
			if (psd != null)
				return psd.GetScheduleStatus();
			return ProjectScheduleStatus.OnSchedule;
		}
	}

	protected void SetStoredScheduleStatus(ProjectScheduleStatus pss)
	{
		SharedRecordData psd = (SharedRecordData) GetSharedRecordData();
		if (psd != null)
		{
			psd.SetScheduleStatus(pss);
			// The version stamp ties the stored status to the current counter, so the next
			// IncrementCacheVersion expires it.
			psd.SetScheduleVersion(m_ProjectActiveScheduleStatusCheckCounter);
		}
	}

	/// <summary>
	/// Static, so one counter serves all projects and any bump expires every project's cached
	/// schedule status.
	/// </summary>
	protected static void IncrementCacheVersion()
	{
		m_ProjectActiveScheduleStatusCheckCounter++;
	}

	/// <summary>
	/// Icon codes placed in the array that RecordGridCellNotifications returns.
	/// </summary>
	public static readonly short ItemIndexAttachment = 1300;
	public static readonly short ItemIndexRecurring = 1301;
	public static readonly short ItemIndexNotes = 1302;
	public static readonly short ItemIndexPlanned = 1303;
	public static readonly short ItemIndexGoal = 1304;
	public static readonly short ItemIndexDream = 1305;

	public static Hashtable CheckCounters = new Hashtable();

	/// <summary>
	/// Starts at 0 while fresh shared data holds version -1, so no status counts as cached before
	/// its first computation.
	/// </summary>
	private static int m_ProjectActiveScheduleStatusCheckCounter = 0;
	#endregion
}
