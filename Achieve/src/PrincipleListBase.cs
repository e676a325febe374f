/*
 * Presents the principles table as a filtered record list whose rows become PrincipleRecord
 * objects. Each Filter method swaps out its own named criterion, stores the id as a default and
 * refreshes. AdjustNewRecord then stamps those defaults onto new records, so records added while a
 * filter is active get the current result area and parent principle. FindRecords runs a selection
 * against the whole table and keeps only the matching records already in this list.
 */
using System;
using System.Collections;
using System.Data;

using Dalriza.Record;
using Dalriza.Achieve.DGP ;

#region Class PrincipleListBase

public class PrincipleListBase : DataViewRecordList
	{
		public PrincipleListBase (ProjectDataSet pDatabase, RecordSelectCriteria pRecordSelectCriteria)
		{
			// The table sets up the collection with the initial criteria before Initialize runs.
			pDatabase.Principles.InitializeCollection (this, pRecordSelectCriteria);
			Initialize();
		}
		
		public virtual void FilterOnResultAreaId (System.Object pResultAreaId)
		{
			// Removing by name first means repeated calls replace the result-area filter instead
			// of stacking it. Passing null leaves the filter removed, clears the default and
			// refreshes the list without an area restriction.
			RemoveSelectCriteria (SelectCriterion_ResultAreaId);
			
			if (pResultAreaId != null)
			{
				RecordSelectCriteria lcritSelection = new RecordSelectCriteria (SelectCriterion_ResultAreaId, true);
				
				lcritSelection.AddRecordIdFilter ("ResultAreaId", RecordFilterOperator.EQUAL, pResultAreaId);
				
				AddSelectCriteria (lcritSelection);
			}
			
			DefaultResultAreaId = pResultAreaId;
			Refresh();
		}
		
		public virtual void FilterOnParentPrincipleId (System.Object pParentPrincipleId)
		{
			// Same replace, store and refresh steps as the result-area filter, applied to the
			// parent principle.
			RemoveSelectCriteria (SelectCriterion_ParentPrincipleId);
			
			if (pParentPrincipleId != null)
			{
				RecordSelectCriteria lcritSelection = new RecordSelectCriteria (SelectCriterion_ParentPrincipleId, true);
				
				lcritSelection.AddRecordIdFilter ("ParentPrincipleId", RecordFilterOperator.EQUAL, pParentPrincipleId);
				
				AddSelectCriteria (lcritSelection);
			}
			
			DefaultParentPrincipleId = pParentPrincipleId;
			Refresh();
		}
		
		public override string GetNameLevelExpansionColumn ()
		{
		    // The column name is produced by StringDecoder on each call.
		    return StringDecoder.Decode("ᒽᓒᓝᓕᓎ") ;
		}
		
		public ArrayList FindRecords (RecordSelectCriteria pCriteria)
		{
			// SelectBase searches the whole table; each result is mapped to this list's record for
			// the same DataRow, and rows absent from the list are dropped, so the result can be
			// shorter than the selection.
			ArrayList lResults = Database.Principles.SelectBase (pCriteria) ;
			ArrayList lnewCollection = new ArrayList(lResults.Count) ;
			
			foreach (DataRecord litem in lResults)
			{
				DataRecord lrd = FindMatchingRecord (litem.DataRow) ;
				
				if (lrd != null)
					lnewCollection.Add (lrd) ;
			}
			
			return lnewCollection;
		}
		
	#region Protected Code

	//---------------------- \\\\\\\\\\\\\\\\\\\\\\\\\\ Begin Protected 
		protected override DataRecord CreateRecord (DataRowView pDataRowView)
		{
		    return new PrincipleRecord (pDataRowView, this) ;
		}
		
		protected override System.Type GetRecordComponentType ()
		{
		    return typeof(PrincipleRecord) ;
		}
		
		protected override void AdjustNewRecord(DataRecord pRecord)
		{
		    PrincipleRecord lRecord = (PrincipleRecord)(object)pRecord;
		    
		    // A default is applied only when IsValidId accepts it and is unboxed to Guid, so a
		    // valid default must be a boxed Guid. The base adjustment runs afterwards.
		    if (DataRecord.IsValidId(DefaultResultAreaId))
		       lRecord.ResultAreaId = (System.Guid)DefaultResultAreaId;
		    if (DataRecord.IsValidId(DefaultParentPrincipleId))
		       lRecord.ParentPrincipleId = (System.Guid)DefaultParentPrincipleId;
		
		    base.AdjustNewRecord (pRecord);
		}
			
	//---------------------- //////////////////////////// End Protected

	#endregion

	#region Public Code

# region Method HasNameLevelExpansionColumn

public override Boolean HasNameLevelExpansionColumn
		{
			get
			{
				return true ;
			}
		}
# endregion
# region Method SupportsParentChildRelationships

public override Boolean SupportsParentChildRelationships
		{
			get
			{
				return true ;
			}
		}
# endregion
# region Method DefaultResultAreaId

public virtual System.Object DefaultResultAreaId
		{
			get 
			{
				return defaultResultAreaId;
			}
			
			set
			{
				defaultResultAreaId = value;
			}
		}
# endregion
# region Method DefaultParentPrincipleId

public virtual System.Object DefaultParentPrincipleId
		{
			get 
			{
				return defaultParentPrincipleId;
			}
			
			set
			{
				defaultParentPrincipleId = value;
			}
		}
# endregion
# region Method Database

public virtual ProjectDataSet Database
		{
			get 
			{
				return database;
			}
			
			set
			{
				database = value;
			}
		}
# endregion
# region Method DatabaseTable

/// <summary>The required DatabaseTable for this RecordCollection.</summary>
public override IRecordTable DatabaseTable
		{
			get
			{
				// Reads the database field directly, so Database must be assigned before this is
				// used.
				return database.Principles;
			}
		}
# endregion

	// ------------------- member variables ------------- \\
		
		private const string SelectCriterion_ResultAreaId = "ResultAreaId";
		/// <summary>
		/// This name and the one above double as keys for RemoveSelectCriteria, which ties each
		/// filter method to exactly one criterion.
		/// </summary>
		private const string SelectCriterion_ParentPrincipleId = "ParentPrincipleId";

		private Object defaultResultAreaId;
		private Object defaultParentPrincipleId;
		private ProjectDataSet database;

	#endregion
}
#endregion
