/*
 * Binds a record list to the Notes table and wraps each view row in a NoteItem. The list declares
 * parent-child support and a combined name and expansion column, so it can be shown as a tree.
 * FilterOnParentNoteId swaps one named criterion and stores the parent id. AdjustNewRecord writes
 * that id into new notes. Search maps table hits back to the instances this list holds.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class NoteList : ParentChildRecordList
{
  private ProjectDataSet _database;
  private object _defaultParentNoteId;

  #region Constructors

  public NoteList(ProjectDataSet database,
    RecordSelectCriteria rsc)
  {
    database.Notes.InitializeCollection(this, rsc);
    Initialize();
  }

  #endregion Constructors

  #region Methods

  public virtual void FilterOnParentNoteId(object parentNoteId)
  {
    // Drops the previous parent criterion by name first, so each call replaces the filter; a null
    // id just clears it and the default.
    RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒷᓘᓝᓎᒲᓍ"));
    if (parentNoteId != null)
    {
      RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒷᓘᓝᓎᒲᓍ"), true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒷᓘᓝᓎᒲᓍ"), RecordFilterOperator.Equal, parentNoteId);
      AddSelectCriteria(rsc);
    }
    DefaultParentNoteId = parentNoteId;
    Refresh();
  }

  /// <summary>
  /// Names the column that carries name and expansion state together; HasNameLevelExpansionColumn
  /// below reports that such a column exists.
  /// </summary>
  public override string GetNameLevelExpansionColumn()
  {
    return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
  }

  /// <summary>
  /// Keeps only table hits that FindMatchingRecord resolves to this list's own records; rows it
  /// returns null for are dropped.
  /// </summary>
  public ArrayList Search(RecordSelectCriteria rsc)
  {
    ArrayList searchResults = Database.Notes.SelectBase(rsc);
    ArrayList results = new ArrayList(searchResults.Count);
    DataRecord record;
    foreach (DataRecord u in searchResults)
    {
      record = FindMatchingRecord(u.DataRow);
      if (record != null)
      {
        results.Add(record);
      }
    }
    return results;
  }

  protected override DataRecord CreateRecord(DataRowView drv)
  {
    return new NoteItem(drv, this);
  }

  protected override Type GetRecordComponentType()
  {
    return typeof(NoteItem);
  }

  protected override void AdjustNewRecord(DataRecord record)
  {
    Note note = (Note)record;
    // The parent id is applied only when IsValidId accepts it and must then be a boxed Guid; the
    // base adjustment follows.
    if (DataRecord.IsValidId(DefaultParentNoteId))
    {
      note.ParentNoteId = (Guid)DefaultParentNoteId;
    }
    base.AdjustNewRecord(record);
  }

  #endregion Methods

  #region Properties

  public override bool HasNameLevelExpansionColumn
  {
    get { return true; }
  }

  public override bool SupportsParentChildRelationships
  {
    get { return true; }
  }

  public virtual object DefaultParentNoteId
  {
    get { return _defaultParentNoteId; }
    set { _defaultParentNoteId = value; }
  }

  public virtual ProjectDataSet Database
  {
    get { return _database; }
    set { _database = value; }
  }

  public override IRecordTable DatabaseTable
  {
    get { return _database.Notes; }
  }

  #endregion Properties
}
