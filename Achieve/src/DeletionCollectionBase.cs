/*
 * Binds a record list to the Deletions table of a ProjectDataSet and wraps each view row in a
 * DeletionRecord. FilterOnRecurrenceId swaps one named select criterion and stores the id it
 * filtered on. AdjustNewRecord then writes that id onto every record the list creates. Search
 * queries the table directly and maps each hit back to the instance this list already holds.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Deletion records, with an optional filter on recurrence id. New records take the current
/// recurrence id as their default.
/// </summary>
public class DeletionCollectionBase : DataViewRecordList
{
  private ProjectDataSet _database;
  private object _defaultRecurrenceId;

  #region Constructors

  public DeletionCollectionBase(ProjectDataSet database,
    RecordSelectCriteria rsc)
  {
    database.Deletions.InitializeCollection(this, rsc);
    Initialize();
  }

  #endregion Constructors

  #region Methods

  public virtual void FilterOnRecurrenceId(object recurrenceId)
  {
    // Removes any earlier criterion of the same name first, so repeated calls replace the filter
    // instead of stacking them; a null id therefore only clears it.
    RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒲᓍ"));
    if (recurrenceId != null)
    {
      // Uses the same name as the removal above so that the next call can find and drop this
      // criterion.
      RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒲᓍ"), true);
      rsc.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒲᓍ"), RecordFilterOperator.Equal, recurrenceId);
      AddSelectCriteria(rsc);
    }
    // Stored even when null, so clearing the filter also stops new records from receiving a
    // recurrence id.
    DefaultRecurrenceId = recurrenceId;
    Refresh();
  }

  /// <summary>
  /// Rows returned by the table are kept only when FindMatchingRecord finds this list's record for
  /// them. For example, 5 hits of which 3 are held by the list give 3 results.
  /// </summary>
  public ArrayList Search(RecordSelectCriteria rsc)
  {
    ArrayList searchResults = Database.Deletions.SelectBase(rsc);
    // The hit count is an upper bound on the result size, so it serves as the initial capacity.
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
    return new DeletionRecord(drv, this);
  }

  protected override Type GetRecordComponentType()
  {
    return typeof(DeletionRecord);
  }

  protected override void AdjustNewRecord(DataRecord record)
  {
    DeletionRecordBase newRecord = (DeletionRecordBase)record;
    // Only an id that passes IsValidId is applied, and it is unboxed to Guid, so a valid default
    // must be a boxed Guid. The base adjustment runs after it.
    if (DataRecord.IsValidId(DefaultRecurrenceId))
    {
      newRecord.RecurrenceId = (Guid)DefaultRecurrenceId;
    }
    base.AdjustNewRecord(record);
  }

  #endregion Methods

  #region Properties

  public virtual object DefaultRecurrenceId
  {
    get { return _defaultRecurrenceId; }
    set { _defaultRecurrenceId = value; }
  }

  public virtual ProjectDataSet Database
  {
    get { return _database; }
    set { _database = value; }
  }

  public override IRecordTable DatabaseTable
  {
    get { return _database.Deletions; }
  }

  #endregion Properties
}
