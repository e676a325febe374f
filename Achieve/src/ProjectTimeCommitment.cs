using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Dalriza;
using Dalriza.Record;

//=====================================================================
// ProjectTimeCommitment Class
//=====================================================================

public class ProjectTimeCommitment : ScheduleRecordBase
{
	#region Constructors

	// new ProjectTimeCommitment object for a specified database
	public ProjectTimeCommitment(ProjectDataSet O)
	{
		// Registers the record with the project's time-commitment entity before the key check, so
		// a key set during registration is kept.
		O.ProjectTimeCommitments.InitializeRecord(this);
		// A fresh Guid is drawn only when the key is still empty.
		if (!DataRecord.IsValidId(ProjectTimeCommitmentId))
		{
			ProjectTimeCommitmentId = Guid.NewGuid();
		}
	}

	// create a new ProjectTimeCommitment object as a copy of an existing object
	public ProjectTimeCommitment(ProjectTimeCommitment O)
	{
		// The copy joins the source record's database, so a source that belongs to no database
		// throws.
		ProjectDataSet DB = O.Database;
		if (DB != null)
		{
			DB.ProjectTimeCommitments.CopyRecord(O, this);
			if (!DataRecord.IsValidId(ProjectTimeCommitmentId))
			    ProjectTimeCommitmentId = Guid.NewGuid();
		}
		else throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}

	// create a new ProjectTimeCommitment object for a specified DataRowView
	public ProjectTimeCommitment(DataRowView R, DataViewRecordList AP)
		: base(R, AP)
	{
		if (!DataRecord.IsValidId(ProjectTimeCommitmentId))
		{
			ProjectTimeCommitmentId = Guid.NewGuid();
		}
	}

	// create a new ProjectTimeCommitment object for a specified DataRow
	public ProjectTimeCommitment(DataRow R)
		: base(R)
	{
		// A row wrapped without a key gets a new Guid straight away, so RecordId is never empty
		// for a live record.
		if (!DataRecord.IsValidId(ProjectTimeCommitmentId))
		{
			ProjectTimeCommitmentId = Guid.NewGuid();
		}
	}
    
    #endregion
    
    //------------------------------------------------------------------
    // CopyShallow function
    //------------------------------------------------------------------
    public override DataRecord CopyShallow()
    {
        // The shallow copy goes through the ScheduleRecord copy constructor, so the cast only
        // succeeds when this record is a ScheduleRecord.
        return new ScheduleRecord((ScheduleRecord)this);
    }
	
    //------------------------------------------------------------------
    // CopyDeep function
    //------------------------------------------------------------------
	public override DataRecord CopyDeep(Hashtable CopiedObjects)
	{
		if (CopiedObjects == null)
			CopiedObjects = new Hashtable();

		// perform shallow copy to get the copy
		DataRecord N = this.CopyShallow();


		// do custom copy
		CopyCustom((ScheduleRecord)N, CopiedObjects);

		return N;
	}
	
    //------------------------------------------------------------------
    // PerformSearch function
    //------------------------------------------------------------------
	public override void PerformSearch(
		SearchContext SO, 
		ArrayList Results, 
		string DisplayName, 
		string Type, 
		string Reference, 
		Object RecordReference,
		Object DisplayReference,
		object ExecutionData)
	{
		if (DisplayName == null)
			DisplayName = RecordDisplayName;
		
        // The type label is always this record's type name; the display name and references
        // default only when null.
        Type = this.RecordTypeDisplayName;
		if (DisplayReference == null)
			DisplayReference = this;
		if (RecordReference == null)
			RecordReference = this;

		base.PerformSearch(SO, Results, DisplayName, Type, Reference, RecordReference, DisplayReference, ExecutionData);
	}
	
    #region Static methods for working with ProjectTimeCommitment
    
    //------------------------------------------------------------------
    // LoadById function
    //------------------------------------------------------------------
    public static ScheduleRecord LoadById(ProjectDataSet DB, Guid id)
    {
        return DB.ProjectTimeCommitments.FindById(id);
    }
    
    //------------------------------------------------------------------
    // LoadByCriteria function
    //------------------------------------------------------------------
    public static ArrayList LoadByCriteria(ProjectDataSet DB, RecordSelectCriteria SC)
    {
        return DB.ProjectTimeCommitments.SelectBase(SC);
    }
    #endregion
    
	// get the property for a specified name
	public override PropertyInfo GetProperty(string Name)
	{
		return Database.ProjectTimeCommitments.GetPropertyInfo(Name);
	}

