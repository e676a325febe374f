using System;
using Dalriza.Record;
using System.Collections;

/// <summary>
/// Record list that can be filtered on a project.
/// </summary>
public class ProjectWorkResourceListBase : DataViewRecordList
{
  /// <summary>
	/// Default public constructor
	/// </summary>
  /// <param name="database"></param>
	/// <param name="criteria"></param>
	public ProjectWorkResourceListBase ( ProjectDataSet database, RecordSelectCriteria criteria )
	{
    database.ProjectWorkResources.InitializeCollection ( this, criteria );
    Initialize();
	}

  public virtual void FilterOnProjectId ( object projectId )
  {
    // The previous project filter is always removed first, so filters never stack.
    RemoveSelectCriteria ( "ProjectId" );

    // Passing null clears the filter, which leaves the list unfiltered.
    if ( projectId != null )
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria ( "ProjectId", true );
      criteria.AddRecordIdFilter ( "ProjectId", RecordFilterOperator.EqualTo, projectId );
      AddSelectCriteria ( criteria );
    }

    // The default id is stored even when it is null, so new records only get a project while a
    // filter is in place.
    DefaultProjectId = projectId;

    // The list is reloaded so the changed criteria take effect at once.
    Refresh();
  }
  /// <summary>
  /// Returns the records of this table that match the selection criteria.
  /// Entries without a matching record are skipped.
  /// </summary>
  /// <param name="selectCriteria"></param>
  /// <returns></returns>
  public ArrayList FindRecords ( RecordSelectCriteria selectCriteria )
  {
    // The selection comes from the ProjectHistory table and is then mapped onto this list's own
    // records.
    ArrayList records = Database.ProjectWorkResources.SelectBase(selectCriteria);
    ArrayList selectionList = new ArrayList ( records.Count );
    DataRecord r;
    foreach ( DataRecord ri in records )
    {
      r = FindMatchingRecord ( ri.DataRow );

      // Rows that have no matching record in this list are left out, so the result can be shorter
      // than the selection.
      if ( r != null ) selectionList.Add ( r );
    }
    return selectionList;
  }

  /// <summary>
	/// Creates the record object for the given data row view.
	/// </summary>
	/// <param name="dataRowView"></param>
	/// <returns></returns>
  protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView)
  {
    return new SortableAssociationRecord ( dataRowView, this );
  }
  /// <summary>
	/// Return the type of record the table will create.  This method is used by the
	/// base table to validate that valid records will be made by the supplied method
	/// type.
	/// </summary>
	/// <returns></returns>
  protected override Type GetRecordComponentType()
  {
    // This must match the type built by CreateRecord, because the base class checks records
    // against it.
    return typeof(SortableAssociationRecord);
  }
  /// <summary>
	/// Perform some table-specific adjustments before a record is created.
  /// Supplies the default project when one is set.
	/// </summary>
	/// <param name="record"></param>
  protected override void AdjustNewRecord(DataRecord record)
  {
    AssociationRecord newRecord = ( AssociationRecord ) record;

    // The project is copied only when the default id is valid; the cast assumes the stored id is a
    // Guid.
    if ( DataRecord.IsValidId ( DefaultProjectId ) ) newRecord.ProjectId = (Guid) DefaultProjectId;

    base.AdjustNewRecord(record);
  }

  public virtual object DefaultProjectId { get { return m_defaultProjectId; } set { m_defaultProjectId = value; } }

  public virtual ProjectDataSet Database { get { return m_database; } set { m_database = value; } }
	#region Implementation Overrides
  public override IRecordTable DatabaseTable { get { return m_database.ProjectWorkResources; } }
	#endregion // Implementation Overrides

  private object m_defaultProjectId;
  private ProjectDataSet m_database;
}
