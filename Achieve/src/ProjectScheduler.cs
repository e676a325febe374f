/*
 * Drives a scheduling run over a document's projects. Start builds the AvailabilityCalculator, the
 * ResourceLeveler and the PrioritizedProjectList in that order. It then either runs three passes
 * over all task groups (A priorities, then B, then C), incrementing the calculator's version after
 * each group, or purges the leveler. The scheduler also decides whether a resource may be used on
 * a date and how much work time is left in a day. ScheduledProject wraps one ProjectEntity,
 * caching its fields, ancestor chain and candidate resources, and feeds its schedulable tasks to
 * the passes block by block through TryScheduleNext.
 */
using System;
using System.Collections;
using Dalriza.Achieve.PTA.TaskScheduling;
using Dalriza.Record;

public partial class ProjectScheduler {
	private DocumentModel m_Document;
	private PrioritizedProjectList m_ProjectSchedulingList;
	private ResourceLeveler m_ResourceConflictSchedule;
	private AvailabilityCalculator m_ReservationList;
	private bool m_IsUpdating;
	private ResourceCalendar m_DefaultResource = new DefaultResourceCalendar();
	private ArrayList m_RemainingTasks = new ArrayList();
	private TimeDuration m_LongTimeSlot = new TimeDuration(120);
	private bool m_PurgeSchedule = true;
	/// <summary>
	/// The document's current date without its time, fixed at construction; CanUseResource compares
	/// against it.
	/// </summary>
	private DateTime m_TodayAsDateTime = DateTime.MinValue;
	private AppointmentInstanceManager m_AppointmentInstances;
	private Hashtable m_ProjectTable = new Hashtable();
	private Hashtable m_TaskTable = new Hashtable();
	private Hashtable m_ResourceTable = new Hashtable();
	private Hashtable m_ReservationTable = new Hashtable();
	private Hashtable m_CalendarTable = new Hashtable();
	/// <summary>
	/// Cache of IsResourceAvailable results per resource id, false answers included.
	/// </summary>
	private Hashtable m_ResourceHasScheduledTasks = new Hashtable();
	private bool m_IsLoaded;

	/// <summary>
	/// Today and the purge flag are read from the document once here; later changes on the document
	/// are not picked up.
	/// </summary>
	public ProjectScheduler(DocumentModel document) {
		m_Document = document;
		m_TodayAsDateTime = m_Document.Now.Date;
		m_PurgeSchedule = m_Document.PurgeSchedule;
		IsLoaded = m_Document.EffortDriven;
	}

	public static bool IsLoggingEnabled {
		get {
			return false;
		}
	}

	public static bool IsTraceEnabled {
		get {
			return false;
		}
	}

	public static bool IsAuditEnabled {
		get {
			return false;
		}
	}

