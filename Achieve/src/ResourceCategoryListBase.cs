using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Record list used with the project database for resource categories.
/// </summary>
public class ResourceCategoryListBase : DataViewRecordList
{
   private ProjectDataSet m_database;

   /// <summary>
   /// Constructor used by adapter to create a RecordView using field order from the table definition.
   /// </summary>
   public ResourceCategoryListBase(ProjectDataSet database, RecordSelectCriteria selectCriteria)
   {
      // Bound to the resource category table, so this list holds ResourceCategoryRecord rows, not
      // time chart areas.
      database.ResourceCategories.InitializeCollection(this, selectCriteria);
      this.Initialize();
   }

   /// <summary>
   /// Gets all record in the database as defined by the specified search criteria.
   /// </summary>
   /// <param name="search">The criteria that will be used in the record search.</param>
   /// <returns>A list of all records matching the search criteria.</returns>
   public ArrayList FindRecords(RecordSelectCriteria search)
   {
      ProjectDataSet db = this.Database;
      // Searches the resource category table, matching CreateRecord.
      ArrayList locatedRecords = db.ResourceCategories.SelectBase(search);
      ArrayList locatedRecordViews = new ArrayList(locatedRecords.Count);

      foreach (DataRecord index in locatedRecords)
      {
         // Found rows are mapped to this list's own records; rows not loaded here are dropped.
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
      return new ResourceCategoryRecord(rowView, this);
   }


   /// <summary>
   /// Gets the type of the records in the view.
   /// </summary>
   /// <returns>The record type.</returns>
   protected override System.Type GetRecordComponentType()
   {
      return typeof(ResourceCategoryRecord);
   }


   /// <summary>
   /// Gets the database for this view.
   /// </summary>
   public virtual ProjectDataSet Database
   {
      get
      {
         return m_database;
      }
      set
      {
         m_database = value;
      }
   }

   /// <summary> Return the related database table </summary>
   public override IRecordTable DatabaseTable
   {
      // Throws NullReferenceException if Database has not been set.
      get { return m_database.ResourceCategories; }
   }
}
