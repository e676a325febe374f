using System;
using System.Data;
using System.Collections;

using Dalriza.Record;

/// <summary>
/// Provides queries and update services for the record set.
/// </summary>
public class CalendarRecordList : DataViewRecordList {

  /// <summary>
  /// Constructor from database
  /// </summary>
  public CalendarRecordList( ProjectDataSet database, RecordSelectCriteria criteria ) {
    database.CalendarSpecialDates.InitializeCollection( this, criteria );
    this.fDatabase = database;
    this.Initialize();
  }


  /// <summary>
  /// Restricts the collection to the given calendar, which is also applied to
  /// all new records.
  /// </summary>
  /// <param name="calendarId"></param>
  public virtual void FilterOnCalendarId( object calendarId ) {
    // The named criteria is removed before a new one is added, so only one calendar filter is ever
    // active. Null clears it.
    RemoveSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ" ) );
    if ( calendarId != null ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ" ), true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ" ),
                                  RecordFilterOperator.Equal,
                                  calendarId );
      AddSelectCriteria( criteria );
    }
    // Kept so that records created later get this calendar through AdjustNewRecord, and cleared
    // along with the filter.
    DefaultCalendarId = calendarId;
    this.Refresh();
  }


  /// <summary>
  /// Gets the a list of records in the collection that match the specified criteria.
  /// </summary>
  public System.Collections.ArrayList FindRecords( RecordSelectCriteria criteria ) {
    // Rows that have no matching record in this collection are skipped.
    ArrayList alRowData = this.Database.CalendarSpecialDates.SelectBase( criteria );
    ArrayList alRecords = new ArrayList( alRowData.Count );
    foreach ( DataRecord drRowData in alRowData ) {
      DataRecord record = FindMatchingRecord( drRowData.DataRow );
      if ( record != null ) {
        alRecords.Add( record );
      }
    }
    return alRecords;
  }

  protected override DataRecord CreateRecord( DataRowView drvSource ) {
    return new SpecialDate( drvSource, this );
  }

  protected override Type GetRecordComponentType() {
    return typeof( SpecialDate );
  }

  protected override void AdjustNewRecord( DataRecord record ) {
    // Applied only when the default is a usable identity. A non-Guid default would fail the cast.
    SpecialDate newRecord = (SpecialDate) record;

    if ( DataRecord.IsValidId( DefaultCalendarId ) ) {
      newRecord.CalendarId = (Guid) DefaultCalendarId;
    }

    base.AdjustNewRecord( record );
  }

  public virtual object DefaultCalendarId {
    get {
      return fDefaultCalendarId;
    }
    set {
      fDefaultCalendarId = value;
    }
  }
  public virtual ProjectDataSet Database {
    get {
      return fDatabase;
    }
    set {
      fDatabase = value;
    }
  }
  public override IRecordTable DatabaseTable {
    get {
      return fDatabase.CalendarSpecialDates;
    }
  }

  ProjectDataSet fDatabase;
  object fDefaultCalendarId;
}
