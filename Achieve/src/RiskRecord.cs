/*
 * Wraps one row of the project risks table as a typed record, reading and writing each column by
 * index and turning DBNull into defaults. Every constructor ends with a valid RiskId, making a new
 * Guid when the row has none. Risks form a tree through ParentRiskId: child lookups, deep copies,
 * deep searches and ChildRiskCollection all select rows whose parent field equals this risk's ID.
 * Setting ProjectId pushes the new project down to every child and drops a parent that sits in
 * another project. Prioritization treats risks with the same project and parent as siblings, and
 * LimitedRiskRecord, the type the table lookups return, clamps probability and severity to 0 to
 * 100.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// Columns are reached by fixed index: 0 RiskId, 1 ProjectId, 2 Title, 3 Description, 4 Owners, 5
/// Probability, 6 Severity, 7 Priority, 8 Detection, 9 Prevention, 10 Mitigation, 11 ParentRiskId,
/// 12 IsExpanded.
/// </summary>
public class RiskRecord : ScheduleRecordBase
{
    #region	"Constructors"

    /// <summary>
    /// Initializes through the dataset's risks table, then replaces the ID only if IsValidId
    /// rejects it.
    /// </summary>
    public RiskRecord(ProjectDataSet database)
    {
        database.ProjectRisks.InitializeRecord(this);
        // a unique ID needs to be created for each element
        if (!DataRecord.IsValidId(RiskId))
        {
            RiskId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Copies field values from another record through that record's database; a source with no
    /// database throws ArgumentException and nothing is copied.
    /// </summary>
    public RiskRecord(RiskRecord record)
    {
        ProjectDataSet manager = record.Database;
        if (manager != null)
        {
            manager.ProjectRisks.CopyRecord(record, this);
            // a unique ID needs to be created for each element
            if (!DataRecord.IsValidId(RiskId))
            {
                RiskId = Guid.NewGuid();
            }
        }
        else
        {
            throw (new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ")));
        }
    }

    /// <summary>
    /// Row-backed constructors let the base bind the row, then repair a missing ID the same way.
    /// </summary>
    public RiskRecord(DataRowView row, DataViewRecordList owner)
        : base(row, owner)
    {
        if (!DataRecord.IsValidId(RiskId))
        {
            RiskId = Guid.NewGuid();
        }
    }

    public RiskRecord(DataRow row)
        : base(row)
    {
        if (!DataRecord.IsValidId(RiskId))
        {
            RiskId = Guid.NewGuid();
        }
    }
    #endregion

    #region	"Copy and Search"

    /// <summary>
    /// Builds the copy through the LimitedRiskRecord copy constructor, so the cast needs this
    /// instance to be a LimitedRiskRecord.
    /// </summary>
    public override DataRecord CopyShallow()
    {
        return new LimitedRiskRecord((LimitedRiskRecord)this);
    }

    /// <summary>
    /// One Hashtable is shared by the whole deep copy and handed to CopyRelatedRecord for every
    /// child; a null table starts a fresh one. The shallow copy comes first so the child copies
    /// have a parent to attach to.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copies)
    {
        if (copies == null)
        {
            copies = new Hashtable();
        }
        DataRecord copy = CopyShallow();
        CopyChildRisks((LimitedRiskRecord)copy, copies);
        return copy;
    }

    public override void PerformSearch(SearchContext context, ArrayList results, string displayName, string typeName, string fieldName, object owner, object target, object tag)
    {
        // Fills in defaults before delegating: the record's display name when none is given, and
        // this record as owner and target. The type name is always replaced with the risk type's
        // display name, whatever the caller passed.
        if (displayName == null)
        {
            displayName = RecordDisplayName;
        }
        typeName = RecordTypeDisplayName;
        if (target == null)
        {
            target = this;
        }
        if (owner == null)
        {
            owner = this;
        }
        base.PerformSearch(context, results, displayName, typeName, fieldName, owner, target, tag);
    }

    /// <summary>
    /// Captures ParentRiskId and ProjectId so RestoreParentState can put both back.
    /// </summary>
    public override object SaveParentState()
    {
        return new ParentStateSnapshot(ParentRiskId, this);
    }

    public override void RestoreParentState(object state)
    {
        // A state of any other type is handed to the base class.
        ParentStateSnapshot snapshot = state as ParentStateSnapshot;
        if (snapshot != null)
        {
            snapshot.RestoreState(this);
            return;
        }
        base.RestoreParentState(state);
    }

    #endregion

    #region	"Static Methods"

    /// <summary>
    /// Static lookups go straight to the risks table of the given dataset.
    /// </summary>
    public static LimitedRiskRecord LoadById(ProjectDataSet manager, Guid id)
    {
        return manager.ProjectRisks.FindById(id);
    }

    public static ArrayList LoadByCriteria(ProjectDataSet manager, RecordSelectCriteria criteria)
    {
        return manager.ProjectRisks.SelectBase(criteria);
    }

    public override PropertyInfo GetProperty(string propertyName)
    {
        return Database.ProjectRisks.GetPropertyInfo(propertyName);
    }

    public override PropertyInfo[] GetProperties(params string[] propertyNames)
    {
        return Database.ProjectRisks.GetPropertyInfos(propertyNames);
    }

    /// <summary>
    /// Reads the same encoded field as the first ID field name and maps DBNull to null; the
    /// versioned form reads the requested DataRowVersion.
    /// </summary>
    public static object ReadNullableValue(DataRow row)
    {
        object o = row[StringDecoder.Decode("ᒻᓒᓜᓔᒲᓍ")];
        return (o is System.DBNull  ? null : o);
    }

    public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
    {
        object o = row[StringDecoder.Decode("ᒻᓒᓜᓔᒲᓍ"), version];
        return (o is System.DBNull ? null : o);
    }

    #endregion

    #region	"Record overrides"

    /// <summary>
    /// A risk may have a parent only when ParentRiskId passes IsValidId; ParentProjectRisk skips
    /// every lookup otherwise.
    /// </summary>
    public override bool HasPotentialParentInCollection()
    {
        return DataRecord.IsValidId(ParentRiskId);
    }

    /// <summary>
    /// Returns three ID field names in a fixed order; the first and third are the same encoded
    /// names used by ReadNullableValue and by the child filters in this class.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
        string[] names = new string[3];
        names[0] = StringDecoder.Decode("ᒻᓒᓜᓔᒲᓍ");
        names[1] = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ");
        names[2] = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ");
        return new ArrayList(names);
    }

    /// <summary>
    /// Selects every row whose parent field equals this record's ID and copies each one through
    /// CopyRelatedRecord. A non-null copy is attached to the new parent through MasterParentRisk,
    /// which goes to SetParent. With no database nothing is copied.
    /// </summary>
    private void CopyChildRisks(LimitedRiskRecord copy, Hashtable copies)
    {
        ProjectDataSet manager = Database;
        if (manager != null)
        {
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, RecordId);
            LimitedRiskRecord childCopy;
            foreach (LimitedRiskRecord child in manager.ProjectRisks.SelectBase(criteria))
            {
                childCopy = (LimitedRiskRecord)base.CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), copies);
                if (childCopy != null)
                {
                    childCopy.MasterParentRisk = copy;
                }
            }
        }
    }

    protected override void DeepSearchHelper(SearchContext context, string fieldName, object owner, object target)
    {
        ProjectDataSet manager = Database;
        // Searches the direct children only when a database exists, the context still asks to
        // continue, and the dataset reports the risks table as not a top searchable table.
        if (manager != null && context.ContinueSearch && manager.IsNotTopSearchableTable(manager.ProjectRisks))
        {
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, RecordId);
            manager.ProjectRisks.Search(criteria, context, fieldName, this, owner, target);
        }
    }

    public override void SetExpansionState(bool expanded)
    {
        IsExpanded = expanded;
    }

    public override bool GetExpansionState()
    {
        return IsExpanded;
    }

    /// <summary>
    /// Only the project ID flows from another risk, and non-risk records are ignored. The equality
    /// check skips the ProjectId setter, which walks all children and may detach the parent, when
    /// nothing would change.
    /// </summary>
    public override void PropagateValues(DataRecord record)
    {
        RiskRecord risk = record as RiskRecord;
        if (risk == null)
        {
            return;
        }
        if (!ProjectId.Equals(risk.ProjectId))
        {
            ProjectId = risk.ProjectId;
        }
    }

    /// <summary>
    /// Unlike PropagateValues, this assigns unconditionally, so the setter's child walk runs even
    /// when the ID is unchanged.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord record)
    {
        RiskRecord risk = record as RiskRecord;
        if (risk != null)
        {
            ProjectId = risk.ProjectId;
        }
    }

    public override int GetPriority()
    {
        return Priority;
    }

    public override ArrayList GetChildRecords()
    {
        // Without a table the base class answers. The filter uses RiskId, the same value that
        // RecordId returns.
        if (this.DatabaseTable != null)
        {
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, RiskId);
            return this.DatabaseTable.SelectBase(criteria);
        }
        return base.GetChildRecords();
    }

    protected override void InitializeDatabaseTable()
    {
        // Finds the owning ProjectDataSet stored in the DataSet's ExtendedProperties under an
        // encoded key; if the DataSet or that entry is missing, the table stays unset.
        DataSet dataSet = DataSet;
        if (dataSet != null)
        {
            ProjectDataSet manager = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (manager != null)
            {
                SetDatabaseTable(manager.ProjectRisks);
            }
        }
    }

    protected override void ParentChanged()
    {
        // After the base handles the change, the new parent's project ID is copied down, so a
        // reparented risk joins its parent's project.
        base.ParentChanged();
        RiskRecord parent = (RiskRecord)ParentRecord;
        if (parent != null)
        {
            PropagateValues(parent);
        }
    }

    /// <summary>
    /// Related records are the siblings, with the same project and the same parent ID, which
    /// matches RiskPrioritizer.AreRelated.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ProjectId);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, ParentRiskId);
        return criteria;
    }

    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool wholeProject)
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ProjectId);
        // With wholeProject set, every risk in the project is selected; otherwise only siblings
        // under the same parent are.
        if (!wholeProject)
        {
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, ParentRiskId);
        }
        return criteria;
    }

    #endregion

    #region	"Properties"

    /// <summary>
    /// RecordId provides generic access to the Risk ID field
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get { return RiskId; }
        // Only a boxed Guid can be assigned; the unboxing cast throws for any other object.
        set { RiskId = (Guid)value; }
    }

    /// <summary>
    /// Gets the parent risk record.
    /// </summary>
    public virtual LimitedRiskRecord ParentProjectRisk
    {
        get
        {
            // Looks in the owning list first and falls back to the database by ParentId; both are
            // skipped when ParentRiskId is invalid, which gives null.
            DataRecord result = null;

            if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                {
                    result = Collection.GetParentRecord(this);
                }
                ProjectDataSet manager = Database;
                if (result == null && manager != null)
                {
                    result = manager.ProjectRisks.FindById(ParentId);
                }
            }
            return (LimitedRiskRecord)result;
        }
        set {SetParent (value);}
    }

    public override DataRecord ParentRecord
    {
        get { return ParentProjectRisk; }
    }

    public override object ParentId
    {
        get { return ParentRiskId; }
    }

    [Column("RiskId")]
    [FieldName("RiskId")]
    public virtual Guid RiskId
    {
        get
        {
            // DBNull reads as Guid.Empty, and an ID that IsValidId rejects is stored as DBNull.
            object value = this[0];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[0] = value;
            }
            else
            {
                this[0] = System.DBNull.Value;
            }
        }
    }

    [FieldName("ProjectId")]
    [Column("ProjectId")]
    public virtual Guid ProjectId
    {
        get
        {
            object value = this[1];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[1] = value;
            } else {
                this[1] = System.DBNull.Value;
            }

            // Set the project ID of all child risks
            ArrayList children = GetChildRecords();
            if (children != null)
            {
                foreach (RiskRecord r in children)
                {
                    r.ProjectId = value;
                }
            }

            // risk must be in same project as parent
            RiskRecord parent = (RiskRecord)ParentRecord;
            if (parent != null && !value.Equals(parent.ProjectId))
            {
                SetParent(null);
            }
        }
    }

    [Column("Title")]
    [SearchableField("Title", SearchableFieldType.Text)]
    [FieldName("Title")]
    public virtual string Title
    {
        // Text fields read DBNull as an empty string.
        get { return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty); }
        set { this[2] = value; }
    }

    [FieldName("Description")]
    [Column("Description")]
    [SearchableField("Description", SearchableFieldType.Text)]
    public virtual string Description
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty); }
        set { this[3] = value; }
    }

    [Column("Owners")]
    [SearchableField("Owners", SearchableFieldType.Text)]
    [FieldName("Owners")]
    public virtual string Owners
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty); }
        set { this[4] = value; }
    }

    [Column("Probability")]
    [FieldName("Probability")]
    public virtual int Probability
    {
        // Numeric fields read DBNull as 0; this class does not bound them, but LimitedRiskRecord
        // does.
        get { return ScheduleRecordBase.ValueOrDefault(this[5], 0); }
        set { this[5] = value; }
    }

    [FieldName("Severity")]
    [Column("Severity")]
    public virtual int Severity
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[6], 0); }
        set { this[6] = value; }
    }

    [FieldName("Priority")]
    [Column("Priority")]
    public virtual int Priority
    {
        get { 
            // A missing priority reads as 100000 and larger stored values are capped there, so
            // 250000 reads as 100000 and 42 reads as 42. The setter stores any value unchanged.
            object val = this[7]; 
            if (val is DBNull)
            {
                return 100000;
            }

            return Math.Min ((int)val, 100000);
        }
        set { this[7] = value; }
    }

    [Label("PriorityText")]
    [FieldName("PriorityText")]
    public virtual string PriorityText
    {
        get
        {
            // Goes through ScheduleRecordBase's converters, so reading uses the capped Priority
            // and writing replaces the number.
            return ScheduleRecordBase.PriorityToText(Priority);
        }

        set
        {
            Priority = ScheduleRecordBase.PriorityFromText (value);
        }
    }

    [SearchableField("Detection", SearchableFieldType.Text)]
    [FieldName("Detection")]
    [Column("Detection")]
    public virtual string Detection
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[8], string.Empty); }
        set { this[8] = value; }
    }

    [FieldName("Prevention")]
    [SearchableField("Prevention", SearchableFieldType.Text)]
    [Column("Prevention")]
    public virtual string Prevention
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty); }
        set { this[9] = value; }
    }

    [SearchableField("Mitigation", SearchableFieldType.Text)]
    [FieldName("Mitigation")]
    [Column("Mitigation")]
    public virtual string Mitigation
    {
        get { return ScheduleRecordBase.ValueOrDefault(this[10], string.Empty); }
        set { this[10] = value; }
    }

    /// <summary>
    /// The ID of the risk that this risk is a sub-risk of
    /// </summary>
    [FieldName("ParentRiskId")]
    [Column("ParentRiskId")]
    public virtual Guid ParentRiskId
    {
        get
        {
            // Same DBNull and IsValidId handling as RiskId. Changing it leaves the cached parent
            // in place until ResolveMasterParentRisk sees the new ID on its next read.
            object value = this[11];
            return value is DBNull ? Guid.Empty : (Guid)value;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[11] = value;
            } else {
                this[11] = System.DBNull.Value;
            }
        }
    }

    [Column("IsExpanded")]
    [FieldName("IsExpanded")]
    public virtual bool IsExpanded
    {
        // A missing value reads as expanded.
        get { return ScheduleRecordBase.ValueOrDefault(this[12], true); }
        set { this[12] = value; }
    }


    // simple way to cache project
    private object cachedMasterProjectId;
    /// <summary>
    /// The project is reused only while cachedMasterProjectId equals the current ProjectId.
    /// </summary>
    private ProjectEntity cachedMasterProject;

    protected ProjectEntity ResolveMasterProject()
    {
        // Returns the cached project while its ID still matches; otherwise it drops the cache and
        // looks the project up again in Projects. With no database, a mismatch returns null.
        object oprjid = ProjectId;
        if (cachedMasterProject != null)
        {
            if (oprjid != null && oprjid.Equals(cachedMasterProjectId))
            {
                return cachedMasterProject;
            }
            cachedMasterProject = null; 
            cachedMasterProjectId = oprjid;
        }
        ProjectDataSet manager = Database;
        if (manager != null)
        {
            cachedMasterProject = manager.Projects.FindById (oprjid);
            cachedMasterProjectId = oprjid;
        }
        return cachedMasterProject;
    }

    public virtual ProjectEntity MasterProject 
    {
        get { return ResolveMasterProject(); }
    }

    // simple way to cache parent risk
    private object masterParentRiskId;
    private LimitedRiskRecord cachedMasterParentRisk;

    /// <summary>
    /// Same scheme as ResolveMasterProject, keyed on ParentRiskId and looked up in the risks table.
    /// </summary>
    protected LimitedRiskRecord ResolveMasterParentRisk()
    {
        object otid = ParentRiskId;
        if (cachedMasterParentRisk != null)
        {
            if (otid != null && otid.Equals(masterParentRiskId))
            {
                return cachedMasterParentRisk;
            }
            cachedMasterParentRisk = null; 
            masterParentRiskId = otid;
        }
        ProjectDataSet manager = Database;
        if (manager != null)
        {
            cachedMasterParentRisk = manager.ProjectRisks.FindById(otid);
            masterParentRiskId = otid;
        }
        return cachedMasterParentRisk;
    }

    public virtual LimitedRiskRecord MasterParentRisk 
    {
        get { return ResolveMasterParentRisk(); }
        // Setting goes to ParentProjectRisk and so to SetParent; the cache refreshes on the next
        // read once ParentRiskId differs.
        set { ParentProjectRisk = value; }
    }

    private ChildRiskCollection childRisksCollection;

    /// <summary>
    /// Gets a collection of the child risks of this risk.
    /// </summary>
    public virtual ChildRiskCollection ChildRisks
    {
        get
        {
            // Created on first access and kept for the life of the record; the collection captures
            // Database at that moment.
            if (childRisksCollection == null)
            {
                childRisksCollection = CreateChildRisksCollection();
            }
            return childRisksCollection;
        }
    }


    /// <summary>
    /// Subclasses can override this to supply a derived collection.
    /// </summary>
    protected virtual ChildRiskCollection CreateChildRisksCollection()
    {
        return new ChildRiskCollection(this);
    }

    /// <summary>
    /// Shares the Title column with Title. The getter builds a fresh item from the current title
    /// and expansion state on each call, and a null assignment resets to an empty, expanded row.
    /// </summary>
    [Column("Title")]
    public virtual NameLevelExpansionItem NameLevelExpansionCombo
    {
        get { return new NameLevelExpansionItem(this); }
        set
        {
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

    #endregion
    #region "Methods"

    public override int RecordType
    {
        // Returns the same constant as the static GetRecordType, which callers can use without an
        // instance.
        get { return 6; }
    }

    public static int GetRecordType()
    {
        return 6;
    }

    public virtual ProjectRiskList Collection
    {
        // Typed views over the base's ParentCollection and DatabaseBase; the casts need those to
        // hold these types.
        get { return (ProjectRiskList) ParentCollection; }
        set { ParentCollection = value; }
    }

    public virtual ProjectDataSet Database
    {
        get { return (ProjectDataSet) DatabaseBase; }
    } 

    /// <summary>
    /// Gets the prioritizer to use to calculate risk priorities.
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer
    {
        get
        {
            // A new RiskPrioritizer is made on each access; it declares no fields of its own.
            return new RiskPrioritizer();
        }
    }

    /// <summary>
    /// Localized name of the record type.
    /// </summary>
    public override string RecordTypeDisplayName
    {
        get { return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒻᓒᓜᓔ"); }
    }

    /// <summary>
    /// For a Risk it is the Risk Title field.
    /// </summary>
    public override string RecordDisplayName
    {
        // Reads the title through NameLevelExpansionCombo, so a missing title gives an empty
        // string.
        get { return NameLevelExpansionCombo.Name; }
    }

    public class ParentStateBase
    {
        public ParentStateBase()
        {
        }
    }

    public class ParentStateSnapshot : RecordParentState
    {
        private Guid savedProjectId;

        /// <summary>
        /// The parentId argument goes to the base, then SaveState overwrites it with the risk's
        /// ParentRiskId and records the project ID.
        /// </summary>
        public ParentStateSnapshot(object parentId, RiskRecord risk)
            : base(parentId)
        {
            SaveState(risk);
        }

        public virtual void SaveState(RiskRecord risk)
        {
            base.SetParentId(risk.ParentRiskId);
            savedProjectId = risk.ProjectId;
        }

        public virtual void RestoreState(RiskRecord risk)
        {
            // ParentRiskId is restored before ProjectId, so the ProjectId setter's parent check
            // sees the restored parent.
            risk.ParentRiskId = (Guid)base.ParentId;
            risk.ProjectId = savedProjectId;
        }
    }

    public class NameLevelExpansionItem : DataRecord.GridRecord
    {
        public NameLevelExpansionItem(RiskRecord risk)
            : base (risk.IsExpanded, risk.Title, risk)
        {
        }
    }

    protected class RiskPrioritizer : RecordPriorityManager
    {
        public RiskPrioritizer()
        {
        }

        public override bool AreRelated(DataRecord first, DataRecord second)
        {
            // Two records are related only if both are risks with equal ProjectId and equal
            // ParentRiskId. Top-level risks of one project, whose parent IDs both read as
            // Guid.Empty, are therefore related.
            RiskRecord firstRisk = first as RiskRecord;
            RiskRecord secondRisk = second as RiskRecord;
            if (firstRisk == null || secondRisk == null)
            {
                return false;
            }
            Guid projectId = firstRisk.ProjectId;
            if (!projectId.Equals(secondRisk.ProjectId))
            {
                return false;
            }
            if (!firstRisk.ParentRiskId.Equals(secondRisk.ParentRiskId))
            {
                return false;
            }
            return true;
        }

        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
        {
            // Both forward to the record's virtual criteria methods, so a risk subclass can change
            // them.
            return ((RiskRecord)record).GetPrioritizationRelatedRecordCriteria();
        }

        public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool wholeProject)
        {
            return ((RiskRecord)record).GetPrioritizationSelectCriteria(wholeProject);
        }
    }

    public class ChildRiskCollection : RecordCollection
    {
        /// <summary>
        /// Each collection is bound to one parent risk and to the database that parent had when the
        /// collection was made.
        /// </summary>
        private ProjectDataSet database;
        private RiskRecord parentRecordGrid;

        public ChildRiskCollection(RiskRecord parent)
        {
            this.database = parent.Database;
            parentRecordGrid = parent;
        }

        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            // Selects rows whose parent field equals the parent's RecordId.
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"), RecordFilterOperator.Equal, parentRecordGrid.RecordId);
            return criteria;
        }

        public override IRecordTable GetTable()
        {
            return this.database.ProjectRisks;
        }

        protected override void AssociateRecord(DataRecord record)
        {
            // Adding a record sets its ParentRiskId to the parent, then clears the collection's
            // cache so the next read includes it; the record must be a LimitedRiskRecord.
            LimitedRiskRecord risk = (LimitedRiskRecord)record;
            risk.ParentRiskId = parentRecordGrid.RiskId;
            InvalidateCache();
        }
    }

    #endregion
}

public class LimitedRiskRecord : RiskRecord
{
    public LimitedRiskRecord(DataRowView row, DataViewRecordList owner)
        : base(row, owner)
    {
    }

    public LimitedRiskRecord(LimitedRiskRecord record)
        : base(record)
    {
    }

    public LimitedRiskRecord(DataRow row)
        : base(row)
    {
    }

    /// <summary>
    /// Clamped to 0 to 100 on write, so 150 is stored as 100 and -5 as 0. Values already stored out
    /// of range are read back as they are.
    /// </summary>
    public override int Probability
    {
        get { return base.Probability; }
        set
        {
            value = Math.Max(value, 0);
            value = Math.Min(value, 100);
            base.Probability = value;
        }
    }

    public override int Severity
    {
        get { return base.Severity; }
        // Same 0 to 100 clamp as Probability.
        set
        {
            value = Math.Max(value, 0);
            value = Math.Min(value, 100);
            base.Severity = value;
        }
    }

    public class LimitedRiskStateBase : RiskRecord.ParentStateBase
    {
        public LimitedRiskStateBase()
        {
        }
    }
}
