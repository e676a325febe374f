/*
 * Answers the scheduler's availability questions: which resource allocations a task
 * (AssignmentSource) uses, how much time each resource has left on a day, and when work can next
 * happen. Nearly every query goes through GetAssignments, which resolves a task's allocations once
 * and caches them by task id. Day-level booking goes through one ReservationBook per resource, so
 * every task that uses a resource consults the same day records. A SourceStamp per task holds its
 * current availability date, which SetAvailableDate writes and IsAvailable and GetTaskStart read.
 * ProjectScheduler resets Version and increments it between priority passes.
 */
using System;
using System.Collections;

public partial class AvailabilityCalculator {
	private ProjectDataSet m_DataSet;
	private ProjectScheduler m_Scheduler;
	/// <summary>
	/// Pass counter: ProjectScheduler.Start sets it to 0, and ApplyPriority increments it after
	/// each group finishes a priority level.
	/// </summary>
	private int m_Version;
	/// <summary>
	/// Keyed by PairKey(project id, resource id); holds the AssignmentLookup objects built by
	/// GetCalendar.
	/// </summary>
	private Hashtable m_CalendarCache = new Hashtable();
	/// <summary>
	/// Final allocation list per task id after all the fallbacks in GetAssignments, including an
	/// empty list when nothing was found.
	/// </summary>
	private Hashtable m_AssignmentCache = new Hashtable();
	/// <summary>
	/// A task's own resource allocations per task id. They are kept apart from the final list so
	/// AddParentAssignments can reuse a parent's own resources without its fallbacks.
	/// </summary>
	private Hashtable m_ResourceAssignmentCache = new Hashtable();
	/// <summary>
	/// One ReservationBook per resource id, shared by every task that allocates that resource.
	/// </summary>
	private Hashtable m_ReservationBooks = new Hashtable();
	/// <summary>
	/// One SourceStamp per task id, created on first use by GetTaskAvailability.
	/// </summary>
	private Hashtable m_SourceStamps = new Hashtable();
	/// <summary>
	/// ResourceCalendar per resource id. Ids with no resource record are not stored, so they are
	/// looked up again on each call.
	/// </summary>
	private Hashtable m_Resources = new Hashtable();

	public AvailabilityCalculator(ProjectScheduler scheduler, ProjectDataSet dataSet) {
		m_Scheduler = scheduler;
		m_DataSet = dataSet;
	}

	public void SetAvailableDate(AssignmentSource source, DateTime availableDate) {
		SourceStamp stamp = GetTaskAvailability(source);
		stamp.Timestamp = availableDate;
	}

	/// <summary>
	/// True when the first allocation's day at the stamped date is fully booked; otherwise true
	/// only if some allocation still has future work from that date.
	/// </summary>
	public bool IsAvailable(AssignmentSource source) {
		SourceStamp stamp = GetTaskAvailability(source);
		if (GetReservation(stamp.Timestamp, source).IsFullyBooked) {
			return true;
		}
		return HasFutureWork(stamp.Timestamp, source);
	}

	public bool HasFutureWork(DateTime scheduleDateTime, AssignmentSource source) {
		// DateTime.MaxValue.Date is what GetNextAvailableDate returns when it finds no date, so a
		// stamp set to it means there is no further work.
		if (scheduleDateTime >= DateTime.MaxValue.Date) {
			return false;
		}
		ArrayList resourceReservations = GetAssignments(source);
		foreach (ResourceAllocation allocation in resourceReservations) {
			if (allocation.Calendar.HasAvailableFutureWorkEffort(scheduleDateTime)) {
				return true;
			}
		}
		return false;
	}

	public ResourceCalendar GetResource(object resourceId) {
		ResourceCalendar calendar = (ResourceCalendar)m_Resources[resourceId];
		if (calendar == null) {
			Resource resource = m_DataSet.Resources.FindById(resourceId);
			if (resource != null) {
				calendar = new ResourceCalendar(resource);
				m_Resources[resourceId] = calendar;
			}
		}
		return calendar;
	}

	public AssignmentLookup GetCalendar(object resourceId, object projectId) {
		// Invalid ids give null, and callers pass that null lookup into ResourceAllocation
		// unchanged.
		if (!DataRecord.IsValidId(resourceId) || !DataRecord.IsValidId(projectId)) {
			return null;
		}
		// Key order is project, then resource. Both ids must implement IComparable, or the cast
		// throws InvalidCastException.
		PairKey key = new PairKey((IComparable)projectId, (IComparable)resourceId);
		AssignmentLookup lookup = (AssignmentLookup)m_CalendarCache[key];
		if (lookup == null) {
			lookup = new AssignmentLookup(m_DataSet, projectId, resourceId);
			m_CalendarCache[key] = lookup;
		}
		return lookup;
	}

	public ScheduledProject GetProject(object projectId) {
		return m_Scheduler.ProjectList.GetNode(projectId);
	}

	public AssignmentSource GetTask(object taskId) {
		if (DataRecord.IsValidId(taskId)) {
			return m_Scheduler.Leveler.GetSource(taskId);
		}
		return null;
	}

