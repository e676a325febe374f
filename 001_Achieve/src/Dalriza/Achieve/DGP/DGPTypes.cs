using System;

namespace Dalriza.Achieve.DGP
{
	/// <summary>
	/// Unit of a tracked quantity.
	/// </summary>
	public enum ActionTrackVariable
	{
		[DisplayText("Number")]
		Number = 0,
		[DisplayText("Currency")]
		Currency = 1,
		[DisplayText("Weight")]
		Weight = 2,
		[DisplayText("Days")]
		Days = 3,
		[DisplayText("Hours")]
		Hours = 4,
		[DisplayText("Minutes")]
		Minutes = 5
	}

	/// <summary>
	/// Chooses what an automatic target increase is based on.
	/// </summary>
	public enum AutoContributionTargetIncreaseFrom
	{
		[DisplayText("Last Contribution Target")]
		LastContributionTarget = 0,
		[DisplayText("Last Actual Contribution")]
		LastActualContribution = 1
	}

	/// <summary>
	/// Explicit values. Completed is 4 and Cancelled is 5.
	/// </summary>
	public enum DreamGoalStatus
	{
		[DisplayText("New")]
		New = 0,
		[DisplayText("Pending")]
		Pending = 1,
		[DisplayText("Active")]
		Active = 2,
		[DisplayText("Postponed")]
		Postponed = 3,
		[DisplayText("Completed")]
		Completed = 4,
		[DisplayText("Cancelled")]
		Cancelled = 5
	}

	public enum GoalActionTrackingStyle
	{
		[DisplayText("Performed")]
		Performed = 0,
		[DisplayText("Cumulative Contribution")]
		CumulativeContribution = 1,
		[DisplayText("Total Contribution")]
		TotalContribution = 2,
		[DisplayText("Instance Contribution")]
		InstanceContribution = 3
	}

	/// <summary>
	/// Other is 100, which leaves room for more development types below it.
	/// </summary>
	public enum GoalActionType
	{
		[DisplayText("Skill Development")]
		SkillDevelopment = 0,
		[DisplayText("Trait Development")]
		TraitDevelopment = 1,
		[DisplayText("Habit Development")]
		HabitDevelopment = 2,
		[DisplayText("Habit Change")]
		HabitChange = 3,
		[DisplayText("Other")]
		Other = 100
	}

	/// <summary>
	/// Values are not in member order: LimitingBelief is 10 and External is 8. Numbers 9 and 11 to
	/// 99 are unused.
	/// </summary>
	public enum GoalObstacleType
	{
		[DisplayText("Lack of Money")]
		LackOfMoney = 0,
		[DisplayText("Lack of Time")]
		LackOfTime = 1,
		[DisplayText("Lack of Knowledge")]
		LackOfKnowledge = 2,
		[DisplayText("Lack of Skill")]
		LackOfSkill = 3,
		[DisplayText("Lack of Talent")]
		LackOfTalent = 4,
		[DisplayText("Lack of Trait")]
		LackOfTrait = 5,
		[DisplayText("Weak Area")]
		WeakArea = 6,
		[DisplayText("Bad Habit")]
		BadHabit = 7,
		[DisplayText("Limiting Belief")]
		LimitingBelief = 10,
		[DisplayText("External")]
		External = 8,
		[DisplayText("Other")]
		Other = 100
	}

	/// <summary>
	/// Other is 100. Values 0 to 4 match TeamRoleType.
	/// </summary>
	public enum GoalResourceType
	{
		[DisplayText("Mentor")]
		Mentor = 0,
		[DisplayText("Worker")]
		Worker = 1,
		[DisplayText("Talent")]
		Talent = 2,
		[DisplayText("Support")]
		Support = 3,
		[DisplayText("Partner")]
		Partner = 4,
		[DisplayText("Strong Area")]
		StrongArea = 5,
		[DisplayText("Skill")]
		Skill = 6,
		[DisplayText("Trait")]
		Trait = 7,
		[DisplayText("Habit")]
		Habit = 8,
		[DisplayText("Knowledge")]
		Knowledge = 9,
		[DisplayText("Other")]
		Other = 100
	}

	/// <summary>
	/// No display text, unlike most enums here.
	/// </summary>
	public enum GoalReviewSchedule
	{
		None = 0,
		Daily = 1,
		Weekly = 2
	}

	public enum GoalRewardFrequency
	{
		[DisplayText("Normal")]
		Normal = 0,
		[DisplayText("Frequent")]
		Frequent = 1,
		[DisplayText("Infrequent")]
		Infrequent = 2
	}

	public enum GoalRewardType
	{
		[DisplayText("Step Completion")]
		StepCompletion = 0,
		[DisplayText("Action")]
		Action = 1,
		[DisplayText("Bonus")]
		Bonus = 2,
		/// <summary>
		/// Display text has no space, unlike the other entries.
		/// </summary>
		[DisplayText("GoalCompletion")]
		GoalCompletion = 3
	}

	public enum ImprovementOpportunityStatus
	{
		[DisplayText("Not Started")]
		NotStarted = 0,
		[DisplayText("Ongoing")]
		Ongoing = 1,
		[DisplayText("Completed")]
		Completed = 2
	}

	/// <summary>
	/// Percentage and Amount choose how an automatic target grows.
	/// </summary>
	public enum MetricContributionTargetAutoIncreaseType
	{
		None = 0,
		Percentage = 1,
		Amount = 2
	}

	/// <summary>
	/// Only ByWeekday has display text.
	/// </summary>
	public enum MetricContributionTargetType
	{
		None = 0,
		Default = 1,
		[DisplayText("By Weekday")]
		ByWeekday = 2,
		Automatic = 3
	}

	/// <summary>
	/// None means the metric has no owner.
	/// </summary>
	public enum MetricOwnerType
	{
		None = 0,
		Goal = 1,
		Dream = 2
	}

	public enum MetricScheduleStatus
	{
		[DisplayText("On Schedule")]
		OnSchedule = 0,
		[DisplayText("Overdue")]
		Overdue = 1
	}
}
