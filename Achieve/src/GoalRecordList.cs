using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
///A list of goal records that can be filtered by goal.
/// </summary>
public class GoalRecordList : DataViewRecordList
{
	private object m_defaultGoalId;
	private ProjectDataSet m_database;

	//************************************************************
	public GoalRecordList(ProjectDataSet database, RecordSelectCriteria defaultSelectCriteria)
	{
		database.Goals.InitializeCollection(this, defaultSelectCriteria);
		this.Initialize();
	}

	//************************************************************
	/// <summary>
	/// Refresh the element based on a new Goal ID
	/// </summary>
	public virtual void FilterOnGoalId(object goalId)
	{
		// Removing first by name keeps at most one goal criteria in the list, whatever the number
		// of calls.
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

		// With a null id the filter is just cleared and every goal record is shown.
		if(goalId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, goalId);
			this.AddSelectCriteria(criteria);
		}

		// Kept even when null so AdjustNewRecord stops stamping the old goal on new rows.
		this.DefaultGoalId = goalId;

		this.Refresh();
	}
	
	//************************************************************
	/// <summary>
	/// Get the subset of records that match the select criteria
	/// </summary>
	public ArrayList FindRecords(RecordSelectCriteria criteria)
	{
		ArrayList resultList = this.Database.Goals.SelectBase(criteria);

		ArrayList recordList = new ArrayList(resultList.Count);

		DataRecord record;

		// Loop through all the results
		foreach(DataRecord item in resultList)
		{
			// Rows with no wrapper in this list are skipped rather than added as null.
			record = this.FindMatchingRecord(item.DataRow);

			if(record != null)
			{
				recordList.Add(record);
			}
		}

		return recordList;
	}

	//************************************************************
	/// <summary>
	/// Creates the record wrapper for a data row.
	/// </summary>
	protected override DataRecord CreateRecord(DataRowView row)
	{
		return(new ProjectRecord(row, this));
	}

	//************************************************************
	/// <summary>
	/// Gets the component record type for this control.
	/// </summary>
	/// <returns>typeof(ProjectRecord)</returns>
	protected override Type GetRecordComponentType()
	{
		return typeof(ProjectRecord);
	}

	//************************************************************
	/// <summary>
	/// Sets the GoalId of a new record.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord record)
	{
		// Throws InvalidCastException if the record is not a goal.
		DreamGoal goal = (DreamGoal)record;

		// Only a value that passes IsRecordId is cast to Guid, so a null or foreign default never
		// reaches the cast.
		if(DataRecord.IsValidId(this.DefaultGoalId))
		{
			goal.GoalId = (Guid)this.DefaultGoalId;
		}

		base.AdjustNewRecord(record);
	}

	//************************************************************
	public virtual object DefaultGoalId
	{
		get { return this.m_defaultGoalId;}
		set { this.m_defaultGoalId = value; }
	}

	//************************************************************
	public virtual ProjectDataSet Database
	{
		get { return this.m_database;}
		set { this.m_database = value; }
	}

	//************************************************************
	public override IRecordTable DatabaseTable
	{
		get{return this.m_database.Goals;}
	}
}
