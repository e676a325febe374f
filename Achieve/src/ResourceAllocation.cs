/*
 * Pairs a scheduled owner with a resource calendar and works out how much of that resource's time
 * the owner may use on a given day. An allocation is either built fresh, loading its task
 * assignments from a data set, or copied from a prototype. A copy takes the prototype's resource,
 * assignment type and position, and reads TaskAssignments through the prototype. GetSlotAt does
 * the calculation and keeps its last result in Slot. Equality, hashing and ordering all use only
 * the owner's ScheduledItemId and the resource's ResourceId.
 */
using System;

public partial class ResourceAllocation : IComparable
{
	private bool isCopy;
	private AssignmentSource owner = null;
	private ResourceCalendar resource = null;
	private TaskAssignmentLookup allocations = null;
	private AssignmentLookup allocationType = null;
	/// <summary>
	/// -1 means there is no weekly share to cap the slot with.
	/// </summary>
	private int positionIndex = -1;
	private ResourceAllocation copyOf;
	private ProjectScheduler scheduler;
	private TimeDuration slot;

	public ResourceAllocation(ProjectScheduler scheduler, AssignmentSource owner, ResourceCalendar resource, ProjectDataSet context, AssignmentLookup type, int position)
	{
		this.scheduler = scheduler;
		this.owner = owner;
		this.isCopy = false;
		this.resource = resource;
		this.allocationType = type;
		this.positionIndex = position;
		LoadResourceInformation(context);
	}
	
	/// <summary>
	/// The copy loads nothing itself; it shares the prototype's assignment lookup.
	/// </summary>
	public ResourceAllocation(ProjectScheduler scheduler, AssignmentSource owner, ResourceAllocation prototype)
	{
		this.isCopy = true;
		this.owner = owner;
		this.scheduler = scheduler;
		this.copyOf = prototype;
		this.allocationType = prototype.allocationType;
		this.positionIndex = prototype.positionIndex;
		this.resource = prototype.resource;
		this.allocations = prototype.allocations;
	}

	#region Helper methods
	/// <summary>
	/// Orders by owner id, then by resource id. Any other object, including null, makes this
	/// instance compare as greater, because the method returns 1.
	/// </summary>
	public int CompareTo(object o)
	{
		ResourceAllocation s = o as ResourceAllocation;
		if( s != null )
		{
			int c = this.owner.ScheduledItemId.CompareTo(s.owner.ScheduledItemId);
			if( c == 0 )
				return this.resource.ResourceId.CompareTo(s.resource.ResourceId);
			return c;
		} 
		return 1;
	}


	public override bool Equals(object o)
	{
		ResourceAllocation s = o as ResourceAllocation;
		if( s != null )
		{
			if(this.owner.ScheduledItemId.Equals(s.owner.ScheduledItemId))
				return this.resource.ResourceId.Equals(s.Resource.ResourceId);
			else 
				return false;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int r = this.resource.ResourceId.GetHashCode();
		int o = owner.ScheduledItemId.GetHashCode();
		// Adds the two ids' hashes, so allocations that are Equal always get the same hash.
		return r + o;
	}

	/// <summary>
	/// Same calculation, with the found flag discarded.
	/// </summary>
	public TimeDuration GetSlotAt(DateTime time)
	{
		bool found = false;
		return GetSlotAt(time, ref found);
	}

	/// <summary>
	/// The work time this allocation may take from its resource on the given day: the resource's
	/// time that day, at the units of the task's (or the project's) assignment of the resource
	/// when one applies (found), and for a project allocation at most the day's share of the
	/// project's weekly time.
	/// </summary>
	public TimeDuration GetSlotAt(DateTime time, ref bool found)
	{
		TimeDuration available = resource.GetAvailableEffort(time);
		// -1 marks "no units found". A task assignment for the day takes precedence, and
		// allocationType is consulted only when no task assignment applies.
		int units = -1;
		TaskAssignmentLookup taskAssignments = TaskAssignments;
		if (taskAssignments != null)
		{
			TaskResource assignment = taskAssignments.GetAssignment(time);
			if (assignment != null)
				units = assignment.Assignment;
		}
		if (units < 0 && allocationType != null)
		{
			SortableAssociationRecord assignment = allocationType.GetAssignment(time);
			if (assignment != null)
				units = assignment.Assignment;
		}
		found = (units >= 0);
		if (found)
			available.ScaleByPercentage(units);
		// The weekly share caps the result. For example, 6 hours available against a 4-hour share
		// gives 4 hours, while a 5-hour share leaves the 6 hours; both cases assume IsLess means
		// shorter.
		if (positionIndex >= 0)
		{
			TimeDuration weekShare = new TimeDuration(resource.GetWeightedEffort(positionIndex, time));
			if (TimeDuration.IsLess(weekShare, available))
				available = weekShare;
		}
		// Kept in Slot so callers can read the last computed value without recomputing it.
		this.slot = available;
		return available;
	}
	#endregion
	#region Interface
	/// <summary>
	/// Load the task assignments of the resource for the owner,
	/// unless this allocation is a copy.
	/// </summary>
	protected virtual void LoadResourceInformation(ProjectDataSet context)
	{
		// Copies skip loading here; they read assignments through TaskAssignments instead.
		if( context != null && !this.isCopy )
		{
			allocations = new TaskAssignmentLookup(context, this.owner, resource.ResourceId);
		}
	}
	#endregion

	#region Properties
	public AssignmentSource Owner
	{
		get
		{
			return this.owner;
		}
	}

	public ResourceCalendar Resource
	{
		get
		{
			return this.resource;
		}
	}

	public ResourceCalendar Calendar
	{
		get
		{
			return this.resource;
		}
	}

	public TimeDuration Slot
	{
		get
		{
			return this.slot;
		}
		set
		{
			this.slot = value;
		}
	}

	protected virtual TaskAssignmentLookup TaskAssignments
	{
		get
		{
			// A copy always sees its prototype's current lookup, following a chain of copies back
			// to the first allocation that is not a copy.
			if( this.isCopy && this.copyOf != null )
				return this.copyOf.TaskAssignments;
			return this.allocations;
		}
	}
	#endregion
}
