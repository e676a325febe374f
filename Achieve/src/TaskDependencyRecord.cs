using System;
using System.Collections;
using System.Data;
using Dalriza;
using Dalriza.Achieve.PTA.TaskScheduling;


/// <summary>
/// A dependency between a dependent task and the task that provides for it.
/// </summary>
public class TaskDependencyRecord
	: TaskDependency
{
#region Construction

	public TaskDependencyRecord(ProjectDataSet database)
		: base(database)
	{
		InitializeDependency();
	}

	public TaskDependencyRecord(TaskDependencyRecord other)
		: base(other)
	{
		InitializeDependency();
	}

	/// <summary>
	/// Construct from Database.
	/// </summary>
	/// <param name="dataRow"></param>
	/// <param name="collection"></param>
	public TaskDependencyRecord(DataRowView dataRow, DataViewRecordList collection)
		: base(dataRow, collection)
	{
		InitializeDependency();
	}

	public TaskDependencyRecord(DataRow dataRow)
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
		foreach(TaskDependencyRecord dependency in dependencies)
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

	public bool IsDuplicateOf(TaskDependencyRecord other)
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

	/// <summary>
	/// The predecessor as typed in a task's predecessor list: the provider's task number (index + 1),
	/// or its id in braces when it has no number (index below 0); "SS" for start-to-start; then the lag
	/// with its unit when there is one ("3SS+2 days").
	/// </summary>
	public string GetDescription(int index)
	{
		string text = (index >= 0) ? (index + 1).ToString() : ProviderTaskId.ToString("B");
		if (Type == TaskDependencyType.StartToStart)
			text += "SS";
		if (Lag.TotalMinutes != 0)
			text += ((Lag.TotalMinutes > 0) ? "+" : string.Empty) + LagText;
		return text;
	}

	/// <summary>
	/// Reads one entry of a predecessor list as GetDescription writes it: Text = the task number or
	/// braced id, then the type ("FS" or "SS", finish-to-start when none) and the lag.
	/// </summary>
	public static TaskDependencyInfo ParseString(string text)
	{
		TaskDependencyInfo info = new TaskDependencyInfo();
		text = text.Trim();
		int end = text.StartsWith("{") ? text.IndexOf('}') + 1 : 0;
		if (end == 0)
		{
			while (end < text.Length && char.IsDigit(text[end]))
				end++;
		}
		info.Text = text.Substring(0, end);
		string rest = text.Substring(end).Trim();
		info.DependencyType = TaskDependencyType.FinishToStart;
		if (rest.StartsWith("SS", StringComparison.OrdinalIgnoreCase))
		{
			info.DependencyType = TaskDependencyType.StartToStart;
			rest = rest.Substring(2).Trim();
		}
		else if (rest.StartsWith("FS", StringComparison.OrdinalIgnoreCase))
		{
			rest = rest.Substring(2).Trim();
		}
		TimeDurationUnits units = TimeDurationUnits.Hours;
		info.Offset = (rest.Length > 0) ? TimeDuration.ParseWithFlags(rest.TrimStart('+'), out units, true, true) : new TimeDuration(0);
		info.DurationUnits = units;
		return info;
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
