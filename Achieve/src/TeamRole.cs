/*
 * A team-role record over a TeamRoles row, read and written by column index. It keeps cached
 * lookups of its dream, parent role and work resource. Roles form a tree: a child is any row whose
 * ParentRoleId equals this role's id, and GetChildRecords, ChildRoles, CopyChildRoles and
 * DeepSearchHelper each query that way. All four constructors that load a row assign a new Guid
 * when RoleId fails IsValidId. Prioritization treats roles that share a dream and a parent role as
 * one group.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Achieve;
using Dalriza.Record;

public class TeamRole : ScheduleRecordBase
{
  /// <summary>
  /// Each cached lookup is paired with the key it was loaded for. The Get…Cached methods compare
  /// the current id with that key to decide whether to reload.
  /// </summary>
  private DreamRecord _dream;
  private object _dreamKey;
  private DreamTeamRole _masterParentRole;
  private object _masterParentRoleKey;
  private Resource _workResource;
  private object _workResourceKey;
  /// <summary>
  /// Created on first read of ChildRoles and then kept.
  /// </summary>
  private RoleChildRoleCollection _childRoles;

  #region Constructors

  public TeamRole(ProjectDataSet database)
  {
    // The table fills this record first, so the id check below sees whatever RoleId that set.
    database.TeamRoles.InitializeRecord(this);

    if (!DataRecord.IsValidId(RoleId))
    {
      RoleId = Guid.NewGuid();
    }
  }

  public TeamRole(TeamRole dataObject)
  {
    ProjectDataSet database = dataObject.Database;

    // The copy needs the source's database, because its TeamRoles table performs the copy, so a
    // source without one is rejected.
    if (database == null)
      throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));

    database.TeamRoles.CopyRecord(dataObject, this);

    if (!DataRecord.IsValidId(RoleId))
    {
      RoleId = Guid.NewGuid();
    }
  }

  public TeamRole(DataRowView drv, DataViewRecordList collection) : base(drv, collection)
  {
    if (!DataRecord.IsValidId(RoleId))
    {
      RoleId = Guid.NewGuid();
    }
  }

  public TeamRole(DataRow dr) : base(dr)
  {
    if (!DataRecord.IsValidId(RoleId))
    {
      RoleId = Guid.NewGuid();
    }
  }

  /// <summary>
  /// For roles kept in another table (GoalTeamRole), which load their values themselves.
  /// </summary>
  protected TeamRole()
  {
  }

  #endregion Constructors

  #region Methods

  /// <summary>
  /// Builds the copy through DreamTeamRole's copy constructor, so it carries the row values and
  /// not the cached lookups.
  /// </summary>
  public override DataRecord CopyShallow()
  {
    // The cast requires this instance to be a DreamTeamRole; on any other TeamRole it throws
    // InvalidCastException.
    return new DreamTeamRole((DreamTeamRole)this);
  }

  public override DataRecord CopyDeep(Hashtable tableOfRecords)
  {
    // One table of copied records is shared across the whole deep copy; a null argument starts a
    // fresh one.
    if (tableOfRecords == null)
      tableOfRecords = new Hashtable();

    DataRecord copyOfMe = CopyShallow();
    CopyChildRoles((DreamTeamRole)copyOfMe, tableOfRecords);

    return copyOfMe;
  }

  public override void PerformSearch(SearchContext searchStatus, ArrayList nconResults, string displayName, string recordTypeDisplayName,
    string recordType, object recordToDisplay, object containingRecord, object cumulativeDisplayName)
  {
    // Missing display arguments fall back to this record. The record type display name is always
    // replaced with this record's own, whatever the caller passed.
    if (displayName == null)
      displayName = RecordDisplayName;

    recordTypeDisplayName = RecordTypeDisplayName;

    if (containingRecord == null)
      containingRecord = this;

    if (recordToDisplay == null)
      recordToDisplay = this;

    base.PerformSearch(searchStatus, nconResults, displayName,
      recordTypeDisplayName, recordType, recordToDisplay, containingRecord, cumulativeDisplayName);
  }

  public static DreamTeamRole LoadById(ProjectDataSet database, Guid id)
  {
    return database.TeamRoles.FindById(id);
  }

  public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria rsc)
  {
    return database.TeamRoles.SelectBase(rsc);
  }

  public override PropertyInfo GetProperty(string name)
  {
    return Database.TeamRoles.GetPropertyInfo(name);
  }

  public override PropertyInfo[] GetProperties(params string[] names)
  {
    return Database.TeamRoles.GetPropertyInfos(names);
  }

  /// <summary>
  /// Turns DBNull in one fixed column of a raw row into null, so callers can test the result
  /// against null.
  /// </summary>
  public static object ReadNullableValue(DataRow row)
  {
    object value = row[StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ")];
    if (value is DBNull)
      return null;
    return value;
  }

  /// <summary>
  /// The same read for a chosen row version, for example Original, to see the value as it was
  /// before an edit.
  /// </summary>
  public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
  {
    object value = row[StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ"), version];
    if (value is DBNull)
      return null;
    return value;
  }

  public override bool HasPotentialParentInCollection()
  {
    // ParentDreamTeamRole uses this to decide whether to look for a parent at all.
    return DataRecord.IsValidId(ParentRoleId);
  }

  protected override ArrayList GetIDFieldNames()
  {
    // The four id-holding columns, returned in a fixed order for the base class.
    string[] idFieldNames = new string[4];
    idFieldNames[0] = StringDecoder.Decode("ᒻᓘᓕᓎᒲᓍ");
    idFieldNames[1] = StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ");
    idFieldNames[2] = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ");
    idFieldNames[3] = StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ");
    return new ArrayList(idFieldNames);
  }

  private void CopyChildRoles(DreamTeamRole copyOfMe, Hashtable tableOfRecords)
  {
    ProjectDataSet database = Database;
    // Without a database nothing is copied. Each direct child is copied through CopyRelatedRecord
    // with the shared table. Each non-null copy is then pointed at the new parent through
    // MasterParentRole, which writes the parent's RecordId into the copy's ParentRoleId.
    if (database != null)
    {
      RecordSelectCriteria rsc = new RecordSelectCriteria(true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);
      DreamTeamRole childCopy;
      foreach (DreamTeamRole childRole in database.TeamRoles.SelectBase(rsc))
      {
        childCopy = (DreamTeamRole)base.CopyRelatedRecord(childRole, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), tableOfRecords);
        if (childCopy != null)
        {
          childCopy.MasterParentRole = copyOfMe;
        }
      }
    }
  }

  protected override void DeepSearchHelper(SearchContext searchStatus, string displayName, object containingRecord, object cumulativeDisplayName)
  {
    ProjectDataSet database = Database;
    // Child roles are searched only when a database exists, the search has not been stopped, and
    // TeamRoles is not a top searchable table. The search passes this role as the record to
    // display.
    if (database != null && searchStatus.ContinueSearch && database.IsNotTopSearchableTable(database.TeamRoles))
    {
      RecordSelectCriteria rsc = new RecordSelectCriteria(true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);
      database.TeamRoles.Search(rsc, searchStatus, displayName, this, containingRecord, cumulativeDisplayName);
    }
  }

  public override void SetExpansionState(bool isExpanded)
  {
    // Expansion state lives in the IsExpanded column, so it persists with the row.
    IsExpanded = isExpanded;
  }

  public override bool GetExpansionState()
  {
    return IsExpanded;
  }

  public override void PropagateValues(DataRecord record)
  {
  }

  public override void PropagateRelatedProperties(DataRecord record)
  {
    // Only the dream id is taken over, and only from another TeamRole; records of any other type
    // are ignored.
    TeamRole teamRole = record as TeamRole;
    if (teamRole != null)
    {
      DreamId = teamRole.DreamId;
    }
  }

  public override int GetPriority()
  {
    // Returns the capped value from Priority, so it never exceeds 100000.
    return Priority;
  }

  public override ArrayList GetChildRecords()
  {
    // Before the table is bound, the base result is returned instead of a query on ParentRoleId.
    if (DatabaseTable != null)
    {
      RecordSelectCriteria rsc = new RecordSelectCriteria(true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, RoleId);
      return DatabaseTable.SelectBase(rsc);
    }
    return base.GetChildRecords();
  }

  protected override void InitializeDatabaseTable()
  {
    DataSet dataSet = DataSet;
    if (dataSet != null)
    {
      // The owning ProjectDataSet is found through an ExtendedProperties entry of the row's
      // DataSet. If the DataSet or that entry is missing, the table stays unset.
      ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
      if (database != null)
      {
        SetDatabaseTable(database.TeamRoles);
      }
    }
  }

  /// <summary>
  /// Related records share both DreamId and ParentRoleId, the same test
  /// RoleRecordPrioritizer.AreRelated applies.
  /// </summary>
  protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
  {
    RecordSelectCriteria rsc = new RecordSelectCriteria(true);
    rsc.AddRecordIdFilter(StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equal, DreamId);
    rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, ParentRoleId);
    return rsc;
  }

  protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool allParents)
  {
    RecordSelectCriteria rsc = new RecordSelectCriteria(true);
    rsc.AddRecordIdFilter(StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equal, DreamId);
    // With allParents true only the dream is filtered, so roles under every parent are included;
    // otherwise the set narrows to this role's siblings.
    if (!allParents)
    {
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, ParentRoleId);
    }
    return rsc;
  }

  /// <summary>
  /// TypeText converts both ways through this method and ParseRoleType, using EnumDescription.
  /// </summary>
  public static string FormatRoleType(TeamRoleType type)
  {
    return EnumDescription.GetName(type);
  }

  public static TeamRoleType ParseRoleType(string text)
  {
    return (TeamRoleType)EnumDescription.GetValue(typeof(TeamRoleType), text);
  }

  /// <summary>
  /// Returns the cached dream while its key still equals DreamId. For example, if it was cached for
  /// id A and DreamId is now B, the cache is cleared, FindById(B) loads the dream and the key
  /// becomes B. A lookup that finds nothing leaves _dream null, so the next call queries again.
  /// Without a database the result is null.
  /// </summary>
  protected DreamRecord GetDreamCached()
  {
    object key = DreamId;
    if (_dream != null)
    {
      if (key != null && key.Equals(_dreamKey))
        return _dream;
      _dream = null;
      _dreamKey = key;
    }
    ProjectDataSet database = Database;
    if (database != null)
    {
      _dream = database.Dreams.FindById(key);
      _dreamKey = key;
    }
    return _dream;
  }

  /// <summary>
  /// Same caching scheme as GetDreamCached, keyed by ParentRoleId and looked up in TeamRoles.
  /// </summary>
  protected DreamTeamRole GetMasterParentRoleCached()
  {
    object key = ParentRoleId;
    if (_masterParentRole != null)
    {
      if (key != null && key.Equals(_masterParentRoleKey))
        return _masterParentRole;
      _masterParentRole = null;
      _masterParentRoleKey = key;
    }
    ProjectDataSet database = Database;
    if (database != null)
    {
      _masterParentRole = database.TeamRoles.FindById(key);
      _masterParentRoleKey = key;
    }
    return _masterParentRole;
  }

  /// <summary>
  /// Same caching scheme, keyed by WorkResourceId and looked up in Resources.
  /// </summary>
  protected Resource GetWorkResourceCached()
  {
    object key = WorkResourceId;
    if (_workResource != null)
    {
      if (key != null && key.Equals(_workResourceKey))
        return _workResource;
      _workResource = null;
      _workResourceKey = key;
    }
    ProjectDataSet database = Database;
    if (database != null)
    {
      _workResource = database.Resources.FindById(key);
      _workResourceKey = key;
    }
    return _workResource;
  }

  /// <summary>
  /// ChildRoles calls this once; an override changes the collection type it builds.
  /// </summary>
  protected virtual RoleChildRoleCollection CreateChildRolesCollection()
  {
    return new RoleChildRoleCollection(this);
  }

  /// <summary>
  /// The same constant the RecordType property returns, for callers that have no instance.
  /// </summary>
  public static int GetRecordType()
  {
    return 32;
  }

  #endregion Methods

  #region Properties

  /// <summary>
  /// The generic record id is RoleId; the setter unboxes to Guid, so any other value type throws.
  /// </summary>
  [Label("RecordId")]
  public override object RecordId
  {
    get { return RoleId; }
    set { RoleId = (Guid)value; }
  }

  public virtual DreamTeamRole ParentDreamTeamRole
  {
    // Looks for the parent in the owning list first, then in TeamRoles by ParentId. It returns
    // null when the parent id is not valid or neither source finds a parent. The cast throws if
    // the record found is not a DreamTeamRole.
    get
    {
      DataRecord parent = null;
      if (HasPotentialParentInCollection())
      {
        if (Collection != null)
        {
          parent = Collection.GetParentRecord(this);
        }
        ProjectDataSet database = Database;
        if (parent == null && database != null)
        {
          parent = database.TeamRoles.FindById(ParentId);
        }
      }
      return (DreamTeamRole)parent;
    }
    set
    {
      SetParent(value);
    }
  }

  public override DataRecord ParentRecord
  {
    get { return ParentDreamTeamRole; }
  }

  public override object ParentId
  {
    get { return ParentRoleId; }
  }

  /// <summary>
  /// Id columns read DBNull as Guid.Empty and store DBNull when the value fails IsValidId, so a
  /// rejected Guid is never written. DreamId, ParentRoleId and WorkResourceId follow the same rule.
  /// </summary>
  [FieldName("RoleId")]
  [Column("RoleId")]
  public virtual Guid RoleId
  {
    get
    {
      object value = this[0];
      return value is DBNull ? Guid.Empty : (Guid)value;
    }
    set
    {
      if (DataRecord.IsValidId(value))
      {
        this[0] = value;
        return;
      }
      this[0] = DBNull.Value;
    }
  }

  [Column("DreamId")]
  [FieldName("DreamId")]
  public virtual Guid DreamId
  {
    get
    {
      object value = this[1];
      return value is DBNull ? Guid.Empty : (Guid)value;
    }
    set
    {
      if (DataRecord.IsValidId(value))
      {
        this[1] = value;
        return;
      }
      this[1] = DBNull.Value;
    }
  }

  [Column("Priority")]
  [FieldName("Priority")]
  public virtual int Priority
  {
    // DBNull reads as 100000, and stored values are capped at 100000: a stored 250000 reads as
    // 100000, while 42 reads as 42. The setter writes its value uncapped.
    get
    {
      object value = this[2];
      if (value is DBNull)
        return 100000;
      return Math.Min((int)value, 100000);
    }
    set
    {
      this[2] = value;
    }
  }

  [Label("PriorityText")]
  [FieldName("PriorityText")]
  public virtual string PriorityText
  {
    get
    {
      // The text form goes through the ScheduleRecordBase converters, so setting text ends up in
      // the same Priority column.
      return ScheduleRecordBase.PriorityToText(Priority);
    }
    set
    {
      Priority = ScheduleRecordBase.PriorityFromText(value);
    }
  }

  [FieldName("ParentRoleId")]
  [Column("ParentRoleId")]
  public virtual Guid ParentRoleId
  {
    get
    {
      object value = this[3];
      return value is DBNull ? Guid.Empty : (Guid)value;
    }
    set
    {
      if (DataRecord.IsValidId(value))
      {
        this[3] = value;
        return;
      }
      this[3] = DBNull.Value;
    }
  }

  [FieldName("IsExpanded")]
  [Column("IsExpanded")]
  public virtual bool IsExpanded
  {
    // A row with no stored value counts as expanded.
    get { return ScheduleRecordBase.ValueOrDefault(this[4], true); }
    set { this[4] = value; }
  }

  [FieldName("Type")]
  public virtual TeamRoleType Type
  {
    // Stored as an int, and DBNull reads as TeamRoleType.Other. TypeAsint exposes the same column
    // as an int for the Type column binding.
    get { return (TeamRoleType)ScheduleRecordBase.ValueOrDefault(this[5], (int)TeamRoleType.Other); }
    set { this[5] = (int)value; }
  }

  [Column("Type")]
  public virtual int TypeAsint
  {
    get { return (int)Type; }
    set { Type = (TeamRoleType)value; }
  }

  [Label("TypeText")]
  [FieldName("TypeText")]
  public virtual string TypeText
  {
    get { return FormatRoleType(Type); }
    set { Type = ParseRoleType(value); }
  }

  /// <summary>
  /// Text columns read DBNull as an empty string. Title, Description, IdealCandidate, Candidates
  /// and PersonName are also marked as searchable text.
  /// </summary>
  [Column("Title")]
  [FieldName("Title")]
  [SearchableField("Title", SearchableFieldType.Text)]
  public virtual string Title
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty); }
    set { this[6] = value; }
  }

  [FieldName("Description")]
  [Column("Description")]
  [SearchableField("Description", SearchableFieldType.Text)]
  public virtual string Description
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[7], string.Empty); }
    set { this[7] = value; }
  }

  [Column("IdealCandidate")]
  [FieldName("IdealCandidate")]
  [SearchableField("IdealCandidate", SearchableFieldType.Text)]
  public virtual string IdealCandidate
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[8], string.Empty); }
    set { this[8] = value; }
  }

  [Column("Candidates")]
  [FieldName("Candidates")]
  [SearchableField("Candidates", SearchableFieldType.Text)]
  public virtual string Candidates
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty); }
    set { this[9] = value; }
  }

  [FieldName("IsFilled")]
  [Column("IsFilled")]
  public virtual bool IsFilled
  {
    // A row with no stored value counts as not filled.
    get { return ScheduleRecordBase.ValueOrDefault(this[10], false); }
    set { this[10] = value; }
  }

  [SearchableField("PersonName", SearchableFieldType.Text)]
  [FieldName("PersonName")]
  [Column("PersonName")]
  public virtual string PersonName
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[11], string.Empty); }
    set { this[11] = value; }
  }

  [FieldName("WorkResourceId")]
  [Column("WorkResourceId")]
  public virtual Guid WorkResourceId
  {
    get
    {
      object value = this[12];
      return value is DBNull ? Guid.Empty : (Guid)value;
    }
    set
    {
      if (DataRecord.IsValidId(value))
      {
        this[12] = value;
        return;
      }
      this[12] = DBNull.Value;
    }
  }

  public virtual DreamRecord Dream
  {
    get { return GetDreamCached(); }
  }

  public virtual DreamTeamRole MasterParentRole
  {
    get { return GetMasterParentRoleCached(); }
    // Null writes Guid.Empty to ParentRoleId; otherwise the role's RecordId, unboxed to Guid.
    set { ParentRoleId = (null == value) ? Guid.Empty : (Guid)value.RecordId; }
  }

  public virtual Resource WorkResource
  {
    get { return GetWorkResourceCached(); }
  }

  public virtual RoleChildRoleCollection ChildRoles
  {
    get
    {
      if (_childRoles == null)
      {
        _childRoles = CreateChildRolesCollection();
      }
      return _childRoles;
    }
  }

  /// <summary>
  /// Each read builds a new object from Title and IsExpanded. Setting null resets both to their
  /// DBNull defaults, an empty title and expanded.
  /// </summary>
  [Column("Title")]
  public virtual RoleNameLevelExpansion NameLevelExpansionCombo
  {
    get
    {
      return new RoleNameLevelExpansion(this);
    }
    set
    {
      if (value != null)
      {
        Title = value.Name;
        IsExpanded = value.IsExpanded;
        return;
      }
      Title = string.Empty;
      IsExpanded = true;
    }
  }

  public override int RecordType
  {
    get { return 32; }
  }

  public virtual DreamRoleList Collection
  {
    // The owning list must be a DreamRoleList, or the cast throws.
    get { return (DreamRoleList)ParentCollection; }
    set { ParentCollection = value; }
  }

  public virtual ProjectDataSet Database
  {
    get { return (ProjectDataSet)DatabaseBase; }
  }

  public override ITaskPriorityRules RecordPrioritizer
  {
    get
    {
      // A new prioritizer is created on every read.
      return new RoleRecordPrioritizer();
    }
  }

  public override string RecordTypeDisplayName
  {
    get { return StringDecoder.Decode("ᒭᓛᓎᓊᓖᒽᓎᓊᓖᒻᓘᓕᓎ"); }
  }

  public override string RecordDisplayName
  {
    get { return NameLevelExpansionCombo.Name; }
  }

  #endregion Properties

  #region Nested types

  public class EmptyRoleInfo
  {
  }

  /// <summary>
  /// Wraps the role's expansion state and title, together with the role itself, as one grid value.
  /// </summary>
  public class RoleNameLevelExpansion : DataRecord.GridRecord
  {
    public RoleNameLevelExpansion(TeamRole teamRole) : base(teamRole.IsExpanded, teamRole.Title, teamRole)
    {
    }
  }

  protected class RoleRecordPrioritizer : RecordPriorityManager
  {
    public override bool AreRelated(DataRecord first, DataRecord second)
    {
      // Two records are related only when both are TeamRoles with equal DreamId and equal
      // ParentRoleId. Two top-level roles of the same dream are related; a role and its own child
      // are not.
      TeamRole firstRole = first as TeamRole;
      TeamRole secondRole = second as TeamRole;
      if (firstRole == null || secondRole == null)
        return false;

      Guid dreamId = firstRole.DreamId;
      if (!dreamId.Equals(secondRole.DreamId))
        return false;

      if (!firstRole.ParentRoleId.Equals(secondRole.ParentRoleId))
        return false;

      return true;
    }

    protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
    {
      // Both overrides defer to the role's virtual methods, so a TeamRole subclass can change the
      // criteria.
      return ((TeamRole)record).GetPrioritizationRelatedRecordCriteria();
    }

    public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool allParents)
    {
      return ((TeamRole)record).GetPrioritizationSelectCriteria(allParents);
    }
  }

  /// <summary>
  /// The direct children of one role: rows whose ParentRoleId equals that role's RecordId, read
  /// from the database captured at construction. AssociateRecord adopts a record by writing the
  /// role's RoleId into its ParentRoleId. It then invalidates the cache so the next read queries
  /// again.
  /// </summary>
  public class RoleChildRoleCollection : RecordCollection
  {
    private ProjectDataSet _Database;
    private TeamRole _DreamTeamRole;

    public RoleChildRoleCollection(TeamRole dreamTeamRole)
    {
      _Database = dreamTeamRole.Database;
      _DreamTeamRole = dreamTeamRole;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria rsc = new RecordSelectCriteria(true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equal, _DreamTeamRole.RecordId);
      return rsc;
    }

    public override IRecordTable GetTable()
    {
      return _Database.TeamRoles;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      DreamTeamRole dreamTeam = (DreamTeamRole)record;
      dreamTeam.ParentRoleId = _DreamTeamRole.RoleId;
      InvalidateCache();
    }
  }

  #endregion Nested types
}
