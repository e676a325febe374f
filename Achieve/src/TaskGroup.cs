/*
 * Holds the ScheduledProject tasks of one group inside a PriorityList. Dispatch ranks an incoming
 * project against the group and may move lower-ranked tasks into a released list. ExecuteAll
 * builds each task's priority queue, then repeats scheduling passes until every task reports
 * success.
 */
using System;
using System.Collections;
using Dalriza.Achieve.PTA.TaskScheduling;

public class TaskGroup
{
	private PriorityList owner;
	private ArrayList tasks = new ArrayList();

	public TaskGroup()
	{
	}

	/// <summary>
	/// Returns the first positive comparison at once, with nothing removed. Returns -1 if no task
	/// compared equal, including for an empty group. Otherwise it moves every lower task to
	/// released and returns 0. For example, comparisons 0 and -2 return 0 and release the second
	/// task.
	/// </summary>
	public int Dispatch( ScheduledProject project, PrioritizedProjectList projects, ArrayList released )
	{
		ArrayList lower = null;
		bool noneEqual = true;

		foreach( ScheduledProject task in tasks )
		{
			int comparison = project.CompareWith( task, projects );
			if( comparison == 0 )
			{
				noneEqual = false;
			}
			else
			{
				if( comparison > 0 )
				{
					return comparison;
				}
				if( lower == null )
				{
					lower = new ArrayList();
				}
				lower.Add( task );
			}
		}

		if( noneEqual )
		{
			return -1;
		}

		// Removal waits until after the loop because removing from tasks inside the foreach would
		// break its enumeration.
		if( lower != null )
		{
			foreach( ScheduledProject task in lower )
			{
				RemoveTask( task );
				released.Add( task );
			}
		}
		return 0;
	}

	public void ExecuteAll( ProjectScheduler scheduler, SchedulePriorityLevel level )
	{
		foreach( ScheduledProject task in tasks )
		{
			task.BuildPriorityQueue();
		}

		bool done = false;
		// Another pass runs whenever any TryScheduleNext returns false, so the loop ends only
		// after a pass in which all of them return true.
		while( !done )
		{
			done = true;
			foreach( ScheduledProject task in tasks )
			{
				if( !task.TryScheduleNext( scheduler, level, this ) )
				{
					done = false;
				}
			}
		}
	}

	public void AddTask( ScheduledProject task )
	{
		tasks.Add( task );
	}

	public bool ContainsTask( ScheduledProject task )
	{
		return tasks.Contains( task );
	}

	public void RemoveTask( ScheduledProject task )
	{
		tasks.Remove( task );
	}

	public int Count
	{
		get { return tasks.Count; }
	}

	public PriorityList Owner
	{
		get { return owner; }
		set { owner = value; }
	}

	public ArrayList Tasks
	{
		// Callers get a read-only wrapper, so changes must go through AddTask and RemoveTask.
		get { return ArrayList.ReadOnly( tasks ); }
	}

	public int IndexInOwner
	{
		get
		{
			// Requires Owner to be set.
			return owner.Groups.IndexOf( this );
		}
	}
}
