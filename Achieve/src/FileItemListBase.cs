/*
 * Wraps the project's file-item table as a record list whose records are built as
 * FileItemRecordWithDefaults. The constructor registers the list with that table under the given
 * criteria and then initializes it. SelectRecords searches the whole table and maps each hit back
 * to the record object this list already holds. The constructor does not set Database, so it must
 * be assigned before SelectRecords or DatabaseTable is used.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;

public class FileItemListBase : DataViewRecordList
{
  ProjectDataSet m_Database = null;

  #region Constructors
  public FileItemListBase(ProjectDataSet p_Database, RecordSelectCriteria p_RSwhere)
  {
    p_Database.FileItems.InitializeCollection(this, p_RSwhere);
    Initialize();
  }
  #endregion

  #region Public
  public ArrayList SelectRecords(RecordSelectCriteria p_Search)
  {
    ArrayList l_Rows     = Database.FileItems.SelectBase(p_Search);
    ArrayList l_Selected = new ArrayList(l_Rows.Count);
    foreach(DataRecord l_Row in l_Rows)
    {
      // A row the table search returns but this list does not hold gives null and is left out, so
      // the result can be shorter than the search hits.
      DataRecord l_Result = this.FindMatchingRecord(l_Row.DataRow);
      if(l_Result != null)
        l_Selected.Add(l_Result);
    }
    return l_Selected;
  }
  #endregion

  #region Protected
  protected override DataRecord CreateRecord(DataRowView p_RowView)
  {
    return new FileItemRecordWithDefaults(p_RowView, this);
  }

  protected override Type GetRecordComponentType()
  {
    return typeof(FileItemRecordWithDefaults);
  }
  #endregion

  #region Properties
  public virtual ProjectDataSet Database
  {
    get { return m_Database; }
    set { m_Database = value; }
  }

  public override IRecordTable DatabaseTable { get { return m_Database.FileItems; } }
  #endregion
}
