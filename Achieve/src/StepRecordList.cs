/*
 * Keeps a record list over the steps table with three separate filters: goal, parent step and
 * project. Each filter lives in its own named criteria set, and each one also stores a default id.
 * AdjustNewRecord copies every default that DataRecord.IsValidId accepts onto a new GoalStep. A
 * step added while filtered therefore takes on the filtered goal, parent step and project. The
 * list creates StepRecord objects for its rows and reports that it has a name-level expansion
 * column and supports parent-child links. StepRecord is a GoalStep with constructors for a
 * dataset, a copy, a row view and a bare row.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class StepRecordList : DataViewRecordList
{
	public StepRecordList(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		// The table binds this list to the starting criteria before Initialize runs.
		database.Steps.InitializeCollection(this, selectCriteria);
		Initialize();
	}

	#region Filtering

	public virtual void FilterOnGoalId(Object id)
	{
        // Each filter removes only its own named set, so the goal, parent-step and project filters
        // combine. Changing one leaves the others in place, and a null id clears just that one.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

		if (id != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);

            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, id);

			AddSelectCriteria(selectCriteria);
		}

		// This is stored even when null, so the default for new steps follows the filter.
		DefaultGoalId = id;

		Refresh();
	}


	public virtual void FilterOnParentStepId(Object id)
	{
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"));

		if (id != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), true);

            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), RecordFilterOperator.Equal, id);

			AddSelectCriteria(selectCriteria);
		}

		// A null id clears the parent-step default along with the filter.
		DefaultParentStepId = id;

		Refresh();
	}


	public virtual void FilterOnProjectId(Object id)
	{
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));

		if (id != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);

            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, id);

			AddSelectCriteria(selectCriteria);
		}

		// As with the other filters, a null id clears the project default.
		DefaultProjectId = id;

		Refresh();
	}

	#endregion


	#region Base Override
	public override string GetNameLevelExpansionColumn()
	{
        // The returned name is the column that HasNameLevelExpansionColumn refers to.
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}


	/// <summary>
	/// Retrieve a set of records
	/// </summary>
	public ArrayList GetStepRecords (RecordSelectCriteria selectCriteria)
	{
		ArrayList tables = Database.Steps.SelectBase(selectCriteria);

		// Only selected rows that map through FindMatchingRecord to a record already in this list
		// are returned. Others are dropped, so the result may be empty.
		ArrayList records = new ArrayList(tables.Count);
		DataRecord rec;
		foreach(DataRecord dData in tables)
		{
			rec = FindMatchingRecord(dData.DataRow);
			if (rec != null)
			{
				records.Add(rec);
			}
		}
		return records;
	}

	/// <summary>
	/// Creates the record.
	/// </summary>
	/// <param name="rowView">The row view.</param>
	/// <returns></returns>
	protected override DataRecord CreateRecord (DataRowView rowView)
	{
		return new StepRecord (rowView, this);
	}


	protected override Type GetRecordComponentType()
	{
		return typeof (StepRecord);
	}

	protected override void AdjustNewRecord (DataRecord rec)
	{
		// The cast throws unless the record is a GoalStep.
		GoalStep irec = (GoalStep)rec;

		// Each default is checked on its own. A null or rejected one leaves that field as the
		// record had it, while the others are still applied.
		if (DataRecord.IsValidId(DefaultGoalId))
		{
			irec.GoalId = (Guid)DefaultGoalId;
		}

		if (DataRecord.IsValidId(DefaultParentStepId))
		{
			irec.ParentStepId = (Guid)DefaultParentStepId;
		}

		if (DataRecord.IsValidId(DefaultProjectId))
		{
			irec.ProjectId = (Guid)DefaultProjectId;
		}


		// The base adjustment runs after the three ids are set.
		base.AdjustNewRecord (rec);
	}

	#endregion

	#region Properties

	/// <summary>
	/// Gets a value indicating whether this instance has name level expansion column.
	/// </summary>
	/// <value>
	///     <c>true</c> if this instance has name level expansion column; otherwise, <c>false</c>.
	/// </value>
	public override bool HasNameLevelExpansionColumn
	{
		get
		{
			return true;
		}
	}


	/// <summary>
	/// Gets a value indicating whether ... supports parent child relationships.
	/// </summary>
	/// <value>
	///     <c>true</c> if ... supports parent child relationships; otherwise, <c>false</c>.
	/// </value>
	public override bool SupportsParentChildRelationships
	{
		get
		{
			// This is always true, and it goes with the parent-step filter and the ParentStepId
			// default above.
			return true;
		}
	}

	#region Default Goal Id

	private object defaultGoalId = null;

	public virtual Object DefaultGoalId
	{
		get
		{
			return defaultGoalId;
		}

		set
		{
			defaultGoalId = value;
		}
	}

	#endregion

	#region Default Parent Step Id

	private object defaultParentStepId = null;

	public virtual Object DefaultParentStepId
	{
		get
		{
			return defaultParentStepId;
		}

		set
		{
			defaultParentStepId = value;
		}
	}

	#endregion

	#region Default Project Id

	private object defaultProjectId = null;

	public virtual Object DefaultProjectId
	{
		get
		{
			return defaultProjectId;
		}

		set
		{
			defaultProjectId = value;
		}
	}
	#endregion

	#region Database
	private ProjectDataSet database = null;
	
	public virtual ProjectDataSet Database
	{
		get
		{
			return database;
		}
		
		set
		{
			database = value;
		}
	}
	#endregion


	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.Steps;
		}
	}
	#endregion
}

public class StepRecord : GoalStep
{
	public StepRecord (ProjectDataSet db) : base (db)
    {
		InitializeRecord();
	}

	#region Construction

	public StepRecord (StepRecord record) : base (record)
	{
		InitializeRecord();
	}


	public StepRecord (DataRowView view, DataViewRecordList list) : base (view, list)
	{
		InitializeRecord();
	}


	/// <summary>
	/// Unlike the other three constructors, this one does not call InitializeRecord.
	/// </summary>
	public StepRecord (DataRow row) : base (row)
	{
	}

	#endregion

	/// <summary>
	/// The method body is empty, so the calls to it in the other constructors have no effect.
	/// </summary>
	private void InitializeRecord()
	{
	}

	/// <summary>
	/// This nested class adds nothing to GoalStepTag beyond a public parameterless constructor.
	/// </summary>
	public class StepRecordDefinition : GoalStepTag
	{
		public StepRecordDefinition()
		{
		}
	}
}
