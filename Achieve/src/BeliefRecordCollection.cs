using System;
using System.Collections;
using System.Data;
using Dalriza.Record;


#region BeliefRecordCollection class definition

/// <summary>
/// List class for beliefs
/// </summary>
public partial class BeliefRecordCollection : DataViewRecordList
{
	private object m_eventGoalId;
	private object m_eventParentBeliefId;
	private ProjectDataSet m_database;
	#region BeliefRecordCollection class initialization

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="database">Database access object for database this list represents</param>
	/// <param name="criteria">Selection criterion for rows to be selected from database</param>
	public BeliefRecordCollection(ProjectDataSet database, RecordSelectCriteria criteria)
	{
		database.Beliefs.InitializeCollection(this, criteria);
		Initialize();
	}

	/// <summary>
	/// Sets up selection criteria to show beliefs for a goal
	/// </summary>
	/// <param name="goalId">Goal id to filter on</param>
	public virtual void FilterOnGoalId(object goalId)
	{
		//Remove old selection criteria
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

		//Now set the new
		if(goalId != null)
		{
			// The same criterion name is used for removal above, which is what lets a later call
			// find and replace this filter.
			RecordSelectCriteria filter = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);

			filter.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, goalId);
			AddSelectCriteria(filter);
		}

		//Save the goalid selected in case we need to make more beliefs
		DefaultGoalId = goalId;

		//Now refresh
		Refresh();
	}

	/// <summary>
	/// Sets up selection criteria to show beliefs for a parent belief
	/// </summary>
	/// <param name="parentBeliefId">parent belief to filter on</param>
	public virtual void FilterOnParentBeliefId(object parentBeliefId)
	{
		//Remove old selection criteria
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"));

		//Now set the new
		if(parentBeliefId != null)
		{
			RecordSelectCriteria filter = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), true);

			filter.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.Equal, parentBeliefId);
			AddSelectCriteria(filter);
		}

		//Save the parent belief selected in case we need to create more beliefs
		DefaultParentBeliefId = parentBeliefId;

		//Now refresh
		Refresh();
	}


	/// <summary>
	/// Sets up the column for the name level expansion
	/// </summary>
	/// <returns>Name of column to expand</returns>
	public override string GetNameLevelExpansionColumn()
	{
		return(StringDecoder.Decode("ᒽᓒᓝᓕᓎ"));
	}

	/// <summary>
	/// Finds the list records matching the criteria
	/// </summary>
	/// <param name="criteria">Rows in database to find</param>
	/// <returns>ArrayList of records matching select criteria</returns>
	public ArrayList LoadMatchingRecords(RecordSelectCriteria criteria)
	{
		ArrayList arrRecords = Database.Beliefs.SelectBase(criteria);

		ArrayList arrClientRecords = new ArrayList(arrRecords.Count);
		DataRecord item;

		// Every element returned by FindRecords is cast to DataRecord by the foreach, so an
		// element of another type throws InvalidCastException.
		foreach(DataRecord clientRecord in arrRecords)
		{
			//Search
			item = FindMatchingRecord(clientRecord.DataRow);
			if(item != null)
			{
				//Add to the array list
				arrClientRecords.Add(item);
			}
		}

		return(arrClientRecords);

	}

	/// <summary>
	/// Record constructor function to make a single record object for this list class
	/// </summary>
	/// <param name="row">Database row</param>
	/// <returns>Record object</returns>
	protected override DataRecord CreateRecord(DataRowView row)
	{
		return(new GoalRecordView(row, this));
	}

	/// <summary>
	/// Type of class for list
	/// </summary>
	/// <returns></returns>
	protected override Type GetRecordComponentType()
	{
		return(typeof(GoalRecordView));
	}

	/// <summary>
	/// Set up default values of a new record
	/// </summary>
	/// <param name="record">Record being adjusted</param>
	protected override void AdjustNewRecord(DataRecord record)
	{
		Belief beliefRecord = (Belief)(object)record;

		//Should the record have the goal id
		if(DataRecord.IsValidId(DefaultGoalId) == true)
		{
			// The default ids are held as object and unboxed to Guid here, so they must hold a
			// boxed Guid; any other non-null type throws InvalidCastException.
			beliefRecord.GoalId = (Guid)DefaultGoalId;
		}

		//Should the record have the parent belief id
		if(DataRecord.IsValidId(DefaultParentBeliefId) == true)
		{
			beliefRecord.ParentBeliefId = (Guid)DefaultParentBeliefId;
		}

		// Runs after the ids are set so the base adjustment sees them.
		base.AdjustNewRecord(record);
	}
	#endregion

	/// <summary>
	/// Whether the list supports interior expansion
	/// </summary>
	public override bool HasNameLevelExpansionColumn
	{
		get
		{
			//Top level expansion
			return(true);
		}
	}

	/// <summary>
	/// Whether the list supports nesting of records within records
	/// </summary>
	public override bool SupportsParentChildRelationships
	{
		get
		{
			return(true);
		}
	}

	/// <summary>
	/// Default goal
	/// </summary>
	public virtual object DefaultGoalId
	{
		get
		{ return(m_eventGoalId); }
		set
		{ m_eventGoalId = value; }
	}

	/// <summary>
	/// Default parent
	/// </summary>
	public virtual object DefaultParentBeliefId
	{
		get
		{ return(m_eventParentBeliefId); }
		set
		{ m_eventParentBeliefId = value; }
	}

	/// <summary>
	/// Database for this list
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return(m_database);
		}
		set
		{
			m_database = value;
		}
	}

	/// <summary>
	/// Database table for this list
	/// </summary>
	public override IRecordTable DatabaseTable
	{
		get
		{
			return(m_database.Beliefs);
		}
	}
}
#endregion

#region StrategyRecord class definition

/// <summary>
/// Strategy object definition for business layer
/// </summary>
public class StrategyRecord : GoalRecord
{
	#region StrategyRecord class initialization

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="database">Database the record belongs to</param>
	public StrategyRecord(ProjectDataSet database) : base(database)
	{
		Initialize();
	}

	/// <summary>
	/// Copy constructor
	/// </summary>
	/// <param name="copyMe">Record being copied from</param>
	public StrategyRecord(StrategyRecord copyMe) : base(copyMe)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="row">Database row this object represents</param>
	/// <param name="entityList">List this object is part of</param>
	public StrategyRecord(DataRowView row, DataViewRecordList entityList) : base(row, entityList)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="record">Database row this object represents</param>
	public StrategyRecord(DataRow record) : base(record)
	{
	}

	private void Initialize()
	{
	}

	/// <summary>
	/// Empty nested type deriving from GoalRecord.Placeholder; it adds no members.
	/// </summary>
	public class DefaultStrategyView : GoalRecord.Placeholder
	{
		public DefaultStrategyView()
		{
		}
	}
	#endregion
}

#endregion
