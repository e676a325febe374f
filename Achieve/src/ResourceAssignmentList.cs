using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
///A list of objective records that can be filtered by goal, parent role and work resource.
/// </summary>
public class ResourceAssignmentList : DataViewRecordList
{
	private object m_defaultGoalId;
	private object m_defaultParentRoleId;
	private object m_defaultWorkResourceId;
	private ProjectDataSet m_database;

	//************************************************************
	public ResourceAssignmentList(ProjectDataSet database, RecordSelectCriteria defaultSelectCriteria)
	{
		database.Objectives.InitializeCollection(this, defaultSelectCriteria);
		this.Initialize();
	}

	//************************************************************
	/// <summary>
	/// Refresh the element based on a new Goal ID
	/// </summary>
	public virtual void FilterOnGoalId(object goalId)
	{
		// The criteria are removed by name before any are added, so calling this again replaces
		// the goal filter rather than stacking a second one.
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

		// A null id only clears the filter, so the list then shows records of every goal.
		if(goalId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, goalId);
			this.AddSelectCriteria(criteria);
		}

		// Stored even when null so new records stop inheriting the previous goal once the filter
		// is cleared.
		this.DefaultGoalId = goalId;

		// Refresh comes last so the reload sees both the new criteria and the new default.
		this.Refresh();
	}

	//************************************************************
	/// <summary>
	/// Refresh the element based on a new parent Role ID
	/// </summary>
	public virtual void FilterOnParentRoleId(object parentRoleId)
	{
		// Same remove-then-add pattern as the goal filter; each of the three filters has its own
		// name, so they combine independently.
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"));

		if(parentRoleId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, parentRoleId);
			this.AddSelectCriteria(criteria);
		}

		this.DefaultParentRoleId = parentRoleId;

		this.Refresh();
	}

	//************************************************************
	/// <summary>
	/// Refresh the element based on a new Work Resource ID
	/// </summary>
	public virtual void FilterOnWorkResourceId(object workResourceId)
	{
		// Only the work resource criteria are replaced here; any goal or parent role filter stays
		// in force.
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));

		if(workResourceId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, workResourceId);
			this.AddSelectCriteria(criteria);
		}

		this.DefaultWorkResourceId = workResourceId;

		this.Refresh();
	}
	
	//************************************************************
	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}

	
	//************************************************************
	/// <summary>
	/// Get the subset of records that match the select criteria
	/// </summary>
	public ArrayList FindRecords(RecordSelectCriteria criteria)
	{
		// Items whose row has no wrapper in this list are dropped, so the result can hold fewer
		// entries than the table query returned.
		ArrayList resultList = this.Database.Objectives.SelectBase(criteria);

		ArrayList recordList = new ArrayList(resultList.Count);

		DataRecord record;

		// Loop through all the results
		foreach(DataRecord item in resultList)
		{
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
		return(new ObjectiveRecord(row, this));
	}

	//************************************************************
	/// <summary>
	/// Gets the component record type for this control.
	/// </summary>
	/// <returns>typeof(ObjectiveRecord)</returns>
	protected override Type GetRecordComponentType()
	{
		return typeof(ObjectiveRecord);
	}

	//************************************************************
	/// <summary>
	/// Sets the default ids on a new record.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord record)
	{
		// The double cast goes through object so the compiler accepts it; it throws
		// InvalidCastException if the record is not a GoalTeamRole.
		GoalTeamRole objective = (GoalTeamRole)(object)record;

		// A filter value that is not a record id, including null after a filter is cleared, is not
		// copied, so the new record keeps whatever base.AdjustNewRecord and the record itself give
		// it.
		if(DataRecord.IsValidId(this.DefaultGoalId))
		{
			objective.GoalId = (Guid)this.DefaultGoalId;
		}

		if(DataRecord.IsValidId(this.DefaultParentRoleId))
		{
			objective.ParentRoleId = (Guid)this.DefaultParentRoleId;
		}

		if(DataRecord.IsValidId(this.DefaultWorkResourceId))
		{
			objective.WorkResourceId = (Guid)this.DefaultWorkResourceId;
		}

		base.AdjustNewRecord(record);
	}

	//************************************************************
	public override bool HasNameLevelExpansionColumn
	{
		get{return true;}
	}

	//************************************************************
	public override bool SupportsParentChildRelationships
	{
		get{return true;}
	}

	//************************************************************
	public virtual object DefaultGoalId
	{
		get { return this.m_defaultGoalId;}
		set { this.m_defaultGoalId = value; }
	}

	//************************************************************
	public virtual object DefaultParentRoleId
	{
		get { return this.m_defaultParentRoleId;}
		set { this.m_defaultParentRoleId = value; }
	}

	//************************************************************
	public virtual object DefaultWorkResourceId
	{
		get { return this.m_defaultWorkResourceId;}
		set { this.m_defaultWorkResourceId = value; }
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
		// Reads the field directly; the constructor never assigns it, so this depends on Database
		// being set first.
		get{return this.m_database.Objectives;}
	}
}
