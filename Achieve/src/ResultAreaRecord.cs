using System.Collections;
using System.Data;
using System.Reflection;
using System;
using Dalriza.Record;
using System.Xml.Serialization;

	/// <summary>
	/// Represents a result area record.
	/// </summary>
	public partial class ResultAreaRecord : ScheduleRecordBase
	{

		#region Constructor(s) ---------------------------------------------------------

		/// <summary>
		/// Creates a new ResultArea by reading the database for existing data
		/// </summary>
		/// <param name="database">The database of data to read.</param>
		public ResultAreaRecord( ProjectDataSet database ) : base()
		{
			database.ResultAreas.InitializeRecord( this );
			if ( !DataRecord.IsValidId( ResultAreaId ) ) ResultAreaId = Guid.NewGuid();
		}


		/// <summary>
		/// Creates a new ResultArea from a pre-existing ResultArea. Child records do not
		/// get copied with this, use CopyDeep for that.
		/// </summary>
		/// <param name="resultArea">The pre-existing ResultArea to copy data from.</param>
		public ResultAreaRecord( ResultAreaRecord resultArea )
		{
			ProjectDataSet db = resultArea.Database;
			if ( db == null ) throw new ArgumentException( StringDecoder.Decode( "ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ" ) );
			db.ResultAreas.CopyRecord( resultArea, this );
			if ( !DataRecord.IsValidId( ResultAreaId ) ) ResultAreaId = Guid.NewGuid();
		}

		/// <summary>
		/// Creates a new ResultArea from an existing DataRowView object.
		/// </summary>
		/// <param name="rowView">The row view containing the data.</param>
		/// <param name="table">The table the row comes from.</param>
		public ResultAreaRecord( DataRowView rowView, DataViewRecordList table ) : base( rowView, table )
		{
			if ( !DataRecord.IsValidId( ResultAreaId ) ) ResultAreaId = Guid.NewGuid();
		}

		/// <summary>
		/// Creates a new ResultArea from an existing DataRow object.
		/// </summary>
		/// <param name="row">The row containing the data.</param>
		public ResultAreaRecord( DataRow row ) : base( row )
		{
			if ( !DataRecord.IsValidId( ResultAreaId ) ) ResultAreaId = Guid.NewGuid();
		}


		#endregion
		#region Abstract Implementation -------------------------------------------------
      
		/// <summary>
		/// Creates a shallow copy of this object (possibly referencing the parent).
		/// </summary>
		/// <returns>A copy of this object without children.</returns>
		///
		public override DataRecord CopyShallow()
		{
			return new ResultArea( (ResultArea) this );
		}

		/// <summary>
		/// Creates a deep copy of this object into a clean object containing all the
		/// child objects as well.
		/// </summary>
		/// <returns>A refreshed, complete copy of this object and all child objects.</returns>
		public override DataRecord CopyDeep( Hashtable context )
		{
			if ( context == null ) context = new Hashtable();

			DataRecord record = CopyShallow();
			DeepCopyHelper( (ResultArea) record, context );
			return record;
		}

		/// <summary>
		/// Allows a special search method for tricky business rules
		/// </summary>
		/// <param name="searcher">The running search.</param>
		/// <param name="baseSearchTarget">The properties being searched.</param>
		/// <param name="nodeName">The display name of the node; defaults to this record's display name.</param>
		/// <param name="recordTypeName">Replaced by this record's type display name.</param>
		/// <param name="testObjectXpath">The object to test; defaults to this record.</param>
		/// <param name="contextOwner">The owner of the search context; defaults to this record.</param>
		public override void PerformSearch( SearchContext searcher, ArrayList baseSearchTarget,
			string nodeName, string recordTypeName, string childNodeName,
			object testObjectXpath, object contextOwner, object executedXPathOwner )
		{
			if ( nodeName == null ) nodeName = RecordDisplayName;
			recordTypeName = RecordTypeDisplayName;
			if ( contextOwner == null ) contextOwner = this;
			if ( testObjectXpath == null ) testObjectXpath = this;
			base.PerformSearch(searcher,baseSearchTarget,nodeName,recordTypeName,childNodeName,testObjectXpath,contextOwner,executedXPathOwner);
		}

		/// <summary>
		/// Creates an easily stored/restored object for saving relationships.
		/// </summary>
		/// <returns>An object that can be restored with RestoreParentState.</returns>
		public override object SaveParentState()
		{
			return new ParentStateSnapshot( ParentResultAreaId , this );
		}

		/// <summary>
		/// Restores relationships between this record and a parent.
		/// </summary>
		/// <param name="state">The state created by SaveParentState.</param>
		public override void RestoreParentState( object state )
		{
			ParentStateSnapshot stateInfo = state as ParentStateSnapshot;
			if ( stateInfo != null )
			{
				stateInfo.RestoreState( this );
			}
			else
			{
				base.RestoreParentState( state );
			}
		}




		#endregion
		#region Static Methods ------------------------------------------------------------


		/// <summary>
		/// Loads an existing ResultArea from an existing data
		/// </summary>
		/// <param name="database">The database of data to read.</param>
		/// <param name="resultAreaId">The recordId of the desired record to load.</param>
		/// <returns>The ResultArea stored at the specified recordId from the database.</returns>
		public static ResultArea LoadById( ProjectDataSet database, Guid resultAreaId )
		{
			return database.ResultAreas.FindById(resultAreaId);
		}

		/// <summary>
		/// Loads an array list of ResultAreas from the provided database that match
		/// the given criteria.
		/// </summary>
		/// <param name="database">The database to load the ResultAreas from.</param>
		/// <param name="criteria">The criteria to limit the selection.</param>
		/// <returns>The ResultAreas based off the criteria.</returns>
		public static ArrayList LoadByCriteria( ProjectDataSet database , RecordSelectCriteria criteria )
		{
			return database.ResultAreas.SelectBase(criteria);
		}

		#endregion
		#region Overridden Key Accessor Methods --------------------------------------------

		/// <summary>
		/// Gets the property information about a specific property of this object by name.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <returns>The property info for that property or null if it doesn't exist.</returns>
		public override PropertyInfo GetProperty( string name )
		{
			return Database.ResultAreas.GetPropertyInfo( name );
		}

		/// <summary>
		/// Gets the property information about several properties of this object by name.
		/// </summary>
		/// <param name="names">The names of the properties.</param>
		/// <returns>The property infos for those properties.</returns>
		public override PropertyInfo[] GetProperties( params string[] names )
		{
			return Database.ResultAreas.GetPropertyInfos( names );
		}

		#endregion
		#region Static Methods -------------------------------------------------------------

		/// <summary>
		/// Retrieves a value from a data row if the value in the row is not DBNull.
		/// </summary>
		/// <param name="data">The DataRow containing the data.</param>
		/// <returns>The value in the data row or null if the value was DBNull.</returns>
		public static object ReadNullableValue( DataRow data )
		{
			object obj = data["ResultAreaId"];
			if ( obj is DBNull ) return null;
			return obj;
		}

		/// <summary>
		/// Retrieves a value from a data row if the value in the row is not DBNull.
		/// </summary>
		/// <param name="data">The DataRow containing the data.</param>
		/// <param name="version">The version of the data row to retrieve.</param>
		/// <returns>The value in the data row or null if the value was DBNull.</returns>
		public static object ReadNullableVersionedValue( DataRow data, DataRowVersion version )
		{
			object obj = data["ResultAreaId", version];
			if ( obj is DBNull ) return null;
			return obj;
		}

		#endregion
		#region Recursion Bending ---------------------------------------------------------

		public override bool HasPotentialParentInCollection()
		{
			return DataRecord.IsValidId( ParentResultAreaId );
		}

		
		/// <summary>
		/// Returns the names for the primary key fields
		/// </summary>
		/// <returns>The primary key names as a list</returns>
		protected override ArrayList GetIDFieldNames()
		{
			return new ArrayList( new String[]{ "ResultAreaId" ,
				"CategoryId" , "ParentResultAreaId" , "LabelDataId" , "DefaultResourceId" } );
		}

		/// <summary>
		/// Points the copies of this record's related records at the new copy of this record.
		/// </summary>
		/// <param name="newResultArea">The copy of this record.</param>
		/// <param name="swizzleList">Hashtable holding the copies made so far.</param>
		private void DeepCopyHelper( ResultArea newResultArea, Hashtable swizzleList )
		{
			ProjectDataSet databaseBase = Database;
			if ( databaseBase != null )
			{
				RecordSelectCriteria projectCriteria = new RecordSelectCriteria( true );
				projectCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( ProjectEntity child in databaseBase.Projects.SelectBase( projectCriteria ) )
				{
					ProjectEntity copy = (ProjectEntity) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria taskCriteria = new RecordSelectCriteria( true );
				taskCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( TaskRecord child in databaseBase.Tasks.SelectBase( taskCriteria ) )
				{
					TaskRecord copy = (TaskRecord) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria childCriteria = new RecordSelectCriteria( true );
				childCriteria.AddRecordIdFilter( "ParentResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( ResultArea child in databaseBase.ResultAreas.SelectBase(childCriteria) )
				{
					ResultArea copy = (ResultArea) base.CopyRelatedRecord( child , "ParentResultAreaId" , swizzleList );
					if ( copy != null ) copy.ParentResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria wishCriteria = new RecordSelectCriteria( true );
				wishCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( MotivationWish child in databaseBase.Wishes.SelectBase( wishCriteria ) )
				{
					MotivationWish copy = (MotivationWish) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria dreamCriteria = new RecordSelectCriteria( true );
				dreamCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( DreamRecord child in databaseBase.Dreams.SelectBase( dreamCriteria ) )
				{
					DreamRecord copy = (DreamRecord) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria impactCriteria = new RecordSelectCriteria( true );
				impactCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( ImpactSummaryRecord child in databaseBase.Impacts.SelectBase( impactCriteria ) )
				{
					ImpactSummaryRecord copy = (ImpactSummaryRecord) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				RecordSelectCriteria principleCriteria = new RecordSelectCriteria( true );
				principleCriteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , RecordId );
				foreach ( PrincipleRecord child in databaseBase.Principles.SelectBase( principleCriteria ) )
				{
					PrincipleRecord copy = (PrincipleRecord) base.CopyRelatedRecord( child , "ResultAreaId" , swizzleList );
					if ( copy != null ) copy.ResultAreaId = (System.Guid)newResultArea.RecordId;
				}

				// Label Data -- special case because It doesn't link the other way
				if ( DataRecord.IsValidId( LabelDataId ) )
				{
					DataRecord innerRecord = LabelDataRecord;
					DataRecord copy2 = innerRecord.CopyDeep( swizzleList );
					newResultArea.LabelDataId = (Guid) copy2.RecordId;
				}
			}

		}

		protected override void DeepSearchHelper(SearchContext searcher,string inPath,object testObject,object xpathContextOwner)
		{
			ProjectDataSet databaseBase = Database;
			if ( databaseBase != null )
			{
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Projects) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Projects.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Tasks) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Tasks.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.ResultAreas) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ParentResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.ResultAreas.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Wishes) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Wishes.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Dreams) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Dreams.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Impacts) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Impacts.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
				if ( searcher.ContinueSearch && databaseBase.IsNotTopSearchableTable(databaseBase.Principles) )
				{
					RecordSelectCriteria criteria = new RecordSelectCriteria(true);
					criteria.AddRecordIdFilter("ResultAreaId",RecordFilterOperator.Equals,RecordId);
					databaseBase.Principles.Search(criteria,searcher,inPath,this,testObject,xpathContextOwner);
				}
			}

		}


		/// <summary>
		/// Sets the expansion state of the current instance's prioritization locally.
		/// </summary>
		/// <param name="expanded">If set to true, the prioritization is to be expanded.</param>
		public override void SetExpansionState( bool expanded )
		{	
			IsExpanded = expanded;
		}
		
		/// <summary>
		/// Reads the expansion state of the current instance's prioritization.
		/// </summary>
		/// <returns>The expansion state.</returns>
		public override bool GetExpansionState()
		{
			return IsExpanded;
		}
		
		public override void PropagateValues( DataRecord newRecord )
		{
			ResultAreaRecord nr = newRecord as ResultAreaRecord;
			if ( nr == null ) return;
			if ( !CategoryId.Equals( nr.CategoryId ) )
				CategoryId = nr.CategoryId;
		}

		public override void PropagateRelatedProperties( DataRecord newRecord )
		{
			ResultAreaRecord nr = newRecord as ResultAreaRecord;
			if ( nr != null )
				CategoryId = nr.CategoryId;

		}

		/// <summary>
		/// Gets the priority.
		/// </summary>
		/// <returns>The priority ranking of this record.</returns>
		public override int GetPriority()
		{
			return Priority;
		}


		/// <summary>
		/// Retrieves the child result areas of this record.
		///	</summary>		
		/// <returns>ArrayList of child records.</returns>
		public override ArrayList GetChildRecords()
		{
			if ( DatabaseTable != null )
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ParentResultAreaId", RecordFilterOperator.Equals , ResultAreaId );
				return DatabaseTable.SelectBase( criteria );
			}
			return base.GetChildRecords();
		}
		protected override void InitializeDatabaseTable()
		{
			DataSet dataSet = DataSet;
			if ( dataSet != null )
			{
				ProjectDataSet database = (ProjectDataSet)
					dataSet.ExtendedProperties[ DatabaseConstants.DATABASE_FIELD ];
				if ( database != null )
				{
					SetDatabaseTable(database.ResultAreas);
				}
			}

		}

		/// <summary>
		/// Copies the related values from the new parent.
		/// </summary>
		protected override void ParentChanged()
		{
			base.ParentChanged();
			ResultAreaRecord parent = (ResultAreaRecord) ParentRecord;
			if ( parent != null )
			{
				PropagateValues( parent );
			}
		}

		
		protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
		{
			RecordSelectCriteria criteria;
			criteria =  new RecordSelectCriteria( true );
			criteria.AddRecordIdFilter( "CategoryId" , RecordFilterOperator.Equals ,CategoryId );
			criteria.AddRecordIdFilter( "ParentResultAreaId" , RecordFilterOperator.Equals , ParentResultAreaId );
			return criteria;
		}

		protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria( bool includeParents )
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria( true );
			criteria.AddRecordIdFilter( "CategoryId" , RecordFilterOperator.Equals ,CategoryId );
			if ( !includeParents )
				criteria.AddRecordIdFilter( "ParentResultAreaId" , RecordFilterOperator.Equals , ParentResultAreaId );
			return criteria;
		}


		#endregion

	}
	public partial class ResultAreaRecord
	{
		private ColorRecord _LabelDataRecord;
		private Resource _DefaultResource;
		private ResourceCategoryRecord _Category;
		private ResultArea _MasterParentResultArea;
		private ResultAreaRecord.ChildResultAreaCollection _ResultAreas;
		private ResultAreaRecord.DreamCollection _Dreams;
		private ResultAreaRecord.GuidingPrincipleCollection _GuidingPrinciples;
		private ResultAreaRecord.ProjectCollection _Projs;
		private ResultAreaRecord.TaskCollection _Tasks;
		private ResultAreaRecord.WishCollection _Wishs;
		private object _CategoryId;
		private object _DefaultResourceId;
		private object _LabelDataId;
		private object _ParentResultAreaId;
		/// <summary>
		/// Represents a ResultArea's record Id.
		/// </summary>
		///
		[Label("RecordId")]
		public override object RecordId
		{
			get { return ResultAreaId; }
			set { ResultAreaId = (Guid)value; }
		}
		/// <summary>
		/// Represents a ResultArea's ParentResultArea.  This method will perform
		/// a lookup and retrieve the proper object.
		/// </summary>
		///
		public virtual ResultArea ParentResultArea
		{
			get 
			{	DataRecord rb = null;
				if ( HasPotentialParentInCollection() ) 
				{	if ( Collection != null ) 
						rb = Collection.GetParentRecord(this);
					ProjectDataSet db = Database;
					if ( rb == null && db != null )
						rb = db.ResultAreas.FindById(ParentId);
				}
				return (ResultArea)rb;
			}
			set
			{	
				SetParent(value);
			}
		}
		/// <summary>
		/// Gets the parent record of this ResultArea.
		/// </summary>
		public override DataRecord ParentRecord
		{
			get
			{	return ParentResultArea;
			}
		}

		public override object ParentId
		{
			get
			{
				return ParentResultAreaId;
			}
		}

		/// <summary>
		/// Represents a ResultArea's ResultAreaId.  
		/// </summary>
		///
		[FieldName("ResultAreaId"),Column("ResultAreaId")]
		public virtual Guid ResultAreaId
		{
			get { return ScheduleRecordBase.ToGuid( this[0] ); }
			set
			{
				if ( DataRecord.IsValidId( value ) ) this[0] = value;
				else this[0] = System.DBNull.Value;
				
			}
		}
		/// <summary>
		/// Represents a ResultArea's UserId.  
		/// </summary>
		///
		[Column("UserId"),FieldName("UserId")]
		public virtual Guid UserId
		{
			get { return ScheduleRecordBase.ToGuid( this[1] ); }
			set 
			{
				Guid empty = Guid.Empty;
				if ( empty.Equals( value ) ) this[1] = System.DBNull.Value;
				else this[1] = value;
			}
		}

		/// <summary>
		/// Represents a ResultArea's CategoryId.  Child result areas take over the new
		/// value, and the record loses its parent when the parent's category differs.
		/// </summary>
		///
		[Column("CategoryId"),FieldName("CategoryId")]
		public virtual Guid CategoryId
		{
			get { return ScheduleRecordBase.ToGuid( this[2] ); }
			set
			{
				if ( DataRecord.IsValidId( value ) ) 
					this[2] = value; 
				else 
					this[2] = System.DBNull.Value;
				
				ArrayList childArrayList = GetChildRecords();
				if ( childArrayList != null )
				{
					foreach( ResultAreaRecord child in childArrayList )
					{
						child.CategoryId = value;
					}
				}

				ResultAreaRecord parent = (ResultAreaRecord) ParentRecord;
				if ( parent != null && !value.Equals( parent.CategoryId ) )
					SetParent( null );


			}
		}
		/// <summary>
		/// Represents a ResultArea's Name.  
		/// </summary>
		///
		[FieldName("Name"),SearchableField( "Name" , SearchableFieldType.String )]
		[Column("Name")]
		public virtual String Name
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[3], string.Empty ); }
			set { this[3] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Description.  
		/// </summary>
		///
		[FieldName("Description"),SearchableField( "Description" , SearchableFieldType.String )]
		[Column("Description")]
		public virtual String Description
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[4], string.Empty ); }
			set { this[4] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's ParentResultAreaId.  
		/// </summary>
		///
		[Column("ParentResultAreaId"),FieldName("ParentResultAreaId")]
		public virtual Guid ParentResultAreaId
		{
			get { return ScheduleRecordBase.ToGuid( this[5] ); }
			set
			{
				if ( DataRecord.IsValidId( value ) ) this[5] = value;
				else this[5] = System.DBNull.Value;
				
			}
		}
		/// <summary>
		/// Represents a ResultArea's IsExpanded.  
		/// </summary>
		///
		[FieldName("IsExpanded"),Column("IsExpanded")]
		public virtual Boolean IsExpanded
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[6], true ); }
			set { this[6] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Importance.  
		/// </summary>
		///
		[FieldName("Importance"),Column("Importance")]
		public virtual Int32 Importance
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[7], 70 ); }
			set { this[7] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's ImportanceReason.  
		/// </summary>
		///
		[FieldName("ImportanceReason"),SearchableField( "ImportanceReason" , SearchableFieldType.String ),Column("ImportanceReason")]
		public virtual String ImportanceReason
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[8], string.Empty ); }
			set { this[8] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's MissionStatement.  
		/// </summary>
		///
		[Column("MissionStatement"),SearchableField( "MissionStatement" , SearchableFieldType.MultiLineString ),FieldName("MissionStatement")]
		public virtual String MissionStatement
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[9], string.Empty ); }
			set { this[9] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's IdealVisionOuterExperience.  
		/// </summary>
		///
		[Column("IdealVisionOuterExperience"),SearchableField( "IdealVisionOuterExperience" , SearchableFieldType.String ),FieldName("IdealVisionOuterExperience")]
		public virtual String IdealVisionOuterExperience
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[10], string.Empty ); }
			set { this[10] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's IdealVisionInnerExperience.  
		/// </summary>
		///
		[SearchableField( "IdealVisionInnerExperience" , SearchableFieldType.String ),FieldName("IdealVisionInnerExperience"),Column("IdealVisionInnerExperience")]
		public virtual String IdealVisionInnerExperience
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[11], string.Empty ); }
			set { this[11] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's LabelDataId.  Clearing it deletes the label data record.
		/// </summary>
		///
		[FieldName("LabelDataId"),Column("LabelDataId")]
		public virtual Guid LabelDataId
		{
			get { return ScheduleRecordBase.ToGuid( this[12] ); }
			set
			{
				if ( DataRecord.IsValidId( value ) ) this[12] = value;
				else {
					DataRecord record = LoadLabelDataRecord();
					this[12] = System.DBNull.Value;
					if ( record != null ) record.DeleteRecord(false,true);					
				}
				
			}
		}
		/// <summary>
		/// Represents a ResultArea's Strengths.  
		/// </summary>
		///
		[FieldName(""),SearchableField( "Strengths" , SearchableFieldType.String )]
		[Column("")]
		public virtual String Strengths
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[13], string.Empty ); }
			set { this[13] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Weaknesses.  
		/// </summary>
		///
		[FieldName("Weaknesses"),SearchableField( "Weaknesses" , SearchableFieldType.String ),Column("Weaknesses")]
		public virtual String Weaknesses
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[14], string.Empty ); }
			set { this[14] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Opportunities.  
		/// </summary>
		///
		[Column("Opportunities"),SearchableField( "Opportunities" , SearchableFieldType.String ),FieldName("Opportunities")]
		public virtual String Opportunities
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[15], string.Empty ); }
			set { this[15] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Threats.  
		/// </summary>
		///
		[Column("Threats"),FieldName("Threats"),SearchableField( "Threats" , SearchableFieldType.String )]
		public virtual String Threats
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[16], string.Empty ); }
			set { this[16] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's Baseline.  
		/// </summary>
		///
		[Column("Baseline"),SearchableField( "Baseline" , SearchableFieldType.String ),FieldName("Baseline")]
		public virtual String Baseline
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[17], string.Empty ); }
			set { this[17] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's DefaultResourceId.  
		/// </summary>
		///
		[FieldName("DefaultResourceId"),Column("DefaultResourceId")]
		public virtual Guid DefaultResourceId
		{
			get { return ScheduleRecordBase.ToGuid( this[18] ); }
			set
			{
				if ( DataRecord.IsValidId( value ) ) this[18] = value;
				else this[18] = System.DBNull.Value;
				
			}
		}
		/// <summary>
		/// Represents a ResultArea's Priority.  
		/// </summary>
		///
		[Column("Priority"),FieldName("Priority")]
		public virtual Int32 Priority
		{
			get 
			{	object obj = this[19];
				if ( obj is DBNull ) return 100000;
				return Math.Min((int)obj,100000); 
			}
			set { this[19] = value; }
		}
		/// <summary>
		/// Represents a ResultArea's PriorityText.  This is a text version of
		/// the Priority property in this class.
		/// </summary>
		///
		[Label("PriorityText"),FieldName("PriorityText")]
		public virtual String PriorityText 
		{
			get 
			{	int priority = Priority;
				return ScheduleRecordBase.PriorityToText(priority); 
			}
			set { Priority = ScheduleRecordBase.PriorityFromText(value); }
		}

		/// <summary>
		/// Returns true if the ModifiedDate field contains a valid value.
		/// </summary>
		///
		[FieldName("HasModifiedDate")]
		public virtual bool HasModifiedDate
		{
			get { return !(this[20] is System.DBNull); }
		}

		/// <summary>
		/// Represents a ResultArea's ModifiedDate.  
		/// </summary>
		///
		[Column("ModifiedDate"),SearchableField( "ModifiedDate" , SearchableFieldType.Date ),FieldName("ModifiedDate")]
		public virtual DateTime ModifiedDate
		{
			get { return ScheduleRecordBase.ToDateTime( this[20] ); }
			set { this[20] = ScheduleRecordBase.HasDate( value ) ? (object)value : DBNull.Value; }
		}
		/// <summary>
		/// Represents a ResultArea's Notes.  
		/// </summary>
		///
		[FieldName("Notes"),SearchableField( "Notes" , SearchableFieldType.MultiLineString ),Column("Notes")]
		public virtual String Notes
		{
			get { return ScheduleRecordBase.ValueOrDefault( this[21], string.Empty ); }
			set { this[21] = value; }
		}


  
		#region Unidirectional Relationship Accessors

		protected ResourceCategoryRecord LoadCategory()
		{
			object value = CategoryId;
			if ( _Category != null )
			{
				if ( value != null && value.Equals( _CategoryId ) ) return _Category;
				_Category = null;
				_CategoryId = value;
			}
			ProjectDataSet db = Database;
			if ( db != null )
			{
				_Category = db.ResourceCategories.FindById(value);
				_CategoryId = value;
			}
			return _Category;
		}
		public virtual ResourceCategoryRecord Category
		{
			get { return LoadCategory(); }
		}
		protected ResultArea LoadMasterParentResultArea()
		{
			object value = ParentResultAreaId;
			if ( _MasterParentResultArea != null )
			{
				if ( value != null && value.Equals( _ParentResultAreaId ) ) return _MasterParentResultArea;
				_MasterParentResultArea = null;
				_ParentResultAreaId = value;
			}
			ProjectDataSet db = Database;
			if ( db != null )
			{
				_MasterParentResultArea = db.ResultAreas.FindById(value);
				_ParentResultAreaId = value;
			}
			return _MasterParentResultArea;
		}
		public virtual ResultArea MasterParentResultArea
		{
			get { return LoadMasterParentResultArea(); }
		}
		protected ColorRecord LoadLabelDataRecord()
		{
			object value = LabelDataId;
			if ( _LabelDataRecord != null )
			{
				if ( value != null && value.Equals( _LabelDataId ) ) return _LabelDataRecord;
				_LabelDataRecord = null;
				_LabelDataId = value;
			}
			ProjectDataSet db = Database;
			if ( db != null )
			{
				_LabelDataRecord = db.LabelData.FindById(value);
				_LabelDataId = value;
			}
			return _LabelDataRecord;
		}
		public virtual ColorRecord LabelDataRecord
		{
			get { return LoadLabelDataRecord(); }
			set { LabelDataId = ( value == null ) ? Guid.Empty : value.LabelDataId; }
		}
		protected Resource LoadDefaultResource()
		{
			object value = DefaultResourceId;
			if ( _DefaultResource != null )
			{
				if ( value != null && value.Equals( _DefaultResourceId ) ) return _DefaultResource;
				_DefaultResource = null;
				_DefaultResourceId = value;
			}
			ProjectDataSet db = Database;
			if ( db != null )
			{
				_DefaultResource = db.Resources.FindById(value);
				_DefaultResourceId = value;
			}
			return _DefaultResource;
		}
		public virtual Resource DefaultResource
		{
			get { return LoadDefaultResource(); }
		}

		#endregion
		#region Bi-Directional Relationships

		public virtual ResultAreaRecord.ProjectCollection Projects
		{
			get
			{ 
				if ( _Projs == null ) 
					_Projs = CreateProjectsCollection(); 
				return _Projs; 
			}
		}
		protected virtual ProjectCollection CreateProjectsCollection()
		{
			return new ProjectCollection(this);
		}
		public virtual ResultAreaRecord.TaskCollection Tasks
		{
			get
			{ 
				if ( _Tasks == null ) 
					_Tasks = CreateTasksCollection(); 
				return _Tasks; 
			}
		}
		protected virtual TaskCollection CreateTasksCollection()
		{
			return new TaskCollection(this);
		}
		public virtual ResultAreaRecord.ChildResultAreaCollection ChildResultAreas
		{
			get
			{ 
				if ( _ResultAreas == null ) 
					_ResultAreas = CreateChildResultAreasCollection(); 
				return _ResultAreas; 
			}
		}
		protected virtual ChildResultAreaCollection CreateChildResultAreasCollection()
		{
			return new ChildResultAreaCollection(this);
		}
		public virtual ResultAreaRecord.WishCollection Wishes
		{
			get
			{ 
				if ( _Wishs == null ) 
					_Wishs = CreateWishesCollection(); 
				return _Wishs; 
			}
		}
		protected virtual WishCollection CreateWishesCollection()
		{
			return new WishCollection(this);
		}
		public virtual ResultAreaRecord.DreamCollection Dreams
		{
			get
			{ 
				if ( _Dreams == null ) 
					_Dreams = CreateDreamsCollection(); 
				return _Dreams; 
			}
		}
		protected virtual DreamCollection CreateDreamsCollection()
		{
			return new DreamCollection(this);
		}
		public virtual ResultAreaRecord.GuidingPrincipleCollection GuidingPrinciples
		{
			get
			{ 
				if ( _GuidingPrinciples == null ) 
					_GuidingPrinciples = CreateGuidingPrinciplesCollection(); 
				return _GuidingPrinciples; 
			}
		}
		protected virtual GuidingPrincipleCollection CreateGuidingPrinciplesCollection()
		{
			return new GuidingPrincipleCollection(this);
		}

		#endregion
		#region Calculated Fields


		/// <summary>
		/// Name - Name parts with level/expansion information
		/// </summary>
		///
		[Column("Name")]
		public virtual ResultAreaRecord.ExpansionCombo NameLevelExpansionCombo 
		{
			get { return new ResultAreaRecord.ExpansionCombo( this ); }
			set 
			{
				if ( value != null )
				{
					Name = value.Name;
					IsExpanded = value.IsExpanded;
				}
				else
				{
					Name = string.Empty;
					IsExpanded = true;
				}
			}
		}
		#endregion
	
		#region Nested Classes

		public class Placeholder
		{
		}

		public class ParentStateSnapshot : RecordParentState
		{
			private Guid CategoryId;

			public ParentStateSnapshot( object value , ResultAreaRecord record ) : base( value )
			{
				SaveState( record );
			}

			public virtual void SaveState( ResultAreaRecord record )
			{
				SetParentId( record.ParentResultAreaId );
				CategoryId = record.CategoryId;
			}

			public virtual void RestoreState( ResultAreaRecord record )
			{
				record.ParentResultAreaId = (Guid) base.ParentId;
				record.CategoryId = CategoryId;
			}

		}

		public class ExpansionCombo : DataRecord.GridRecord
		{
			public ExpansionCombo( ResultAreaRecord record ) : base( record.IsExpanded , record.Name , record )
			{
				
			}
		}



		protected class Prioritizer : RecordPriorityManager
		{
			public Prioritizer() : base()
			{
			}

			public override bool AreRelated(DataRecord p1 , DataRecord p2)
			{
				ResultAreaRecord r1 = p1 as ResultAreaRecord;
				ResultAreaRecord r2 = p2 as ResultAreaRecord;
				if ( r1 == null || r2 == null ) return false;

				// Records of different categories are never related
				Guid catId = r1.CategoryId;
				if ( !catId.Equals(r2.CategoryId) ) return false;

				// Records under different parents are not related
				if ( !r1.ParentResultAreaId.Equals(r2.ParentResultAreaId) )
					return false;

				return true;

			}
			
			protected override RecordSelectCriteria GetRelatedRecordCriteria( DataRecord record )
			{
				return ((ResultAreaRecord)record).GetPrioritizationRelatedRecordCriteria();
			}

			public override RecordSelectCriteria GetPrioritizationSelectCriteria( DataRecord record , bool includeParents )
			{
				return ((ResultAreaRecord)record).GetPrioritizationSelectCriteria( includeParents );
			}

			
		}
		

		#region Recursive Type Classes ---------------------------------------------------

		public partial class ProjectCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public ProjectCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.Projects;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				ProjectEntity newRecord = (ProjectEntity) childRecord;
				newRecord.ResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				ProjectEntity newRecord = (ProjectEntity)childRecord;
				newRecord.ResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		
		public partial class TaskCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public TaskCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.Tasks;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				TaskRecord newRecord = (TaskRecord) childRecord;
				newRecord.ResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				TaskRecord newRecord = (TaskRecord)childRecord;
				newRecord.ResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		
		public partial class ChildResultAreaCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public ChildResultAreaCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ParentResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.ResultAreas;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				ResultArea newRecord = (ResultArea) childRecord;
				newRecord.ParentResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				ResultArea newRecord = (ResultArea)childRecord;
				newRecord.ParentResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		
		public partial class WishCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public WishCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.Wishes;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				MotivationWish newRecord = (MotivationWish) childRecord;
				newRecord.ResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				MotivationWish newRecord = (MotivationWish)childRecord;
				newRecord.ResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		
		public partial class DreamCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public DreamCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.Dreams;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				DreamRecord newRecord = (DreamRecord) childRecord;
				newRecord.ResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				DreamRecord newRecord = (DreamRecord)childRecord;
				newRecord.ResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		
		public partial class GuidingPrincipleCollection : RecordCollection
		{
			private ResultAreaRecord record;
			private ProjectDataSet database;
			public GuidingPrincipleCollection( ResultAreaRecord rec )
			{
				database = rec.Database;
				record = rec;
			}
			
			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria( true );
				criteria.AddRecordIdFilter( "ResultAreaId" , RecordFilterOperator.Equals , record.RecordId );
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return database.Principles;
			}
						
			protected override void AssociateRecord(DataRecord childRecord)
			{
				PrincipleRecord newRecord = (PrincipleRecord) childRecord;
				newRecord.ResultAreaId = record.ResultAreaId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord childRecord)
			{
				PrincipleRecord newRecord = (PrincipleRecord)childRecord;
				newRecord.ResultAreaId = Guid.Empty;
				InvalidateCache();
			}
		}
		#endregion
		#endregion

		#region Miscellaneous Implementation

		/// <summary>
		/// Gets the record type of this instance.
		/// </summary>
		public override int RecordType
		{
			get { return 28; }
		}

		/// <summary>
		/// Gets or sets the record set that holds this ResultArea.
		/// </summary>
		public virtual RecordSet Collection
		{
			get { return (RecordSet) ParentCollection; }
			set { ParentCollection = value; }
		}

		/// <summary>
		/// Gets the database that the ResultArea is associated with.
		/// </summary>
		/// <returns>The parent database.</returns>
		public virtual ProjectDataSet Database
		{
			get { return (ProjectDataSet) DatabaseBase; }
		}

		/// <summary>
		/// Returns a prioritizer that can build and run prioritization lists.
		/// </summary>
		/// <value></value>
		public override ITaskPriorityRules RecordPrioritizer
		{
			get
			{	ResultAreaRecord.Prioritizer prior = new ResultAreaRecord.Prioritizer();
				return prior;
			}
		}

		#region RecordDisplayName Implementation ------------------------------------------

		/// <summary>
		/// Implementors of this method should provide a default display name for this
		/// data type.
		/// </summary>
		/// <returns>A description of the current record's type for use in displays.</returns>
		public override string RecordTypeDisplayName
		{
			get { return "Result Area"; }
		}

		/// <summary>
		/// Gets a formatted display of this record for searching displays.
		/// </summary>
		/// <returns>The properly formatted search display name.</returns>
		public override string RecordDisplayName
		{
			get { return NameLevelExpansionCombo.Name; }
		}

		#endregion
		#endregion
	}
