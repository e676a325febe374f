/*
 * Wraps one row of the project database's custom record view table as a typed record, reading and
 * writing columns by position through the base indexer (slot 0 is the id, slots 1 to 5 the view
 * fields). Every constructor path ends by checking the id and assigning a fresh Guid when none is
 * valid, so a record always leaves construction with a usable key. Static loaders and property
 * lookups go to the CustomRecordViews table of the owning ProjectDataSet, which instances reach
 * through Database. The view type is stored once as an int and exposed as an enum, as an int and
 * as text.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza.Record;

public class CustomRecordView : ScheduleRecordBase
{
	/// <summary>
	/// The record is registered with the database's table first; only if that leaves the id invalid
	/// is a new Guid generated.
	/// </summary>
	public CustomRecordView( ProjectDataSet p_database ) 
	{
		p_database.CustomRecordViews.InitializeRecord(this);

		// initialize writeOnce
		if( !DataRecord.IsValidId( CustomRecordViewEntryId ) )
			CustomRecordViewEntryId = Guid.NewGuid();			
	}
	
	public CustomRecordView( CustomRecordView p_record )
	{
		
		ProjectDataSet			database				= p_record.Database;	
		// Copying needs the source's database table; a source that belongs to no database makes
		// this constructor throw ArgumentException instead of producing an unregistered copy.
		if( database != null )
		{
			database.CustomRecordViews.CopyRecord(p_record, this);	

			// initialize writeOnce
			if( !DataRecord.IsValidId( CustomRecordViewEntryId ) )
				CustomRecordViewEntryId = Guid.NewGuid();		
		}
		else
			throw new ArgumentException( StringDecoder.Decode( "ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ" ) );
	}
	
	/// <summary>
	/// Wraps an existing row view; rows loaded without an id still get one here.
	/// </summary>
	public CustomRecordView(DataRowView p_dataRowView, DataViewRecordList p_recordDatabase)
		: base( p_dataRowView, p_recordDatabase )
	{
		// initialize writeOnce
		if( !DataRecord.IsValidId( CustomRecordViewEntryId ) )
			CustomRecordViewEntryId = Guid.NewGuid();					
	}

	public CustomRecordView(DataRow p_dataRow)
		: base( p_dataRow )
	{
		// initialize writeOnce
		if( !DataRecord.IsValidId( CustomRecordViewEntryId ) )
			CustomRecordViewEntryId = Guid.NewGuid();			
	}

	public override DataRecord CopyShallow()
	{
		return new CustomRecordViewData( (CustomRecordViewData) this );
	}

	public override DataRecord CopyDeep( Hashtable copies )
	{
		// A null table is replaced with an empty one so the copy step below always receives a
		// table.
		if( copies == null ) copies = new Hashtable();
		DataRecord result = CopyShallow();
		CopyDeep( (CustomRecordViewData) result, copies );
		return result;
	}

	#region PerformSearch
	/// <summary>
	/// Null name, parent and root fall back to this record, but the type name is always replaced by
	/// RecordTypeDisplayName, whatever the caller passed.
	/// </summary>
	public override void PerformSearch( SearchContext searchContext, ArrayList results, string searchName, string searchTypeName, string parentTypeName, object parent, object rootItem, object searchFieldName )
	{
		if( searchName == null )
			searchName = RecordDisplayName;
		searchTypeName = RecordTypeDisplayName;
		if( rootItem == null )
			rootItem = this;	
		if( parent == null ) 
			parent = this;
		base.PerformSearch( searchContext, results, searchName, searchTypeName, parentTypeName, parent, rootItem, searchFieldName );
	}
	#endregion		

	public static CustomRecordViewData LoadById( ProjectDataSet p_database, System.Guid p_customRecordViewEntryId )
	{
		return p_database.CustomRecordViews.FindById(p_customRecordViewEntryId);
	}

	public static ArrayList LoadByCriteria( ProjectDataSet p_database, RecordSelectCriteria selectCriteria )
	{
		return p_database.CustomRecordViews.SelectBase(selectCriteria);
	}


	public override PropertyInfo GetProperty( string name )
	{
		return Database.CustomRecordViews.GetPropertyInfo( name );
	}

	public override PropertyInfo[] GetProperties( params string[] names )
	{
		return Database.CustomRecordViews.GetPropertyInfos( names );
	}

	#region DataRow Helpers

	/// <summary>
	/// Returns null (C#) or Nothing (VB.NET) if the DBValue for the field is DBNull			
	/// </summary>
	public static object ReadNullableValue( DataRow p_dataRow )
	{
		if( p_dataRow[ "CustomRecordViewEntryId" ] is DBNull )
			return null;

		return p_dataRow[ "CustomRecordViewEntryId" ];
	}

	/// <summary>
	/// Same test as ReadNullableValue, but against the requested row version, e.g. Original reads
	/// the value before uncommitted edits.
	/// </summary>
	public static  object ReadNullableVersionedValue( DataRow p_dataRow, DataRowVersion p_dataRowVersion )
	{
		if( p_dataRow[ "CustomRecordViewEntryId", p_dataRowVersion ] is DBNull )
			return null;

		return p_dataRow[ "CustomRecordViewEntryId", p_dataRowVersion ];
	}


	#endregion
	
	protected override ArrayList GetIDFieldNames()
	{
		// The key is this single column.
		return new ArrayList( new string[] { "CustomRecordViewEntryId" } );
	}

	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();
	}

	private void CopyDeep( CustomRecordViewData p_record, Hashtable p_copies ) 
	{
	}
	/// <summary>
	/// The owning database is found through the DataSet's "Database" extended property. If
	/// either the DataSet or that property is missing, no table is set.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet recordDataSet = this.DataSet;
		if( recordDataSet != null)
		{
			// The cast throws InvalidCastException if the extended property holds any type other
			// than ProjectDataSet.
			ProjectDataSet recordDatabase	 = (ProjectDataSet) recordDataSet.ExtendedProperties[ DatabaseConstants.DATABASE_FIELD ] ;
			if( recordDatabase != null )
				SetDatabaseTable(recordDatabase.CustomRecordViews);
		}					
	}

	#region RecordId

	/// <summary>
	/// Gets or sets the  CustomRecordViewEntryId ( System.Guid) value  for this Record.
	/// </summary>
	/// <remarks> This value is used as the record's identifier 
	/// ( Primary Key ) in the Database 
	/// </remarks>

	[ Label( "RecordId" ) ]
	public override object RecordId
	{
		get	{ return CustomRecordViewEntryId; }		
		// Unboxing means any value that is not a boxed Guid throws InvalidCastException.
		set { CustomRecordViewEntryId = ((Guid)(value));}			
	}
	#endregion
	#region Key Fields
	[ Column( "CustomRecordViewEntryId" ) ]
	[ FieldName( "CustomRecordViewEntryId" ) ]
	public virtual Guid CustomRecordViewEntryId
	{
		get
		{
			object value = this[ 0 ];
			// DBNull or any non-Guid content in slot 0 reads as Guid.Empty.
			return value is Guid ? (Guid) value : Guid.Empty;
		}
		set 
		{
			// Invalid ids are stored as DBNull, so they read back as Guid.Empty rather than as the
			// value given.
			if( DataRecord.IsValidId( value ) )			  
				this[ 0 ] = value;				
			else
				this[ 0 ] = DBNull.Value;
		}
	}
	#endregion
	#region Fields
	[ Column( "ViewId" ) ]
	[ FieldName( "ViewId" ) ]
	public virtual long ViewId
	{
		// -1L is the fallback given to ValueOrDefault for slot 1; ViewCategory below uses -1 the
		// same way for slot 2.
		get { return ScheduleRecordBase.ValueOrDefault( this[ 1 ], -1L ); }
		set { this[ 1 ] = value; }
	}
	
	[ Column( "ViewCategory" ) ]
	[ FieldName( "ViewCategory" ) ]
	public virtual int ViewCategory
	{
		get { return ScheduleRecordBase.ValueOrDefault( this[ 2 ], -1 ); }
		set { this[ 2 ] = value; }
	}
	
	[ FieldName( "Name" ) ]
	[ Column( "Name" ) ]
	[ SearchableField( "Name", SearchableFieldType.DisplayName ) ]
	public virtual  string Name
	{
		get { return ScheduleRecordBase.ValueOrDefault( this[ 3 ], String.Empty ); }
		set { this[ 3 ] = value; }
	}
	
	[ FieldName( "Untitled" ) ]
	[ Column( "Untitled" ) ]
	public virtual  bool Untitled
	{
		get { return ScheduleRecordBase.ValueOrDefault( this[ 4 ], false ); }
		set { this[ 4 ] = value; }
	}
	
	[ FieldName( "ViewType" ) ]
	public virtual  RecordViewType ViewType
	{
		// Slot 5 holds the enum as an int; the fallback is Grid's numeric value, so an empty slot
		// reads as Grid.
		get { return (RecordViewType) ScheduleRecordBase.ValueOrDefault( this[ 5 ], (int)RecordViewType.Grid ); }
		set { this[ 5 ] = (int) value; }
	}
	
	/// <summary>
	/// This int property carries the Column mapping for ViewType; both it and ViewType read and
	/// write slot 5.
	/// </summary>
	[ Column( "ViewType" ) ]
	public virtual int ViewTypeAsint 
	{
		get { return (int) ViewType;}
		set { ViewType = (RecordViewType) value; }
	}
	
	static public string GetViewTypeText(RecordViewType value) 
	{
		return EnumDescription.GetName( value ); 		
	}
	
    static public RecordViewType ParseViewType(string name) 
	{
		// The EnumDescription result is cast to RecordViewType.
		return (RecordViewType) EnumDescription.GetValue( typeof(RecordViewType), name ); 		
	}
	
	[ FieldName("ViewTypeText") ]
	[ Label("ViewTypeText") ]
	public virtual string ViewTypeText
	{
		// Text round-trips through EnumDescription: reading gives the name of the current type,
		// and writing parses a name back into slot 5.
		get	{ return GetViewTypeText( ViewType ); } 
		set { ViewType = ParseViewType( value ); }
	}

	/// <summary>
	/// Fixed type code for this record kind. StaticRecordType returns the same value, 72.
	/// </summary>
	public override int RecordType
	{
		get { return 72; }
	}

	public static int StaticRecordType
	{
		get { return 72; }
	}

	public virtual RecordFilter Collection
	{
		set { ParentCollection = value; }
		// The cast throws if ParentCollection is set to something other than a RecordFilter.
		get { return (RecordFilter) ParentCollection; }
	}

	public virtual ProjectDataSet Database
	{
		// Typed view of DatabaseBase, used by GetProperty, GetProperties and the copy constructor.
		get { return (ProjectDataSet) DatabaseBase; }
	}

	public override string RecordTypeDisplayName
	{
		get { return "CustomRecordView" ; }
	}

	public override string RecordDisplayName
	{
		get { return String.Empty; }
	}

	#endregion

	public class CustomRecordViewHelper
	{
	}
}