	/// <summary>
	/// Returns the next day's midnight as soon as any allocation's resource is usable on the date
	/// (see ProjectScheduler.CanUseResource). Otherwise it returns the earliest next work date
	/// among all calendars, or DateTime.MaxValue.Date when there are no allocations. Example: at
	/// 14:30 with a usable resource, the result is midnight of the following day.
	/// </summary>
	public DateTime GetNextAvailableDate(DateTime scheduleDateTime, AssignmentSource source) {
		DateTime tmpDt;
		DateTime nextAvailableWorkDay = DateTime.MaxValue.Date;
		ArrayList resourceReservations = GetAssignments(source);
		foreach (ResourceAllocation allocation in resourceReservations) {
			if (m_Scheduler.CanUseResource(scheduleDateTime, allocation.Calendar)) {
				return scheduleDateTime.AddDays(1).Date;
			}
			tmpDt = allocation.Calendar.GetNextAvailableFutureWorkDate(scheduleDateTime);
			if (tmpDt < nextAvailableWorkDay) {
				nextAvailableWorkDay = tmpDt;
			}
		}
		return nextAvailableWorkDay;
	}

	public DateTime GetTaskStart(AssignmentSource source) {
		return GetTaskAvailability(source).Timestamp;
	}

	public void ClearCaches() {
	}

	/// <summary>
	/// Highest per-slot availability percentage over the task's allocations on that day; 0 when
	/// there are no allocations.
	/// </summary>
	public int GetMaxAllocation(DateTime scheduleDateTime, AssignmentSource source) {
		int percentage = 0;
		ArrayList resourceReservations = GetAssignments(source);
		ResourceDay resourceDay;
		int tempPercentage;
		foreach (ResourceAllocation allocation in resourceReservations) {
			resourceDay = GetReservation(scheduleDateTime, allocation);
			tempPercentage = resourceDay.GetPercentAvailableByTimeSlot(allocation);
			if (tempPercentage > percentage) {
				percentage = tempPercentage;
			}
		}
		return percentage;
	}

	public void IncrementVersion() {
		m_Version++;
	}

	/// <summary>
	/// Tries these in order and keeps the first non-empty result: the task's own resources, the
	/// nearest ancestor task with resources, the project's candidate resources at the project's
	/// weekly default time, then the scheduler's default resource. The result, empty or not, is
	/// cached per task id and reused for every later call with that id.
	/// </summary>
	protected ArrayList GetAssignments(AssignmentSource source) {
		ArrayList resourceReservations = (ArrayList)m_AssignmentCache[source.Id];
		if (resourceReservations == null) {
			if (source.Resources.Count > 0) {
				resourceReservations = BuildResourceAssignments(source);
			}
			if (resourceReservations == null || resourceReservations.Count == 0) {
				resourceReservations = new ArrayList();
				AddParentAssignments(source, resourceReservations);
				if (resourceReservations.Count == 0) {
					// we didn't find any project resources
					bool justAssignedDefaultResource = false;
					ScheduledProject sp = GetProject(source.ProjectId);
					if (sp != null) {
						ArrayList tempRList = sp.GetCandidateResources();
						if (tempRList != null) {
							ResourceCalendar rp;
							AssignmentLookup ge;
							ResourceAllocation at;
							foreach (object obj in tempRList) {
								rp = GetResource(obj);
								if (rp != null) {
									ge = GetCalendar(obj, sp.ProjectId);
									// Set only when a candidate resolves to a resource, so a
									// project whose candidates all lack records still falls
									// through to the default resource.
									justAssignedDefaultResource = true;
									at = new ResourceAllocation(m_Scheduler, source, rp, m_DataSet, ge, sp.DefaultTimePerWeek);
									resourceReservations.Add(at);
								}
							}
						}
					}
					if (!justAssignedDefaultResource) {
						//assign the default resource
						ResourceCalendar defaultResource = DefaultResource;
						if (defaultResource != null) {
							// The default resource gets no lookup and -1 weekly time, like a
							// task's own resources. If DefaultResource is null, the cached list
							// stays empty.
							resourceReservations.Add(new ResourceAllocation(m_Scheduler, source, defaultResource, m_DataSet, null, -1));
						}
					}
				}
			}
			m_AssignmentCache[source.Id] = resourceReservations;
		}
		return resourceReservations;
	}

