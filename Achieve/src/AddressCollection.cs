/*
 * Binds a view-backed list of Address records to the Addresses table of a ProjectDataSet. Each
 * view row is wrapped as an Address that points back to this list. FindRecords narrows a
 * table-wide selection down to the records this list also holds.
 */
using System;
using System.Data;

using Dalriza.Record;


public class AddressCollection : DataViewRecordList {

  private ProjectDataSet _database;

  /// <summary>
  /// Lets the table configure this list from the criteria, then runs the base Initialize.
  /// </summary>
  public AddressCollection(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria SelectCriteria) {

    database.Addresses.InitializeCollection(this, SelectCriteria);

    this.Initialize();
  }


  /// <summary>
  /// Queries the whole table, then keeps only rows this list contains. If the criteria match five
  /// rows and three are in the view, three records come back, as this list's own instances.
  /// </summary>
  public System.Collections.ArrayList FindRecords(Dalriza.Record.RecordSelectCriteria SelectCriteria) {
    System.Collections.ArrayList datarows = Database.Addresses.SelectBase(SelectCriteria);

    System.Collections.ArrayList results = new System.Collections.ArrayList(datarows.Count);
    DataRecord found_record;

    foreach (DataRecord data_row in datarows) {
      found_record = this.FindMatchingRecord(data_row.DataRow);

      if (found_record != null) {
        results.Add(found_record);
      }
    }

    return results;
  }


  protected override DataRecord CreateRecord(DataRowView Source) {
    return new Address(Source, this);
  }


  protected override System.Type GetRecordComponentType() {
    return typeof(Address);
  }


  public virtual ProjectDataSet Database {
    get {
      return _database;
    }
    set {
      _database = value;
    }
  }


  /// <summary>
  /// Reads the backing field directly, so Database must be set before use.
  /// </summary>
  public override IRecordTable DatabaseTable {
    get {
      return _database.Addresses;
    }
  }
}
