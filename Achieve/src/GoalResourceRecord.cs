/*
 * Wraps one row of the project dataset's goal-resource table as a typed record, with each property
 * reading or writing a fixed column index and turning DBNull into Guid.Empty, an empty string or
 * the Other type. Each constructor ends by replacing a ResourceId that IsValidId rejects with a
 * new Guid. The static loaders and the GetProperty overloads route through the dataset's
 * GoalResources table. The Goal property resolves GoalId against the Goals table through a
 * one-entry cache. GoalResourceCopy builds on the record and is the type that the shallow copy and
 * LoadById return.
 */
using System;
using System.Collections;
using System.Data;

using Dalriza.Record;
using Dalriza.Achieve.DGP ;

#region Class GoalResourceRecord

public class GoalResourceRecord : ScheduleRecordBase
{
		///<nodoc>
		public GoalResourceRecord (ProjectDataSet pDatabase)
		{
			// The table sets up the row first, because the id check below reads ResourceId from
			// column 0 of that row.
			pDatabase.GoalResources.InitializeRecord (this);

			if (! DataRecord.IsValidId(ResourceId)) ResourceId = System.Guid.NewGuid();
		}


		///<nodoc>
		public GoalResourceRecord (GoalResourceRecord toCopy)
		{
			// The source's Database supplies the table that performs the copy; when it is null
			// there is nothing to copy through, so an ArgumentException is thrown instead.
			ProjectDataSet lProdMgmtDatabase = toCopy.Database;
			
			if (lProdMgmtDatabase != null)
			{
				lProdMgmtDatabase.GoalResources.CopyRecord (toCopy, this);

				if (!DataRecord.IsValidId(ResourceId)) ResourceId = System.Guid.NewGuid();
			}
			else
				throw new System.ArgumentException ("toCopy must contain a valid DatabaseTable reference");
		}

		///<nodoc>
		public GoalResourceRecord (System.Data.DataRowView pDataRowView, DataViewRecordList pCollectionView) : base (pDataRowView, pCollectionView)
		{
			if (!DataRecord.IsValidId(ResourceId)) ResourceId = System.Guid.NewGuid();
		}

		///<nodoc>
		public GoalResourceRecord (DataRow pDataRow) : base (pDataRow)
		{
			if (!DataRecord.IsValidId(ResourceId)) ResourceId = System.Guid.NewGuid();
		}

		///<nodoc>
		public override DataRecord CopyShallow()
		{
			// Goes through the copy constructor, which copies via the table and replaces an
			// invalid ResourceId with a new Guid.
			return new GoalResourceCopy((GoalResourceCopy)this);
		}

		///<nodoc>
		public override DataRecord CopyDeep(System.Collections.Hashtable pcopyRecordTable)
		{
			// Callers may pass null here; a fresh table is created so the private CopyDeep
			// overload always receives a non-null map.
			if (pcopyRecordTable == null)
				pcopyRecordTable = new System.Collections.Hashtable();
			
			DataRecord lclone = CopyShallow() ;
			CopyDeep    ((GoalResourceCopy)lclone, pcopyRecordTable) ;
			return lclone;
		}

		///<nodoc>
		public override  void PerformSearch (SearchContext pSearcher,
												System.Collections.ArrayList pResults,
												System.String pFoundWhere,
												System.String pRecordType,
												System.String pFoundText, 
												System.Object pView,
												System.Object pOriginContext, 
												System.Object pInspectorId)
		{
			// A missing location, view or origin defaults to this record's display name or to the
			// record itself. The record type is always overwritten with RecordTypeDisplayName,
			// whatever the caller passed.
			if (pFoundWhere == null)
				pFoundWhere = RecordDisplayName ;
			pRecordType = RecordTypeDisplayName ;
			
			if (pOriginContext == null)
				pOriginContext = this ;
			
			if (pView == null)
				pView = this ;

			base.PerformSearch(pSearcher, pResults, pFoundWhere, pRecordType, pFoundText, pView, pOriginContext, pInspectorId) ;
		}

		///<nodoc>
		public static GoalResourceCopy LoadById (ProjectDataSet pProdMgmtDatabase, System.Guid pResourceId)
		{
				return pProdMgmtDatabase.GoalResources.FindById(pResourceId);
		}
		