	/// <summary>
	/// handleSpecifiedAtTop chooses between a full three-level pass and a purge of the leveler. The
	/// passes run level by level across all groups, so every group runs at level A before any group
	/// runs at level B.
	/// </summary>
	public void Start(bool handleSpecifiedAtTop){
		// The trace text is only written when IsLoggingEnabled is true, which it never is here;
		// FlushIfFirst still runs.
		TraceLog.FlushIfFirst(IsLoggingEnabled && TraceLog.PushMessage(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓒᓗᓐᒉᓝᓊᓜᓔᒉᓜᓌᓑᓎᓍᓞᓕᓒᓗᓐᒉᓊᓕᓐᓘᓛᓒᓝᓑᓖ")));
		// Built before the leveler and the project list, which receive this scheduler and can
		// reach the calculator through Availability.
		m_ReservationList = new AvailabilityCalculator(this, m_Document.GetDatabase());
		TaskDependencyRecord.DeactivateInvalidDependencies(m_Document.GetDatabase());
		m_ResourceConflictSchedule = new ResourceLeveler(this);
		m_ResourceConflictSchedule.SetProjects(m_Document.GetDatabase().Projects.SelectBase(null));
		m_ProjectSchedulingList = new PrioritizedProjectList(this);
		m_ProjectSchedulingList.Initialize(m_Document.GetDatabase());
		m_ProjectSchedulingList.UpdateEffortDriven(m_Document.EffortDriven);
		m_ResourceConflictSchedule.SetEffortDriven(m_Document.EffortDriven);
		if (handleSpecifiedAtTop) {
			// Version restarts at 0, so during this run it counts the group passes.
			m_ReservationList.Version = 0;
			foreach (TaskGroup pse in m_ProjectSchedulingList.GetPrioritizer().Groups) {
				ApplyPriority(pse, SchedulePriorityLevel.As);
			}
			
			foreach (TaskGroup pse in m_ProjectSchedulingList.GetPrioritizer().Groups) {
				ApplyPriority(pse, SchedulePriorityLevel.Bs);
			}
			
			foreach (TaskGroup pse in m_ProjectSchedulingList.GetPrioritizer().Groups) {
				ApplyPriority(pse, SchedulePriorityLevel.Cs);
			}
		}
		else {
			m_ResourceConflictSchedule.Purge();
		}
		TraceLog.FlushIfFirst(IsLoggingEnabled && TraceLog.PushMessage(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓗᓐᒉᓝᓊᓜᓔᒉᓜᓌᓑᓎᓍᓞᓕᓒᓗᓐᒉᓊᓕᓐᓘᓛᓒᓝᓑᓖ")));
	}
	public void SetLevelling(bool on) {
		m_ResourceConflictSchedule.SetLevelling(on);
	}
	public void ApplyLevelling(bool on) {
		m_ResourceConflictSchedule.ApplyLevelling(this, on);
	}
	public void Refresh() {
		m_ProjectSchedulingList.RepairOrphans();
	}
	public void Reset() {
		m_ResourceConflictSchedule.Clear();
		m_ProjectSchedulingList.CheckConsistency();
	}
	/// <summary>
	/// Makes one new TaskRecord for each base project that is not a summary, is fully scheduled,
	/// has ProjectType 0 and has more than zero minutes of effort left. EndAssignments must follow
	/// to accept their changes.
	/// </summary>
	public void PopulateAssignments() {
		m_RemainingTasks.Clear();
		ArrayList tasks = m_Document.GetDatabase().Projects.SelectBase(null);
		TaskRecord jct;
		foreach (ProjectEntity por in tasks) {
			if (!por.IsSummary && por.AreAllScheduled(null) && por.ProjectType == 0) {
				if (por.EffortLeft.TotalMinutes > 0) {
					jct = new TaskRecord(m_Document.GetDatabase());
					jct.BeginEdit();
					jct.SetSourceProject(por, true);
					jct.EndEdit(true);
					m_RemainingTasks.Add(jct);
				}
			}
		}
	}
	public void EndAssignments() {
		foreach(TaskRecord pui in m_RemainingTasks) {
			pui.AcceptChanges(false);
		}
	}
	public static SchedulePriorityLevel GetPriorityLevel(int priorityValue) {
		// C, D and unranked priorities all collapse into the Cs level, as does any unknown range.
		switch (DataRecord.GetPriorityRange(priorityValue)) {
			case PriorityRange.A:
				return SchedulePriorityLevel.As;
			case PriorityRange.B:
				return SchedulePriorityLevel.Bs;
			case PriorityRange.C:
			case PriorityRange.D:
			case PriorityRange.None:
				return SchedulePriorityLevel.Cs;
			default:
				return SchedulePriorityLevel.Cs;
		}
	}
	public bool CanUseResource(DateTime scheduleDateTime, ResourceCalendar candidateResource) {
		// All three must hold: purging is on, the date is on or before the document's today, and
		// the resource is a plan person. With purging off, no date is usable.
		if (m_PurgeSchedule && (scheduleDateTime.Date <= m_TodayAsDateTime) && IsResourceAvailable(candidateResource)) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// For a usable resource, returns the time left in its daily slot: from the current moment when
	/// the date is the system's today, otherwise from that date's midnight. For any other resource,
	/// finishedPlan is returned as given. DateTime.Today reads the machine clock, which can differ
	/// from the document's Today that CanUseResource uses.
	/// </summary>
	public TimeDuration GetOrComputeCache(DateTime scheduleDateTime, ResourceAllocation reservationInstance, TimeDuration finishedPlan) {
		if (CanUseResource(scheduleDateTime, reservationInstance.Calendar)) {
			DateTime searchStartDate = scheduleDateTime.Date;
			if (searchStartDate == DateTime.Today) {
				scheduleDateTime = DateTime.Now;
			} else {
				scheduleDateTime = searchStartDate;
			}
			return GenerateTimeSlot(scheduleDateTime, reservationInstance.Calendar, reservationInstance.Calendar.DailySlot);
		}
		return finishedPlan;
	}
	/// <summary>
	/// Each group's pass at one level increments the calculator's Version.
	/// </summary>
	protected void ApplyPriority(TaskGroup schedulableProject, SchedulePriorityLevel priorityLevel) {
		schedulableProject.ExecuteAll(this, priorityLevel);
		m_ReservationList.IncrementVersion();
	}

	/// <summary> Indicates whether a specified resource member has been marked as a plan person.</summary>
	/// <param name="candidateResource"> (ResourceCalendar) - A candidate resource.</param>
	protected bool IsResourceAvailable(ResourceCalendar candidateResource) {
		// A cached answer, true or false, is returned without asking the document again.
		if (m_ResourceHasScheduledTasks.ContainsKey(candidateResource.ResourceId)) {
			return (bool)m_ResourceHasScheduledTasks[candidateResource.ResourceId];
		}
		bool isValidPlanPerson = false;
		if (candidateResource.ResourceId.Equals(m_DefaultResource.ResourceId)) {
			isValidPlanPerson = true; // default person is assumed to always have a plan!
		}
		else {
			isValidPlanPerson = m_Document.IsValidPlanPerson(candidateResource.ResourceId);
		}
		m_ResourceHasScheduledTasks[candidateResource.ResourceId] = isValidPlanPerson;
		return isValidPlanPerson;
	}

	/// <summary>
	/// The work time a resource has left on a day from the given moment: the day's slot, cut to
	/// the hours left before midnight.
	/// </summary>
	protected TimeDuration GenerateTimeSlot(DateTime startDateTime, ResourceCalendar calendar, TimeDuration dailySlot) {
		TimeDuration slot = dailySlot;
		// Example: starting at 20:00 leaves 4 hours to midnight, so an 8-hour slot becomes 4
		// hours; starting at midnight leaves 24 hours, and the 8-hour slot stands.
		TimeDuration dayLeft = new TimeDuration(startDateTime.Date.AddDays(1) - startDateTime);
		if (TimeDuration.IsLess(dayLeft, slot)) {
			slot = dayLeft;
		}
		return slot;
	}

	public DateTime Today {
		get {
			return m_TodayAsDateTime;
		}
	}

	public PrioritizedProjectList ProjectList {
		get {
			return m_ProjectSchedulingList;
		}
	}
	public ResourceLeveler Leveler {
		get {
			return m_ResourceConflictSchedule;
		}
	}
	public AvailabilityCalculator Availability {
		get {
			return m_ReservationList;
		}
	}
	public bool IsUpdating {
		get {
			return m_IsUpdating;
		}
		set {
			m_IsUpdating = value;
		}
	}
	public ResourceCalendar DefaultResource {
		get {
			return m_DefaultResource;
		}
		set {
			m_DefaultResource = value;
		}
	}
	public TimeDuration Cache {
		get {
			return m_LongTimeSlot;
		}
		set {
			m_LongTimeSlot = value;
		}
	}
	public bool IsLoaded {
		get {
			return m_IsLoaded;
		}
		set {
			m_IsLoaded = value;
		}
	}
}


public partial class ScheduledProject {
	private bool m_Initialized;
	private ProjectScheduler m_Scheduler;
	/// <summary>
	/// Built once by BuildPriorityQueue; TryScheduleNext dereferences it, so it must be built
	/// first.
	/// </summary>
	private PriorityBucket m_PriorityQueue;
	/// <summary>
	/// Index of the next block to schedule; it advances only when a block schedules and commits.
	/// </summary>
	private int m_BlockIndex;
	/// <summary>
	/// The level the project is working at. It moves to a block's level when that block belongs to
	/// a later pass.
	/// </summary>
	private SchedulePriorityLevel m_CurrentLevel;
	private string m_ProjectName;
	private Guid m_ProjectId;
	private bool m_ResourceIdSet;
	private Guid m_ResourceId;
	private ArrayList m_ScheduledResources;
	private bool m_DateTimeSet;
	private DateTime m_ScheduledStartDateTime;
	private bool m_ProjectIsScheduled;
	private bool m_ProjectIsDelayedScheduled;
	private int m_SchedulingPriorityValue;
	private int m_OpsTargetWeekly;
	private bool m_AllAncestorsScheduled;
	private bool m_HasDelayedAncestor;
	private ArrayList m_Ancestors;
	private ArrayList m_Tasks;
	private ProjectEntity m_Project;

	public ScheduledProject(ProjectEntity project, ProjectScheduler psc) {
		m_Scheduler = psc;
		m_Project = project;
	}

	public void Load() {
		if (m_Initialized) {
			return;
		}
		m_ProjectName = m_Project.Name;
		m_ProjectId = m_Project.ProjectId;
		m_ProjectIsScheduled = m_Project.IsScheduled;
		m_ProjectIsDelayedScheduled = m_Project.IsDelayedScheduled;
		m_SchedulingPriorityValue = m_Project.Priority;
		m_OpsTargetWeekly = m_Project.DefaultTimePerWeek;
		// Set before UpdateChildFlags because the ancestor list contains this project, and
		// UpdateChildFlags loads any entry not yet initialized. Setting the flag later would make
		// Load call itself again.
		m_Initialized = true;
		UpdateChildFlags();
	}

	/// <summary>
	/// Sort order for projects, where a negative result means this one comes first. A non-null
	/// candidate comes first, then fully scheduled ancestry before any that is not, then no delayed
	/// ancestor before a delayed one. Ties are broken by the lower highest priority range across
	/// the ancestor chain, then by priorities compared ancestor by ancestor from the root. When
	/// neither chain is fully scheduled, the result is 1.
	/// </summary>
	public int CompareWith(ScheduledProject candidate, PrioritizedProjectList list) {
		if(candidate==null) {
			return -1;
		}
		else if(this==candidate) {
			return 0;
		}
		ArrayList theseResources = Ancestors;
		ArrayList thoseResources = candidate.Ancestors;
		bool isScheduled = AllAncestorsScheduled;
		bool candidateIsScheduled = candidate.AllAncestorsScheduled;
		if(!isScheduled || !candidateIsScheduled) {
			if(isScheduled) {
				return -1;
			}
			else {
				return 1;
			}
		}
		bool isDelayedScheduled = HasDelayedAncestor;
		bool candidateIsDelayedScheduled = candidate.HasDelayedAncestor;
		if(isDelayedScheduled || candidateIsDelayedScheduled) {
			if(!isDelayedScheduled) {
				return -1;
			}
			else if(!candidateIsDelayedScheduled) {
				return 1;
			}
		}
		int compareToResult = 0;
		int priValue = 0;
		int candidatePriValue = 0;
		int highestPriority = 0;
		int candidateHighestPriority = 0;
		foreach(ScheduledProject tempsp in theseResources) {
			highestPriority = Math.Max(highestPriority,(int)DataRecord.GetPriorityRange(tempsp.Priority));
		}
		foreach(ScheduledProject tempsp in thoseResources) {
			candidateHighestPriority = Math.Max(candidateHighestPriority,(int)DataRecord.GetPriorityRange(tempsp.Priority));
		}
		if(highestPriority!=candidateHighestPriority) {
			compareToResult = highestPriority.CompareTo(candidateHighestPriority);
		}
		else {
			int counter = 0;
			ScheduledProject tsp;
			ScheduledProject ctsp;
			// Walks both chains from the root while they tie. Example: priorities [10, 5] against
			// [10, 7] tie at the root and then give -1; [10] against [10, 7] runs out and returns
			// 0.
			while(compareToResult==0 && theseResources.Count> counter && thoseResources.Count> counter) {
				tsp = (ScheduledProject)theseResources[counter];
				ctsp = (ScheduledProject)thoseResources[counter];
				priValue = tsp.Priority;
				candidatePriValue = ctsp.Priority;
				compareToResult = priValue.CompareTo(candidatePriValue);
				counter++;
			}
		}
		return compareToResult;
	}

	/// <summary>
	/// Filled only when all ancestors are scheduled; otherwise the bucket stays empty but non-null.
	/// Only sources marked IsSchedulable are added, and the bucket is sorted once.
	/// </summary>
	public void BuildPriorityQueue() {
		if (m_PriorityQueue == null) {
			m_PriorityQueue = new PriorityBucket();
			if (AllAncestorsScheduled) {
				AssignmentSource source;
				foreach (TaskRecord task in Tasks) {
					source = m_Scheduler.Leveler.GetSource(task.TaskId);
					if (source.IsSchedulable) {
						m_PriorityQueue.Add(source);
					}
				}
				m_PriorityQueue.Sort();
			}
		}
	}

	/// <summary>
	/// Returns true when this project has nothing to do at the given level. That is the case when
	/// its ancestors are not all scheduled, its blocks are used up, its current level differs, or
	/// its next block belongs to a later level. It returns false after a scheduling attempt; a
	/// block that fails to schedule stays current and is tried again on the next call.
	/// </summary>
	public bool TryScheduleNext(ProjectScheduler scheduler, SchedulePriorityLevel priorityLevel, TaskGroup group) {
		if (!AllAncestorsScheduled) {
			return true;
		}
		if (m_BlockIndex >= m_PriorityQueue.Blocks.Count || m_CurrentLevel != priorityLevel) {
			return true;
		}
		PriorityBlock block = m_PriorityQueue.GetBlock(m_BlockIndex);
		if (block.Level > priorityLevel) {
			m_CurrentLevel = block.Level;
			return true;
		}
		// Commit and Release run only on success, before moving on to the next block.
		if (block.Schedule(scheduler, false)) {
			block.Commit();
			block.Release();
			m_BlockIndex++;
		}
		return false;
	}

	/// <summary>
	/// Lists the effective resource first when its id is valid, then each project work resource not
	/// already listed. Built once and reused; AvailabilityCalculator.GetAssignments falls back to
	/// this list.
	/// </summary>
	public ArrayList GetCandidateResources() {
		if (m_ScheduledResources != null) {
			return m_ScheduledResources;
		}
		m_ScheduledResources = new ArrayList();
		Guid resourceId = GetResourceId();
		if (DataRecord.IsValidId(resourceId)) {
			m_ScheduledResources.Add(resourceId);
		}
		ArrayList projectAssignments = m_Project.ProjectWorkResources.CopyRecords();
		foreach(SortableAssociationRecord pwr in projectAssignments) {
			resourceId = pwr.ResourceId;
			if (!m_ScheduledResources.Contains(resourceId)) {
				m_ScheduledResources.Add(resourceId);
			}
		}
		return m_ScheduledResources;
	}

	protected Guid GetResourceId() {
		if (!m_ResourceIdSet) {
			m_ResourceId = m_Project.GetEffectiveResourceId();
			m_ResourceIdSet = true;
		}
		return m_ResourceId;
	}

	/// <summary>
	/// Computed on the first call only; respectingYourSchedule has no effect on later calls.
	/// </summary>
	public DateTime GetStart(bool respectingYourSchedule) {
		if (!m_DateTimeSet) {
			m_ScheduledStartDateTime = m_Project.GetScheduledStart(respectingYourSchedule);
			m_DateTimeSet = true;
		}
		return m_ScheduledStartDateTime;
	}

	/// <summary>
	/// Ancestors include this project itself, so its own IsScheduled and IsDelayedScheduled count
	/// as well.
	/// </summary>
	protected void UpdateChildFlags() {
		bool allScheduled = true;
		bool anyDelayed = false;
		foreach (ScheduledProject project in Ancestors) {
			if (!project.m_Initialized) {
				project.Load();
			}
			if (!project.IsScheduled) {
				allScheduled = false;
			}
			if (project.IsDelayedScheduled) {
				anyDelayed = true;
			}
		}
		m_HasDelayedAncestor = anyDelayed;
		m_AllAncestorsScheduled = allScheduled;
	}

	public string Name {
		get {
			return m_ProjectName;
		}
	}
	public ProjectEntity Project {
		get {
			return m_Project;
		}
	}
	public Guid ProjectId {
		get {
			return m_ProjectId;
		}
	}
	public bool IsScheduled {
		get {
			return m_ProjectIsScheduled;
		}
	}
	public bool AllAncestorsScheduled {
		get {
			return m_AllAncestorsScheduled;
		}
	}
	public bool IsDelayedScheduled {
		get {
			return m_ProjectIsDelayedScheduled;
		}
	}
	public bool HasDelayedAncestor {
		get {
			return m_HasDelayedAncestor;
		}
	}
	public int Priority {
		get {
			return m_SchedulingPriorityValue;
		}
	}
	/// <summary>
	/// Built once from this project and each parent up to the top, then reversed. Index 0 is the
	/// root and the last entry is this project; CompareWith relies on that root-first order.
	/// </summary>
	public ArrayList Ancestors {
		get {
			if (m_Ancestors == null) {
				m_Ancestors = new ArrayList();
				m_Ancestors.Add(this);
				for (ProjectEntity thisParentProject = m_Project.ParentProject; thisParentProject != null; thisParentProject = thisParentProject.ParentProject) {
					ScheduledProject projectScheduling = m_Scheduler.ProjectList.GetNode(thisParentProject.ProjectId);
					m_Ancestors.Add(projectScheduling);
				}
				m_Ancestors.Reverse();
			}
			return m_Ancestors;
		}
	}
	/// <summary>
	/// Copy of the entity's task records, taken on first access.
	/// </summary>
	public ArrayList Tasks {
		get {
			if (m_Tasks == null) {
				m_Tasks = m_Project.Tasks.CopyRecords();
			}
			return m_Tasks;
		}
	}
	public int DefaultTimePerWeek {
		get {
			return m_OpsTargetWeekly;
		}
	}
}
