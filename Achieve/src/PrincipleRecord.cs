/*
 * Wraps one row of the principles table as a typed record, whose column properties read and write
 * fixed indexes 0 to 6 and turn DBNull into Guid.Empty, an empty string or a default. Each
 * constructor binds the record to a ProjectDataSet table and gives it a fresh Guid when no valid
 * id is present. Parent and child links live in a parent-id field and are followed by filtered
 * selects against the same table. Those selects drive deep copy, deep search, the child collection
 * and the push of result area changes down to descendants. Result area and master parent lookups
 * are cached against the id they were loaded for, and nested types supply prioritization rules,
 * parent-state snapshots and grid and child-collection helpers.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// A guiding principle record that belongs to a result area and may have a parent principle.
/// </summary>
public class PrincipleRecord : ScheduleRecordBase
{
    /// <summary>
    /// Last result area fetched by LoadResultArea; it is reused only while resultAreaKey equals the
    /// current ResultAreaId.
    /// </summary>
    private ResultArea resultArea;
    /// <summary>
    /// The ResultAreaId value the cached resultArea was loaded for.
    /// </summary>
    private object resultAreaKey;
    /// <summary>
    /// Last parent principle fetched by LoadMasterParentPrinciple; it is reused only while
    /// masterParentPrincipleKey equals the current ParentPrincipleId.
    /// </summary>
    private PrincipleRecord masterParentPrinciple;
    /// <summary>
    /// The ParentPrincipleId value the cached masterParentPrinciple was loaded for.
    /// </summary>
    private object masterParentPrincipleKey;
    /// <summary>
    /// Built on the first read of ChildPrinciples and kept for the life of this record.
    /// </summary>
    private ChildPrincipleCollection childPrinciples;

    #region Constructors

    /// <summary>
    /// Creates a new guiding principle.
    /// </summary>
    public PrincipleRecord(ProjectDataSet database)
    {
        // Create the record using the database table associated with the database.
        database.Principles.InitializeRecord(this);

        // Initialize the principle Id if we not set by SetupRecord.
        if (!DataRecord.IsValidId(PrincipleId))
            PrincipleId = Guid.NewGuid();
    }

    /// <summary>
    /// Makes a shallow copy of a guiding principle.
    /// </summary>
    public PrincipleRecord(PrincipleRecord source)
    {
        ProjectDataSet database = source.Database;

        // The copy is made through the source's dataset, so a source that belongs to no dataset
        // cannot be copied and raises ArgumentException instead.
        if (database == null)
            throw new ArgumentException(
                StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));

        // CopyRecord fills this record from the source through the Principles table of the
        // source's dataset.
        database.Principles.CopyRecord(source, this);

        // Initialize the principle Id if we not set by SetupRecord.
        if (!DataRecord.IsValidId(PrincipleId))
            PrincipleId = Guid.NewGuid();
    }


    /// <summary>
    /// Creates a for a data row that is presumed to be part of database.
    /// </summary>
    /// <param name="row">The data row that contains the record.</param>
    /// <param name="database">The collection handler for the table</param>
    public PrincipleRecord(DataRowView row, DataViewRecordList database)
        : base(row, database)
    {
        // Initialize the principle Id if we not set by SetupRecord.
        if (!DataRecord.IsValidId(PrincipleId))
            PrincipleId = Guid.NewGuid();
    }

    /// <summary>
    /// Creates a record based on a data row.
    /// </summary>
    /// <param name="row">The data row to base the record on.</param>
    public PrincipleRecord(DataRow row) : base(row)
    {
        // Initialize the principle Id if we not set by SetupRecord.
        if (!DataRecord.IsValidId(PrincipleId))
            PrincipleId = Guid.NewGuid();
    }

    #endregion Constructors

    #region Overrides

    /// <summary>
    /// Creates a shallow copy of a record.
    /// </summary>
    public override DataRecord CopyShallow()
    {
        // Goes through the copy constructor, so the copy lives in the source's dataset and throws
        // when the source has none.
        return new PrincipleRecord(this);
    }

    /// <summary>
    /// Creates a deep copy of the current record.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copiedRecords)
    {
        // The top-level call starts an empty table, and the same table is then handed to
        // CopyRelatedRecord for every child so that all copies made in one run are tracked
        // together.
        if (copiedRecords == null)
            copiedRecords = new Hashtable();

        // This record is copied first, so its children can then be copied and pointed at the new
        // copy rather than at the original.
        DataRecord record = this.CopyShallow();

        CopyDeepHelper((PrincipleRecord)record, copiedRecords);

        return record;
    }

    public override void PerformSearch(SearchContext searcher, ArrayList highlightFields,
        string itemDisplayName, string itemTypeDisplayName,
        string itemValue, object itemTargetFieldValue,
        object matchingRecord, object matchingField)
    {
        // Fills in defaults before delegating: a missing display name falls back to
        // RecordDisplayName (the title), the type name is always replaced, and a missing matching
        // record or target value becomes this record.
        if (itemDisplayName == null)
            itemDisplayName = RecordDisplayName;

        itemTypeDisplayName = RecordTypeDisplayName;

        if (matchingRecord == null)
            matchingRecord = this;

        if (itemTargetFieldValue == null)
            itemTargetFieldValue = this;

        base.PerformSearch(
            searcher, highlightFields,
            itemDisplayName, itemTypeDisplayName,
            itemValue, itemTargetFieldValue,
            matchingRecord, matchingField);
    }

    public override object SaveParentState()
    {
        // Captures both the parent id and the result area, so a later RestoreParentState puts back
        // both fields.
        return new ParentStateSnapshot(ParentPrincipleId, this);
    }

    public override void RestoreParentState(object parentState)
    {
        // Only snapshots made by SaveParentState restore both fields; any other state object is
        // passed to the base class.
        ParentStateSnapshot gpp = parentState as ParentStateSnapshot;

        if (gpp != null)
            gpp.RestoreState(this);
        else
            base.RestoreParentState(parentState);
    }

    /// <summary>
    /// Holds the two fields that place a principle in the hierarchy: its parent principle id and
    /// its result area id.
    /// </summary>
    public class ParentStateSnapshot : RecordParentState
    {
        private System.Guid ParentIdColumnValue;
        private Guid resultAreaId;

        public ParentStateSnapshot(object parentIdColumnValue, PrincipleRecord gp)
            : base(parentIdColumnValue)
        {
            SaveState(gp);
        }

        public virtual void SaveState(PrincipleRecord gp)
        {
            ParentIdColumnValue = gp.ParentPrincipleId;
            resultAreaId = gp.ResultAreaId;
        }

        public virtual void RestoreState(PrincipleRecord gp)
        {
            // Assigning ResultAreaId also rewrites the result area of every child through that
            // property's setter.
            gp.ParentPrincipleId = ParentIdColumnValue;
            gp.ResultAreaId = this.resultAreaId;
        }
    }

    #endregion Overrides

    #region Static Methods

    public static PrincipleRecord LoadById(ProjectDataSet instance, Guid id)
    {
        // Returns whatever the Principles table's FindById gives for the id.
        return instance.Principles.FindById(id);
    }

    public static ArrayList LoadByCriteria(ProjectDataSet instance, RecordSelectCriteria selectCriteria)
    {
        return instance.Principles.SelectBase(selectCriteria);
    }

    #endregion Static Methods

    #region Member Overrides

    public override System.Reflection.PropertyInfo GetProperty(string propertyName)
    {
        return Database.Principles.GetPropertyInfo(propertyName);
    }

    public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)
    {
        return Database.Principles.GetPropertyInfos(propertyNames);
    }

    public static object ReadNullableValue(System.Data.DataRow row)
    {
        // Reads one encoded column and maps DBNull to null, so callers get either the stored value
        // or null.
        object id = row[StringDecoder.Decode("ᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ")];

        if (id is System.DBNull)
            return null;
        else
            return id;
    }

    public static object ReadNullableVersionedValue(System.Data.DataRow row, DataRowVersion version)
    {
        // Same as ReadNullableValue, but reads the requested row version, such as the original
        // value of an edited row.
        object id = row[StringDecoder.Decode("ᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"), version];

        if (id is System.DBNull)
            return null;
        else
            return id;
    }

    public override bool HasPotentialParentInCollection()
    {
        // Only checks that ParentPrincipleId holds a valid id; the parent record itself is not
        // looked up.
        return DataRecord.IsValidId(ParentPrincipleId);
    }

    #endregion

    #region Miscellaneous



    /// <summary>
    /// Returns the field ID names of the fields used to generate the
    /// RecordId.
    /// </summary>
    /// <returns>the field ID names in order with which to build the key.</returns>
    protected override ArrayList GetIDFieldNames()
    {
        // The order of the three encoded names is the order in which the key is built, so
        // reordering them changes the key.
        return new ArrayList(
            new string[] 
                { 
                    StringDecoder.Decode("ᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
                    StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"),
                    StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ")
                });
    }


    /// <summary>
    /// Performs a deep copy on the GuideingPrinciple and its child principles.
    /// </summary>
    /// <param name="gp">The shallow or partial copy of the record.</param>
    /// <param name="copiedRecords">A hashtable of the records already copied.</param>
    private void CopyDeepHelper(PrincipleRecord gp, Hashtable copiedRecords)
    {
        ProjectDataSet db = this.Database;

        // Without a dataset no children can be selected, so the copy stays shallow.
        if (db == null)
            return;

        // Selects the records whose encoded column equals the original's RecordId, not the new
        // copy's id.
        RecordSelectCriteria rsc = new RecordSelectCriteria(true);

        rsc.AddRecordIdFilter(
            StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
            RecordFilterOperator.Equal,
            this.RecordId);

        foreach (PrincipleRecord childOriginal in
            db.Principles.SelectBase(rsc))
        {
            // Each copy is made with the shared copiedRecords table and then repointed at the new
            // parent's PrincipleId.
            PrincipleRecord child = CopyRelatedRecord(childOriginal,
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"), copiedRecords) as PrincipleRecord;

            // A child that is not a PrincipleRecord is skipped and left unlinked to the copy.
            if (child != null)
                child.ParentPrincipleId = gp.PrincipleId;
        }
    }

    #endregion

    protected override void DeepSearchHelper(SearchContext searcher, string channelSearched, object searchableRecord, object searchableField)
    {
        ProjectDataSet db = this.Database;

        // Does nothing when there is no dataset or when the searcher has asked to stop.
        if (db == null || !searcher.ContinueSearch)
            return;

        // Records whose encoded column equals this RecordId are searched only when
        // IsNotTopSearchableTable reports the Principles table, and this record is passed along as
        // context.
        if (db.IsNotTopSearchableTable(db.Principles))
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(true);

            rsc.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
                RecordFilterOperator.Equal,
                this.RecordId);

            db.Principles.Search(rsc,
                searcher, channelSearched, this, searchableRecord, searchableField);
        }
    }

    public override void SetExpansionState(bool isExpanded)
    {
        // Expansion state is persisted in the IsExpanded column (index 5).
        IsExpanded = isExpanded;
    }

    public override bool GetExpansionState()
    {
        return IsExpanded;
    }



    /// <summary>
    /// Reset the Result Area if necessary.
    /// </summary>
    /// <param name="record">The parent record of this record or the collection.</param>
    public override void PropagateValues(DataRecord record)
    {
        PrincipleRecord gp = record as PrincipleRecord;

        // A parent that is not a PrincipleRecord is ignored.
        if (gp == null)
            return;

        // Take over the result area of the parent record when it differs.
        if (!this.ResultAreaId.Equals(gp.ResultAreaId))
            this.ResultAreaId = gp.ResultAreaId;
    }


    public override void PropagateRelatedProperties(DataRecord relatedRecord)
    {
        if (!(relatedRecord is PrincipleRecord))
            return;

        // Unlike PropagateValues, this assigns without comparing first, and because the setter
        // cascades it also rewrites this record's children.
        this.ResultAreaId = ((PrincipleRecord)relatedRecord).ResultAreaId;
    }

    public override int GetPriority()
    {
        // Returns the clamped Priority, so an unset priority yields 100000.
        return Priority;
    }

    public override ArrayList GetChildRecords()
    {
        // With a table, the children are the records whose encoded column equals this PrincipleId;
        // the ResultAreaId setter relies on this for its cascade.
        if (DatabaseTable != null)
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(true);

            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"), RecordFilterOperator.Equal, PrincipleId);

            return DatabaseTable.SelectBase(rsc);
        }
        else
        {
            return base.GetChildRecords();
        }
    }

    protected override void InitializeDatabaseTable()
    {
        DataSet dataSet = DataSet;

        if (dataSet == null)
            return;

        // The owning ProjectDataSet is read from the DataSet's ExtendedProperties under an encoded
        // key; when it is absent the table stays unset.
        ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];

        if (database != null)
        {
            SetDatabaseTable(database.Principles);
        }
    }

    protected override void ParentChanged()
    {
        // Base handling runs first; then the new parent's result area is copied down to this
        // record and, through the setter, to its children.
        base.ParentChanged();

        // If the parent is changed, then PropagateValues should be called.
        PrincipleRecord parentGuidingPrinciple = (PrincipleRecord)ParentRecord;

        if (parentGuidingPrinciple != null)
        {
            this.PropagateValues(parentGuidingPrinciple);
        }
    }

    #region Prioritization

    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        // Related records share both the result area and the parent, which matches the test in
        // AreRelated.
        RecordSelectCriteria rsc = new RecordSelectCriteria(true);

        rsc.AddRecordIdFilter(
            StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"),
            RecordFilterOperator.Equal,
            ResultAreaId);

        rsc.AddRecordIdFilter(
            StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
            RecordFilterOperator.Equal,
            ParentPrincipleId);

        return rsc;
    }

    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool isQuickPrioritization)
    {
        RecordSelectCriteria rsc = new RecordSelectCriteria(true);

        rsc.AddRecordIdFilter(
            StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"),
            RecordFilterOperator.Equal,
            ResultAreaId);

        // Quick prioritization ranks across the whole result area, while full prioritization also
        // limits the ranking to siblings under the same parent.
        if (!isQuickPrioritization)
            rsc.AddRecordIdFilter(
                StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
                RecordFilterOperator.Equal,
                ParentPrincipleId);

        return rsc;
    }

    /// <summary>
    /// A new instance is handed out on each read of RecordPrioritizer.
    /// </summary>
    protected class PrincipleRecordPrioritizer : RecordPriorityManager
    {
        /// <summary>
        /// Determines whether a guiding principle can be compared to an
        /// other guiding principle for relative priority.
        /// </summary>
        /// <returns>True when record can be compared with each other for
        /// relative priority; otherwise, false.</returns>
        public override bool AreRelated(DataRecord record, DataRecord otherRecord)
        {
            PrincipleRecord recordAsGuidingPrinciple = record as PrincipleRecord;
            PrincipleRecord otherRecordAsGuidingPrinciple = otherRecord as PrincipleRecord;

            // A null or non-principle record on either side is never related.
            if (recordAsGuidingPrinciple == null ||
                otherRecordAsGuidingPrinciple == null)
                return false;

            // Not the same result area, therefore they're not related.
            Guid recordResultArea = recordAsGuidingPrinciple.ResultAreaId;

            if (!recordResultArea.Equals(otherRecordAsGuidingPrinciple.ResultAreaId))
                return false;

            // Not the same guiding principle parent, therefore they're not related.
            if (!recordAsGuidingPrinciple.ParentPrincipleId.Equals(otherRecordAsGuidingPrinciple.ParentPrincipleId))
                return false;

            // Otherwise, the principles are in the same result area and share the
            // same parent guiding principles.
            return true;
        }

        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
        {
            // The cast is unchecked, so only PrincipleRecord instances may be passed here and in
            // GetPrioritizationSelectCriteria.
            return ((PrincipleRecord)record).GetPrioritizationRelatedRecordCriteria();
        }

        public override RecordSelectCriteria GetPrioritizationSelectCriteria(
            DataRecord record, bool isQuickPrioritization)
        {
            return ((PrincipleRecord)record).GetPrioritizationSelectCriteria(isQuickPrioritization);
        }
    }

    #endregion Prioritization

    #region Properties

    /// <summary>
    /// RecordId is PrincipleId; the setter casts to Guid, so a non-Guid value raises
    /// InvalidCastException.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get { return PrincipleId; }
        set { PrincipleId = (Guid)value; }
    }

    public virtual PrincipleRecord ParentGuidingPrinciple
    {
        get
        {
            DataRecord parent = null;

            // Lookup order is the owning collection first, then the dataset table by ParentId; the
            // result is null when there is no valid parent id or neither source finds one.
            if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                    parent = Collection.GetParentRecord(this);

                ProjectDataSet database = Database;

                if (parent == null && database != null)
                    parent = database.Principles.FindById(ParentId);
            }

            return (PrincipleRecord)parent;
        }
        set
        {
            SetParent(value);
        }
    }

    public override DataRecord ParentRecord
    {
        get { return ParentGuidingPrinciple; }
    }

    public override object ParentId
    {
        get { return ParentPrincipleId; }
    }

    [FieldNameAttribute("PrincipleId")]
    [ColumnAttribute("PrincipleId")]
    public virtual Guid PrincipleId
    {
        get
        {
            // Column 0. DBNull reads as Guid.Empty, and the setter stores DBNull for any value
            // IsValidId rejects, so an invalid id reads back as Guid.Empty.
            object value = this[0];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set
        {
            if (DataRecord.IsValidId(value))
                this[0] = value;
            else
                this[0] = DBNull.Value;
        }
    }

    [FieldNameAttribute("ResultAreaId")]
    [ColumnAttribute("ResultAreaId")]
    public virtual Guid ResultAreaId
    {
        get
        {
            object value = this[1];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set
        {
            // Column 1. The value is written before the children are updated, and each child's
            // setter repeats the step, so one assignment walks the whole subtree.
            if (DataRecord.IsValidId(value))
                this[1] = value;
            else
                this[1] = DBNull.Value;

            // Child principles follow the result area of their parent.
            ArrayList children = GetChildRecords();

            if (children != null)
            {
                foreach (PrincipleRecord child in children)
                    child.ResultAreaId = value;
            }
        }
    }

    [SearchableField("Title", SearchableFieldType.Text)]
    [FieldNameAttribute("Title")]
    [ColumnAttribute("Title")]
    public virtual string Title
    {
        get { return ValueOrDefault(this[2], string.Empty); }
        set { this[2] = value; }
    }

    [ColumnAttribute("Description")]
    [SearchableField("Description", SearchableFieldType.Text)]
    [FieldNameAttribute("Description")]
    public virtual string Description
    {
        get { return ValueOrDefault(this[3], string.Empty); }
        set { this[3] = value; }
    }

    [ColumnAttribute("Priority")]
    [FieldNameAttribute("Priority")]
    public virtual int Priority
    {
        get
        {
            // Column 4, read with a cap: DBNull gives 100000, a stored 250000 gives 100000, and a
            // stored 5 gives 5. Values below the cap, including negative ones, pass through
            // unchanged.
            object priority = this[4];

            if (priority is DBNull)
                return 100000;

            return Math.Min((int)priority, 100000);
        }
        set
        {
            this[4] = value;
        }
    }

    [Label("PriorityText")]
    [FieldNameAttribute("PriorityText")]
    public virtual string PriorityText
    {
        // Text form goes through PriorityToText and PriorityFromText, so setting text also
        // rewrites column 4.
        get { return PriorityToText(Priority); }
        set { Priority = PriorityFromText(value); }
    }

    [FieldNameAttribute("IsExpanded")]
    [ColumnAttribute("IsExpanded")]
    public virtual bool IsExpanded
    {
        // Column 5, which reads as expanded when empty.
        get { return ValueOrDefault(this[5], true); }
        set { this[5] = value; }
    }

    [FieldNameAttribute("ParentPrincipleId")]
    [ColumnAttribute("ParentPrincipleId")]
    public virtual Guid ParentPrincipleId
    {
        get
        {
            // Column 6, which follows the same DBNull and Guid.Empty rules as PrincipleId.
            object value = this[6];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set
        {
            if (DataRecord.IsValidId(value))
                this[6] = value;
            else
                this[6] = DBNull.Value;
        }
    }

    protected ResultArea LoadResultArea()
    {
        // Example: the first call with id A fetches and caches A, and a second call with A returns
        // the cache. After ResultAreaId changes to B, the cache is cleared and B is fetched, or
        // null is returned when there is no dataset. A lookup that found nothing is retried on
        // every call.
        object resultAreaId = ResultAreaId;

        if (resultArea != null)
        {
            if (resultAreaId != null && resultAreaId.Equals(resultAreaKey))
                return resultArea;

            resultArea = null;
            resultAreaKey = resultAreaId;
        }

        ProjectDataSet database = Database;

        if (database != null)
        {
            resultArea = database.ResultAreas.FindById(resultAreaId);
            resultAreaKey = resultAreaId;
        }

        return resultArea;
    }

    public virtual ResultArea ResultArea
    {
        get { return LoadResultArea(); }
    }

    protected PrincipleRecord LoadMasterParentPrinciple()
    {
        // Uses the same caching scheme as LoadResultArea, keyed on ParentPrincipleId.
        object parentPrincipleId = ParentPrincipleId;

        if (masterParentPrinciple != null)
        {
            if (parentPrincipleId != null && parentPrincipleId.Equals(masterParentPrincipleKey))
                return masterParentPrinciple;

            masterParentPrinciple = null;
            masterParentPrincipleKey = parentPrincipleId;
        }

        ProjectDataSet database = Database;

        if (database != null)
        {
            masterParentPrinciple = database.Principles.FindById(parentPrincipleId);
            masterParentPrincipleKey = parentPrincipleId;
        }

        return masterParentPrinciple;
    }

    public virtual PrincipleRecord MasterParentPrinciple
    {
        get { return LoadMasterParentPrinciple(); }
    }

    public virtual ChildPrincipleCollection ChildPrinciples
    {
        get
        {
            if (childPrinciples == null)
                childPrinciples = CreateChildPrinciplesCollection();

            return childPrinciples;
        }
    }

    protected virtual ChildPrincipleCollection CreateChildPrinciplesCollection()
    {
        return new ChildPrincipleCollection(this);
    }

    [ColumnAttribute("Title")]
    public virtual NameLevelExpansionItem NameLevelExpansionCombo
    {
        get
        {
            // A new item is built on each read from the current IsExpanded and Title values.
            return new NameLevelExpansionItem(this);
        }
        set
        {
            // Title and expansion are written together, and null resets them to an empty title and
            // an expanded state.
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
        // Returns the same constant as GetRecordType, so instance and static callers agree.
        get { return 41; }
    }

    public static int GetRecordType()
    {
        return 41;
    }

    public virtual PrincipleList Collection
    {
        // ParentCollection must be a PrincipleList, otherwise the getter raises
        // InvalidCastException.
        get { return (PrincipleList)this.ParentCollection; }
        set { this.ParentCollection = value; }
    }

    public virtual ProjectDataSet Database
    {
        get { return (ProjectDataSet)DatabaseBase; }
    }

    public override ITaskPriorityRules RecordPrioritizer
    {
        get { return new PrincipleRecordPrioritizer(); }
    }

    public override string RecordTypeDisplayName
    {
        get { return StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎ"); }
    }

    public override string RecordDisplayName
    {
        // Returns the title through a freshly built NameLevelExpansionItem.
        get { return NameLevelExpansionCombo.Name; }
    }

    #endregion Properties

    #region Auxillary classes

    public class NameLevelExpansionItem : DataRecord.GridRecord
    {
        public NameLevelExpansionItem(PrincipleRecord gp)
        : base(gp.IsExpanded, gp.Title, gp) { }
    }

    /// <summary>
    /// Child list of one parent principle that selects its members by the parent's id and points
    /// added records at that parent.
    /// </summary>
    public class ChildPrincipleCollection : RecordCollection
    {
        private PrincipleRecord parentPrinciple;
        private ProjectDataSet Database;

        public ChildPrincipleCollection(PrincipleRecord parentPrinciple)
        {
            // The parent's dataset is captured once here, and GetTable keeps using it afterwards.
            Database = parentPrinciple.Database;
            this.parentPrinciple = parentPrinciple;
        }

        public override RecordSelectCriteria GetSelectCriteria()
        {
            // Selects the records whose encoded column equals the parent's RecordId.
            RecordSelectCriteria rsc = new RecordSelectCriteria(true);

            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓒᓗᓌᓒᓙᓕᓎᒲᓍ"),
                RecordFilterOperator.Equal, parentPrinciple.RecordId);

            return rsc;
        }

        public override IRecordTable GetTable()
        {
            return Database.Principles;
        }

        protected override void AssociateRecord(DataRecord record)
        {
            PrincipleRecord childPrinciple = (PrincipleRecord)record;

            // An added record is pointed at the parent, and the cache is then cleared so the next
            // read selects the records again.
            childPrinciple.ParentPrincipleId = parentPrinciple.PrincipleId;

            InvalidateCache();
        }
    }

    #endregion Auxillary Classes
}
