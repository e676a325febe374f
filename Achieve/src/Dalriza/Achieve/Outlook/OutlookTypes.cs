namespace Dalriza.Achieve.Outlook
{
	/// <summary>
	/// How a pair of changed records is settled: Manual asks the user each time.
	/// </summary>
	public enum OutlookSyncConflictResolution
	{
		Manual,
		UseAchievePlannerData,
		UseOutlookData,
		FlagAndIgnore
	}

	/// <summary>
	/// Where the project name goes in the subject of an exported task: "Task &lt;Project&gt;",
	/// "Task [Project]", "&lt;Project&gt; Task", "[Project] Task", or not at all.
	/// </summary>
	public enum ProjectNameEncodingType
	{
		NoEncoding,
		AfterAngle,
		AfterBracket,
		BeforeAngle,
		BeforeBracket
	}

	/// <summary>
	/// Where the priority goes in the subject of an exported task: "Task - A1", "Task (A1)",
	/// "A1 - Task", "(A1) Task", or not at all.
	/// </summary>
	public enum PriorityNameEncodingType
	{
		NoEncoding,
		AfterDash,
		AfterParen,
		BeforeDash,
		BeforeParen
	}

	/// <summary>
	/// Which tasks are exported, by priority band.
	/// </summary>
	public enum TaskExportPriorityFilter
	{
		AllPriorities,
		HighOnly,
		HighAndMedium
	}

	/// <summary>
	/// Where an Outlook synchronisation run stands.
	/// </summary>
	public enum OutlookSyncState
	{
		NotStarted,
		Running,
		Stopped,
		Completed,
		Failed
	}
}