	// get the properties for a specified list of names
	public override PropertyInfo[] GetProperties(params string[] Names)
	{
		return Database.ProjectTimeCommitments.GetPropertyInfos(Names);
	}
	//------------------------------------------------------------------
	// get_ProjectTimeCommitmentId function
	//------------------------------------------------------------------
    // get function for accessing ProjectTimeCommitmentId
    [FieldName("ProjectTimeCommitmentId")]
    [Column("ProjectTimeCommitmentId")]
    public virtual Guid ProjectTimeCommitmentId
    {
        // get function for accessing ProjectTimeCommitmentId
        get
        {
            Object V = this[0];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting ProjectTimeCommitmentId
        set
        {
            // Storing an empty Guid writes DBNull, keeping Guid.Empty out of the key column.
            if (DataRecord.IsValidId(value))
                
                this[0] = value;
            else
                this[0] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// get_ProjectId function
	//------------------------------------------------------------------
    // get function for accessing ProjectId
    [FieldName("ProjectId")]
    [Column("ProjectId")]
    public virtual Guid ProjectId
    {
        // get function for accessing ProjectId
        get
        {
            Object V = this[1];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting ProjectId
        set
        {
            if (DataRecord.IsValidId(value))
                this[1] = value;
            else
                this[1] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// get_ResourceId function
	//------------------------------------------------------------------
    // get function for accessing ResourceId
    [FieldName("ResourceId")]
    [Column("ResourceId")]
    public virtual Guid ResourceId
    {
        // get function for accessing ResourceId
        get
        {
            Object V = this[2];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting ResourceId
        set
        {
            if (DataRecord.IsValidId(value))
                this[2] = value;
            else
                this[2] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// HasWeekStart function
	//------------------------------------------------------------------
	[FieldName("HasWeekStart")]
	public virtual bool HasWeekStart
	{
		// Read this first, because a null week start still reads through ScheduleRecordBase.ToDateTime.
		get { return !(this[3] is DBNull); }
	}

	//------------------------------------------------------------------
	// get_WeekStart function
	//------------------------------------------------------------------
    // get function for accessing WeekStart
    [FieldName("WeekStart")]
    [SearchableField("WeekStart", SearchableFieldType.Date)]
    [Column("WeekStart")]
    public virtual DateTime WeekStart
    {
        // get function for accessing WeekStart
        get
        {
            return ScheduleRecordBase.ToDateTime(this[3]);
        }
        set { this[3] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
    }
	//------------------------------------------------------------------
	// get_TimeCommitment function
	//------------------------------------------------------------------
    // get function for accessing TimeCommitment
    [FieldName("TimeCommitment")]
    public virtual TimeDuration TimeCommitment
    {
        // get function for accessing TimeCommitment
        get
        {
            // The weekly commitment is stored as a raw int in column 4; a null column reads as
            // zero.
            Object V = this[4];
            int I = 0;
            if (!(V is DBNull))
                I = (int)V;
            return new TimeDuration(I);
        }
        // set function for setting TimeCommitment
        set
        {
            this[4] = value.TotalMinutes;
        }
    }
	//------------------------------------------------------------------
	// get_TimeCommitmentUnits function
	//------------------------------------------------------------------
    // get function for accessing TimeCommitmentUnits
    public virtual TimeDurationUnits TimeCommitmentUnits
    {
        // get function for accessing TimeCommitmentUnits
        get
        {
            // The units are stored as a byte; when null the commitment is shown in hours.
            Object V = this["TimeCommitmentUnits"];
            if (V is DBNull)
                return TimeDurationUnits.Hours;
            return (TimeDurationUnits)((System.Byte)V);
        }
        // set function for setting TimeCommitmentUnits
        set 
        { 
            this["TimeCommitmentUnits"] = (System.Byte)((int)value);
        }
    }
	//------------------------------------------------------------------
	// get_TimeCommitmentText function
	//------------------------------------------------------------------
    // get function for accessing TimeCommitment
    [FieldName("TimeCommitmentText")]
    [Label("TimeCommitmentText")]
    public virtual string TimeCommitmentText
    {
        // get function for accessing TimeCommitment
        get
        {
            return TimeCommitment.FormatWithUnitNameDefault(this.TimeCommitmentUnits);
        }
        // set function for setting TimeCommitment
        set 
        {
            // Units are set before the amount so the text round-trips through both columns.
            TimeDurationUnits U;
            TimeDuration	  TD = TimeDuration.Parse(value, out U);
            this.TimeCommitmentUnits = U;
            this.TimeCommitment = TD;
        }
    }
	//------------------------------------------------------------------
	// get_IsMVP function
	//------------------------------------------------------------------
    // get function for accessing IsMVP
    [FieldName("IsMVP")]
    [Column("IsMVP")]
    public virtual bool IsMVP
    {
        // get function for accessing IsMVP
        get
        {
            // A null or unreadable flag reads as false.
            return ScheduleRecordBase.ValueOrDefault(this[5], false);
        }
        // set function for setting IsMVP
        set 
        { 
            this[5] = value;
        }
    }
	// member variables
    private ProjectEntity m_Project;
    private Object m_ProjectId;
	//------------------------------------------------------------------
	// get_Project function
	//------------------------------------------------------------------
    // get function for accessing Project
    protected ProjectEntity GetProject()
    {
        // The project is reused only while ProjectId matches the cached id; without a database
        // attached the old cache is returned unchanged.
        Object Id = this.ProjectId;
        if (m_Project != null)
        {
            if (Id != null && Id.Equals(m_ProjectId))
            {
                return m_Project;
            }
            m_Project = null;
            m_ProjectId = Id;
        }
        ProjectDataSet DB = this.Database;
        if (DB != null)
        {
            m_Project = DB.Projects.FindById(Id);
            m_ProjectId = Id;
        }
        return m_Project;
    }

    // get function for accessing Project
    public virtual ProjectEntity Project
    {
        // get function for accessing Project
        get { return GetProject(); }
    }

	// member variables
    private Resource m_Resource;
    private Object m_ResourceId;
	//------------------------------------------------------------------
	// get_Resource function
	//------------------------------------------------------------------
    // get function for accessing Resource
    protected Resource GetResource()
    {
        // Same caching rule for the resource, keyed on ResourceId.
        Object Id = this.ResourceId;
        if (m_Resource != null)
        {
            if (Id != null && Id.Equals(m_ResourceId))
            {
                return m_Resource;
            }
            m_Resource = null;
            m_ResourceId = Id;
        }
        ProjectDataSet DB = this.Database;
        if (DB != null)
        {
            m_Resource = DB.Resources.FindById(Id);
            m_ResourceId = Id;
        }
        return m_Resource;
    }

    // get function for accessing Resource
    public virtual Resource Resource
    {
        // get function for accessing Resource
        get { return GetResource(); }
    }

	//------------------------------------------------------------------
	// get_RecordType function
	//------------------------------------------------------------------
    // get function for accessing RecordType
    public override int RecordType
    {
        // get function for accessing RecordType
        get { return ProjectTimeCommitment.StaticRecordType; }
    }

	//------------------------------------------------------------------
	// record type number
	//------------------------------------------------------------------
    // get function for accessing the record type number
    public static int StaticRecordType
    {
        // get function for accessing the record type number
        get { return 16; }
    }

	#region Nested helper class

    public class ProjectTimeCommitmentHelper
    {
        public ProjectTimeCommitmentHelper()
        {
        }
    }
    
	#endregion

	// get collection associated with object
	public virtual DataViewRecordList Collection
	{
		get { return (DataViewRecordList)this.ParentCollection; }
		set { this.ParentCollection = value; }
	}

	// get database associated with object
	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)DatabaseBase; }
	}

    // get record type display name
    public override string RecordTypeDisplayName
    {
        get { return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓒᓖᓎᒬᓘᓖᓖᓒᓝᓖᓎᓗᓝ"); }
    }

    // get record display name
    public override string RecordDisplayName
    {
        get { return string.Empty; }
    }

    // member function for initializing this object
    protected override void InitializeDatabaseTable() 
    {
        DataSet DS = this.DataSet;
        if (DS != null) 
        {
        // The project database comes from the DataSet's extended properties; if it is missing the
        // table binding is skipped.
        ProjectDataSet DB = (ProjectDataSet)(DS.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")]);
            if (DB != null) 
            { 
                SetDatabaseTable(DB.ProjectTimeCommitments); 
            } 
        } 
    }

    protected override ArrayList GetIDFieldNames()
    {
        // Identity columns: the commitment key plus the project and resource it links.
        return new ArrayList(new string[] { "ProjectTimeCommitmentId",
                                            "ProjectId",
                                            "ResourceId"});
    }

	// copy custom fields to new record
	private void CopyCustom(ScheduleRecord N, Hashtable CopiedObjects)
	{
	}

    // get/set for Record property RecordId
    [Label("RecordId")]
    public override Object RecordId
    {
        get { return ProjectTimeCommitmentId; }
        // Setting RecordId with anything other than a Guid throws an InvalidCastException.
        set { this.ProjectTimeCommitmentId = (Guid)(value); }
    }

    // get record Id from a data row
    public static Object ReadNullableValue(DataRow DR)
    {
        // A DBNull key is returned as null so callers can test it with a plain null check.
        object O = DR["ProjectTimeCommitmentId"];
        if (O is System.DBNull) return null;
        return O;
    }
    
    // get record Id from a data row for a specified row version
    public static Object ReadNullableVersionedValue(DataRow DR, DataRowVersion V)
    {
        object O = DR["ProjectTimeCommitmentId", V];
        if (O is System.DBNull) return null;
        return O;
    }

}
