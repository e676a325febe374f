using System;
using System.Collections;
using Dalriza.Achieve.PTA.TaskScheduling;

/// <summary>
/// The tasks of one project that share one priority value. Each call of Schedule places one
/// more working day of every unfinished task in its resources' free time, so the projects of a
/// group advance side by side; Commit hands the placed days to the tasks.
/// </summary>
public class PriorityBlock
{
	private int priority;
	private ArrayList sources = new ArrayList();
	private Hashtable remaining = new Hashtable();
	private Hashtable firstDays = new Hashtable();
	private Hashtable lastDays = new Hashtable();
	private ProjectScheduler scheduler;

	public PriorityBlock(int priority)
	{
		this.priority = priority;
	}

	public void Add(AssignmentSource source)
	{
		sources.Add(source);
		remaining[source] = source.Effort;
	}

	/// <summary>
	/// Places one day of each unfinished task: on the task's next free day, as much of its
	/// remaining effort as its resources have left that day; then moves the task on to its
	/// resources' next working day. A task whose resources have no working time ahead stops
	/// where it is. Returns true once every task of the block is placed (or stopped); with
	/// toCompletion the days are placed until then.
	/// </summary>
	public bool Schedule(ProjectScheduler scheduler, bool toCompletion)
	{
		this.scheduler = scheduler;
		AvailabilityCalculator availability = scheduler.Availability;
		bool done;
		do
		{
			done = true;
			foreach (AssignmentSource source in sources)
			{
				TimeDuration left = (TimeDuration)remaining[source];
				if (!left.HasValue)
					continue;
				DateTime day = availability.GetTaskStart(source);
				if (!availability.IsAvailable(source))
				{
					remaining[source] = TimeDuration.Zero;
					continue;
				}
				TimeDuration placed = availability.Reserve(day, source, left);
				if (placed.HasValue)
				{
					if (!firstDays.ContainsKey(source))
						firstDays[source] = day;
					lastDays[source] = day;
					left.Subtract(placed);
					remaining[source] = left;
				}
				if (left.HasValue)
				{
					availability.SetAvailableDate(source, availability.GetNextAvailableDate(day, source));
					done = false;
				}
			}
		}
		while (toCompletion && !done);
		return done;
	}

	/// <summary>
	/// Gives each task the days placed for it, and writes them to the task while the leveler
	/// levels.
	/// </summary>
	public void Commit()
	{
		foreach (AssignmentSource source in sources)
		{
			if (firstDays.ContainsKey(source))
			{
				source.SetSchedule((DateTime)firstDays[source], (DateTime)lastDays[source]);
				if (scheduler != null && scheduler.Leveler.IsLevelling)
					source.ApplySchedule();
			}
		}
	}

	/// <summary>
	/// Drops the working state of the placement.
	/// </summary>
	public void Release()
	{
		remaining.Clear();
		firstDays.Clear();
		lastDays.Clear();
		scheduler = null;
	}

	public int Priority
	{
		get { return priority; }
	}

	public SchedulePriorityLevel Level
	{
		get { return ProjectScheduler.GetPriorityLevel(priority); }
	}
}
