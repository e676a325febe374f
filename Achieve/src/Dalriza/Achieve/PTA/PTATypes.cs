using System;

namespace Dalriza.Achieve.PTA
{
	/// <summary>
	/// State of a project; a task's TaskStatus maps onto it member by member.
	/// </summary>
	public enum ProjectStatus
	{
		[FieldName("Proposed")]
		Proposed = 0,
		[FieldName("Not Started")]
		NotStarted = 1,
		[FieldName("In Progress")]
		InProgress = 2,
		[FieldName("Waiting")]
		Waiting = 3,
		[FieldName("Should Delegate")]
		ShouldDelegate = 4,
		[FieldName("Delegated")]
		Delegated = 5,
		[FieldName("Postponed")]
		Postponed = 6,
		[FieldName("Completed")]
		Completed = 7,
		[FieldName("Cancelled")]
		Cancelled = 8
	}

	/// <summary>
	/// State of a task. Same members and numbers as ProjectStatus.
	/// </summary>
	public enum TaskStatus
	{
		[FieldName("Proposed")]
		Proposed = 0,
		[FieldName("Not Started")]
		NotStarted = 1,
		[FieldName("In Progress")]
		InProgress = 2,
		[FieldName("Waiting")]
		Waiting = 3,
		[FieldName("Should Delegate")]
		ShouldDelegate = 4,
		[FieldName("Delegated")]
		Delegated = 5,
		[FieldName("Postponed")]
		Postponed = 6,
		[FieldName("Completed")]
		Completed = 7,
		[FieldName("Cancelled")]
		Cancelled = 8
	}

	/// <summary>
	/// Where a project stands against its dates.
	/// </summary>
	public enum ProjectScheduleStatus
	{
		[FieldName("Not Scheduled")]
		NotScheduled = 0,
		[FieldName("On Schedule")]
		OnSchedule = 1,
		[FieldName("Ongoing")]
		Ongoing = 2,
		[FieldName("Need To Start")]
		NeedToStart = 3,
		[FieldName("Behind Schedule")]
		BehindSchedule = 4,
		[FieldName("No Slack")]
		NoSlack = 5,
		[FieldName("Close To Deadline")]
		CloseToDeadline = 6,
		[FieldName("Due Soon")]
		DueSoon = 7,
		[FieldName("Due Tomorrow")]
		DueTomorrow = 8,
		[FieldName("Due Today")]
		DueToday = 9,
		[FieldName("Overdue")]
		Overdue = 10,
		[FieldName("Waiting")]
		Waiting = 11,
		[FieldName("Postponed")]
		Postponed = 12,
		[FieldName("Completed")]
		Completed = 13
	}

	/// <summary>
	/// Where a task stands against its dates. Same members and numbers as ProjectScheduleStatus.
	/// </summary>
	public enum TaskScheduleStatus
	{
		[FieldName("Not Scheduled")]
		NotScheduled = 0,
		[FieldName("On Schedule")]
		OnSchedule = 1,
		[FieldName("Ongoing")]
		Ongoing = 2,
		[FieldName("Need To Start")]
		NeedToStart = 3,
		[FieldName("Behind Schedule")]
		BehindSchedule = 4,
		[FieldName("No Slack")]
		NoSlack = 5,
		[FieldName("Close To Deadline")]
		CloseToDeadline = 6,
		[FieldName("Due Soon")]
		DueSoon = 7,
		[FieldName("Due Tomorrow")]
		DueTomorrow = 8,
		[FieldName("Due Today")]
		DueToday = 9,
		[FieldName("Overdue")]
		Overdue = 10,
		[FieldName("Waiting")]
		Waiting = 11,
		[FieldName("Postponed")]
		Postponed = 12,
		[FieldName("Completed")]
		Completed = 13
	}

	public enum TaskSensitivity
	{
		[FieldName("Normal")]
		Normal = 0,
		[FieldName("Personal")]
		Personal = 1,
		[FieldName("Private")]
		Private = 2,
		[FieldName("Confidential")]
		Confidentail = 3
	}

	public enum ProjectSensitivity
	{
		[FieldName("Normal")]
		Normal = 0,
		[FieldName("Personal")]
		Personal = 1,
		[FieldName("Private")]
		Private = 2,
		[FieldName("Confidential")]
		Confidentail = 3
	}

	/// <summary>
	/// Date constraint put on a task.
	/// </summary>
	public enum TaskConstraintType
	{
		[FieldName("As Soon As Possible")]
		AsSoonAsPossible = 0,
		[FieldName("As Late As Possible")]
		AsLateAsPossible = 1,
		[FieldName("Must Start On")]
		MustStartOn = 2,
		[FieldName("Must End On")]
		MustEndOn = 3,
		[FieldName("Start No Earlier Than")]
		StartNoEarlier = 4,
		[FieldName("Start No Later Than")]
		StartNoLater = 5,
		[FieldName("Finish No Earlier Than")]
		FinishNoEarlier = 6,
		[FieldName("Finish No Later Than")]
		FinishNoLater = 7
	}

