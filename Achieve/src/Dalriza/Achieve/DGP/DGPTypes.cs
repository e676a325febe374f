/*
 * Defines the goal, dream and metric choice lists: how actions and metrics are tracked, statuses,
 * obstacle, resource and reward kinds, review schedules, contribution target rules and owner
 * kinds. Most members carry a FieldName attribute with a text form. GoalReviewSchedule,
 * MetricContributionTargetAutoIncreaseType and MetricOwnerType have no such attributes, and in
 * MetricContributionTargetType only ByWeekday has one. Every value is an explicit number.
 */
using System;

namespace Dalriza.Achieve.DGP
{
	public enum ActionTrackVariable
	{
		[FieldName("Number")]
		Number = 0,
		[FieldName("Currency")]
		Currency = 1,
		[FieldName("Weight")]
		Weight = 2,
		[FieldName("Days")]
		Days = 3,
		[FieldName("Hours")]
		Hours = 4,
		[FieldName("Minutes")]
		Minutes = 5
	}

	public enum AutoContributionTargetIncreaseFrom
	{
		[FieldName("Last Contribution Target")]
		LastContributionTarget = 0,
		[FieldName("Last Actual Contribution")]
		LastActualContribution = 1
	}

	public enum DreamGoalStatus
	{
		[FieldName("New")]
		New = 0,
		[FieldName("Pending")]
		Pending = 1,
		[FieldName("Active")]
		Active = 2,
		[FieldName("Postponed")]
		Postponed = 3,
		[FieldName("Completed")]
		Completed = 4,
		[FieldName("Cancelled")]
		Cancelled = 5
	}

	public enum GoalActionTrackingStyle
	{
		[FieldName("Performed")]
		Performed = 0,
		[FieldName("Cumulative Contribution")]
		CumulativeContribution = 1,
		[FieldName("Total Contribution")]
		TotalContribution = 2,
		[FieldName("Instance Contribution")]
		InstanceContribution = 3
	}

	/// <summary>
	/// Other is 100, so 4 to 99 have no member; casting a number such as 50 yields a value with no
	/// name.
	/// </summary>
	public enum GoalActionType
	{
		[FieldName("Skill Development")]
		SkillDevelopment = 0,
		[FieldName("Trait Development")]
		TraitDevelopment = 1,
		[FieldName("Habit Development")]
		HabitDevelopment = 2,
		[FieldName("Habit Change")]
		HabitChange = 3,
		[FieldName("Other")]
		Other = 100
	}

	public enum GoalObstacleType
	{
		[FieldName("Lack of Money")]
		LackOfMoney = 0,
		[FieldName("Lack of Time")]
		LackOfTime = 1,
		[FieldName("Lack of Knowledge")]
		LackOfKnowledge = 2,
		[FieldName("Lack of Skill")]
		LackOfSkill = 3,
		[FieldName("Lack of Talent")]
		LackOfTalent = 4,
		[FieldName("Lack of Trait")]
		LackOfTrait = 5,
		[FieldName("Weak Area")]
		WeakArea = 6,
		[FieldName("Bad Habit")]
		BadHabit = 7,
		/// <summary>
		/// LimitingBelief is declared before External but holds 10 against External's 8, so sorting
		/// by value puts it after External, and 9 has no member.
		/// </summary>
		[FieldName("Limiting Belief")]
		LimitingBelief = 10,
		[FieldName("External")]
		External = 8,
		[FieldName("Other")]
		Other = 100
	}

	/// <summary>
	/// The first five members match TeamRoleType in names and values, Mentor 0 through Partner 4,
	/// but Other is 100 here and 5 there.
	/// </summary>
	public enum GoalResourceType
	{
		[FieldName("Mentor")]
		Mentor = 0,
		[FieldName("Worker")]
		Worker = 1,
		[FieldName("Talent")]
		Talent = 2,
		[FieldName("Support")]
		Support = 3,
		[FieldName("Partner")]
		Partner = 4,
		[FieldName("Strong Area")]
		StrongArea = 5,
		[FieldName("Skill")]
		Skill = 6,
		[FieldName("Trait")]
		Trait = 7,
		[FieldName("Habit")]
		Habit = 8,
		[FieldName("Knowledge")]
		Knowledge = 9,
		[FieldName("Other")]
		Other = 100
	}

	/// <summary>
	/// None is 0, so an unset schedule field reads as None.
	/// </summary>
	public enum GoalReviewSchedule
	{
		None = 0,
		Daily = 1,
		Weekly = 2
	}

	public enum GoalRewardFrequency
	{
		[FieldName("Normal")]
		Normal = 0,
		[FieldName("Frequent")]
		Frequent = 1,
		[FieldName("Infrequent")]
		Infrequent = 2
	}

	public enum GoalRewardType
	{
		[FieldName("Step Completion")]
		StepCompletion = 0,
		[FieldName("Action")]
		Action = 1,
		[FieldName("Bonus")]
		Bonus = 2,
		[FieldName("GoalCompletion")]
		GoalCompletion = 3
	}

	public enum ImprovementOpportunityStatus
	{
		[FieldName("Not Started")]
		NotStarted = 0,
		[FieldName("Ongoing")]
		Ongoing = 1,
		[FieldName("Completed")]
		Completed = 2
	}

	public enum MetricContributionTargetAutoIncreaseType
	{
		None = 0,
		Percentage = 1,
		Amount = 2
	}

	public enum MetricContributionTargetType
	{
		None = 0,
		Default = 1,
		[FieldName("By Weekday")]
		ByWeekday = 2,
		Automatic = 3
	}

	/// <summary>
	/// None is 0, so an unset owner field reads as None rather than Goal or Dream.
	/// </summary>
	public enum MetricOwnerType
	{
		None = 0,
		Goal = 1,
		Dream = 2
	}

	public enum MetricScheduleStatus
	{
		[FieldName("On Schedule")]
		OnSchedule = 0,
		[FieldName("Overdue")]
		Overdue = 1
	}

	/// <summary>
	/// How a metric's tracking entries add up.
	/// </summary>
	public enum MetricType
	{
		/// <summary>
		/// Values 0 to 2 line up with MetricTrackingEntryType: Total with NewTotal, and Instance
		/// and Cumulative with their namesakes; Reset at 3 has no MetricType counterpart.
		/// </summary>
		[FieldName("Total")]
		Total = 0,
		[FieldName("Instance")]
		Instance = 1,
		[FieldName("Cumulative")]
		Cumulative = 2
	}

	/// <summary>
	/// What one tracking entry of a metric records. Reset starts the count again.
	/// </summary>
	public enum MetricTrackingEntryType
	{
		[FieldName("New Total")]
		NewTotal = 0,
		[FieldName("Instance")]
		Instance = 1,
		[FieldName("Cumulative")]
		Cumulative = 2,
		[FieldName("Reset")]
		Reset = 3
	}

	/// <summary>
	/// Quadrant of a wish: want or don't want, have or don't have.
	/// </summary>
	public enum MotivationType
	{
		[FieldName("Want and Don't Have")]
		WantAndDontHave = 0,
		[FieldName("Want and Have")]
		WantAndHave = 1,
		[FieldName("Don't Want and Have")]
		DontWantAndHave = 2,
		[FieldName("Don't Want and Don't Have")]
		DontWantAndDontHave = 3
	}
}