		///<nodoc>
		public static System.Collections.ArrayList LoadByCriteria (ProjectDataSet pProdMgmtDatabase, RecordSelectCriteria pCriteria)
		{
			return pProdMgmtDatabase.GoalResources.SelectBase (pCriteria);
		}
		
		
		///<nodoc>
		public override System.Reflection.PropertyInfo GetProperty (string pName)
		{
			return Database.GoalResources.GetPropertyInfo(pName);
		}

		///<nodoc>
		public override System.Reflection.PropertyInfo[] GetProperties (params string[] pNames)
		{
			return Database.GoalResources.GetPropertyInfos(pNames);
		}
		
		///<nodoc>
		public static System.Object ReadNullableValue (System.Data.DataRow pDataRow)
		{
			// Reads the raw column and maps DBNull to null, so callers can tell an unset id apart
			// from Guid.Empty, which the typed ResourceId property returns in that case.
			object lId = pDataRow ["ResourceId"];
			if (lId is System.DBNull)
			    lId = null;
			
			return lId;
		}
		
		///<nodoc>
		public static System.Object ReadNullableVersionedValue (System.Data.DataRow pDataRow, System.Data.DataRowVersion pVersion)
		{
			// Same as ReadNullableValue, but reads the requested row version, such as Original or
			// Current.
			object lId = pDataRow ["ResourceId", pVersion];
			if (lId is System.DBNull)
			    lId = null;
			
			return lId;
		}
		
		///<nodoc>
		protected override System.Collections.ArrayList GetIDFieldNames()
		{
			// Both columns are reported as identifying fields, in this order.
			return new System.Collections.ArrayList (new System.String[]{"ResourceId", "GoalId"});
		}

#region Overrides

