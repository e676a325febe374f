/*
 * Binds a record list to the Mappings table and wraps each view row in an ActionPlanRecord. The
 * constructor stores the database before Initialize, so Database and DatabaseTable return it from
 * then on. Search queries Mappings and keeps only hits that FindMatchingRecord resolves to records
 * this list holds.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class TeamRoleCollection : DataViewRecordList
{
  private ProjectDataSet _database;

  #region Constructors

  public TeamRoleCollection(ProjectDataSet database,
    RecordSelectCriteria rsc)
  {
    database.Mappings.InitializeCollection(this, rsc);
    _database = database;
    Initialize();
  }

  #endregion Constructors

  #region Methods

  public ArrayList Search(RecordSelectCriteria rsc)
  {
    ArrayList searchResults = Database.Mappings.SelectBase(rsc);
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

  /// <summary>
  /// GetRecordComponentType below reports the same type this factory builds.
  /// </summary>
  protected override DataRecord CreateRecord(DataRowView drv)
  {
    return new ActionPlanRecord(drv, this);
  }

  protected override Type GetRecordComponentType()
  {
    return typeof(ActionPlanRecord);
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
    get { return _database.Mappings; }
  }

  #endregion Properties
}
