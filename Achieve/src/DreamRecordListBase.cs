using System;
using System.Data;
using Dalriza.Record;
using System.Collections;

/// <summary>
/// Provides querying and update services for the record set.
/// </summary>
public class DreamRecordListBase : DataViewRecordList {

  #region Construction
  /// <summary>
  /// Constructor from database
  /// </summary>
  public DreamRecordListBase( ProjectDataSet database, RecordSelectCriteria criteria ) {
    database.Dreams.InitializeCollection( this, criteria );
    this.Initialize();
  }
  #endregion

  #region Filter members
  /// <summary>
  /// Restricts the collection to the given result area, which is also applied to
  /// all new records.
  /// </summary>
  public virtual void FilterOnResultAreaId( object resultAreaId ) {
    // The named criteria is removed first, so repeated calls replace the filter rather than stack
    // it. Passing null only clears it.
    RemoveSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ" ) );

    if ( resultAreaId != null ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ" ), true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ" ),
                                  RecordFilterOperator.Equal,
                                  resultAreaId );
      AddSelectCriteria( criteria );
    }

    // Stored even when null, so AdjustNewRecord stops applying a default after the filter is
    // cleared.
    DefaultResultAreaId = resultAreaId;
    Refresh();
  }

  /// <summary>
  /// Restricts the collection to the given parent dream, which is also applied to
  /// all new records.
  /// </summary>
  public virtual void FilterOnParentDreamId( object parentDreamId ) {
    // Same replace-then-add pattern as the result area filter. Null clears it.
    RemoveSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒭᓛᓎᓊᓖᒲᓍ" ) );

    if ( parentDreamId != null ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( StringDecoder.Decode( "ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒭᓛᓎᓊᓖᒲᓍ" ), true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒭᓛᓎᓊᓖᒲᓍ" ),
                                  RecordFilterOperator.Equal,
                                  parentDreamId );
      AddSelectCriteria( criteria );
    }

    DefaultParentDreamId = parentDreamId;
    Refresh();
  }
  #endregion


  #region ICollection members
  public override string GetNameLevelExpansionColumn() {
    return StringDecoder.Decode( "ᒽᓒᓝᓕᓎ" );
  }

  /// <summary>
  /// Gets the a list of records in the collection that match the specified criteria.
  /// </summary>
  public ArrayList FindRecords( RecordSelectCriteria criteria ) {
    // Rows with no matching record in this collection are dropped, so the result can be shorter
    // than the selection.
    ArrayList alRowData = this.Database.Dreams.SelectBase( criteria );
    ArrayList alRecords = new ArrayList( alRowData.Count );
    foreach ( DataRecord drRowData in alRowData ) {
      DataRecord record = this.FindMatchingRecord( drRowData.DataRow );
      if ( record != null ) {
        alRecords.Add( record );
      }
    }
    return alRecords;
  }

  protected override DataRecord CreateRecord( DataRowView drvSource ) {
    return new DreamRecord( drvSource, this );
  }

  protected override Type GetRecordComponentType() {
    return typeof( DreamRecord );
  }

  /// <summary>
  /// Always called to initialize a new record instance.
  /// </summary>
  /// <param name="record"></param>
  protected override void AdjustNewRecord( DataRecord record ) {
    // Each default is applied only when it is a usable identity. It is cast to Guid, so a non-Guid
    // value stored as a default throws here.
    DreamBase newRecord = (DreamBase) record;

    if ( DataRecord.IsValidId( DefaultResultAreaId ) ) {
      newRecord.ResultAreaId = (Guid) DefaultResultAreaId;
    }

    if ( DataRecord.IsValidId( DefaultParentDreamId ) ) {
      newRecord.ParentDreamId = (Guid) DefaultParentDreamId;
    }

    // The base adjustment runs after the defaults are set.
    base.AdjustNewRecord( record );
  }
  #endregion


  #region Propertys
  /// <summary>
  /// Overridden because this class has a NameLevelExpansionField.
  /// </summary>
  public override bool HasNameLevelExpansionColumn {
    get {
      return true;
    }
  }

  public override bool SupportsParentChildRelationships {
    get {
      return true;
    }
  }
  public virtual object DefaultResultAreaId {
    get {
      return fDefaultResultAreaId;
    }
    set {
      fDefaultResultAreaId = value;
    }
  }
  public virtual object DefaultParentDreamId {
    get {
      return fDefaultParentDreamId;
    }
    set {
      fDefaultParentDreamId = value;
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
      return fDatabase.Dreams;
    }
  }
  #endregion


  #region Internal Record Member Variables
  ProjectDataSet fDatabase;

  object fDefaultResultAreaId;
  object fDefaultParentDreamId;
  #endregion
}
