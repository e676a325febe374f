/*
 * Wraps one project team role data row as a typed record whose properties read and write the row's
 * columns by index. Roles form a tree within a project: a role's children are the rows whose
 * parent column holds its id, and child lookup, deep copy, deep search and the child collection
 * all select with that filter. Every constructor ends by making sure RoleId holds an id that
 * DataRecord.IsValidId accepts. Changing ProjectId cascades down through the children and detaches
 * the role from a parent in another project. The project, parent role and work resource are looked
 * up lazily and cached against the key used for the lookup, and nested classes save and restore
 * parent state, order sibling roles, and manage child collections.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>
/// Column indexes used by the properties: 0 RoleId, 1 ProjectId, 2 Priority, 3 ParentRoleId, 4
/// IsExpanded, 5 Title, 6 Description, 7 Type, 8 IdealCandidate, 9 Candidates, 10 IsFilled, 11
/// PersonName, 12 WorkResourceId.
/// </summary>
public class ProjectTeamRole : ScheduleRecordBase {
    /// <summary>
    /// Whenever we have a Table Data Adapter (of the appropriate type) and need an ProjectTeamRole
    /// </summary>
    public ProjectTeamRole(ProjectDataSet p_Database) {
        // RoleId reads column 0 of the record, so the table must initialize the record before the
        // id check below reads it.
        p_Database.ProjectTeamRoles.InitializeRecord(this);

        // The base registration may already fill RoleId; a new Guid is only generated when the
        // stored id is not accepted by DataRecord.IsValidId, so an existing id is never overwritten.
        if (!DataRecord.IsValidId(RoleId)) {
            RoleId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// The copy is built through the source's table, so the source must have a Database. A new
    /// RoleId is generated only if CopyRecord leaves the copy without an id that IsValidId accepts.
    /// </summary>
    public ProjectTeamRole(ProjectTeamRole p_CopyFromRecord) {
        ProjectDataSet database = p_CopyFromRecord.Database;
        if (database != null) {
            database.ProjectTeamRoles.CopyRecord(p_CopyFromRecord, this);

            if (!DataRecord.IsValidId(RoleId)) {
                RoleId = Guid.NewGuid();
            }
        }
        else {
            // Without a table there is no way to copy the row, so the constructor fails rather
            // than produce an empty record.
            throw new ArgumentException("You passed in a copy of a ProjectTeamRole that doesn't have a Database set.");
        }
    }

    /// <summary>
    /// Whenever we have a DataRowView and need an ProjectTeamRole
    /// </summary>
    /// <param name="p_DataRowView"></param>
    /// <param name="p_Database"></param>
    public ProjectTeamRole(DataRowView p_DataRowView, DataViewRecordList p_Database)
        : base(p_DataRowView, p_Database) {
        // Row-view and row constructions get the same guarantee as the others: a missing or
        // rejected id is replaced with a new Guid.
        if (!DataRecord.IsValidId(RoleId)) {
            RoleId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Whenever we have a DataRow and need an ProjectTeamRole
    /// </summary>
    /// <param name="p_DataRow"></param>
    public ProjectTeamRole(DataRow p_DataRow)
        : base(p_DataRow) {
        if (!DataRecord.IsValidId(RoleId)) {
            RoleId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// CopyDeep relies on this for the top-level copy, and child roles are then copied onto it
    /// separately.
    /// </summary>
    public override DataRecord CopyShallow() {
        return new TeamRoleRecord((TeamRoleRecord)this);
    }

    /// <summary>
    /// A null visited table is replaced with a fresh Hashtable, so a top-level caller may pass
    /// null. The same table then goes to every CopyRelatedRecord call made for this copy.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable p_VisitedRecords) {
        if (p_VisitedRecords == null) {
            p_VisitedRecords = new Hashtable();
        }

        DataRecord _copy = this.CopyShallow();

        // Copies the direct child roles and points each child copy's ParentRoleId at the new
        // copy's id.
        CopyOtherRecordProperties((TeamRoleRecord)_copy, p_VisitedRecords);

        return _copy;
    }

    /// <summary>
    /// Fills in defaults before delegating. A null searchedFor becomes the record's display name,
    /// and matchType is always replaced with "Project Team Role". A null min or max score becomes
    /// this record.
    /// </summary>
    public override void PerformSearch(SearchContext criteria, System.Collections.ArrayList singleWordResults, string searchedFor, string matchType,
        string recordValueSearchedFor, object maxScore, object minScore, object db) {
        if (searchedFor == null) {
            searchedFor = RecordDisplayName;
        }

        matchType = RecordTypeDisplayName;

        if (minScore == null) {
            minScore = this;
        }

        if (maxScore == null) {
            maxScore = this;
        }

        base.PerformSearch(criteria, singleWordResults, searchedFor, matchType, recordValueSearchedFor, maxScore, minScore, db);
    }

    /// <summary>
    /// Save the state of the current parent so that it can be restored
    /// </summary>
    /// <returns></returns>
    public override object SaveParentState() {
        // The snapshot captures both ParentRoleId and ProjectId. A parent move can change either
        // one, because ProjectId follows the parent.
        return new ParentStateSnapshot(ParentRoleId, this);
    }

    /// <summary>
    /// Restore the state of the current parent
    /// </summary>
    public override void RestoreParentState(object p_ParentIdentifier) {
        // Only a snapshot made by SaveParentState is restored here. Any other identifier is handed
        // to the base class.
        ProjectTeamRole.ParentStateSnapshot state = p_ParentIdentifier as ProjectTeamRole.ParentStateSnapshot;

        if (state != null) {
            state.RestoreState(this);
            return;
        }

        base.RestoreParentState(p_ParentIdentifier);
    }

    /// <summary>
    /// Use this to retrieve an ProjectTeamRole from the database
    /// </summary>
    /// <param name="identifier"></param>
    /// <param name="database"></param>
    /// <returns></returns>
    public static TeamRoleRecord LoadById(ProjectDataSet database, Guid identifier) {
        // Returns whatever the table's FindById returns for the id.
        return database.ProjectTeamRoles.FindById(identifier);
    }

    /// <summary>
    /// Use this to retrieve an array of ProjectTeamRole from the database
    /// </summary>
    /// <param name="selectCriteria"></param>
    /// <param name="database"></param>
    /// <returns></returns>
    public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria) {
        return database.ProjectTeamRoles.SelectBase(selectCriteria);
    }

    /// <summary>
    /// Both property lookups go through Database, so the record must be attached to a
    /// ProjectDataSet.
    /// </summary>
    public override System.Reflection.PropertyInfo GetProperty(string p_PropertyName) {
        return Database.ProjectTeamRoles.GetPropertyInfo(p_PropertyName);
    }

    public override System.Reflection.PropertyInfo[] GetProperties(params string[] p_PropertyNames) {
        return Database.ProjectTeamRoles.GetPropertyInfos(p_PropertyNames);
    }

    /// <summary>
    /// Maps DBNull in this column to null and returns other values unchanged. The column is the
    /// first name returned by GetIDFieldNames.
    /// </summary>
    public static object ReadNullableValue(DataRow p_CurrentRow) {
        Object _value = p_CurrentRow[StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ")];
        if (_value is DBNull) {
            return null;
        }
        else {
            return _value;
        }
    }

    /// <summary>
    /// Same as ReadNullableValue but reads the requested DataRowVersion, for example Original
    /// instead of Current.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow p_CurrentRow, DataRowVersion p_ValueVersion) {
        Object _value = p_CurrentRow[StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ"), p_ValueVersion];
        if (_value is DBNull) {
            return null;
        }
        else {
            return _value;
        }
    }

    /// <summary>
    /// Retrieves whether this record has a built in parent role.
    /// </summary>
    /// <returns></returns>
    public override bool HasPotentialParentInCollection() {
        // A role has a potential parent only when its ParentRoleId is accepted by DataRecord.IsValidId; this
        // gates both lookups in ParentProjectTeamRole.
        return DataRecord.IsValidId(this.ParentRoleId);
    }

    /// <summary>
    /// Retrieve the names of all of the id fields that might uniquely identify this record
    /// </summary>
    /// <returns></returns>
    protected override ArrayList GetIDFieldNames() {
        // The third name here is the column used everywhere in this class to select child roles by
        // their parent's id.
        String[] _id_field_name = {
            StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ"),
            StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"),
            StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"),
            StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ")
        };
        return new ArrayList(_id_field_name);
    }

    /// <summary>
    /// Selects the direct children of this role, meaning rows whose parent column equals this
    /// RecordId. Each child is copied through CopyRelatedRecord with the shared visited table. A
    /// null result is skipped, and without a Database nothing is copied.
    /// </summary>
    private void CopyOtherRecordProperties(TeamRoleRecord copy, Hashtable p_VisitedRecords) {
        ProjectDataSet dbase = this.Database;
        if (dbase != null) {
            Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.RecordId);
            foreach (TeamRoleRecord record in dbase.ProjectTeamRoles.SelectBase(selectCriteria)) {
                TeamRoleRecord recordCopy = (TeamRoleRecord)CopyRelatedRecord(record, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), p_VisitedRecords);
                if (recordCopy != null) {
                    // The cast holds because RecordId returns RoleId, which is a Guid.
                    recordCopy.ParentRoleId = (System.Guid)copy.RecordId;
                }
            }
        }
    }

    /// <summary>
    /// Override the helper here to search for records of a specific type that aren't the toplevel search table.
    /// </summary>
    /// <param name="p_Criteria"></param>
    /// <param name="p_MethodValueToSearchFor"></param>
    /// <param name="p_MinimumScore"></param>
    /// <param name="p_MaximumScore"></param>
    protected override void DeepSearchHelper(SearchContext p_Criteria, string p_MethodValueToSearchFor, object p_MinimumScore,
        object p_MaximumScore) {
        ProjectDataSet giantRecord = this.Database;
        // The search descends only when the record has a Database, the search has not been
        // stopped, and this table is not the top-level search table. The direct children are then
        // searched with this role passed as their parent.
        if (giantRecord != null && p_Criteria.ContinueSearch && giantRecord.IsNotTopSearchableTable(giantRecord.ProjectTeamRoles)) {
            // The child roles based on our id in their particular field.
            Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.RecordId);
            giantRecord.ProjectTeamRoles.Search(
                selectCriteria, p_Criteria, p_MethodValueToSearchFor, this, p_MinimumScore, p_MaximumScore);
        }
    }

    /// <summary>
    /// Expansion state lives in the IsExpanded column, so it is stored with the row.
    /// </summary>
    public override void SetExpansionState(bool p_IsExpanded) {
        this.IsExpanded = p_IsExpanded;
    }

    public override bool GetExpansionState() {
        return this.IsExpanded;
    }

    /// <summary>
    /// Sources that are not project team roles are ignored. The Equals check keeps the ProjectId
    /// setter, which walks the children and may detach the parent, from running when nothing would
    /// change.
    /// </summary>
    public override void PropagateValues(DataRecord p_SourceRecord) {
        ProjectTeamRole to = p_SourceRecord as ProjectTeamRole;
        if (to == null) {
            return;
        }

        if (!this.ProjectId.Equals(to.ProjectId)) {
            this.ProjectId = to.ProjectId;
        }
    }

    /// <summary>
    /// Unlike PropagateValues, this assigns every time, so the ProjectId setter's cascade runs even
    /// when the value is already equal.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord p_SourceRecord) {
        ProjectTeamRole from = p_SourceRecord as ProjectTeamRole;
        if (from != null) {
            this.ProjectId = from.ProjectId;
        }
    }

    /// <summary>
    /// Returns the clamped Priority, so this never exceeds 100000.
    /// </summary>
    public override int GetPriority() {
        return this.Priority;
    }

    /// <summary>
    /// Implemented because when deleting project team roles, it is important to also remove its children
    /// and not orphan them.
    /// </summary>
    /// <returns></returns>
    public override ArrayList GetChildRecords() {
        // Filters the parent column on RoleId, the same value as RecordId. The ProjectId setter
        // and deletion rely on this to find the direct children.
        if (this.DatabaseTable != null) {
            Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.RoleId);
            return this.DatabaseTable.SelectBase(selectCriteria);
        }
        else {
            // Without a table the children cannot be selected, so the base result is used.
            return base.GetChildRecords();
        }

    }

    protected override void InitializeDatabaseTable() {
        DataSet _this_set = this.DataSet;
        if (_this_set != null) {
            // The owning ProjectDataSet is kept in the DataSet's ExtendedProperties. If the record
            // has no DataSet or that entry is missing, no table is set.
            ProjectDataSet _db = (ProjectDataSet)_this_set.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (_db != null) {
                this.SetDatabaseTable(_db.ProjectTeamRoles);
            }
        }
    }

    /// <summary>
    /// After the base class updates the parent, the role takes the new parent's ProjectId, which
    /// through the setter also moves its children.
    /// </summary>
    protected override void ParentChanged() {
        base.ParentChanged();

        ProjectTeamRole parentReference = (ProjectTeamRole)ParentRecord;
        if (parentReference != null) {
            this.PropagateValues(parentReference);
        }
    }

    /// <summary>
    /// Override this to add more searchable priority information.  Used with Prioritization
    /// </summary>
    /// <returns></returns>
    protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationRelatedRecordCriteria() {
        // Related records for prioritization are the siblings, meaning roles in the same project
        // that have the same ParentRoleId.
        Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ProjectId);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ParentRoleId);
        return selectCriteria;
    }

    /// <summary>
    /// Override this to change the search for related records to this one for prioritization.
    /// </summary>
    /// <param name="p_InCollection"></param>
    /// <returns></returns>
    protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(bool p_InCollection) {
        // Inside a collection only the project filter is applied. Outside one, the selection is
        // narrowed to siblings under the same parent as well.
        Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ProjectId);
        if (!p_InCollection) {
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ParentRoleId);
        }
        return selectCriteria;
    }

    #region Custom

    /// <summary>
    /// The setter unboxes the value, so it must be a boxed Guid. Any other type throws.
    /// </summary>
    [Label("RecordId")]
    public override Object RecordId {
        get { return this.RoleId; }
        set { this.RoleId = (Guid)value; }
    }

    /// <summary>
    /// Use this to explicitly get the parent team role.
    /// </summary>
    public virtual TeamRoleRecord ParentProjectTeamRole
    {
        // The owning collection is asked first. If it has no answer, the table is searched by
        // ParentId. The result is null when ParentRoleId is rejected by IsValidId or neither
        // lookup finds the parent.
        get {
            DataRecord parentRecord = null;

            if (this.HasPotentialParentInCollection()) {
                if (this.Collection != null) {
                    parentRecord = this.Collection.GetParentRecord(this);
                }

                ProjectDataSet db = this.Database;
                if (parentRecord == null && db != null) {
                    parentRecord = db.ProjectTeamRoles.FindById(this.ParentId);
                }
            }

            return (TeamRoleRecord)parentRecord;
        }
        // Assignment goes through SetParent instead of writing ParentRoleId directly.
        set { this.SetParent(value); }
    }

    public override DataRecord ParentRecord {
        // This is resolved again on every read. ProjectId's setter and ParentChanged both read it
        // after the parent link may have changed.
        get { return this.ParentProjectTeamRole; }
    }

    public override Object ParentId {
        get { return this.ParentRoleId; }
    }

    [Column("RoleId")]
    [FieldName("RoleId")]
    public virtual Guid RoleId {
        get {
            // DBNull reads as Guid.Empty. The setter stores DBNull for any id IsValidId rejects,
            // so the getter and setter round-trip.
            Object obj = this[0];
            if (obj is DBNull) {
                return Guid.Empty;
            }
            return (Guid)obj;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[0] = value;
            }
            else {
                this[0] = DBNull.Value;
            }
        }
    }

    [Column("ProjectId")]
    [FieldName("ProjectId")]
    public virtual Guid ProjectId {
        get {
            Object obj = this[1];
            if (obj is DBNull) {
                return Guid.Empty;
            }
            return (Guid)obj;
        }
        set {
            // Guid.Empty and any value DataRecord.IsValidId rejects are stored as DBNull, and the getter maps
            // DBNull back to Guid.Empty.
            if (DataRecord.IsValidId(value)) {
                this[1] = value;
            }
            else {
                this[1] = DBNull.Value;
            }

            // It is important to set all of the children project ids as well so there
            // are no orphans.
            ArrayList children = this.GetChildRecords();
            // Each child's own ProjectId setter repeats this step, so the whole subtree is updated
            // recursively.
            if (children != null) {
                foreach (ProjectTeamRole child in children) {
                    child.ProjectId = value;
                }
            }

            // Once the children are updated, a parent in a different project is dropped. For
            // example, moving a role from project A to B while its parent stays in A clears the
            // parent through SetParent(null).
            ProjectTeamRole parent = (ProjectTeamRole)ParentRecord;
            if (parent != null && !value.Equals(parent.ProjectId)) {
                this.SetParent(null);
            }
        }
    }

    [FieldName("Priority")]
    [Column("Priority")]
    public virtual int Priority {
        get {
            // DBNull reads as 100000, and stored values are capped at that. For example, a stored
            // 250000 reads as 100000. The setter stores values unclamped.
            Object obj = this[2];
            if (obj is DBNull) {
                return 100000;
            }
            else {
                return Math.Min((int)obj, 100000);
            }
        }
        set { this[2] = value; }
    }

    [FieldName("PriorityText")]
    [Label("PriorityText")]
    public virtual string PriorityText {
        get {
            // Text conversion goes through the base class helpers, so PriorityText reflects the
            // clamped Priority.
            return ScheduleRecordBase.PriorityToText(this.Priority);
        }
        set {
            this.Priority = ScheduleRecordBase.PriorityFromText(value);
        }
    }

    [Column("ParentRoleId")]
    [FieldName("ParentRoleId")]
    public virtual Guid ParentRoleId {
        get {
            Object obj = this[3];
            if (obj is DBNull) {
                return Guid.Empty;
            }
            return (Guid)obj;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[3] = value;
            }
            else {
                this[3] = DBNull.Value;
            }
        }
    }

    [Column("IsExpanded")]
    [FieldName("IsExpanded")]
    public virtual bool IsExpanded {
        // When ValueOrDefault falls back, a role is expanded (true).
        get { return ScheduleRecordBase.ValueOrDefault(this[4], true); }
        set { this[4] = value; }
    }

    [FieldName("Title")]
    [SearchableField("Title", Dalriza.Record.SearchableFieldType.String)]
    [Column("Title")]
    public virtual String Title {
        get { return ScheduleRecordBase.ValueOrDefault(this[5], String.Empty); }
        set { this[5] = value; }
    }

    [FieldName("Description")]
    [SearchableField("Description", Dalriza.Record.SearchableFieldType.String)]
    [Column("Description")]
    public virtual String Description {
        get { return ScheduleRecordBase.ValueOrDefault(this[6], String.Empty); }
        set { this[6] = value; }
    }

    [FieldName("Type")]
    public virtual Dalriza.Achieve.TeamRoleType Type {
        // A null type reads as Other, as for the dream team roles; the enum round-trips through its int value in the
        // column.
        get { return (Dalriza.Achieve.TeamRoleType)ScheduleRecordBase.ValueOrDefault(this[7], (int)Dalriza.Achieve.TeamRoleType.Other); }
        // The enum is stored as its int value in column 7.
        set { this[7] = (int)value; }
    }

    /// <summary>
    /// This is the column-mapped int view of Type. It reads and writes through Type so that both
    /// share column 7.
    /// </summary>
    [Column("Type")]
    public virtual int TypeAsint {
        get { return (int)Type; }
        set { Type = (Dalriza.Achieve.TeamRoleType)value; }
    }

    /// <summary>
    /// Converts through EnumDescription, and ParseType is its inverse.
    /// </summary>
    public static String FormatType(Dalriza.Achieve.TeamRoleType p_Input) {
        return EnumDescription.GetName(p_Input);
    }

    /// <summary>
    /// The result of GetValue is cast to the enum, so the text must map to a TeamRoleType value.
    /// </summary>
    public static Dalriza.Achieve.TeamRoleType ParseType(String p_Input) {
        return (Dalriza.Achieve.TeamRoleType)EnumDescription.GetValue(typeof(Dalriza.Achieve.TeamRoleType), p_Input);
    }

    [FieldName("TypeText")]
    [Label("TypeText")]
    public virtual string TypeText {
        get { return ProjectTeamRole.FormatType(this.Type); }
        set { this.Type = ProjectTeamRole.ParseType(value); }
    }

    [FieldName("IdealCandidate")]
    [Column("IdealCandidate")]
    [SearchableField("IdealCandidate", Dalriza.Record.SearchableFieldType.String)]
    public virtual String IdealCandidate {
        get { return ScheduleRecordBase.ValueOrDefault(this[8], String.Empty); }
        set { this[8] = value; }
    }

    [SearchableField("Candidates", Dalriza.Record.SearchableFieldType.String)]
    [FieldName("Candidates")]
    [Column("Candidates")]
    public virtual String Candidates {
        get { return ScheduleRecordBase.ValueOrDefault(this[9], String.Empty); }
        set { this[9] = value; }
    }

    [FieldName("IsFilled")]
    [Column("IsFilled")]
    public virtual Boolean IsFilled {
        // When ValueOrDefault falls back, a role reads as not filled (false).
        get { return ScheduleRecordBase.ValueOrDefault(this[10], false); }
        set { this[10] = value; }
    }

    [Column("PersonName")]
    [SearchableField("PersonName", Dalriza.Record.SearchableFieldType.String)]
    [FieldName("PersonName")]
    public virtual String PersonName {
        get { return ScheduleRecordBase.ValueOrDefault(this[11], String.Empty); }
        set { this[11] = value; }
    }

    [FieldName("WorkResourceId")]
    [Column("WorkResourceId")]
    public virtual Guid WorkResourceId {
        get {
            Object obj = this[12];
            if (obj is DBNull) {
                return Guid.Empty;
            }
            return (Guid)obj;
        }
        set {
            // The same id pattern as RoleId is used: rejected ids are stored as DBNull and read
            // back as Guid.Empty.
            if (DataRecord.IsValidId(value)) {
                this[12] = value;
            }
            else {
                this[12] = DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Project
    /// </summary>
    private ProjectEntity _Project;
    /// <summary>
    /// This holds the ProjectId that _Project was last looked up with. ResolveProject compares
    /// against it to detect a changed key.
    /// </summary>
    private Object _ProjectId;

    /// <summary>
    /// The cached project is returned only if it is non-null and was found with the current
    /// ProjectId. For example, if a project is cached under X and ProjectId changes to Y, the cache
    /// is cleared and FindById(Y) is called. A lookup that returned null is not cached, so each
    /// later read retries it. With no Database and a stale cache, the result is null.
    /// </summary>
    protected ProjectEntity ResolveProject() {
        // Read Project
        Object _key_value = this.ProjectId;

        if (this._Project != null) {
            if (_key_value != null && _key_value.Equals(this._ProjectId)) {
                return this._Project;
            }
            // We have a local copy that we don't need, so set it to null.
            this._Project = null;
            this._ProjectId = _key_value;
        }

        ProjectDataSet _db = Database;
        if (_db != null) {
            // We don't have a local copy, so we need to find the record, and cache it.
            this._Project = _db.Projects.FindById(_key_value);
            this._ProjectId = _key_value;
        }

        return this._Project;
    }

    public virtual ProjectEntity Project {
        get { return ResolveProject(); }
    }

    /// <summary>
    /// ParentProjectTeamRole
    /// </summary>
    private TeamRoleRecord _MasterParentRole;
    private Object _ParentRoleId;

    /// <summary>
    /// Uses the same caching as ResolveProject, keyed on ParentRoleId and resolved through the team
    /// role table. Unlike ParentProjectTeamRole, it never consults the owning collection.
    /// </summary>
    protected TeamRoleRecord ResolveMasterParentRole() {
        // Read ParentProjectTeamRole
        Object _key_value = this.ParentRoleId;

        if (this._MasterParentRole != null) {
            if (_key_value != null && _key_value.Equals(this._ParentRoleId)) {
                return this._MasterParentRole;
            }
            // We have a local copy that we don't need, so set it to null.
            this._MasterParentRole = null;
            this._ParentRoleId = _key_value;
        }

        ProjectDataSet _db = Database;
        if (_db != null) {
            // We don't have a local copy, so we need to find the record, and cache it.
            this._MasterParentRole = _db.ProjectTeamRoles.FindById(_key_value);
            this._ParentRoleId = _key_value;
        }

        return this._MasterParentRole;
    }

    public virtual TeamRoleRecord MasterParentRole {
        get { return ResolveMasterParentRole(); }
    }

    private Resource _WorkResource;
    private Object _WorkResourceId;

    /// <summary>
    /// WorkResource
    /// </summary>
    protected Resource ResolveWorkResource()
    {
        // Read WorkResource
        Object _key_value = this.WorkResourceId;

        if (this._WorkResource != null)
        {
            if (_key_value != null && _key_value.Equals(this._WorkResourceId))
            {
                return this._WorkResource;
            }
            // We have a local copy that we don't need, so set it to null.
            this._WorkResource = null;
            this._WorkResourceId = _key_value;
        }

        ProjectDataSet _db = Database;
        if (_db != null)
        {
            // We don't have a local copy, so we need to find the record, and cache it.
            this._WorkResource = _db.Resources.FindById(_key_value);
            this._WorkResourceId = _key_value;
        }

        return this._WorkResource;
    }

    public virtual Resource WorkResource
    {
        get { return ResolveWorkResource(); }
    }

    private ProjectTeamRole.ChildRoleCollection _Childs;

    /// <summary>
    /// The collection is created once, on first access, and reused afterwards. It keeps the
    /// Database the record had at that moment.
    /// </summary>
    public virtual ProjectTeamRole.ChildRoleCollection ChildRoles {
        get {
            if (this._Childs == null) {
                this._Childs = this.CreateChildRolesCollection();
            }
            return this._Childs;
        }
    }

    /// <summary>
    /// Creates the collection of child objects.
    /// </summary>
    protected virtual ProjectTeamRole.ChildRoleCollection CreateChildRolesCollection() {
        // This is the override point for subclasses that need a different child collection type.
        return new ProjectTeamRole.ChildRoleCollection(this);
    }

    #endregion Custom

    #region Declarative

    [Column("Title")]
    public virtual ProjectTeamRole.ExpansionOption NameLevelExpansionCombo {
        // A new option object is built from IsExpanded and Title on every read, so changing it
        // does not write back. Only assigning it does.
        get { return new ProjectTeamRole.ExpansionOption(this); }
        set {
            if (value != null) {
                this.Title = value.Name;
                this.IsExpanded = value.IsExpanded;
            }
            else {
                // A null assignment resets the role to an empty title and expanded, the same
                // values the getters fall back to.
                this.Title = string.Empty;
                this.IsExpanded = true;
            }
        }
    }

    public override Int32 RecordType {
        // This must match GetRecordType, which returns the same number statically.
        get { return 12; }
    }

    /// <summary>
    /// dbo_ProjectTeamRole Record Type Number
    /// </summary>
    public static int GetRecordType() {
        return 12;
    }

    public virtual ProjectTeamRoleList Collection {
        // The ParentCollection is cast to ProjectTeamRoleList, so a role may only belong to that
        // list type.
        get { return (ProjectTeamRoleList)this.ParentCollection; }
        set { this.ParentCollection = value; }
    }

    public virtual ProjectDataSet Database {
        get { return (ProjectDataSet)base.DatabaseBase; }
    }

    public override ITaskPriorityRules RecordPrioritizer {
        // A new prioritizer is returned on every access. It holds no state and reads all its
        // criteria from the role passed in.
        get { return new ProjectTeamRole.RoleRelationPrioritizer(); }
    }

    public override String RecordTypeDisplayName {
        get {
            return "Project Team Role";
        }
    }

    public override String RecordDisplayName {
        get {
            return this.NameLevelExpansionCombo.Name;
        }
    }
    #endregion Declarative

    public class NullState {

    }

    /// <summary>
    /// Used to save and restore parent state
    /// </summary>
    public class ParentStateSnapshot : RecordParentState {
        /// <summary>
        /// ProjectId is kept here, and the parent id is kept by the base RecordParentState.
        /// </summary>
        private Guid ProjectId;

        public ParentStateSnapshot(object p_ParentIdentifier, ProjectTeamRole p_ParentRecord) : base(p_ParentIdentifier) {
            SaveState(p_ParentRecord);
        }

        public virtual void SaveState(ProjectTeamRole p_ParentRecord) {
            base.SetParentId(p_ParentRecord.ParentRoleId);
            ProjectId = p_ParentRecord.ProjectId;
        }

        public virtual void RestoreState(ProjectTeamRole p_ParentRecord) {
            // The parent id is restored before ProjectId. The ProjectId setter compares against
            // the parent resolved from that id, so this order decides whether the restored parent
            // is kept.
            p_ParentRecord.ParentRoleId = (Guid)base.ParentId;
            p_ParentRecord.ProjectId = ProjectId;
        }
    }

    public class ExpansionOption : DataRecord.GridRecord {
        public ExpansionOption(ProjectTeamRole parentRecord) : base(parentRecord.IsExpanded, parentRecord.Title, parentRecord) {
        }
    }

    /// <summary>
    /// dbo_ProjectTeamRole Order Manager Record
    /// </summary>
    protected class RoleRelationPrioritizer : RecordPriorityManager {
        public RoleRelationPrioritizer() {
        }

        /// <summary>
        /// Two roles are related only if both are project team roles in the same project under the
        /// same ParentRoleId. Two roles without a parent in the same project therefore count as
        /// related, since their Guid.Empty values are equal.
        /// </summary>
        public override bool AreRelated(DataRecord p_Record1, DataRecord p_Record2) {
            ProjectTeamRole _ptr_1 = p_Record1 as ProjectTeamRole;
            ProjectTeamRole _ptr_2 = p_Record2 as ProjectTeamRole;
            if (_ptr_1 == null || _ptr_2 == null) {
                return false;
            }

            // They must be related by the project.
            Guid _prj = _ptr_1.ProjectId;
            if (!_prj.Equals(_ptr_2.ProjectId)) {
                return false;
            }

            // They must be related by the same parent id.
            if (!_ptr_1.ParentRoleId.Equals(_ptr_2.ParentRoleId)) {
                return false;
            }

            return true;
        }

        protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord p_ToPrioritize) {
            // Delegates to the role's virtual methods, so a subclass of ProjectTeamRole can change
            // the criteria without replacing the prioritizer.
            return ((ProjectTeamRole)p_ToPrioritize).GetPrioritizationRelatedRecordCriteria();
        }

        public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(
            DataRecord p_ToPrioritize, bool p_InCollection) {
            return ((ProjectTeamRole)p_ToPrioritize).GetPrioritizationSelectCriteria(p_InCollection);
        }
    }

    /// <summary>
    /// dbo_ProjectTeamRole Child Record Searcher
    /// </summary>
    public class ChildRoleCollection : RecordCollection {
        private ProjectDataSet database;
        private ProjectTeamRole parentRole;
        /// <summary>
        /// The owner's Database is captured here, so GetTable uses the table the owner had when the
        /// collection was built.
        /// </summary>
        public ChildRoleCollection(ProjectTeamRole p_RecordOwner) {
            this.database = p_RecordOwner.Database;
            parentRole = p_RecordOwner;
        }

        public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria() {
            Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
            // Members are the rows whose parent column equals the owner's RecordId, the same
            // filter as GetChildRecords.
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, parentRole.RecordId);
            return selectCriteria;
        }

        public override IRecordTable GetTable() {
            return this.database.ProjectTeamRoles;
        }

        protected override void AssociateRecord(DataRecord p_Record) {
            TeamRoleRecord record = (TeamRoleRecord)p_Record;
            // Adding a record makes it a child by writing the owner's RoleId into its
            // ParentRoleId. The cache is invalidated so the next read selects again.
            record.ParentRoleId = this.parentRole.RoleId;

            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord p_Record)
        {
            TeamRoleRecord record = (TeamRoleRecord)p_Record;
            // Removing a record clears its parent link rather than deleting it, and the cache is
            // invalidated so the next read selects again.
            record.ParentRoleId = Guid.Empty;
            InvalidateCache();
        }
    }
}
