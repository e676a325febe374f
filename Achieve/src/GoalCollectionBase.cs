/*
 * Keeps a record list over the goals table that can be narrowed to one project and that creates
 * ProjectRecord objects for its rows. FilterOnProjectId swaps the project-id criteria set, stores
 * the id as DefaultProjectId and refreshes. AdjustNewRecord then stamps that id onto each new
 * record when DataRecord.IsValidId accepts it, so records added while filtered belong to the
 * filtered project.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Record list of goals that can be narrowed by project id; the filter also sets the default for
/// new records.
/// </summary>
public class GoalCollectionBase : DataViewRecordList
{
	public GoalCollectionBase(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		// The table binds this list to the starting criteria before Initialize runs.
		database.Goals.InitializeCollection(this, selectCriteria);
		Initialize();
	}

	#region Filtering

	public virtual void FilterOnProjectId(Object id)
	{
        // Removing the set by name first makes each call replace the project filter rather than
        // add to it. A null id simply clears it.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));

		if (id != null)
		{
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);

            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, id);

            AddSelectCriteria(selectCriteria);
		}

		// This is kept even when null, so clearing the filter also drops the default for new
		// records.
		DefaultProjectId = id;

		Refresh();
	}

	#endregion

	#region Base Override
	/// <summary>
	/// Retrieve a set of records
	/// </summary>
	public ArrayList GetProjectRecords (RecordSelectCriteria selectCriteria)
	{
		ArrayList tables = Database.Goals.SelectBase(selectCriteria);

		// The list holds only the selected rows that FindMatchingRecord maps to a record already
		// in this list. Unmatched rows are skipped, and an empty selection gives an empty list.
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
		return new ProjectRecord (rowView, this);
	}


	protected override Type GetRecordComponentType()
	{
		return typeof (ProjectRecord);
	}

	protected override void AdjustNewRecord (DataRecord rec)
	{
		// The cast throws unless the record is a DreamGoal.
		DreamGoal irec = (DreamGoal)rec;

		// IsValidId guards the Guid cast. A null or rejected default leaves ProjectId unchanged.
		if (DataRecord.IsValidId(DefaultProjectId))
		{
			irec.ProjectId = (Guid)DefaultProjectId;
		}

		base.AdjustNewRecord (rec);
	}

	#endregion

	#region Properties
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
			return database.Goals;
		}
	}
	#endregion
}
