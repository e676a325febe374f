using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Achieve.DGP;
using Dalriza.Record;

/// <summary>
/// A database bound goal action.
/// </summary>
public class GoalAction : ScheduleRecordBase
{
    private ProjectRecord m_goal;
    private object m_goal_id;
    private GoalActionRecord m_parent_action;
    private object m_parent_action_id;
    private ChildActionCollection ChildActionsCache;
    private TrackingRecordCollection TrackingRecordsCache;

    /// <summary>
    /// Creates a new goal action record and registers it with the given
    /// database.
    /// </summary>
    /// <param name="a_database"></param>
    public GoalAction(ProjectDataSet a_database)
    {
        // Register this instance so that we know what its data row is.
        a_database.GoalActions.InitializeRecord(this);
        // Registering binds this object to its data row, so ActionId can only be read after it.
        // Rows that arrive with no valid id get a new Guid.
        if (!DataRecord.IsValidId(ActionId))
        {
            // Assign a new Id
            ActionId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// A copy constructor. Creates a new goal action record and registers
    /// it with the database of the given action.
    /// </summary>
    /// <param name="a_action"></param>
    public GoalAction(GoalAction a_action)
    {
        ProjectDataSet database = a_action.Database;
        if (database != null)
        {
            // Register this instance so that we know what its data row is.
            database.GoalActions.CopyRecord(a_action, this);
            if (!DataRecord.IsValidId(ActionId))
            {
                // Assign a new Id
                ActionId = Guid.NewGuid();
            }
        }
        else
        {
            // The action argument didn't specify a valid database.
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }

    public GoalAction(DataRowView a_view,
        DataViewRecordList a_db_table) :
        base(a_view, a_db_table)
    {
        if (!DataRecord.IsValidId(ActionId))
        {
            // Assign a new Id
            ActionId = Guid.NewGuid();
        }
    }

    public GoalAction(DataRow a_row) :
        base(a_row)
    {
        if (!DataRecord.IsValidId(ActionId))
        {
            // Assign a new Id
            ActionId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Gives a copy of the object.
    /// </summary>
    /// <returns></returns>
    public override DataRecord CopyShallow()
    {
        // Goes through GoalActionRecord's copy constructor, so the result is registered with the same
        // database. This cast throws if this is not a GoalActionRecord.
        return new GoalActionRecord((GoalActionRecord)this);
    }

    /// <summary>
    /// Deep copies this record together with its child actions and
    /// tracking records.
    /// </summary>
    /// <param name="recordMap">Keeps track of what records have been copied.
    /// Used to prevent infinite copy loops </param>
    /// <returns> deep copy of the current object</returns>
    public override DataRecord CopyDeep(Hashtable recordMap)
    {
        // Check for a null record map.  This is passed in
        // for recursive calls to handle the infinite loop problem
        if (recordMap == null)
            recordMap = new Hashtable();
        // Get a shallow copy of this record.
        DataRecord clone = CopyShallow();

        // For each child data set.
        CopyDeepHelper((GoalActionRecord)clone, recordMap);
        return clone;
    }

    /// <summary>
    /// Performs a search of this record for the given key.
    /// </summary>
    public override void PerformSearch(SearchContext search, ArrayList foundItems,
        string recordName, string recordDescription, string valueName,
        object matcher, object tableOfInterest,
        object a_calling_object)
    {
        // Setting the record name to the desired description
        // if it is not already defined.
        if (recordName == null)
            recordName = RecordDisplayName;

        // Set the record description
        recordDescription = RecordTypeDisplayName;

        // Setting the default parameters
        if (tableOfInterest == null)
            tableOfInterest = this;

        // Without a matcher or a table of interest, this record stands in for both.
        if (matcher == null)
            matcher = this;
        // Call the PerformSearch method of the superclass.
        base.PerformSearch(search, foundItems, recordName,
            recordDescription, valueName, matcher, tableOfInterest,
            a_calling_object);
    }

    /// <summary> Stores the parent's current state in a new object.
    /// </summary>
    public override object SaveParentState()
    {
        // Captures the current parent id and goal id, so RestoreParentState can reapply them.
        return new GoalActionState(ParentActionId, this);
    }

    /// <summary>
    /// Sets a previously saved state back as the current state. See 
    /// SaveParentState.
    /// </summary>
    /// <param name="a_stored_parent_state"></param>
    public override void RestoreParentState(object a_stored_parent_state)
    {
        GoalActionState action_record =
            a_stored_parent_state as GoalActionState;
        // Any state object that is not a GoalActionState is handed to the base class.
        if (action_record != null)
        {
            action_record.RestoreState(this);
        }
        else
        {
            base.RestoreParentState(a_stored_parent_state);
        }
    }

    /// <summary>
    /// Extracts the specified record from the database.
    /// </summary>
    /// <param name="a_database"></param>
    /// <param name="a_record_id"></param>
    /// <returns></returns>
    public static GoalActionRecord LoadById(ProjectDataSet a_database,
        Guid a_record_id)
    {
        return a_database.GoalActions.FindById(a_record_id);
    }

    /// <summary>
    /// Extracts the specified records from the database.
    /// </summary>
    /// <param name="a_database"></param>
    /// <param name="a_criteria"></param>
    /// <returns></returns>
    public static ArrayList LoadByCriteria(ProjectDataSet a_database,
        RecordSelectCriteria a_criteria)
    {
        return a_database.GoalActions.SelectBase(a_criteria);
    }

    /// <summary>
    /// Extracts the specified property from the record's type.
    /// </summary>
    /// <param name="a_property"></param>
    /// <returns></returns>
    public override PropertyInfo GetProperty(string a_property)
    {
        ProjectDataSet database = Database;
        // This throws if the record is not attached to a database.
        return database.GoalActions.GetPropertyInfo(a_property);
    }

    /// <summary>
    /// Extracts the specified properties from the record's type.
    /// </summary>
    /// <param name="a_fi_order"></param>
    /// <returns></returns>
    public override PropertyInfo[] GetProperties(params string[] a_fi_order)
    {
        return Database.GoalActions.GetPropertyInfos(a_fi_order);
    }

    /// <summary>
    /// Extracts the unique identifier for the specified row.
    /// If the RecordId is null, then NULL is returned. Otherwise a Guid
    /// (struct) is returned.
    /// </summary>
    /// <param name="a_row"></param>
    /// <returns></returns>
    public static object ReadNullableValue(DataRow a_row)
    {
        object record_id = a_row[StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ")];
        // A database null in the id column is turned into a C# null. Any other value is returned
        // as it is stored.
        if (record_id is System.DBNull)
        {
            return null;
        }
        return record_id;
    }

    public static object ReadNullableVersionedValue(DataRow a_row,
        DataRowVersion a_version)
    {
        object record_id = a_row[StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"), a_version];
        if (record_id is System.DBNull)
        {
            return null;
        }
        return record_id;
    }

    /// <summary>
    /// Checks to see if the parent id has been established.
    /// </summary>
    /// <returns></returns>
    public override bool HasPotentialParentInCollection()
    {
        return DataRecord.IsValidId(ParentActionId);
    }

    /// <summary>
    /// Gets the names of the id fields of this record.
    /// </summary>
    /// <returns></returns>
    protected override ArrayList GetIDFieldNames()
    {
        return new ArrayList(new string[]
        {
            StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"),
            StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"),
            StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ")
        });
    }

    /// <summary>
    /// Conduct a deep copy of a record's descendant records.
    /// </summary>
    /// <param name="a_clone"></param>
    /// <param name="a_record_map"></param>
    private void CopyDeepHelper(GoalActionRecord a_clone, Hashtable a_record_map)
    {
        ProjectDataSet database = Database;
        if (database != null)
        {
            RecordSelectCriteria child_action_row_criteria =
                new RecordSelectCriteria(true);
            child_action_row_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"),
                RecordFilterOperator.EqualTo, this.RecordId);
            // Each child is deep-copied through the shared record map, so any record already
            // copied is not copied twice. A null result means nothing new was made, and then no
            // link is set.
            foreach (GoalActionRecord child_record in
                database.GoalActions.SelectBase(
                child_action_row_criteria))
            {
                GoalActionRecord clone_child_record =
                    (GoalActionRecord)CopyRelatedRecord(
                    child_record,
                    StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"),
                    a_record_map);
                if (clone_child_record != null)
                {
                    // The copied child is re-pointed at the clone, so the copied tree never refers
                    // back to the source tree.
                    clone_child_record.ParentActionId = (System.Guid)a_clone.RecordId;
                }
            }
            RecordSelectCriteria tracking_row_criteria =
                new RecordSelectCriteria(true);
            tracking_row_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"),
                RecordFilterOperator.EqualTo,
                this.RecordId);
            // Tracking records are filtered on the action-id column and equal RecordId, which is
            // ActionId. Each copy is re-linked to the clone.
            foreach (LinkedActionRecord tracking_record in
                database.GoalActionEntries.SelectBase(
                tracking_row_criteria))
            {
                LinkedActionRecord clone_tracking_record =
                    (LinkedActionRecord)CopyRelatedRecord(
                    tracking_record,
                    StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"),
                    a_record_map);
                if (clone_tracking_record != null)
                {
                    clone_tracking_record.ActionId = (System.Guid)a_clone.RecordId;
                }
            }
        }
    }

    /// <summary>
    /// Helper function used to perform a search for child records.
    /// </summary>
    /// <param name="a_search"></param>
    /// <param name="tableOfInterest"></param>
    /// <param name="key"></param>
    protected override void DeepSearchHelper(SearchContext a_search,
        string recordName, object tableOfInterest, object key)
    {
        ProjectDataSet database = this.Database;
        if (database != null)
        {
            // Each branch checks ContinueSearch again, so a search that stops while child actions
            // are scanned never goes on to tracking records.
            if (a_search.ContinueSearch &&
                database.IsNotTopSearchableTable(
                database.GoalActions))
            {
                RecordSelectCriteria child_action_row_criteria =
                    new RecordSelectCriteria(true);
                child_action_row_criteria.AddRecordIdFilter(
                    StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"),
                    RecordFilterOperator.EqualTo, this.RecordId);
                database.GoalActions.Search(
                    child_action_row_criteria,
                    a_search, recordName, this, tableOfInterest,
                    key);
            }
            if (a_search.ContinueSearch &&
                database.IsNotTopSearchableTable(
                database.GoalActionEntries))
            {
                RecordSelectCriteria tracking_row_criteria =
                    new RecordSelectCriteria(true);
                tracking_row_criteria.AddRecordIdFilter(
                    StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"),
                    RecordFilterOperator.EqualTo,
                    this.RecordId);
                database.GoalActionEntries.Search(
                    tracking_row_criteria,
                    a_search, recordName, this, tableOfInterest,
                    key);
            }
        }
    }

    /// <summary>
    /// Sets this record's expansion state as the specified boolean value.
    /// </summary>
    /// <param name="a_is_expanded"></param>
    public override void SetExpansionState(bool a_is_expanded)
    {
        IsExpanded = a_is_expanded;
    }

    /// <summary>
    /// Extracts this record's expansion state.
    /// </summary>
    /// <returns></returns>
    public override bool GetExpansionState()
    {
        return IsExpanded;
    }

    /// <summary>
    /// Propagates values from the given record to this record.
    /// </summary>
    public override void PropagateValues(DataRecord a_record)
    {
        // First check to see if the element we are being asked to
        // propagate is comparable with this element.
        GoalAction compare_action = a_record as GoalAction;
        if (compare_action == null)
        {
            // Not comparable, so we return.
            return;
        }

        // Since the element is comparable we check to see if the
        // Id's match. If not, we propagate the new value to this
        // record...
        if (!GoalId.Equals(compare_action.GoalId))
        {
            GoalId = compare_action.GoalId;
        }
    }

    /// <summary>
    /// Propagates related values from the given record to this record.
    /// </summary>
    /// <param name="a_record"></param>
    public override void PropagateRelatedProperties(DataRecord a_record)
    {
        // First check to see if the element we are being asked to
        // propagate is comparable with this element.
        GoalAction compare_action = a_record as GoalAction;
        if (compare_action != null)
        {
            // Unlike PropagateValues, this writes GoalId even when it is already equal. Every call
            // therefore walks the children and re-checks the parent.
            GoalId = compare_action.GoalId;
        }
    }

    /// <summary>
    /// Gives the priority of this record as an integer priority.
    /// </summary>
    /// <returns></returns>
    public override int GetPriority()
    {
        return Priority;
    }

    /// <summary>
    /// Gives the completion state of this record as a boolean completion
    /// flag.
    /// </summary>
    /// <returns></returns>
    public override bool GetPriorityCompleted()
    {
        return IsCompleted;
    }

    /// <summary>
    /// Extracts this record's child action records.
    /// </summary>
    /// <returns></returns>
    public override ArrayList GetChildRecords()
    {
        if (DatabaseTable != null)
        {
            RecordSelectCriteria search_criteria =
                new RecordSelectCriteria(true);
            search_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"),
                RecordFilterOperator.EqualTo,
                ActionId);
            // Child actions are rows whose parent-action column equals this ActionId. Without a
            // table, the base implementation is used.
            return DatabaseTable.SelectBase(search_criteria);
        }
        return base.GetChildRecords();
    }

    /// <summary>
    /// Initializes this record's database table access specification.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        DataSet data_set = DataSet;
        if (data_set != null)
        {
            // The project data set is found through an extended property of the ADO.NET DataSet.
            // If it is missing, no table is set.
            ProjectDataSet database = (ProjectDataSet)
                data_set.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null)
            {
                SetDatabaseTable(database.GoalActions);
            }
        }
    }

    /// <summary>
    /// Called when the parent record has changed.
    /// </summary>
    protected override void ParentChanged()
    {
        base.ParentChanged();
        // Propagate the goal id from the parent action
        // (we don't want to be associated with different goals)
        GoalAction parent_action = (GoalAction)ParentRecord;
        if (parent_action != null)
        {
            // A re-parented action takes its parent's goal id. That setter then updates this
            // action's children, so the whole subtree moves to the parent's goal.
            PropagateValues(parent_action);
        }
    }

    /// <summary>
    /// Criteria selecting the records related to this record
    /// (same goal and same parent action).
    /// </summary>
    /// <returns></returns>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        RecordSelectCriteria search_criteria =
            new RecordSelectCriteria(true);
        // Siblings are the actions that share both this action's goal and its parent id.
        // AreRelated in the prioritizer uses the same rule.
        search_criteria.AddRecordIdFilter(
            StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.EqualTo, GoalId);
        search_criteria.AddRecordIdFilter(
            StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.EqualTo,
            ParentActionId);
        return search_criteria;
    }

    /// <summary>
    /// Criteria selecting the records needed to prioritize this record.
    /// </summary>
    /// <returns></returns>
    /// <param name="a_search_for_goals">When true goals are prioritized.</param>
    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool a_search_for_goals)
    {
        RecordSelectCriteria search_criteria =
            new RecordSelectCriteria(true);
        search_criteria.AddRecordIdFilter(
            StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.EqualTo, GoalId);
        // When goals are prioritized, the parent filter is left out, so every action of the goal
        // is selected whatever its parent. Either way a further filter on a flag column is always
        // added.
        if (!a_search_for_goals)
        {
            search_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.EqualTo,
                ParentActionId);
        }
        // Add the filtering criteria to the existing criteria
        search_criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), RecordFilterOperator.EqualTo, false);
        return search_criteria;
    }

    #region Properties

    /// <summary>
    /// Underlying action identifier associated with this goal action.
    /// </summary>
    [Label("RecordId")]
    public override Object RecordId
    {
        get
        {
            return ActionId;
        }
        set
        {
            ActionId = (Guid)value;
        }
    }

    /// <summary>
    /// The parent goal action record.
    /// </summary>
    public virtual GoalActionRecord ParentGoalAction
    {
        get
        {
            DataRecord record = null;
            // An invalid, empty parent id means a top-level action, so null is returned without
            // any lookup.
            if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                {
                    record = Collection.GetParentRecord(this);
                }
                ProjectDataSet database = Database;
                if (record == null && database != null)
                {
                    record = database.GoalActions.FindById(ParentId);
                }
            }
            return (GoalActionRecord)record;
        }
        set
        {
            SetParent(value);
        }
    }

    public override DataRecord ParentRecord
    {
        get
        {
            return ParentGoalAction;
        }
    }

    public override Object ParentId
    {
        get
        {
            return ParentActionId;
        }
    }

    [FieldNameAttribute("ActionId")]
    [ColumnAttribute("ActionId")]
    public virtual Guid ActionId
    {
        get
        {
            object this_value = this[0];
            // Index 0 is the action id. DBNull maps to Guid.Empty, which the constructors treat as
            // invalid and replace with a fresh Guid.
            return this_value is System.DBNull ? Guid.Empty : (Guid)this_value;
        }
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[0] = value;
            }
            else
            {
                this[0] = DBNull.Value;
            }
        }
    }

    [ColumnAttribute("GoalId")]
    [FieldNameAttribute("GoalId")]
    public virtual Guid GoalId
    {
        get
        {
            object this_value = this[1];
            return this_value is System.DBNull ? Guid.Empty : (Guid)this_value;
        }
        set
        {
            // Invalid ids are stored as DBNull rather than as a Guid, and the getter turns DBNull
            // back into Guid.Empty. So Empty round-trips as "no goal".
            if (DataRecord.IsValidId(value))
            {
                this[1] = value;
            }
            else
            {
                this[1] = DBNull.Value;
            }

            // Check for any children
            ArrayList children = GetChildRecords();
            if (children != null)
            {
                // Propagate the parent's goal id to the child.
                foreach (GoalAction child in children)
                {
                    child.GoalId = value;
                }
            }

            // Check for a parent
            GoalAction parent = (GoalAction)ParentRecord;
            // A child must never stay under a parent that belongs to another goal. When the new
            // goal id differs from the parent's, the parent link is dropped. This runs after the
            // children above have already taken the new id.
            if (parent != null && !value.Equals(parent.GoalId))
            {
                // If the new GoalId is different, then we have to orphan 
                // this object so it isn't attached to a parent of 
                // another goal.
                SetParent(null);
            }
        }
    }

    [SearchableField("Title", SearchableFieldType.Text)]
    [ColumnAttribute("Title")]
    [FieldNameAttribute("Title")]
    public virtual String Title
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
        }
        set
        {
            this[2] = value;
        }
    }

    [ColumnAttribute("Description")]
    [SearchableField("Description", SearchableFieldType.Text)]
    [FieldNameAttribute("Description")]
    public virtual String Description
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
        }
        set
        {
            this[3] = value;
        }
    }

    [FieldNameAttribute("Purpose")]
    [ColumnAttribute("Purpose")]
    [SearchableField("Purpose", SearchableFieldType.Text)]
    public virtual String Purpose
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
        }
        set
        {
            this[4] = value;
        }
    }

    [FieldNameAttribute("Priority")]
    [ColumnAttribute("Priority")]
    public virtual Int32 Priority
    {
        get
        {
            Object this_value = this[5];
            if (this_value is System.DBNull)
            {
                return 100000;
            }
            else
            {
                // Stored priorities are capped at 100000. A missing value reads as 100000 too, so
                // unset actions sort together with the lowest-ranked ones. For example, a stored
                // 250000 reads back as 100000.
                return Math.Min((Int32)this_value, 100000);
            }
        }
        set
        {
            this[5] = value;
        }
    }

    [Label("PriorityText")]
    [FieldNameAttribute("PriorityText")]
    public virtual String PriorityText
    {
        get
        {
            return ScheduleRecordBase.PriorityToText(Priority);
        }
        set
        {
            Priority =
                ScheduleRecordBase.PriorityFromText(value);
        }
    }

    [ColumnAttribute("ParentActionId")]
    [FieldNameAttribute("ParentActionId")]
    public virtual Guid ParentActionId
    {
        get
        {
            object this_value = this[6];
            return this_value is System.DBNull ? Guid.Empty : (Guid)this_value;
        }
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[6] = value;
            }
            else
            {
                this[6] = DBNull.Value;
            }
        }
    }

    [FieldNameAttribute("IsExpanded")]
    [ColumnAttribute("IsExpanded")]
    public virtual Boolean IsExpanded
    {
        get
        {
            // Missing expansion state defaults to expanded.
            return ScheduleRecordBase.ValueOrDefault(this[7], true);
        }
        set
        {
            this[7] = value;
        }
    }

    [FieldNameAttribute("Type")]
    public virtual GoalActionType Type
    {
        get
        {
            // A missing type reads as Other, a missing tracking style as Performed and a missing track variable as Number.
            return (GoalActionType)ScheduleRecordBase.ValueOrDefault(
                this[8], (int)GoalActionType.Other);
        }
        set
        {
            this[8] = (Int32)value;
        }
    }

    [ColumnAttribute("Type")]
    public virtual Int32 TypeAsint
    {
        get
        {
            return (Int32)Type;
        }
        set
        {
            Type = (GoalActionType)value;
        }
    }

    public static String FormatGoalActionType(GoalActionType a_action_type)
    {
        return EnumDescription.GetName(a_action_type);
    }
    public static GoalActionType ParseGoalActionType(String a_action_type_string)
    {
        return (GoalActionType)EnumDescription.GetValue(
            typeof(GoalActionType), a_action_type_string);
    }

    [FieldNameAttribute("TypeText")]
    [Label("TypeText")]
    public virtual String TypeText
    {
        get
        {
            return FormatGoalActionType(Type);
        }
        set
        {
            Type = ParseGoalActionType(value);
        }
    }

    [FieldNameAttribute("IsTracked")]
    [ColumnAttribute("IsTracked")]
    public virtual Boolean IsTracked
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[9], false);
        }
        set
        {
            this[9] = value;
        }
    }

    [FieldNameAttribute("TrackStyle")]
    public virtual GoalActionTrackingStyle TrackStyle
    {
        get
        {
            return (GoalActionTrackingStyle)
                ScheduleRecordBase.ValueOrDefault(this[10], (int)GoalActionTrackingStyle.Performed);
        }
        set
        {
            this[10] = (Int32)value;
        }
    }

    [ColumnAttribute("TrackStyle")]
    public virtual Int32 TrackStyleAsint
    {
        get
        {
            return (Int32)TrackStyle;
        }
        set
        {
            TrackStyle = (GoalActionTrackingStyle)value;
        }
    }

    public static String FormatTrackingStyle(
        GoalActionTrackingStyle a_action_style)
    {
        return EnumDescription.GetName(a_action_style);
    }

    public static GoalActionTrackingStyle ParseTrackingStyle(
        String a_action_track_style_string)
    {
        return (GoalActionTrackingStyle)EnumDescription.GetValue(
            typeof(GoalActionTrackingStyle),
            a_action_track_style_string);
    }

    [FieldNameAttribute("TrackStyleText")]
    [Label("TrackStyleText")]
    public virtual String TrackStyleText
    {
        get
        {
            return FormatTrackingStyle(TrackStyle);
        }
        set
        {
            TrackStyle = ParseTrackingStyle(value);
        }
    }

    [FieldNameAttribute("ContributionQuestion")]
    [ColumnAttribute("ContributionQuestion")]
    [SearchableField("ContributionQuestion", SearchableFieldType.Text)]
    public virtual String ContributionQuestion
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[11], string.Empty);
        }
        set
        {
            this[11] = value;
        }
    }

    [ColumnAttribute("HasTarget")]
    [FieldNameAttribute("HasTarget")]
    public virtual Boolean HasTarget
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[12], false);
        }
        set
        {
            this[12] = value;
        }
    }

    [FieldNameAttribute("TrackTarget")]
    [ColumnAttribute("TrackTarget")]
    public virtual Double TrackTarget
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[13], 0d);
        }
        set
        {
            this[13] = value;
        }
    }

    [FieldNameAttribute("TrackVariable")]
    public virtual ActionTrackVariable TrackVariable
    {
        get
        {
            return (ActionTrackVariable)
                ScheduleRecordBase.ValueOrDefault(this[14], (int)ActionTrackVariable.Number);
        }
        set
        {
            this[14] = (Int32)value;
        }
    }

    [ColumnAttribute("TrackVariable")]
    public virtual Int32 TrackVariableAsint
    {
        get
        {
            return (Int32)TrackVariable;
        }
        set
        {
            TrackVariable = (ActionTrackVariable)value;
        }
    }

    public static String FormatTrackVariable(
        ActionTrackVariable a_track_variable)
    {
        return EnumDescription.GetName(a_track_variable);
    }

    public static ActionTrackVariable ParseTrackVariable(
        String a_variable_string)
    {
        return (ActionTrackVariable)EnumDescription.GetValue(
            typeof(ActionTrackVariable),
            a_variable_string);
    }

    [FieldNameAttribute("TrackVariableText")]
    [Label("TrackVariableText")]
    public virtual String TrackVariableText
    {
        get
        {
            return FormatTrackVariable(TrackVariable);
        }
        set
        {
            TrackVariable = ParseTrackVariable(value);
        }
    }

    [ColumnAttribute("TargetReached")]
    [FieldNameAttribute("TargetReached")]
    public virtual Boolean TargetReached
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[15], false);
        }
        set
        {
            this[15] = value;
        }
    }

    [FieldNameAttribute("IsCompleted")]
    [ColumnAttribute("IsCompleted")]
    public virtual Boolean IsCompleted
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[16], false);
        }
        set
        {
            this[16] = value;
        }
    }

    [FieldNameAttribute("HasDateCompleted")]
    public virtual Boolean HasDateCompleted
    {
        get
        {
            // DateCompleted has no setter here. This flag reports whether the row holds a
            // completion date at all.
            return !(this[17] is System.DBNull);
        }
    }

    [SearchableField("DateCompleted", SearchableFieldType.Date)]
    [ColumnAttribute("DateCompleted")]
    [FieldNameAttribute("DateCompleted")]
    public virtual DateTime DateCompleted
    {
        get
        {
            return ScheduleRecordBase.ToDateTime(this[17]);
        }
        set
        {
            this[17] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    #endregion

    #region Objects Related to this Record
    protected ProjectRecord LoadGoal()
    {
        Object goal_id = GoalId;
        // The cache is checked only while a goal is held. A cached goal is reused only when its id
        // equals the current GoalId. On any other id the cache is cleared and the goal is fetched
        // again from the goal table.
        if (Object.ReferenceEquals(m_goal, null) == false)
        {
            // On a cache miss, we fall through to Get's below.
            if (goal_id != null && goal_id.Equals(m_goal_id))
            {
                return m_goal;
            }
            else
            {
                m_goal = null;
                // The id is recorded now so that, if Database is null below, the cleared cache
                // does not stay paired with the id of a goal that was dropped.
                m_goal_id = goal_id;
            }
        }
        ProjectDataSet database = Database;
        if (database != null)
        {
            // With no database, m_goal keeps whatever it held before. After a mismatch above it is
            // null, so Goal returns null.
            m_goal = database.Goals.FindById(goal_id);
            m_goal_id = goal_id;
        }
        return m_goal;
    }

    public virtual ProjectRecord Goal
    {
        get
        {
            return LoadGoal();
        }
    }

    protected GoalActionRecord LoadParentAction()
    {
        Object parent_id = ParentActionId;
        // The same id-keyed cache as LoadGoal. A cached parent is reused only while ParentActionId
        // still equals the id it was loaded for.
        if (Object.ReferenceEquals(m_parent_action, null) == false)
        {
            // On a cache miss, we fall through to Get's below.
            if (parent_id != null && parent_id.Equals(m_parent_action_id))
            {
                return m_parent_action;
            }
            else
            {
                m_parent_action = null;
                m_parent_action_id = parent_id;
            }
        }
        ProjectDataSet database = Database;
        if (database != null)
        {
            m_parent_action = database.GoalActions.FindById(parent_id);
            m_parent_action_id = parent_id;
        }
        return m_parent_action;
    }

    public virtual GoalActionRecord ParentAction
    {
        get
        {
            return LoadParentAction();
        }
    }

    public virtual ChildActionCollection ChildActions
    {
        get
        {
            // The collection is created once, on first use, and then reused for the life of this
            // record. The factory methods let subclasses supply their own collection types.
            if (Object.ReferenceEquals(ChildActionsCache, null))
            {
                ChildActionsCache = CreateChildActionsCollection();
            }
            return ChildActionsCache;
        }
    }

    /// <summary>
    /// Factory method to create the child actions collection.
    /// </summary>
    /// <returns></returns>
    protected virtual ChildActionCollection
        CreateChildActionsCollection()
    {
        return new ChildActionCollection(this);
    }

    public virtual TrackingRecordCollection
        TrackingRecords
    {
        get
        {
            if (Object.ReferenceEquals(TrackingRecordsCache, null))
            {
                TrackingRecordsCache = CreateTrackingRecordsCollection();
            }
            return TrackingRecordsCache;
        }
    }

    /// <summary>
    /// Factory method to create the child tracking records collection.
    /// </summary>
    /// <returns></returns>
    protected virtual
        TrackingRecordCollection
        CreateTrackingRecordsCollection()
    {
        return new TrackingRecordCollection(this);
    }

    #endregion

    [ColumnAttribute("Title")]
    public virtual NameLevelExpansionOption NameLevelExpansionCombo
    {
        get
        {
            return new NameLevelExpansionOption(this);
        }
        set
        {
            // A null option resets the record to an empty title and an expanded state, which
            // matches the IsExpanded default of true.
            if (value != null)
            {
                Title = value.Name;
                IsExpanded = value.IsExpanded;
            }
            else
            {
                Title = string.Empty;
                IsExpanded = true;
            }
        }
    }

    public override int RecordType
    {
        get
        {
            return 39;
        }
    }

    public static int GetRecordType()
    {
        return 39;
    }

    public virtual GoalActionList Collection
    {
        get
        {
            return (GoalActionList)ParentCollection;
        }
        set
        {
            ParentCollection = value;
        }
    }

    public virtual ProjectDataSet Database
    {
        get
        {
            return (ProjectDataSet)DatabaseBase;
        }
    }

    public override ITaskPriorityRules RecordPrioritizer
    {
        get
        {
            return new GoalActionPrioritizer();
        }
    }

    public override string RecordTypeDisplayName
    {
        get
        {
            return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒪᓌᓝᓒᓘᓗ");
        }
    }

    public override string RecordDisplayName
    {
        get
        {
            // The display name is the title, as carried by the name and expansion option.
            return NameLevelExpansionCombo.Name;
        }
    }

    #region Support Classes
    public class EmptyGoalActionState
    {
        public EmptyGoalActionState()
        {
        }
    }

    /// <summary>
    /// Class that describes a goal action initial parent restoration
    /// state.
    /// </summary>
    public class GoalActionState :
        RecordParentState
    {
        private Guid goalId;

        public GoalActionState(Object a_parent_id,
            GoalAction a_goal_action) :
            base(a_parent_id)
        {
            SaveState(a_goal_action);
        }

        public virtual void SaveState(GoalAction a_goal_action)
        {
            SetParentId(a_goal_action.ParentActionId);
            goalId = a_goal_action.GoalId;
        }

        public virtual void RestoreState(GoalAction a_goal_action)
        {
            // Only the goal id kept in SaveState is written back here. The parent id stored
            // through StoreParentId is not read back, so do not assume a restore puts the old
            // parent back.
            a_goal_action.ParentActionId = (Guid)ParentId;
            a_goal_action.GoalId = goalId;
        }
    }

    /// <summary>
    /// Class that describes a goal action hierarchy's name and expansion
    /// state.
    /// </summary>
    public class NameLevelExpansionOption :
        DataRecord.GridRecord
    {
        public NameLevelExpansionOption(GoalAction a_goal_action) :
            base(a_goal_action.IsExpanded,
                 a_goal_action.Title, a_goal_action)
        {
        }
    }

    protected class GoalActionPrioritizer : RecordPriorityManager
    {
        public GoalActionPrioritizer()
        {
        }

        #region Public Instance Methods
        /// <summary>
        /// Indicates if two records are sibling records.
        /// </summary>
        /// <param name="a_left_record"></param>
        /// <param name="a_right_record"></param>
        /// <returns></returns>
        public override bool AreRelated(DataRecord a_left_record,
            DataRecord a_right_record)
        {
            GoalAction left_action = a_left_record as GoalAction;
            GoalAction right_action = a_right_record as GoalAction;
            // Records that are not both GoalActions are never related, even when one of them is
            // null.
            if ((left_action != null) && (right_action != null))
            {
                Guid action_left_goal = left_action.GoalId;
                if (!action_left_goal.Equals(right_action.GoalId))
                {
                    // Given records have different goals.
                    return false;
                }
                if (!left_action.ParentActionId.Equals(
                    right_action.ParentActionId))
                {
                    // Given records have different parents.
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Protected Instance Methods
        /// <summary>
        /// Gives the criteria selecting the records related to the given
        /// record.
        /// </summary>
        /// <param name="a_record"></param>
        protected override RecordSelectCriteria GetRelatedRecordCriteria(
            DataRecord a_record)
        {
            return ((GoalAction)a_record).
                GetPrioritizationRelatedRecordCriteria();
        }

        /// <summary>
        /// Gives the criteria describing which records this record's 
        /// prioritizer needs 
        /// loaded in order to make a prioritization decision.
        /// </summary>
        /// <param name="a_record"></param>
        /// <param name="a_search_for_goals">When true goals are 
        ///   prioritized.</param>
        public override RecordSelectCriteria GetPrioritizationSelectCriteria(
            DataRecord a_record, Boolean a_search_for_goals)
        {
            return ((GoalAction)a_record).
                GetPrioritizationSelectCriteria(a_search_for_goals);
        }
        #endregion
    }

    /// <summary>
    /// Class used to manage the collection of child goal actions.
    /// </summary>
    public class ChildActionCollection :
        RecordCollection
    {
        private ProjectDataSet Database;
        private GoalAction m_parent_goal_action;

        public ChildActionCollection(
            GoalAction a_parent_goalaction)
        {
            Database = a_parent_goalaction.Database;
            m_parent_goal_action = a_parent_goalaction;
        }

        #region Abstract class overrides
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria select_criteria =
                new RecordSelectCriteria(true);
            select_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.EqualTo,
                m_parent_goal_action.RecordId);
            return select_criteria;
        }

        public override IRecordTable GetTable()
        {
            return Database.GoalActions;
        }

        protected override void AssociateRecord(DataRecord a_record)
        {
            GoalActionRecord child_action = (GoalActionRecord)a_record;
            // Adding a child sets its parent id to this action. The cached query results are then
            // invalidated so that the next read sees the new member.
            child_action.ParentActionId = m_parent_goal_action.ActionId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord a_record)
        {
            GoalActionRecord child_action = (GoalActionRecord)a_record;
            child_action.ParentActionId = Guid.Empty;
            InvalidateCache();
        }
        #endregion
    }

    /// <summary>
    /// Class used to manage the collection of child tracking records.
    /// </summary>
    public class TrackingRecordCollection :
        RecordCollection
    {
        private ProjectDataSet Database;
        private GoalAction m_parent_goal_action;

        public TrackingRecordCollection(
            GoalAction a_parent_goalaction)
        {
            Database = a_parent_goalaction.Database;
            m_parent_goal_action = a_parent_goalaction;
        }

        #region Abstract class overrides
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria select_criteria =
                new RecordSelectCriteria(true);
            select_criteria.AddRecordIdFilter(
                StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.EqualTo,
                m_parent_goal_action.RecordId);
            return select_criteria;
        }

        public override IRecordTable GetTable()
        {
            return Database.GoalActionEntries;
        }

        protected override void AssociateRecord(DataRecord a_record)
        {
            LinkedActionRecord tracking_record =
                (LinkedActionRecord)a_record;
            // The tracking record is linked through its ActionId. The cache is invalidated so the
            // collection reloads.
            tracking_record.ActionId = m_parent_goal_action.ActionId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord a_record)
        {
            LinkedActionRecord tracking_record = (LinkedActionRecord)a_record;
            tracking_record.ActionId = Guid.Empty;
            InvalidateCache();
        }
        #endregion
    }

    #endregion
}
