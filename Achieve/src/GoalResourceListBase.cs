using System; 
using System.Data; 
using System.Data.OleDb; 
using System.Collections; 
using Exception = System.Exception; 
using Enum = System.Enum; 
using Dalriza.Record; 

/// <summary>
/// A collection of goal resource records, which can have a separate filter, sort specification, and
/// cache from the underlying database.
/// </summary>
public class GoalResourceListBase : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultGoalId;

	/// <summary>
	/// Creates a collection for holding goal resource records.
	/// </summary>
	public GoalResourceListBase(ProjectDataSet database, RecordSelectCriteria filter)
	{
		database.GoalResources.InitializeCollection(this, filter);
		// The query filter is applied before Initialize runs, so the first load already uses it.
		Initialize();
	}

	public virtual void FilterOnGoalId(object requiredGoalId)
	{
		// Any earlier goal filter is removed first, so repeated calls replace it rather than
		// stacking filters.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));
		// A null goal removes the filter, so every goal resource is listed.
		if ( requiredGoalId != null )
		{
			RecordSelectCriteria newFilter = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
			newFilter.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, requiredGoalId);
			AddSelectCriteria(newFilter);
		}
		// New records created afterwards get this goal; a null goal leaves their GoalId unset.
		DefaultGoalId = requiredGoalId;
		// Reloads the view so the change takes effect at once.
		Refresh();
	}

	/// <summary>
	/// Gets all of the records in the underlying database that match the specified criteria
	/// and parallel those in this collection.
	/// </summary>
	/// <returns>All of the records in the underlying database that match the criteria and parallel those
	///	in this collection.</returns>
	public System.Collections.ArrayList GetMatchingRecords(Dalriza.Record.RecordSelectCriteria criteria)
	{
		System.Collections.ArrayList tableAnswer = Database.GoalResources.SelectBase(criteria);
		System.Collections.ArrayList result = new System.Collections.ArrayList(tableAnswer.Count);
		foreach ( DataRecord tableRecord in tableAnswer )
		{
			// Only records that already appear in this view are returned; table matches outside it
			// are skipped.
			DataRecord matchingRecord = FindMatchingRecord(tableRecord.DataRow);
			if ( matchingRecord != null)
			{
				result.Add(matchingRecord);
			}
		}
		return result;
	}

	protected override  DataRecord CreateRecord(System.Data.DataRowView dataRowView)
{
		return new GoalResourceCopy(dataRowView, this);
	}

	protected override  System.Type GetRecordComponentType()
	{
		return typeof(GoalResourceCopy);
	}

	protected override  void AdjustNewRecord(DataRecord newRecord)
	{
		GoalResourceRecord castRecord = (GoalResourceRecord)newRecord;

		// New records get the default goal only when one is set; otherwise their GoalId is left as
		// is.
		if (DataRecord.IsValidId(DefaultGoalId))
		{
			castRecord.GoalId = (System.Guid)DefaultGoalId;
		}

		base.AdjustNewRecord(newRecord);
	}

	/// <summary>
	/// Gets or sets the goal assigned to new records of this collection.
	/// </summary>
	public virtual object DefaultGoalId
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
	/// <summary>
	/// Gets or sets the Database associated with this collection.
	/// </summary>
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

	/// <summary>
	/// Gets the DatabaseTable associated with this collection's Database.
	/// </summary>
	public override IRecordTable DatabaseTable
	{
		get
		{
			// Uses the database field directly, so it throws when no database has been assigned.
			return database.GoalResources;
		}
	}
}
