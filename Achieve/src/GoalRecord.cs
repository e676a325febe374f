/*
 * Binds a record to the GoalEnvironmentChanges table and exposes its columns by position: 0
 * EnvironmentId, 1 GoalId, 2 Title, 3 Description, 4 Reason. Every constructor ends by giving the
 * record a new EnvironmentId when the current one is not valid, so an instance always has a usable
 * key. The related goal is looked up through GoalId and cached until that id changes. Static
 * helpers load records by id or criteria, or read the key column while turning DBNull into null.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

public class GoalRecord : ScheduleRecordBase
{
  #region Constructors
  public GoalRecord(ProjectDataSet p_Parent)
  {
    p_Parent.GoalEnvironmentChanges.InitializeRecord(this);

    if(! DataRecord.IsValidId(EnvironmentId)) EnvironmentId = Guid.NewGuid();
  }

  /// <summary>
  /// Needs the source record's Database and throws ArgumentException when it is null; a new key is
  /// made only if the copy left no valid EnvironmentId.
  /// </summary>
  public GoalRecord(GoalRecord p_Copy)
  {
    ProjectDataSet l_Database = p_Copy.Database;
    if(l_Database == null) throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));

    l_Database.GoalEnvironmentChanges.CopyRecord(p_Copy, this);

    if(! DataRecord.IsValidId(EnvironmentId)) EnvironmentId = Guid.NewGuid();
  }

  public GoalRecord(DataRowView p_RowView, DataViewRecordList p_Collection): base(p_RowView, p_Collection)
  {
    if(! DataRecord.IsValidId(EnvironmentId)) EnvironmentId = Guid.NewGuid();
  }

  public GoalRecord(DataRow p_DataRow): base(p_DataRow)
  {
    if(! DataRecord.IsValidId(EnvironmentId)) EnvironmentId = Guid.NewGuid();
  }
  #endregion

  #region Inherited
  public override DataRecord CopyShallow()
  {
    return new StrategyRecord((StrategyRecord) this);
  }
  
  public override DataRecord CopyDeep(Hashtable p_Copied)
  {
    // A null map is replaced here, so a caller can start a deep copy by passing null.
    if(p_Copied == null)
    {
      p_Copied = new Hashtable();
    }

    GoalRecord l_Copy = (GoalRecord) CopyShallow();

    CopyDeep(l_Copy, p_Copied);

    return l_Copy;
  }
  
  public override void PerformSearch(SearchContext p_Hits, ArrayList p_SearchTermPatterns, string p_Match, string p_TypeHuman, string p_LinkText, object p_Image, object p_CommandBase, object p_ReferrerCommand)
  {
    // RecordDisplayName is empty for this type, so the match text falls back to an empty string.
    if(p_Match == null) p_Match = this.RecordDisplayName;
    // The caller's type name is always overwritten with this record's type name.
    p_TypeHuman = this.RecordTypeDisplayName;

    if(p_CommandBase == null) p_CommandBase = this;
    if(p_Image == null) p_Image = this;
    
    base.PerformSearch(p_Hits, p_SearchTermPatterns, p_Match, p_TypeHuman, p_LinkText, p_Image, p_CommandBase, p_ReferrerCommand);
  }

  public override PropertyInfo GetProperty(string p_Name)
  {
    // Property metadata comes from the table rather than from reflection on this class.
    return Database.GoalEnvironmentChanges.GetPropertyInfo(p_Name);
  }

  public override PropertyInfo[] GetProperties(params string[] p_Names)
  {
    return Database.GoalEnvironmentChanges.GetPropertyInfos(p_Names);
  }
  #endregion

  #region Static
  static public GoalRecord LoadById(ProjectDataSet p_Parent, Guid p_Id)
  {
    ProjectDataSetTable<StrategyRecord> l_Table = p_Parent.GoalEnvironmentChanges;
    return l_Table.FindById(p_Id);
  }

  static public ArrayList LoadByCriteria(ProjectDataSet p_Parent, RecordSelectCriteria p_Search)
  {
    IRecordTable l_Table = p_Parent.GoalEnvironmentChanges;
    return l_Table.SelectBase(p_Search);
  }

  static public object ReadNullableValue(DataRow p_Row)
  {
    object l_Result = p_Row[StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒲᓍ")];
    // Converts DBNull to null so callers can test the result with a plain null check.
    return (l_Result is DBNull)? null : l_Result;
  }

  static public object ReadNullableVersionedValue(DataRow p_Row, DataRowVersion p_DataRowVersion)
  {
    // The same read for a chosen row version, such as the original or current value.
    object l_Result = p_Row[StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒲᓍ"), p_DataRowVersion];
    return (l_Result is DBNull)? null : l_Result;
  }
  #endregion

  #region Private
  protected override ArrayList GetIDFieldNames()
  {
    return new ArrayList(new string[2] { StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒲᓍ"), StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ")});
  }

  private void CopyDeep(GoalRecord p_Copy, Hashtable p_Copied)
  {
  }

  protected override void InitializeDatabaseTable()
  {
    // Finds the owning ProjectDataSet stored in the DataSet's extended properties; with no DataSet
    // or no entry, the table is left unset and nothing is reported.
    DataSet l_AssociatedDataSet = DataSet;
    if(l_AssociatedDataSet != null)
    {
      ProjectDataSet l_AssociatedDatabase = (ProjectDataSet) l_AssociatedDataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
      if(l_AssociatedDatabase != null)
      {
        SetDatabaseTable(l_AssociatedDatabase.GoalEnvironmentChanges);
        return;
      }
    }
    return;
  }
  #endregion

  #region Properties

  #region Member Properties

  //
  // Primary Key
  //
  [Label("RecordId")]
  public override object RecordId
  {
    get { return EnvironmentId; }
    // Unboxing cast: a non-Guid value throws InvalidCastException, and null throws
    // NullReferenceException.
    set { EnvironmentId = (Guid)value; }
  }


  #region Collections Properties

  [Column("EnvironmentId")]
  [FieldName("EnvironmentId")]
  public virtual System.Guid EnvironmentId
  {
    get
    {
      object l_Value = this[0];
      // DBNull or any non-Guid value reads back as Guid.Empty.
      return (l_Value is Guid)? (Guid) l_Value : Guid.Empty;
    }
    set 
    {
      // An id that fails IsValidId is stored as DBNull rather than as the value itself.
      if(DataRecord.IsValidId(value))
        this[0] = value;
      else
        this[0] = DBNull.Value; 
    }
  }

  [Column("GoalId")]
  [FieldName("GoalId")]
  public virtual System.Guid GoalId
  {
    get
    {
      object l_Value = this[1];
      return (l_Value is Guid)? (Guid) l_Value : Guid.Empty;
    }
    set 
    {
      if(DataRecord.IsValidId(value))
        this[1] = value;
      else
        this[1] = DBNull.Value; 
    }
  }
  #endregion

  #region Scalar Properties

  [Column("Title")]
  [FieldName("Title")]
  [SearchableField("Title", SearchableFieldType.ShortString)]
  public  virtual System.String Title
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[2], String.Empty); }
    set { this[2] = value; }
  }

  [Column("Description")]
  [FieldName("Description")]
  [SearchableField("Description", SearchableFieldType.ShortString)]
  public  virtual System.String Description
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[3], String.Empty); }
    set { this[3] = value; }
  }

  [Column("Reason")]
  [FieldName("Reason")]
  [SearchableField("Reason", SearchableFieldType.ShortString)]
  public  virtual System.String Reason
  {
    get { return ScheduleRecordBase.ValueOrDefault(this[4], String.Empty); }
    set { this[4] = value; }
  }

  #endregion

  #region Related Entity Accessors
  ProjectRecord m_Goal = null;
  Guid m_Goal__Key = Guid.Empty;
  /// <summary>
  /// If GoalId is A on the first call, goal A is looked up and cached. Later calls with A return
  /// the cache. When GoalId changes to B, the cache is cleared and B is looked up. A failed lookup
  /// leaves m_Goal null, so the next call searches again.
  /// </summary>
  protected ProjectRecord ResolveGoal()
  {
    object l_Goal__Key = GoalId;
    if(m_Goal != null)
    {
      if(l_Goal__Key != null && l_Goal__Key.Equals(m_Goal__Key))
        return m_Goal;
      m_Goal = null;
      m_Goal__Key = (Guid) l_Goal__Key;
    }
    ProjectDataSet l_Database = Database;
    // With no Database the cleared cache stays null and null is returned.
    if(l_Database != null)
    {
      m_Goal = l_Database.Goals.FindById(l_Goal__Key);
      m_Goal__Key = (Guid) l_Goal__Key;
    }
    return m_Goal;
  }
  public virtual ProjectRecord Goal { get { return ResolveGoal(); } }

  #endregion

  #endregion
  #region Accessors
  public override int RecordType
  {
    get { return StaticRecordType; }
  }

  static public int StaticRecordType    {        get { return 37; }    }
  public new virtual GoalFilteredPrincipleList Collection
  {
    // Throws InvalidCastException if the parent list is not a GoalFilteredPrincipleList.
    get { return (GoalFilteredPrincipleList) ParentCollection; }
    set { ParentCollection = value; }
  }

  public new virtual ProjectDataSet Database
  {
    // Hides the base property with a typed cast of DatabaseBase.
    get { return (ProjectDataSet) DatabaseBase; }
  }

  public override String RecordTypeDisplayName
  {
    get { return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝ"); }
  }

  public override String RecordDisplayName
  {
    get { return String.Empty; }
  }
  #endregion
  #endregion

  public class Placeholder
  {
  }
}
