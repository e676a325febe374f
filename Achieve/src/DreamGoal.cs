/*
 * Wraps one goal row of the project data set in a typed record, mapping each numbered column slot
 * to a property and each related child table to a lazily created collection. Constructors attach
 * the record to the data set's goal table and ensure it always has a valid GoalId. Deep copy and
 * deep search both walk the same eleven child tables, selecting rows whose goal key equals this
 * record's RecordId. The nested collection classes use that same filter to list children, and
 * re-point a child's GoalId when it is added or removed. A cached Project lookup follows ProjectId
 * and is refreshed whenever that id changes.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;
using Dalriza.Achieve.DGP;

/// <summary>
///		Represents a goal record.
/// </summary>
public partial class DreamGoal
	: ScheduleRecordBase
{
	/// <summary>
	/// Last project found by LoadProject; reused only while ProjectId still equals projectCacheKey.
	/// </summary>
	private ProjectEntity projectCache;
	/// <summary>
	/// ProjectId value (boxed) that projectCache was looked up with; compared with Equals on each
	/// LoadProject call.
	/// </summary>
	private object projectCacheKey;
	/// <summary>
	/// This and the following collection fields stay null until their property is first read, then
	/// hold one collection instance for the life of the record.
	/// </summary>
	private ObstacleCollection obstacles;
	private GoalResourceCollection goalResources;
	private GoalTeamCollection goalTeam;
	private GoalEnvironmentChangeCollection goalEnvironmentChanges;
	private StepCollection steps;
	private ActionCollection actions;
	private EmpoweringBeliefCollection empoweringBeliefs;
	private LimitingBeliefCollection limitingBeliefs;
	private RewardCollection rewards;
	private BenefitCollection benefits;
	private ProgressEntryCollection progressEntries;

	/// <summary>
	/// Creates a new goal attached to the given data set, whose goal table fills in this record
	/// before the id check runs.
	/// </summary>
	public DreamGoal( ProjectDataSet database )
	{
		// InitializeRecord runs first so that any GoalId it supplies is kept; the check below only
		// replaces an id that IsValidId rejects.
		database.Goals.InitializeRecord( this );
		// A new Guid is generated only when the initialized record has no valid id, so every
		// constructed goal carries an id.
		if( !DataRecord.IsValidId( GoalId ) )
			GoalId = Guid.NewGuid();
	}

	/// <summary>
	/// Copy constructor: copies the original's column values through its data set's goal table and
	/// fails if the original has no data set.
	/// </summary>
	public DreamGoal( DreamGoal original )
	{
		// The data set comes from the original, not from this record, because this record has no
		// storage yet.
		ProjectDataSet database = original.Database;
		if( database != null )
		{
			// After CopyRecord, GoalId holds whatever the copy produced; a fresh Guid is only
			// assigned if that value is not a valid id.
			database.Goals.CopyRecord( original , this );
			if( !DataRecord.IsValidId( GoalId ) )
				GoalId = Guid.NewGuid();
		}
		else
		{
			// Reached when the original record reports a null Database, so nothing can be copied.
			throw new ArgumentException( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") );
		}
	}

	/// <summary>
	/// Builds the record over an existing DataRowView through the base constructor, then guarantees
	/// a valid GoalId as the other constructors do.
	/// </summary>
	public DreamGoal( DataRowView newView , DataViewRecordList newDatabase ) : base( newView , newDatabase )
	{
		if( !DataRecord.IsValidId( GoalId ) )
			GoalId = Guid.NewGuid();
	}

	/// <summary>
	/// Builds the record over a bare DataRow; an invalid or missing GoalId in that row is replaced
	/// with a new Guid, which writes into the row.
	/// </summary>
	public DreamGoal( DataRow newRow ) : base( newRow )
	{
		if( !DataRecord.IsValidId( GoalId ) )
			GoalId = Guid.NewGuid();
	}

	/// <summary>
	///	Provide a shallow copy of this object without referencing the underlying database objects
	/// </summary>
	public override DataRecord CopyShallow()
	{
		// Returns a new ProjectRecord built from this one; CopyDeep starts from this result and
		// then copies the child rows onto it.
		return new ProjectRecord( (ProjectRecord) this );
	}

	/// <summary>
	///	Provide a deep copy of this object without referencing the underlying database objects
	/// </summary>
	public override DataRecord CopyDeep(Hashtable copies)
	{
		// A null table is replaced so every CopyRelatedRecord call made for this copy shares one
		// table object.
		if ( copies == null )
			copies = new Hashtable();
		// The shallow copy is made first because the private CopyDeep needs its GoalId to re-point
		// the copied children.
		DataRecord copy = CopyShallow();
		CopyDeep( ( ProjectRecord ) copy, copies );
		return copy;
	}

	/// <summary>
	/// Fills missing search arguments from this record before handing the search to the base class.
	/// </summary>
	public override void PerformSearch(SearchContext criteria, ArrayList arguments, string displayName, string recordTypeDisplayName, string message, object topSearchRecord, object searchRecord, object searchInfo)
	{
		// Only a null display name is replaced, with RecordDisplayName, which is empty for goals;
		// a caller-supplied name is kept.
		if (displayName == null)
		{
			displayName = RecordDisplayName;
		}
		// Unlike displayName, the record type display name is always overwritten, whatever the
		// caller passed.
		recordTypeDisplayName = RecordTypeDisplayName;
		// When no current record is given, the search treats this goal as the record being
		// searched.
		if (searchRecord == null)
		{
			searchRecord = this;
		}
		// Likewise, this goal becomes the top record when the caller did not name one, so a search
		// started here is rooted here.
		if (topSearchRecord == null)
		{
			topSearchRecord = this;
		}
		base.PerformSearch(criteria, arguments, displayName, recordTypeDisplayName, message, topSearchRecord, searchRecord, searchInfo);
	}

	/// <summary>
	/// Looks the goal up by id in the data set's goal table; whatever FindById returns, including
	/// no match, is passed straight back.
	/// </summary>
	public static ProjectRecord LoadById( ProjectDataSet database , Guid id )
	{
		return database.Goals.FindById(id);
	}

	/// <summary>
	/// Returns the goal table's SelectBase result for the given criteria as an untyped ArrayList.
	/// </summary>
	public static ArrayList LoadByCriteria( ProjectDataSet database , RecordSelectCriteria selectCriteria )
	{
		return database.Goals.SelectBase( selectCriteria );
	}

	/// <summary>
	/// Resolves property metadata through the goal table of the current data set; requires Database
	/// to be non-null.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string name)
	{
		ProjectDataSet database = Database;
		return database.Goals.GetPropertyInfo(name);
	}

	/// <summary>
	/// Batch form of GetProperty, also delegated to the goal table and also requiring a data set.
	/// </summary>
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] names)
	{
		return Database.Goals.GetPropertyInfos(names);
	}

	/// <summary>
	/// Reads the column named by the decoded string from the row, mapping DBNull to null; any other
	/// stored value is returned unchanged.
	/// </summary>
	public static object ReadNullableValue (DataRow record)
	{
		object retVal = record[StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ")];
		// DBNull is checked with the is operator, so a missing value comes back as a C# null
		// rather than the DBNull singleton.
		if (retVal is DBNull)
			return null;
		return retVal;
	}

	/// <summary>
	/// Same as ReadNullableValue but reads the requested DataRowVersion, for example the original
	/// value of an edited row.
	/// </summary>
	public static object ReadNullableVersionedValue (DataRow record, DataRowVersion recordVersion)
	{
		object retVal = record[StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), recordVersion];
		if (retVal is DBNull)
			return null;
		return retVal;
	}

	/// <summary>
	/// Returns a fresh list of two decoded field names on each call; the first is the same key used
	/// by every child filter in this file.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] { StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ") });
	}

	/// <summary>
	///		Copy the contents of this object into newRecord
	/// </summary>
	private void CopyDeep(ProjectRecord newRecord , Hashtable copies)
	{
		// Child rows can only be found through the data set, so with no Database nothing is copied
		// and newRecord keeps only the shallow values.
		ProjectDataSet database = Database;
		if( database != null )
		{
			{
				// Every block below follows the same pattern: select the child rows whose key
				// equals this goal's RecordId, copy each, and point the copy at newRecord.GoalId.
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				foreach ( ObstacleRollup rec in database.Obstacles.SelectBase( selectCriteria ) )
				{
					// CopyRelatedRecord receives the shared copies table; a null result means no
					// new copy was produced, so that row is skipped.
					ObstacleRollup copy = ( ObstacleRollup ) CopyRelatedRecord( rec , StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies );
					// Without re-pointing, the copy would still reference this goal rather than
					// the new one.
					if ( copy != null )
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				// A new criteria object is built for this table rather than reusing the previous
				// one, so only one filter is added to it.
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				foreach (GoalResourceCopy rec in database.GoalResources.SelectBase(selectCriteria))
				{
					GoalResourceCopy copy = (GoalResourceCopy) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// The team rows are read from the Objectives table, the same table
				// GoalTeamCollection.GetTable returns.
				foreach (GoalTeamRole rec in database.Objectives.SelectBase(selectCriteria))
				{
					GoalTeamRole copy = (GoalTeamRole) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// Environment-change rows are selected from GoalEnvironmentChanges and handled as
				// StrategyRecord, matching GoalEnvironmentChangeCollection.
				foreach (StrategyRecord rec in database.GoalEnvironmentChanges.SelectBase(selectCriteria))
				{
					StrategyRecord copy = (StrategyRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				foreach (StepRecord rec in database.Steps.SelectBase(selectCriteria))
				{
					StepRecord copy = (StepRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// The GoalActions table backs the Actions collection; its rows are handled as
				// GoalActionRecord.
				foreach (GoalActionRecord rec in database.GoalActions.SelectBase(selectCriteria))
				{
					GoalActionRecord copy = (GoalActionRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// Rows from the Beliefs table, used by EmpoweringBeliefCollection, are handled as
				// GoalRecordView.
				foreach (GoalRecordView rec in database.Beliefs.SelectBase(selectCriteria))
				{
					GoalRecordView copy = (GoalRecordView) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				foreach (GoalListRecord rec in database.LimitingBeliefs.SelectBase(selectCriteria))
				{
					GoalListRecord copy = (GoalListRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// Rows from the Rewards table are handled as MetricTrackingGroup, the type
				// RewardCollection also casts to.
				foreach (MetricTrackingGroup rec in database.Rewards.SelectBase(selectCriteria))
				{
					MetricTrackingGroup copy = (MetricTrackingGroup) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				foreach (ActivityRecord rec in database.Benefits.SelectBase(selectCriteria))
				{
					ActivityRecord copy = (ActivityRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
				selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, RecordId);
				// ProgressEntries is the eleventh and last child table copied, in the same order
				// DeepSearchHelper searches them.
				foreach (ScoredRecord rec in database.ProgressEntries.SelectBase(selectCriteria))
				{
					ScoredRecord copy = (ScoredRecord) CopyRelatedRecord(rec, StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ") , copies);
					if (copy != null)
					{
						copy.GoalId = newRecord.GoalId;
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Searches each child table for rows belonging to this goal, passing this record as the parent
	/// of those searches.
	/// </summary>
	protected override void DeepSearchHelper( SearchContext criteria, string message, object topSearchRecord, object searchInfo)
	{
		ProjectDataSet database = Database;
		// With no data set there are no child tables to reach, so the deep search ends here.
		if( database != null )
		{
			// Each table is searched only while criteria.ContinueSearch is still true, so a search
			// that stops in an earlier table skips all later ones; the order of these blocks sets
			// priority.
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Obstacles ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				// This goal is passed as the search record and the caller's topSearchRecord is
				// forwarded unchanged, so results stay rooted at the original top record.
				database.Obstacles.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.GoalResources ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.GoalResources.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Objectives ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				// Team rows are searched through the Objectives table, consistent with
				// GoalTeamCollection.
				database.Objectives.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.GoalEnvironmentChanges ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.GoalEnvironmentChanges.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Steps ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.Steps.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.GoalActions ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.GoalActions.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Beliefs ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				// Empowering beliefs live in the Beliefs table; limiting beliefs are searched
				// separately just below.
				database.Beliefs.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.LimitingBeliefs ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.LimitingBeliefs.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Rewards ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.Rewards.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.Benefits ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				database.Benefits.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
			if( criteria.ContinueSearch && database.IsNotTopSearchableTable(database.ProgressEntries ) )
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
				selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , RecordId );
				// Last table searched; tables that IsNotTopSearchableTable rejects are skipped at
				// every step, not only here.
				database.ProgressEntries.Search(selectCriteria,criteria,message,this,topSearchRecord,searchInfo);
			}
				
		}
	}

	/// <summary>
	/// Binds this record to the goal table of the ProjectDataSet stored in the DataSet's extended
	/// properties.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		// A record not yet in a DataSet keeps no database table; the method simply returns.
		if ( dataSet != null )
		{
			// The ProjectDataSet is found under a decoded key in ExtendedProperties; if nothing is
			// stored there the cast yields null and no table is set.
			ProjectDataSet database = ( ProjectDataSet ) dataSet.ExtendedProperties[ StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ") ];
			if ( database != null )
				SetDatabaseTable(database.Goals);
		}
	}


	#region Properties
    /// <summary>
    ///     The unique id of this record
    ///     @type Guid
    /// </summary>
    [Label("RecordId")]
	public override object RecordId
	{
		// RecordId is another view of GoalId, so the generic record code and the typed code read
		// the same column slot 0.
		get
		{
			return this.GoalId ;
		}
		set
		{
			// The value is unboxed to Guid, so anything that is not a boxed Guid throws
			// InvalidCastException.
			this.GoalId = ( Guid ) value;
		}
	}

    /// <summary>
    ///     The unique id of this record
    ///     @type Guid
    /// </summary>
	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual Guid GoalId
	{
		get
		{
			// Slot 0 holds the goal key; ScheduleRecordBase.ToGuid converts whatever is stored
			// there.
			return ScheduleRecordBase.ToGuid( this[0] );
		}
		set
		{
			// Ids that IsValidId rejects are stored as DBNull instead of the value, so an invalid
			// id never reaches the column.
			if ( DataRecord.IsValidId( value ) )
			{
				this[0] = value;
			}
			else
			{
				this[0] = System.DBNull.Value;
			}
		}
	}
				

    /// <summary>
    ///     
    ///     @type Guid
    /// </summary>
    [FieldName("UserId")]
	[Column("UserId")]
	public virtual Guid UserId
	{
		// Slot 1; the setters of this and the next three Guid properties store Guid.Empty as
		// DBNull.
		get
		{
			return ScheduleRecordBase.ToGuid( this[1] );
		}
		set
		{
			// Guid.Empty is treated as "no user", so clearing the link writes DBNull rather than
			// an all-zero Guid.
			Guid empty = Guid.Empty;
			if ( empty.Equals( value ) )
			{
				this[1] = DBNull.Value;
			}
			else
			{
				this[1] = value;
			}
		}
	}

    /// <summary>
    ///     
    ///     @type Guid
    /// </summary>
	[FieldName("ResultAreaId")]
	[Column("ResultAreaId")]
	public virtual Guid ResultAreaId
	{
		get
		{
			// Slot 2, read through ToGuid like the other Guid columns.
			return ScheduleRecordBase.ToGuid( this[2] );
		}
		set
		{
			Guid empty = Guid.Empty;
			if ( empty.Equals( value ) )
			{
				this[2] = DBNull.Value;
			}
			else
			{
				this[2] = value;
			}
		}
	}

    /// <summary>
    ///     
    ///     @type Guid
    /// </summary>
    [FieldName("DreamId")]
	[Column("DreamId")]
	public virtual Guid DreamId
	{
		get
		{
			// Slot 3; an empty Guid assigned here clears the column to DBNull.
			return ScheduleRecordBase.ToGuid( this[3] );
		}
		set
		{
			Guid empty = Guid.Empty;
			if ( empty.Equals( value ) )
			{
				this[3] = DBNull.Value;
			}
			else
			{
				this[3] = value;
			}
		}
	}

    /// <summary>
    ///     
    ///     @type Guid
    /// </summary>
    [FieldName("ParentGoalId")]
	[Column("ParentGoalId")]
	public virtual Guid ParentGoalId
	{
		get
		{
			// Slot 4 links this goal to another goal; Guid.Empty clears the link.
			return ScheduleRecordBase.ToGuid( this[4] );
		}
		set
		{
			Guid empty = Guid.Empty;
			if ( empty.Equals( value ) )
			{
				this[4] = DBNull.Value;
			}
			else
			{
				this[4] = value;
			}
		}
	}

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{
		get
		{
			// Slot 5 reads as true when no value is stored, so an unset goal shows as expanded.
			return ScheduleRecordBase.ValueOrDefault( this[5] , true );
		}
		set
		{
			this[5] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Title")]
	[Column("Title")]
	public virtual string Title
	{
		get
		{
			// Text columns such as this one (slot 6) read as string.Empty when unset; the setter
			// stores the given value as is.
			return ScheduleRecordBase.ValueOrDefault( this[6] , string.Empty);
		}
		set
		{
			this[6] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Definition")]
	[Column("Definition")]
	[SearchableField("Definition", SearchableFieldType.String)]
	public virtual string Definition
	{
		get
		{
			// Slot 7; like Title it reads empty when unset, and it is also declared searchable as
			// a string.
			return ScheduleRecordBase.ValueOrDefault( this[7] , string.Empty);
		}
		set
		{
			this[7] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type int
    /// </summary>
    [Column("Priority")]
	[FieldName("Priority")]
	public virtual int Priority
	{
		get
		{
			// Slot 8 is read raw so DBNull can be told apart from a stored number.
			Object tempValue = this[8];
			// Unset reads as 100000 and stored values above that are capped: stored 250000 reads
			// 100000, stored 5 reads 5; values below the cap pass through unchanged.
			if ( tempValue is DBNull )
				return 100000;
			else
				return Math.Min( ( int ) tempValue , 100000 );
		}
		set
		{
			// The setter stores the value without the cap, so the column can hold more than the
			// getter will report.
			this[8] = value;
		}
	}
	
	/// <summary>
    ///     
    /// </summary>
    /// <returns> The value of Priority as a string </returns>
    [FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			// Text goes through the capped Priority getter, so an unset or oversized priority is
			// rendered from 100000.
			return ScheduleRecordBase.PriorityToText( this.Priority );
		}
		set
		{
			// Parsed text is written through the Priority setter, so it lands uncapped in slot 8.
			this.Priority = ScheduleRecordBase.PriorityFromText( value );
		}
	}

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("HasDefinitionDate")]
	public virtual bool HasDefinitionDate
	{
		get
		{
			// True only when slot 9 holds a value; DefinitionDate's setter clears that slot when
			// HasDate rejects a date.
			return this[9] is System.DBNull == false;
		}
	}

    /// <summary>
    ///     @type DateTime
    /// </summary>
    [Column("DefinitionDate")]
	[FieldName("DefinitionDate")]
	[SearchableField("DefinitionDate", SearchableFieldType.Temporal)]
	public virtual DateTime DefinitionDate
	{
		get
		{
			// Slot 9 converted by ScheduleRecordBase.ToDateTime; check HasDefinitionDate to tell
			// an unset date from a stored one.
			return ScheduleRecordBase.ToDateTime( this[9] );
		}
		set
		{
			// Dates that ScheduleRecordBase.HasDate rejects are written as DBNull, which
			// HasDefinitionDate then reports as false; the same rule holds for the other date
			// columns.
			this[9] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}		

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("HasDeadline")]
	public virtual bool HasDeadline
	{
		get
		{
			// Reports whether slot 10 holds a deadline rather than DBNull.
			return this[10] is System.DBNull == false;
		}
	}

    /// <summary>
    ///     @type DateTime
    /// </summary>
	[FieldName("Deadline")]
	[Column("Deadline")]
	[SearchableField("Deadline", SearchableFieldType.Temporal)]
	public virtual DateTime Deadline
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[10] );
		}
		set
		{
			// Same rule as DefinitionDate: a value HasDate rejects clears slot 10.
			this[10] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}		

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("HasTargetStartDate")]
	public virtual bool HasTargetStartDate
	{
		get
		{
			// Presence test for the target start date in slot 11.
			return this[11] is System.DBNull == false;
		}
	}

    /// <summary>
    ///     @type DateTime
    /// </summary>
    [FieldName("TargetStartDate")]
	[Column("TargetStartDate")]
	[SearchableField("TargetStartDate", SearchableFieldType.Temporal)]
	public virtual DateTime TargetStartDate
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[11] );
		}
		set
		{
			// Writes slot 11, or DBNull when HasDate rejects the value.
			this[11] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}		

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("HasActualStartDate")]
	public virtual bool HasActualStartDate
	{
		get
		{
			// Presence test for the actual start date in slot 12.
			return this[12] is System.DBNull == false;
		}
	}

    /// <summary>
    ///     @type DateTime
    /// </summary>
    [Column("ActualStartDate")]
	[FieldName("ActualStartDate")]
	[SearchableField("ActualStartDate", SearchableFieldType.Temporal)]
	public virtual DateTime ActualStartDate
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[12] );
		}
		set
		{
			// Writes slot 12, or DBNull when HasDate rejects the value.
			this[12] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}		

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Purpose")]
	[Column("Purpose")]
	public virtual string Purpose
	{
		get
		{
			// Slot 13, empty string when unset.
			return ScheduleRecordBase.ValueOrDefault( this[13] , string.Empty);
		}
		set
		{
			this[13] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Baseline")]
	[Column("Baseline")]
	[SearchableField("Baseline", SearchableFieldType.String)]
	public virtual string Baseline
	{
		get
		{
			// Slot 14; also marked searchable as a string.
			return ScheduleRecordBase.ValueOrDefault( this[14] , string.Empty);
		}
		set
		{
			this[14] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Strategy")]
	[Column("Strategy")]
	public virtual string Strategy
	{
		get
		{
			// Slot 15, empty string when unset.
			return ScheduleRecordBase.ValueOrDefault( this[15] , string.Empty);
		}
		set
		{
			this[15] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
	[FieldName("LimitingFactor")]
	[Column("LimitingFactor")]
	[SearchableField("LimitingFactor", SearchableFieldType.String)]
	public virtual string LimitingFactor
	{
		get
		{
			// Slot 16; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[16] , string.Empty);
		}
		set
		{
			this[16] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [SearchableField("Commitment", SearchableFieldType.String)]
	[FieldName("Commitment")]
	[Column("Commitment")]
	public virtual string Commitment
	{
		get
		{
			// Slot 17; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[17] , string.Empty);
		}
		set
		{
			this[17] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [FieldName("HasDateCompleted")]
	public virtual bool HasDateCompleted
	{
		get
		{
			// Presence test for the completion date in slot 18; independent of the IsCompleted
			// flag in slot 22.
			return this[18] is System.DBNull == false;
		}
	}

    /// <summary>
    ///     @type DateTime
    /// </summary>
	[SearchableField("DateCompleted", SearchableFieldType.Temporal)]
	[Column("DateCompleted")]
	[FieldName("DateCompleted")]
	public virtual DateTime DateCompleted
	{
		get
		{
			return ScheduleRecordBase.ToDateTime( this[18] );
		}
		set
		{
			// Writes slot 18, or DBNull when HasDate rejects the value.
			this[18] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}		

    /// <summary>
    ///     
    ///     @type DreamGoalStatus
    /// </summary>
	[FieldName("Status")]
	public virtual DreamGoalStatus Status
	{
		get
		{
			// An empty column reads as DreamGoalStatus.New.
			return (DreamGoalStatus) ScheduleRecordBase.ValueOrDefault( this[19] , (int) DreamGoalStatus.New );
		}
		set
		{
			// Stored as the enum's int value in slot 19, so the column holds numbers, not names.
			this[19] = (int) value;
		}
	}

    /// <summary>
    ///     
    ///     @type int
    /// </summary>
    [Column("Status")]
	public virtual int StatusAsint
	{
		// This int view carries the Column attribute for Status; both properties read and write
		// slot 19 through the Status getter and setter.
		get
		{
			return (int) Status;
		}
		set
		{
			// Any int is cast to the enum without a range check, so a number outside the defined
			// values is stored as given.
			Status = (DreamGoalStatus) value;
		}
	}
	
	/// <summary>
	/// Maps a status to its name through EnumDescription; StatusText uses this on every read.
	/// </summary>
	public static string ConvertStatusToText(DreamGoalStatus value)
	{
		return EnumDescription.GetName( value );
	}

	/// <summary>
	/// Reverse of ConvertStatusToText; its result is cast to DreamGoalStatus, and what it does with
	/// unknown text is up to EnumDescription.
	/// </summary>
	public static DreamGoalStatus ParseStatus(string value)
	{
		return (DreamGoalStatus) EnumDescription.GetValue( typeof( DreamGoalStatus ) , value );
	}

	/// <summary>
    ///     
    /// </summary>
    /// <returns> The value of Status as a string </returns>
    [Label("StatusText")]
	[FieldName("StatusText")]
	public virtual string StatusText
	{
		get
		{
			// Reads Status first, so an empty column is shown as the text for DreamGoalStatus.New.
			return ConvertStatusToText( this.Status );
		}
		set
		{
			this.Status = ParseStatus( value );
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("PostponementReason")]
	[Column("PostponementReason")]
	[SearchableField("PostponementReason", SearchableFieldType.String)]
	public virtual string PostponementReason
	{
		get
		{
			// Slot 20; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[20] , string.Empty);
		}
		set
		{
			this[20] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [Column("CancellationReason")]
	[FieldName("CancellationReason")]
	[SearchableField("CancellationReason", SearchableFieldType.String)]
	public virtual string CancellationReason
	{
		get
		{
			// Slot 21; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[21] , string.Empty);
		}
		set
		{
			this[21] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [Column("IsCompleted")]
	[FieldName("IsCompleted")]
	public virtual bool IsCompleted
	{
		get
		{
			// Slot 22 reads false when unset.
			return ScheduleRecordBase.ValueOrDefault( this[22] , false );
		}
		set
		{
			this[22] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type Guid
    /// </summary>
    [Column("ProjectId")]
	[FieldName("ProjectId")]
	public virtual Guid ProjectId
	{
		get
		{
			// Slot 23 is the key LoadProject uses to find the related project.
			return ScheduleRecordBase.ToGuid( this[23] );
		}
		set
		{
			// As with GoalId, ids that IsValidId rejects are stored as DBNull; changing this value
			// makes the next Project read look the project up again.
			if ( DataRecord.IsValidId( value ) )
			{
				this[23] = value;
			}
			else
			{
				this[23] = System.DBNull.Value;
			}
		}
	}
				

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [FieldName("Vision")]
	[Column("Vision")]
	public virtual string Vision
	{
		get
		{
			// Slot 24, empty string when unset.
			return ScheduleRecordBase.ValueOrDefault( this[24] , string.Empty);
		}
		set
		{
			this[24] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [Column("KindOfPerson")]
	[SearchableField("KindOfPerson", SearchableFieldType.String)]
	[FieldName("KindOfPerson")]
	public virtual string KindOfPerson
	{
		get
		{
			// Slot 25; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[25] , string.Empty);
		}
		set
		{
			this[25] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [Column("ChangesRequired")]
	[SearchableField("ChangesRequired", SearchableFieldType.String)]
	[FieldName("ChangesRequired")]
	public virtual string ChangesRequired
	{
		get
		{
			// Slot 26; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[26] , string.Empty);
		}
		set
		{
			this[26] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type GoalReviewSchedule
    /// </summary>
	[FieldName("ProgressReviewSchedule")]
	public virtual GoalReviewSchedule ProgressReviewSchedule
	{
		get
		{
			// Slot 27 holds the enum as an int; an unset column reads as GoalReviewSchedule.Daily.
			return (GoalReviewSchedule) ScheduleRecordBase.ValueOrDefault( this[27] , (int) GoalReviewSchedule.Daily );
		}
		set
		{
			this[27] = (int) value;
		}
	}

    /// <summary>
    ///     
    ///     @type int
    /// </summary>
    [Column("ProgressReviewSchedule")]
	public virtual int ProgressReviewScheduleAsint
	{
		// Column-mapped int view of slot 27, going through ProgressReviewSchedule like StatusAsint
		// does for Status.
		get
		{
			return (int) ProgressReviewSchedule;
		}
		set
		{
			ProgressReviewSchedule = (GoalReviewSchedule) value;
		}
	}
	
	/// <summary>
	/// Enum-to-name conversion for the review schedule, mirroring ConvertStatusToText.
	/// </summary>
	public static string ConvertReviewScheduleToText(GoalReviewSchedule value)
	{
		return EnumDescription.GetName( value );
	}

	/// <summary>
	/// Name-to-enum conversion for the review schedule, mirroring ParseStatus.
	/// </summary>
	public static GoalReviewSchedule ParseReviewSchedule(string value)
	{
		return (GoalReviewSchedule) EnumDescription.GetValue( typeof( GoalReviewSchedule ) , value );
	}

	/// <summary>
    ///     
    /// </summary>
    /// <returns> The value of ProgressReviewSchedule as a string </returns>
    [FieldName("ProgressReviewScheduleText")]
	[Label("ProgressReviewScheduleText")]
	public virtual string ProgressReviewScheduleText
	{
		get
		{
			// An unset schedule is displayed as the name for Daily, because the getter supplies
			// that default.
			return ConvertReviewScheduleToText( this.ProgressReviewSchedule );
		}
		set
		{
			this.ProgressReviewSchedule = ParseReviewSchedule( value );
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [Column("Question")]
	[SearchableField("Question", SearchableFieldType.String)]
	[FieldName("Question")]
	public virtual string Question
	{
		get
		{
			// Slot 28; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[28] , string.Empty);
		}
		set
		{
			this[28] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [SearchableField("Values", SearchableFieldType.String)]
	[Column("Values")]
	[FieldName("Values")]
	public virtual string Values
	{
		get
		{
			// Slot 29; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[29] , string.Empty);
		}
		set
		{
			this[29] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type string
    /// </summary>
    [SearchableField("Affirmation", SearchableFieldType.String)]
	[Column("Affirmation")]
	[FieldName("Affirmation")]
	public virtual string Affirmation
	{
		get
		{
			// Slot 30; searchable string column.
			return ScheduleRecordBase.ValueOrDefault( this[30] , string.Empty);
		}
		set
		{
			this[30] = value;
		}
	}

    /// <summary>
    ///     
    ///     @type bool
    /// </summary>
    [Column("Scorecard")]
	[FieldName("Scorecard")]
	public virtual bool Scorecard
	{
		get
		{
			// Slot 31, the last column slot used, reads false when unset.
			return ScheduleRecordBase.ValueOrDefault( this[31] , false );
		}
		set
		{
			this[31] = value;
		}
	}

	/// <summary>
	///     Resolves the joined record in the Project Table
	///     @type ProjectEntity
	/// </summary>
	protected ProjectEntity LoadProject()
	{
		// ProjectId is a Guid, so after boxing fkValue is never null and the null check below
		// always passes.
		object fkValue = ProjectId;
		// The cache is only consulted when a project was found before; after a failed lookup
		// projectCache stays null and every call queries again.
		if ( projectCache != null )
		{
			// Equals on the boxed Guids compares values, so the same ProjectId reused yields the
			// cached project without a lookup.
			if( fkValue != null && fkValue.Equals( projectCacheKey ) )
				return projectCache;
			// ProjectId changed since the last lookup: the stale project is dropped before
			// searching again.
			projectCache = null;
			projectCacheKey = fkValue;
		}
		ProjectDataSet database = Database;
		// With no data set the method returns null when the cache was just cleared, or when
		// nothing was ever cached.
		if (database != null)
		{
			// FindById receives the boxed Guid; its result, found or not, becomes the new cache
			// for this key.
			projectCache = database.Projects.FindById( fkValue );
			projectCacheKey = fkValue;
		}
		return projectCache;
	}

	/// <summary>
	/// Read-only; every read goes through LoadProject, so it follows the current ProjectId.
	/// </summary>
	public virtual ProjectEntity Project
	{
		get
		{
			return LoadProject();
		}
	}

	/// <summary>
	// Get the One-to-Many association between Goal and Obstacle exposed via the Obstacles relation.
	/// </summary>
	public virtual ObstacleCollection Obstacles
	{
		// Created on first read and then reused; the collection keeps the Database this goal had
		// at that moment.
		get
		{
			if ( obstacles == null )
				obstacles = CreateObstaclesCollection();
			return obstacles;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-Obstacle association.
	/// </summary>
	protected virtual ObstacleCollection CreateObstaclesCollection()
	{
		// Virtual so a derived record can supply its own collection type; it is called at most
		// once per record by the Obstacles getter.
		return new ObstacleCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalResource exposed via the GoalResources relation.
	/// </summary>
	public virtual GoalResourceCollection GoalResources
	{
		// Lazily created and reused like Obstacles.
		get
		{
			if ( goalResources == null )
				goalResources = CreateGoalResourcesCollection();
			return goalResources;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalResource association.
	/// </summary>
	protected virtual GoalResourceCollection CreateGoalResourcesCollection()
	{
		// Factory for the GoalResources property, called only while its field is null.
		return new GoalResourceCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalTeamMember exposed via the GoalTeam relation.
	/// </summary>
	public virtual GoalTeamCollection GoalTeam
	{
		// Lazily created; the collection reads its rows from the Objectives table.
		get
		{
			if ( goalTeam == null )
				goalTeam = CreateGoalTeamCollection();
			return goalTeam;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalTeamMember association.
	/// </summary>
	protected virtual GoalTeamCollection CreateGoalTeamCollection()
	{
		// Factory for the GoalTeam property, called only while its field is null.
		return new GoalTeamCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalEnvironmentChange exposed via the GoalEnvironmentChanges relation.
	/// </summary>
	public virtual GoalEnvironmentChangeCollection GoalEnvironmentChanges
	{
		// Lazily created and reused; backed by the GoalEnvironmentChanges table.
		get
		{
			if ( goalEnvironmentChanges == null )
				goalEnvironmentChanges = CreateGoalEnvironmentChangesCollection();
			return goalEnvironmentChanges;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalEnvironmentChange association.
	/// </summary>
	protected virtual GoalEnvironmentChangeCollection CreateGoalEnvironmentChangesCollection()
	{
		// Factory for the GoalEnvironmentChanges property.
		return new GoalEnvironmentChangeCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalStep exposed via the Steps relation.
	/// </summary>
	public virtual StepCollection Steps
	{
		// Lazily created and reused; backed by the Steps table.
		get
		{
			if ( steps == null )
				steps = CreateStepsCollection();
			return steps;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalStep association.
	/// </summary>
	protected virtual StepCollection CreateStepsCollection()
	{
		// Factory for the Steps property.
		return new StepCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalAction exposed via the Actions relation.
	/// </summary>
	public virtual ActionCollection Actions
	{
		// Lazily created and reused; backed by the GoalActions table.
		get
		{
			if ( actions == null )
				actions = CreateActionsCollection();
			return actions;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalAction association.
	/// </summary>
	protected virtual ActionCollection CreateActionsCollection()
	{
		// Factory for the Actions property.
		return new ActionCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and EmpoweringBelief exposed via the EmpoweringBeliefs relation.
	/// </summary>
	public virtual EmpoweringBeliefCollection EmpoweringBeliefs
	{
		// Lazily created and reused; backed by the Beliefs table.
		get
		{
			if ( empoweringBeliefs == null )
				empoweringBeliefs = CreateEmpoweringBeliefsCollection();
			return empoweringBeliefs;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-EmpoweringBelief association.
	/// </summary>
	protected virtual EmpoweringBeliefCollection CreateEmpoweringBeliefsCollection()
	{
		// Factory for the EmpoweringBeliefs property.
		return new EmpoweringBeliefCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and LimitingBelief exposed via the LimitingBeliefs relation.
	/// </summary>
	public virtual LimitingBeliefCollection LimitingBeliefs
	{
		// Lazily created and reused; backed by the LimitingBeliefs table.
		get
		{
			if ( limitingBeliefs == null )
				limitingBeliefs = CreateLimitingBeliefsCollection();
			return limitingBeliefs;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-LimitingBelief association.
	/// </summary>
	protected virtual LimitingBeliefCollection CreateLimitingBeliefsCollection()
	{
		// Factory for the LimitingBeliefs property.
		return new LimitingBeliefCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalReward exposed via the Rewards relation.
	/// </summary>
	public virtual RewardCollection Rewards
	{
		// Lazily created and reused; backed by the Rewards table.
		get
		{
			if ( rewards == null )
				rewards = CreateRewardsCollection();
			return rewards;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalReward association.
	/// </summary>
	protected virtual RewardCollection CreateRewardsCollection()
	{
		// Factory for the Rewards property.
		return new RewardCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and GoalBenefit exposed via the Benefits relation.
	/// </summary>
	public virtual BenefitCollection Benefits
	{
		// Lazily created and reused; backed by the Benefits table.
		get
		{
			if ( benefits == null )
				benefits = CreateBenefitsCollection();
			return benefits;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-GoalBenefit association.
	/// </summary>
	protected virtual BenefitCollection CreateBenefitsCollection()
	{
		// Factory for the Benefits property.
		return new BenefitCollection( this );
	}

	/// <summary>
	// Get the One-to-Many association between Goal and ProgressEntry exposed via the ProgressEntries relation.
	/// </summary>
	public virtual ProgressEntryCollection ProgressEntries
	{
		// Lazily created and reused; backed by the ProgressEntries table.
		get
		{
			if ( progressEntries == null )
				progressEntries = CreateProgressEntriesCollection();
			return progressEntries;
		}
	}

	/// <summary>
	/// 	Create a new collection object to store the Goal-ProgressEntry association.
	/// </summary>
	protected virtual ProgressEntryCollection CreateProgressEntriesCollection()
	{
		// Factory for the ProgressEntries property.
		return new ProgressEntryCollection( this );
	}

	/// <summary>
	///		Identifies this record type
	/// </summary>
	public override int RecordType
	{
		get
		{
			// This number must stay equal to the one GetRecordType returns.
			return 33;
		}
	}

	/// <summary>
	///		Identifies this record type
	/// </summary>
	public static int GetRecordType()
	{
		// Static form of RecordType, so the number can be read without a goal instance.
		return 33;
	}

	/// <summary>
	///		Get the collection that this record type is attached to.
	/// </summary>
	public virtual GoalCollection Collection
	{
		get
		{
			// The parent collection is cast to GoalCollection, so a parent of another type throws
			// InvalidCastException on read.
			return (GoalCollection)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// Typed view of DatabaseBase; null when the record is not attached, which several methods here
	/// check before using it.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}

	public override string RecordTypeDisplayName
	{
		// Decoded label for this record type; PerformSearch always passes it on as
		// recordTypeDisplayName.
		get { return StringDecoder.Decode("ᒰᓘᓊᓕ" ); }
	}

	public override string RecordDisplayName
	{
		// Always empty, so PerformSearch's default display name for a goal is an empty string.
		get { return Convert.ToString(string.Empty); }
	}
	#endregion //Properties
	

	public class DreamGoalMarker
	{
	}

    /// <summary>
    ///     Collection[Goal.Obstacles]: An ordered collection class for
    ///     objects of type Obstacle
    /// </summary>
	public partial class ObstacleCollection
		: RecordCollection
	{
		/// <summary>
		/// Captured from the owning goal when the collection is built and never refreshed
		/// afterwards.
		/// </summary>
		private ProjectDataSet Database;
		/// <summary>
		/// Owning goal; its RecordId and GoalId are read at each call, not copied at construction.
		/// </summary>
		private DreamGoal parent;

		/// <summary>
		/// Takes the goal's current Database; a goal with no data set yields a collection whose
		/// GetTable returns null... by dereferencing a null Database.
		/// </summary>
		public ObstacleCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		/// <summary>
		/// Selects obstacle rows whose goal key equals the owner's RecordId, the same filter
		/// CopyDeep and DeepSearchHelper use.
		/// </summary>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		/// <summary>
		/// Table the base collection reads rows from; requires the captured Database to be
		/// non-null.
		/// </summary>
		public override IRecordTable GetTable()
		{
			return Database.Obstacles;
		}
		
		/// <summary>
		/// Adding a record points its GoalId at the owner, then drops cached contents so the next
		/// read reflects the change.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			ObstacleRollup item = (ObstacleRollup) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Removing writes Guid.Empty into the child's GoalId and clears the cache; the record
		/// itself is not deleted here.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			ObstacleRollup item = (ObstacleRollup)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.GoalResources]: An ordered collection class for
    ///     objects of type GoalResource
    /// </summary>
	public partial class GoalResourceCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Same shape as ObstacleCollection, but over the GoalResources table with GoalResourceCopy
		/// rows.
		/// </summary>
		public GoalResourceCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		/// <summary>
		/// Filter on the owner's RecordId, re-evaluated each time criteria are requested.
		/// </summary>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.GoalResources;
		}
		
		/// <summary>
		/// Points the added GoalResourceCopy at this goal and invalidates the cached list.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalResourceCopy item = (GoalResourceCopy) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Detaches by writing Guid.Empty, then invalidates the cached list.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			GoalResourceCopy item = (GoalResourceCopy)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.GoalTeam]: An ordered collection class for objects
    ///     of type GoalTeamMember
    /// </summary>
	public partial class GoalTeamCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Team collection; note that its table is Objectives and its rows are GoalTeamRole
		/// records.
		/// </summary>
		public GoalTeamCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		/// <summary>
		/// Objectives is the table shared with CopyDeep and DeepSearchHelper for team rows.
		/// </summary>
		public override IRecordTable GetTable()
		{
			return Database.Objectives;
		}
		
		/// <summary>
		/// Assigns the owner's GoalId to the GoalTeamRole and refreshes the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalTeamRole item = (GoalTeamRole) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Clears the GoalTeamRole's link with Guid.Empty and refreshes the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			GoalTeamRole item = (GoalTeamRole)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.GoalEnvironmentChanges]: An ordered collection
    ///     class for objects of type GoalEnvironmentChange
    /// </summary>
	public partial class GoalEnvironmentChangeCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the GoalEnvironmentChanges table, whose rows are cast to StrategyRecord.
		/// </summary>
		public GoalEnvironmentChangeCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.GoalEnvironmentChanges;
		}
		
		/// <summary>
		/// Links an added StrategyRecord to the owner by GoalId, then invalidates the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			StrategyRecord item = (StrategyRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a StrategyRecord by writing Guid.Empty, then invalidates the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			StrategyRecord item = (StrategyRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.Steps]: An ordered collection class for objects
    ///     of type GoalStep
    /// </summary>
	public partial class StepCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the Steps table with StepRecord rows.
		/// </summary>
		public StepCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.Steps;
		}
		
		/// <summary>
		/// Links an added StepRecord to the owner; the cache is cleared after the key is written.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			StepRecord item = (StepRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a StepRecord with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			StepRecord item = (StepRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.Actions]: An ordered collection class for objects
    ///     of type GoalAction
    /// </summary>
	public partial class ActionCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the GoalActions table with GoalActionRecord rows.
		/// </summary>
		public ActionCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.GoalActions;
		}
		
		/// <summary>
		/// Links an added GoalActionRecord to the owner and clears the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalActionRecord item = (GoalActionRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a GoalActionRecord with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			GoalActionRecord item = (GoalActionRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.EmpoweringBeliefs]: An ordered collection class
    ///     for objects of type EmpoweringBelief
    /// </summary>
	public partial class EmpoweringBeliefCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the Beliefs table, whose rows are cast to GoalRecordView.
		/// </summary>
		public EmpoweringBeliefCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.Beliefs;
		}
		
		/// <summary>
		/// Links an added GoalRecordView to the owner and clears the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalRecordView item = (GoalRecordView) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a GoalRecordView with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			GoalRecordView item = (GoalRecordView)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.LimitingBeliefs]: An ordered collection class for
    ///     objects of type LimitingBelief
    /// </summary>
	public partial class LimitingBeliefCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the LimitingBeliefs table with GoalListRecord rows.
		/// </summary>
		public LimitingBeliefCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.LimitingBeliefs;
		}
		
		/// <summary>
		/// Links an added GoalListRecord to the owner and clears the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalListRecord item = (GoalListRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a GoalListRecord with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			GoalListRecord item = (GoalListRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}


    /// <summary>
    ///     Collection[Goal.Rewards]: An ordered collection class for objects
    ///     of type GoalReward
    /// </summary>
	public partial class RewardCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the Rewards table, whose rows are cast to MetricTrackingGroup.
		/// </summary>
		public RewardCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.Rewards;
		}
		
		/// <summary>
		/// Links an added MetricTrackingGroup to the owner and clears the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			MetricTrackingGroup item = (MetricTrackingGroup) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a MetricTrackingGroup with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			MetricTrackingGroup item = (MetricTrackingGroup)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.Benefits]: An ordered collection class for objects
    ///     of type GoalBenefit
    /// </summary>
	public partial class BenefitCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the Benefits table, whose rows are cast to ActivityRecord.
		/// </summary>
		public BenefitCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.Benefits;
		}
		
		/// <summary>
		/// Links an added ActivityRecord to the owner and clears the cache.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			ActivityRecord item = (ActivityRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks an ActivityRecord with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			ActivityRecord item = (ActivityRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}

    /// <summary>
    ///     Collection[Goal.ProgressEntries]: An ordered collection class for
    ///     objects of type ProgressEntry
    /// </summary>
	public partial class ProgressEntryCollection
		: RecordCollection
	{
		private ProjectDataSet Database;
		private DreamGoal parent;

		/// <summary>
		/// Collection over the ProgressEntries table, whose rows are cast to ScoredRecord.
		/// </summary>
		public ProgressEntryCollection( DreamGoal owningObject )
		{
			Database = owningObject.Database;
			parent = owningObject;
		}
		
		/// <summary>
		/// Same owner-key filter as every other child collection in this file.
		/// </summary>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria( true );
			selectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal , parent.RecordId );
			return selectCriteria;
		}

		public override IRecordTable GetTable()
		{
			return Database.ProgressEntries;
		}
		
		/// <summary>
		/// Links an added ScoredRecord to the owner; any record of another type fails the cast with
		/// InvalidCastException.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			ScoredRecord item = (ScoredRecord) record;
			item.GoalId = parent.GoalId;
			InvalidateCache();
		}

		/// <summary>
		/// Unlinks a ScoredRecord with Guid.Empty and clears the cache.
		/// </summary>
		protected override void BreakAssociation(DataRecord record)
		{
			ScoredRecord item = (ScoredRecord)record;
			item.GoalId = Guid.Empty;
			InvalidateCache();
		}
	}
}