	private void CopyDeep (GoalResourceCopy toCopy, System.Collections.Hashtable pcopyRecordTable)
	{
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet  lDataSet = DataSet;
		if (lDataSet != null)
		{
			// The owning ProjectDataSet is looked up in the DataSet's ExtendedProperties under a
			// decoded key; if the DataSet or that entry is missing, no table is set.
			ProjectDataSet lDatabase = (ProjectDataSet)lDataSet.ExtendedProperties [StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (lDatabase != null)
			SetDatabaseTable (lDatabase.GoalResources);
		}
	}

	#endregion
#region Properties

	/// <summary>
	/// RecordId is ResourceId seen as an object; the setter unboxes it, so a value that is not a
	/// Guid throws InvalidCastException.
	/// </summary>
	[Label("RecordId")]
	public  override System.Object RecordId 
	{
		get {return ResourceId;}
		set {ResourceId = (System.Guid)value;}
	}

	[FieldName("ResourceId")]
	[Column("ResourceId")]
	public virtual System.Guid ResourceId
	{
		get
		{
			// Anything other than a Guid in column 0, DBNull included, reads as Guid.Empty. An id
			// rejected by IsValidId is written as DBNull, so writing one and reading it back gives
			// Guid.Empty.
			object lValue = this [0];
			return lValue is System.Guid ? (System.Guid) lValue : System.Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value)) 
				this [0] = value;
			else
				this [0] = System.DBNull.Value;
		}
	}

	[FieldName("GoalId")]
	[Column("GoalId")]
	public virtual System.Guid GoalId
	{
		get
		{
			// Same pattern as ResourceId, applied to column 1.
			object lValue = this [1];
			return lValue is System.Guid ? (System.Guid) lValue : System.Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value)) 
				this [1] = value;
			else
				this [1] = System.DBNull.Value;
		}
	}

	[FieldName("Title")]
	[Column("Title")]
	[SearchableField ("Title", SearchableFieldType.Normal)]
	public virtual System.String Title
	{
		get
		{
			// A null column reads as string.Empty; the setter stores the value unchanged, null
			// included.
			return ValueOrDefault(this[2], string.Empty);
		}
		set
		{
			this [2] = value;
		}
	}

	[FieldName("Description")]
	[Column("Description")]
	[SearchableField ("Description", SearchableFieldType.Normal)]
	public virtual System.String Description
	{
		get
		{
			return ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this [3] = value;
		}
	}

	[FieldName("Type")]
	public virtual  GoalResourceType Type
	{
		get
		{
			// A null column reads as Other.
			return (GoalResourceType) ValueOrDefault(this[4], (int)GoalResourceType.Other);
		}
		set
		{
			this[4] = (int)value;
		}
	}

	/// <summary>
	/// Type carries no Column attribute; this int view is the member mapped to the Type column, and
	/// both directions go through Type, so the value stored in column 4 is always the enum's int.
	/// </summary>
	[Column("Type")]
	public virtual  int TypeAsint
	{
		get
		{
			return (int) Type;
		}
		set
		{
			Type = (GoalResourceType) value;
		}
	}

	///<summary>Convenience member that does type conversion of the value given.</summary>
	///<nodoc>
	public static  string GetTypeName (GoalResourceType pValue)
	{
		return EnumDescription.GetName (pValue) ;
	}

	///<summary>Convenience member that does type conversion from string given.</summary>
	///<nodoc>
	public static  GoalResourceType ParseResourceType (string pValue)
	{
		return (GoalResourceType) EnumDescription.GetValue (typeof(GoalResourceType), pValue);
	}

	[FieldName("TypeText")]
	[Label("TypeText")]
	public virtual  System.String TypeText
	{
		get
		{
			// The text form goes through EnumDescription in both directions; setting text parses
			// it into the enum and stores its int in column 4.
			return GetTypeName (Type) ;
		}
		set
		{
			Type = ParseResourceType (value);
		}
	}

	protected  ProjectRecord ResolveGoal()
	{
		// GoalId is a boxed Guid, so lTableId is never null here. A cached goal is returned only
		// when its recorded id equals the current GoalId; otherwise the cache is dropped and the
		// goal is looked up again in Goals. Without a Database, the cache stays empty and null is
		// returned.
		object    lTableId = GoalId;
		
		if (cachedGoal != null)
		{
		    if (lTableId != null && lTableId.Equals (cachedGoalId))
		        return cachedGoal ;
		        
			cachedGoal = null ;
			cachedGoalId = lTableId;
		}
		
		ProjectDataSet lDatabase = Database ;
		
		if (lDatabase != null)
		{
			cachedGoal = lDatabase.Goals.FindById (lTableId) ; 
			cachedGoalId = lTableId;
		}
		
		return cachedGoal ;
	}

	public virtual  ProjectRecord Goal
	{
		get
		{
			return ResolveGoal();
		}
	}

	public  override int RecordType
	{
		get
		{
			// Keep this value equal to the one GetRecordType returns below.
			return 35 ;
		}
	}

	///<nodoc>
	public static int GetRecordType() {return 35;}

	public virtual  GoalResourceList Collection
	{
		get
		{
			// The cast goes through object, so a parent collection that is not a GoalResourceList
			// throws InvalidCastException here.
			return (GoalResourceList)(object) base.ParentCollection;
		}
		set
		{
			base.ParentCollection = value ;
		}
	}

	public virtual  ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)(object) base.DatabaseBase ;
		}
	}

	///<nodoc>
	public override string RecordTypeDisplayName
	{
		get
		{
			return "Goal Resource" ;
		}
	}

	///<nodoc>
	public override string RecordDisplayName {get {return string.Empty;}}

#endregion

	public class Metadata
	{
	}

	/// <summary>
	/// Cache used by ResolveGoal: the last goal found and the GoalId it was found for.
	/// </summary>
	private ProjectRecord cachedGoal;
	private object cachedGoalId;
}
#endregion

#region Class GoalResourceCopy

public class GoalResourceCopy : GoalResourceRecord
{
	///<nodoc>
	public GoalResourceCopy (ProjectDataSet pDatabase) : base (pDatabase)
	{
		InitializeCopy();
	}

	///<nodoc>
	public GoalResourceCopy (GoalResourceCopy toCopy) : base (toCopy)
	{
		InitializeCopy();
	}

	///<nodoc>
	public GoalResourceCopy (System.Data.DataRowView pDataRowView, DataViewRecordList pCollectionView) : base (pDataRowView, pCollectionView)
	{
		InitializeCopy();
	}

	///<nodoc>
	public GoalResourceCopy (DataRow pDataRow) : base (pDataRow)
	{
	}

	private void InitializeCopy()
	{
	}

	public class CopyMetadata : GoalResourceRecord.Metadata
	{
	}
}
#endregion