	/// <summary>
	/// Own resources only: invalid ids are skipped, each resource id is used once even if listed
	/// twice, and ids with no resource record are dropped. The result is cached separately per task
	/// id.
	/// </summary>
	protected ArrayList BuildResourceAssignments(AssignmentSource source) {
		ArrayList resourceReservations = (ArrayList)m_ResourceAssignmentCache[source.Id];
		if (resourceReservations == null) {
			resourceReservations = new ArrayList();
			if (source.Resources.Count > 0) {
				Hashtable addedResources = new Hashtable();
				ResourceCalendar candidateResource;
				AssignmentLookup resourceIndex;
				ResourceAllocation resourceReservation;
				foreach (TaskResource sworp in source.Resources) {
					if (DataRecord.IsValidId(sworp.ResourceId) && !addedResources.ContainsKey(sworp.ResourceId)) {
						// Marked before the lookup, so a repeated id is skipped even when its
						// first copy found no resource.
						addedResources[sworp.ResourceId] = true;
						candidateResource = GetResource(sworp.ResourceId);
						resourceIndex = GetCalendar(sworp.ResourceId, source.ProjectId);
						if (candidateResource != null) {
							resourceReservation = new ResourceAllocation(m_Scheduler, source, candidateResource, m_DataSet, resourceIndex, -1);
							resourceReservations.Add(resourceReservation);
						}
					}
				}
			}
			m_ResourceAssignmentCache[source.Id] = resourceReservations;
		}
		return resourceReservations;
	}

	protected void AddParentAssignments(AssignmentSource source, ArrayList resourceReservations) {
		// GetTask returns null for an invalid parent id, which ends the walk at the top of the
		// task tree.
		for (AssignmentSource parent = GetTask(source.ParentId); parent != null; parent = GetTask(parent.ParentId)) {
			ArrayList parentReservations = BuildResourceAssignments(parent);
			if (parentReservations.Count > 0) {
				ResourceAllocation reservation;
				foreach (ResourceAllocation parentReservation in parentReservations) {
					// A new allocation for this task is made from each parent allocation; the
					// parent's cached list is only read.
					reservation = new ResourceAllocation(m_Scheduler, source, parentReservation);
					resourceReservations.Add(reservation);
				}
				break; //lowest level of parent (i.e., found this level will only take this one).
			}
		}
	}

	protected ResourceDay GetReservation(DateTime scheduleDateTime, ResourceAllocation allocation) {
		ReservationBook book = (ReservationBook)m_ReservationBooks[allocation.Calendar.ResourceId];
		if (book == null) {
			book = new ReservationBook(allocation.Calendar, this);
			m_ReservationBooks[allocation.Calendar.ResourceId] = book;
		}
		// The .Date call makes every time on one calendar day map to the same ResourceDay.
		return book.GetReservation(scheduleDateTime.Date);
	}

	protected SourceStamp GetTaskAvailability(AssignmentSource source) {
		SourceStamp stamp = (SourceStamp)m_SourceStamps[source.Id];
		if (stamp == null) {
			stamp = new SourceStamp(this, source);
			m_SourceStamps[source.Id] = stamp;
		}
		return stamp;
	}

	/// <summary>
	/// The day of the source's first resource: the day that decides whether the source waits.
	/// </summary>
	public ResourceDay GetReservation(DateTime scheduleDateTime, AssignmentSource source) {
		// Needs at least one allocation: on an empty list the [0] index throws.
		return GetReservation(scheduleDateTime, (ResourceAllocation)GetAssignments(source)[0]);
	}

	/// <summary>
	/// Books up to the given effort for the source on that day, resource after resource, from
	/// what each has left; returns the effort booked.
	/// </summary>
	public TimeDuration Reserve(DateTime scheduleDateTime, AssignmentSource source, TimeDuration effort) {
		TimeDuration booked = TimeDuration.Zero;
		foreach (ResourceAllocation allocation in GetAssignments(source)) {
			// Stops once no effort remains to place; the later allocations are then not consulted.
			if (!effort.HasValue) {
				break;
			}
			TimeDuration part = GetReservation(scheduleDateTime, allocation).ResolveEffort(source, allocation, effort);
			if (part.HasValue) {
				booked.Add(part);
				effort.Subtract(part);
			}
		}
		return booked;
	}

	public int Version {
		get {
			return m_Version;
		}
		set {
			m_Version = value;
		}
	}

	public ResourceCalendar DefaultResource {
		get {
			return m_Scheduler.DefaultResource;
		}
	}

	public ProjectScheduler Scheduler {
		get {
			return m_Scheduler;
		}
	}

	public class PairKey : IComparable {
		private IComparable m_ProjectId;
		private IComparable m_ResourceId;

		public PairKey(IComparable projectId, IComparable resourceId) {
			m_ProjectId = projectId;
			m_ResourceId = resourceId;
		}

		public override bool Equals(object resourceObject) {
			return this.CompareTo(resourceObject)==0;
		}

		/// <summary>
		/// Orders by project id, then resource id. Equals relies on this, so two keys are equal
		/// only when both ids compare equal. Anything that is not a PairKey gives 1.
		/// </summary>
		public int CompareTo(object resourceObject) {
			PairKey ru = resourceObject as PairKey;
			if(ru!=null) {
				int result = m_ProjectId.CompareTo(ru.m_ProjectId);
				if(result==0) {
					return m_ResourceId.CompareTo(ru.m_ResourceId);
				}
			}
			return 1;
		}

		/// <summary>
		/// Sum of both hashes: equal keys give equal sums, as Hashtable needs.
		/// </summary>
		public override int GetHashCode() {
			return m_ProjectId.GetHashCode() + m_ResourceId.GetHashCode();
		}
	}
}
