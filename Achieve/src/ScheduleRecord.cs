using System.Data;

using Dalriza.Record;

/// <summary>
/// Schedule record built on ProjectTimeCommitment. Init is skipped only on the DataRow constructor.
/// </summary>
public class ScheduleRecord : ProjectTimeCommitment {
  public ScheduleRecord( ProjectDataSet database ) : base( database ) {
    Init();
  }

  public ScheduleRecord( ScheduleRecord source ) : base( source ) {
    Init();
  }

  public ScheduleRecord( DataRowView rowView, DataViewRecordList collection ) : base( rowView, collection ) {
    Init();
  }

  /// <summary>
  /// Init is skipped here, so anything later added to Init does not run for records built from a
  /// DataRow.
  /// </summary>
  public ScheduleRecord( DataRow row ) : base( row ) {
    // Note that we purposely do not call Init() here in order to optimize performance when
    // creating objects in another class.
  }

  void Init() {
  }

  public class ScheduleRecordOptions : ProjectTimeCommitment.ProjectTimeCommitmentHelper {
    public ScheduleRecordOptions() {
    }
  }
}