	/// <summary>
	/// Date constraint put on a project. Same members and numbers as TaskConstraintType.
	/// </summary>
	public enum ProjectConstraintType
	{
		[FieldName("As Soon As Possible")]
		AsSoonAsPossible = 0,
		[FieldName("As Late As Possible")]
		AsLateAsPossible = 1,
		[FieldName("Must Start On")]
		MustStartOn = 2,
		[FieldName("Must End On")]
		MustEndOn = 3,
		[FieldName("Start No Earlier Than")]
		StartNoEarlier = 4,
		[FieldName("Start No Later Than")]
		StartNoLater = 5,
		[FieldName("Finish No Earlier Than")]
		FinishNoEarlier = 6,
		[FieldName("Finish No Later Than")]
		FinishNoLater = 7
	}

	/// <summary>
	/// Kind of item a project record stands for in the outline.
	/// </summary>
	public enum ProjectGoalType
	{
		[FieldName("Project")]
		Project = 0,
		[FieldName("Goal")]
		Goal = 1,
		[FieldName("Dream")]
		Dream = 2,
		[FieldName("Task")]
		Task = 3
	}

	/// <summary>
	/// Time horizon of a goal.
	/// </summary>
	public enum GoalRange
	{
		[FieldName("Lifetime")]
		Lifetime = 0,
		[FieldName("Long Term")]
		LongTerm = 1,
		[FieldName("Medium Term")]
		MediumTerm = 2,
		[FieldName("Short Term")]
		ShortTerm = 3,
		[FieldName("Not Set")]
		NotSet = 4
	}

	/// <summary>
	/// Where a task takes the lead time of its deadline reminder from.
	/// </summary>
	public enum DeadlineLeadTimeSource
	{
		[FieldName("Default")]
		Default = 0,
		[FieldName("Task")]
		Task = 1
	}

	/// <summary>
	/// Direction of a date constraint; Forward and Backward combine.
	/// </summary>
	[Flags]
	public enum DateConstraintType
	{
		None = 0,
		Forward = 1,
		Backward = 2
	}

	public enum ProjectStakeholderType
	{
		[FieldName("Internal")]
		Internal = 0,
		[FieldName("External")]
		External = 1
	}

	/// <summary>
	/// Which work resource assignments of a project are listed.
	/// </summary>
	public enum ProjectWorkResourceAssignmentFilter
	{
		None = 0,
		ConstrainedOnly = 1,
		UnconstrainedOnly = 2
	}
}

namespace Dalriza.Achieve.PTA.TaskScheduling
{
	public enum TaskDependencyType
	{
		[FieldName("Finish To Start")]
		FinishToStart = 0,
		[FieldName("Start To Start")]
		StartToStart = 1
	}

	/// <summary>
	/// Priority class of a block; As are placed before Bs, Bs before Cs.
	/// </summary>
	public enum SchedulePriorityLevel
	{
		As = 0,
		Bs = 1,
		Cs = 2
	}
}

namespace Dalriza.Achieve.PTA.TaskChooser
{
	/// <summary>
	/// A value the task chooser can sort or score tasks by.
	/// </summary>
	public enum TaskChooserSortSource
	{
		[FieldName("None")]
		None = 0,
		[FieldName("Default")]
		Default = 1,
		[FieldName("Score")]
		Score = 2,
		[FieldName("Item Priority")]
		ItemPriority = 3,
		[FieldName("Task Chooser Priority")]
		TCPriority = 4,
		[FieldName("Priority Multiplier")]
		PriorityMultiplier = 5,
		[FieldName("Deadline")]
		Deadline = 6,
		[FieldName("Earliest Deadline")]
		EarliestDeadline = 7,
		[FieldName("Target Start Date")]
		TargetStartDate = 8,
		[FieldName("Deferred Date")]
		DeferredDate = 9,
		[FieldName("Context")]
		Context = 10
	}

	public enum TaskChooserResultAreaCategoryFilter
	{
		[FieldName("All Result Areas")]
		AllResultAreas = 0,
		[FieldName("Work Result Areas")]
		WorkResultAreas = 1,
		[FieldName("Non-Work Result Areas")]
		NonWorkResultAreas = 2
	}

	public enum TaskChooserDateFilterType
	{
		[FieldName("None")]
		None = 0,
		[FieldName("Today")]
		Today = 1,
		[FieldName("This Week")]
		ThisWeek = 2,
		[FieldName("This Month")]
		ThisMonth = 3
	}

	public enum TaskChooserContextFilterStyle
	{
		[FieldName("Any Context")]
		MatchAny = 0,
		[FieldName("All Contexts")]
		MatchAll = 1
	}

	/// <summary>
	/// Short form of a task's state in the chooser list.
	/// </summary>
	public enum AbbreviatedStateEnum
	{
		[FieldName("NS")]
		NS = 0,
		[FieldName("IP")]
		IP = 1,
		[FieldName("W")]
		W = 2,
		[FieldName("C")]
		C = 3
	}
}
