using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// List of record grid filters, optionally limited to one record view.
/// </summary>
public class RecordGridFilterListBase : DataViewRecordList
{
   private object _defaultRecordViewId;
   private ProjectDataSet _db;

   /// <summary>
   /// Constructor used by adapter to create a RecordView using field order from the table definition.
   /// </summary>
   public RecordGridFilterListBase(ProjectDataSet database, RecordSelectCriteria selectCriteria)
   {
      database.RecordGridFilters.InitializeCollection(this, selectCriteria);
      this.Initialize();
   }

   /// <summary>
   /// Remove the old filter, add a filter on the given record view if any, and refresh the view.
   /// </summary>
   public virtual void FilterOnRecordViewId(object recordViewId)
   {
      // The old filter goes first so filters never pile up; a null id leaves the list unfiltered.
      RemoveSelectCriteria("RecordViewId");
      
      if (recordViewId != null)
      {
         RecordSelectCriteria filter = new RecordSelectCriteria("RecordViewId", true);
         filter.AddRecordIdFilter("RecordViewId", RecordFilterOperator.Equal, recordViewId);
         AddSelectCriteria(filter);
      }
      // Kept so records added later get this view id in AdjustNewRecord.
      this.DefaultRecordViewId = recordViewId;
      // Reloads the list so the new filter takes effect at once.
      Refresh();
   }

   /// <summary>
   /// Gets all record in the database as defined by the specified search criteria.
   /// </summary>
   /// <param name="search">The criteria that will be used in the record search.</param>
   /// <returns>A list of all records matching the search criteria.</returns>
   public ArrayList FindRecords(RecordSelectCriteria search)
   {
      ArrayList locatedRecords = this.Database.RecordGridFilters.SelectBase(search);
      ArrayList locatedRecordViews = new ArrayList(locatedRecords.Count);

      foreach (DataRecord index in locatedRecords)
      {
         // Found rows are mapped to this list's own records; rows not loaded in this list are
         // dropped.
         DataRecord frm = FindMatchingRecord(index.DataRow);
         if (frm != null)
         {
            locatedRecordViews.Add(frm);
         }
      }
      return locatedRecordViews;
   }


   /// <summary>
   /// Creates the record for a row of the view.
   /// </summary>
   /// <param name="rowView">Row to wrap.</param>
   /// <returns>The new record.</returns>
   protected override DataRecord CreateRecord(System.Data.DataRowView rowView)
   {
      return new RecordGridFilterRecord(rowView, this);
   }


   /// <summary>
   /// Gets the type of the records in the view.
   /// </summary>
   /// <returns>The record type.</returns>
   protected override System.Type GetRecordComponentType()
   {
      return typeof(RecordGridFilterRecord);
   }

   /// <summary>
   /// Adjust a new record's properties before adding it to the recordview
   /// </summary>
   /// <param name="record">The record that has been recently added</param>
   protected override void AdjustNewRecord(DataRecord record)
   {
      RecordGridFilter recordGridFilter = (RecordGridFilter)record;

      // New filters are tied to the default view only when a valid view id has been set.
      if (DataRecord.IsValidId(DefaultRecordViewId))
         recordGridFilter.RecordViewId = (System.Guid)DefaultRecordViewId;

      base.AdjustNewRecord(record);
   }

   /// <summary>
   /// Gets the RecordViewId for this view.
   /// </summary>
   public virtual object DefaultRecordViewId
   {
      get
      {
         return _defaultRecordViewId;
      }
      set
      {
         _defaultRecordViewId = value;
      }
   }

   /// <summary>
   /// Gets the database for this view.
   /// </summary>
   public virtual ProjectDataSet Database
   {
      get
      {
         return _db;
      }
      set
      {
         _db = value;
      }
   }

   /// <summary> Return the related database table </summary>
   public override IRecordTable DatabaseTable
   {
      // Throws NullReferenceException if Database has not been set.
      get { return _db.RecordGridFilters; }
   }
}
