/*
 * Holds one task dependency: the linked item's name (Text) and id (Value), the dependency type,
 * and a lag with its units. Text starts as an empty string, and the other fields start at their
 * defaults.
 */
using System;
using Dalriza;
using Dalriza.Achieve.PTA.TaskScheduling;

public class TaskDependencyInfo
{
	private string tmpScheduledItemName = string.Empty;
	/// <summary>
	/// Typed as object, so any kind of id is stored unchecked.
	/// </summary>
	private Object tmpScheduledItemId;
	private TaskDependencyType tmpTaskDependencyType;
	private TimeDuration tmpLag;
	private TimeDurationUnits tmpLagUnits;

	public TaskDependencyInfo()
	{
	}

	public string Text
	{
		get
		{
			return this.tmpScheduledItemName;
		}
		set
		{
			this.tmpScheduledItemName = value;
		}
	}

	public Object Value
	{
		get
		{
			return this.tmpScheduledItemId;
		}
		set
		{
			this.tmpScheduledItemId = value;
		}
	}

	public TaskDependencyType DependencyType
	{
		get
		{
			return this.tmpTaskDependencyType;
		}
		set
		{
			this.tmpTaskDependencyType = value;
		}
	}

	/// <summary>
	/// The lag is stored apart from DurationUnits; nothing here converts between them or keeps them
	/// consistent.
	/// </summary>
	public TimeDuration Offset
	{
		get
		{
			return this.tmpLag;
		}
		set
		{
			this.tmpLag = value;
		}
	}

	public TimeDurationUnits DurationUnits
	{
		get
		{
			return this.tmpLagUnits;
		}
		set
		{
			this.tmpLagUnits = value;
		}
	}
}
