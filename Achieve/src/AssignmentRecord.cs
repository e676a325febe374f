/*
 * A ResourcePool record whose four constructors each pass their argument to the matching base
 * constructor and then run Init, which is empty, so nothing is added beyond the base.
 */
using System.Data;

using Dalriza.Record;

public class AssignmentRecord : ResourcePool {
  public AssignmentRecord( ProjectDataSet database ) : base( database ) {
    Init();
  }

  public AssignmentRecord( AssignmentRecord source ) : base( source ) {
    Init();
  }

  public AssignmentRecord( DataRowView rowView, DataViewRecordList collection ) : base( rowView, collection ) {
    Init();
  }

  public AssignmentRecord( DataRow row ) : base( row ) {
    Init();
  }

  void Init() {
  }

  public class AssignmentRecordOptions : ResourcePool.ResourcePoolMarker {
    public AssignmentRecordOptions() {
    }
  }
}
