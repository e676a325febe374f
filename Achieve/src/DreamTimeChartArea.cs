using System;
using System.Drawing;
using Dalriza.Achieve.DWP;

/// <summary>
/// A time chart area for a dream's schedule entry.
/// </summary>
public class DreamTimeChartArea : ScheduleWeekViewItem
{
	#region Constructors

	/// <summary>
	/// Default and required constructor.
	/// </summary>
	/// <param name="pgContainer">The container for this item.</param>
	/// <param name="pgRecord">The base entry object for this item.</param>
	public DreamTimeChartArea(Dalriza.WeekView.CompositeKey pgContainer, ProjectScheduleEntry pgRecord) : base(pgContainer)
	{
		dreamInfo = pgRecord;
	}

	/// <summary>
	/// Default and required copy constructor.
	/// </summary>
	/// <param name="praiWeekItem"></param>
	public DreamTimeChartArea(DreamTimeChartArea praiWeekItem) : base(praiWeekItem)
	{
		dreamInfo = praiWeekItem.dreamInfo;
	}

	#endregion

	#region Base Methods

	public override ITimeChartAppointment CloneTimeChartArea()
	{
		// The clone is built through the copy constructor, so it refers to the same schedule entry
		// as this item.
		return new DreamTimeChartArea(this);
	}


	public override void Update()
	{
	    this.SetText(string.Format(StringDecoder.Decode("ᒑᓤᒙᓦᒒ"), dreamInfo.GetProjectTask()));
	}



        /// <summary>
	/// Create the background brush of the time chart area.
	/// </summary>
	///<returns>the created background brush of the time chart area.</returns>
	public override Brush CreateBackgroundBrush()
	{
		// White is used when there is no entry or the entry has no project. The caller receives a
		// new brush in both cases.
		if (dreamInfo != null && (dreamInfo.GetProjectTask() != null))
			return dreamInfo.GetProjectTask().CreateLabelBrush();
		else
			return new SolidBrush(Color.White);
	}

	#endregion Base Methods



	#region Event Methods

	/// <summary>
	/// Determine if this time chart area is for the given project.
	/// </summary>
	/// <param name="pfProjectId">The given project Id.</param>
	/// <returns>TRUE if this time chart area is for the given project id; otherwise, FALSE.</returns>
	public override bool IsForProject(Guid pfProjectId)
	{
		// True only when the id passes DataRecord.IsValidId and matches this entry's project id. A
		// null entry gives false.
		return (DataRecord.IsValidId(pfProjectId) == true && dreamInfo != null && pfProjectId.Equals(dreamInfo.GetEntryId()) == true);
	}


	/// <summary>
	/// Determine if this time chart area is for the given task.
	/// </summary>
	/// <param name="pfTaskId">The given task Id.</param>
	/// <returns>TRUE if this time chart area is for the given task id; otherwise, FALSE.</returns>
	public override bool IsForTask(Guid pfTaskId)
	{
		// A dream block never belongs to a task.
		return false;
	}


	#endregion Event Methods

	#region Properties

	/// <summary>
	/// Determines if this item is MVP or not.
	/// </summary>
	public override bool IsMVP
	{
		get
		{
			return dreamInfo.IsMVP;
		}
	}


	/// <summary>
	/// Gets the show-time-as of this item.
	/// </summary>
	public override ShowTimeAs ShowTimeAs
	{
		get
		{
			// Dream blocks always show their time as busy.
			return ShowTimeAs.Busy;
		}
	}


	/// <summary>
	/// Determines if this item is a drop-mode block.
	/// </summary>
	public override bool IsDropModeBlock
	{
		get
		{
			return true;
		}
	}


	/// <summary>
	/// Gets the wrapped record.
	/// </summary>
	/// <returns>Returns the wrapped record.</returns>
	public ProjectScheduleEntry DetailSyncEnabled()
	{
		return dreamInfo;
	}


	/// <summary>
	/// Gets the completion state of this item.
	/// </summary>
	/// <returns>Returns the completion state of this item.</returns>
	public override Dalriza.WeekView.CompletionState CompletionState
	{
		// Always reports NotCompleted. The setter discards any value assigned to it.
		get { return Dalriza.WeekView.CompletionState.NotCompleted; }
		set { }
	}

	#endregion

	private ProjectScheduleEntry dreamInfo;
}
