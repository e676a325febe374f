/*
 * Wraps the rows of the project data set's TimeCharts table as TimeChart records in a data-view
 * record list. The constructor has that table set the list up from the select criteria, then
 * stores the database and runs Initialize. Search runs the criteria against the whole table and
 * keeps only the hits this list already holds, returned as this list's own record objects.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Time charts, with each row wrapped as a TimeChart record.
/// </summary>
public class TimeChartListBase : DataViewRecordList
{
  private ProjectDataSet _database;

  #region Constructors

  public TimeChartListBase(ProjectDataSet database,
    RecordSelectCriteria rsc)
  {
    database.TimeCharts.InitializeCollection(this, rsc);
    _database = database;
    Initialize();
  }

  #endregion Constructors

  #region Methods

  /// <summary>
  /// Only search matches already loaded in this collection are returned.
  /// </summary>
  public ArrayList Search(RecordSelectCriteria rsc)
  {
    ArrayList searchResults = Database.TimeCharts.SelectBase(rsc);
    ArrayList results = new ArrayList(searchResults.Count);
    DataRecord record;
    // Hits are kept in the table's order, and a row with no matching record in this list is
    // skipped, so the result can be shorter than searchResults but never longer.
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
    return new TimeChart(drv, this);
  }

  protected override Type GetRecordComponentType()
  {
    return typeof(TimeChart);
  }

  #endregion Methods

  #region Properties

  public virtual ProjectDataSet Database
  {
    get { return _database; }
    set { _database = value; }
  }

  public override IRecordTable DatabaseTable
  {
    get { return _database.TimeCharts; }
  }

  #endregion Properties
}
