using System;
using System.Collections;
using System.Data;
using Dalriza;
using Dalriza.Achieve.PTA.TaskScheduling;


/// <summary>
/// A dependency between a dependent task and the task that provides for it.
/// </summary>
public class TaskDependency2
	: TaskDependency
{
#region Construction

	public TaskDependency2(ProjectDataSet database)
		: base(database)
	{
		InitializeDependency();
	}

	public TaskDependency2(TaskDependency2 other)
		: base(other)
	{
		InitializeDependency();
	}

	/// <summary>
	/// Construct from Database.
	/// </summary>
	/// <param name="dataRow"></param>
	/// <param name="collection"></param>
	public TaskDependency2(DataRowView dataRow, DataViewRecordList collection)
		: base(dataRow, collection)
	{
		InitializeDependency();
	}

	public TaskDependency2(DataRow dataRow)
		: base(dataRow)
	{}

	private void InitializeDependency()
	{
	}
#endregion


#region Verification

	/// <summary>
	/// Deactivate every dependency of the database whose tasks are missing.
	/// </summary>
	/// <param name="database"></param>
	public static void DeactivateInvalidDependencies(ProjectDataSet database)
	{
		// Passing null criteria fetches every dependency, including those on tasks that no longer
		// exist.
		ArrayList dependencies = database.TaskDependencies.SelectBase(null);
		foreach(TaskDependency2 dependency in dependencies)
		{
			if(! dependency.VerifyDependency())
				dependency.DeleteRecord(false, true);
		}
	}

	public virtual bool VerifyDependency()
	{
		// The ids are checked before the tasks are loaded, so an invalid id returns false without
		// a task lookup.
		if(! DataRecord.IsValidId(DependentTaskId) || ! DataRecord.IsValidId(ProviderTaskId))
			return false;
		if(DependentTask == null || ProviderTask == null)
			return false;
		return true;
	}

	public string GetProviderTaskName(TaskCollection tasks, bool always)
	{
		int index = -1;
		if(tasks != null)
			index = tasks.IndexOf(tasks.FindRecordMatchingId(ProviderTaskId));
		// With always true, the name is formatted even when the index is -1, that is, when the
		// provider is not in the given task list.
		if(always || index >= 0)
			return FormatTaskNumber(index);
		return StringDecoder.Decode("ᒸᒸᒿ");
	}

	/// <summary>
	/// The number a task is shown under in its list: its zero-based index counted from 1.
	/// </summary>
	private static string FormatTaskNumber(int index)
	{
		return (index + 1).ToString();
	}

	public bool IsDuplicateOf(TaskDependency2 other)
	{
		Guid dependencyId = DependencyId;
		// A dependency with the same id is the same record, not a duplicate, so it returns false.
		if(dependencyId.Equals(other.DependencyId))
			return false;
		Guid providerTaskId = ProviderTaskId;
		if(providerTaskId.Equals(other.ProviderTaskId))
		{
			if(DependentTaskId.Equals(other.DependentTaskId))
			{
				// Two dependencies count as duplicates only when provider, dependent, lag, lag
				// units and type all match.
				if(Lag.Equals(other.Lag) && LagUnits.Equals(other.LagUnits) && Type.Equals(other.Type))
					return true;
			}
		}
		return false;
	}

	public bool MatchesLagAndProvider(TaskDependencyInfo info)
	{
		if(ProviderTaskId.Equals(info.Value))
		{
			if(Lag.Equals(info.Offset) && LagUnits.Equals(info.DurationUnits)
				&& Type.Equals(info.DependencyType))
				return true;
		}
		return false;
	}
#endregion


#region Properties

	public virtual bool LagAsPercentage
	{
		get { return LagUnits == TimeDurationUnits.Percentage; }
	}

	public override string LagText
	{
		get { return Lag.FormatWithUnitNameDefault(LagUnits); }
		set
		{
			TimeDurationUnits units;
			// The parsed lag and its units are set together, so LagText is always read back in the
			// units the user typed.
			Lag = TimeDuration.ParseWithFlags(value, out units, true, true);
			LagUnits = units;
		}
	}

	public bool DetailSyncEnabled()
	{
		return Type == TaskDependencyType.FinishToStart
			|| Type == TaskDependencyType.StartToStart;
	}
#endregion
}
