using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Dalriza;
using Dalriza.Record;
using Dalriza.Achieve.PTA.TaskScheduling;

//=====================================================================
// TaskDependency Class
//=====================================================================

public class TaskDependency : ScheduleRecordBase
{
	#region Constructors

	// new TaskDependency object for a specified database
	public TaskDependency(ProjectDataSet O)
	{
		// Registers this record with the project's dependency entity before any field is read, so
		// the DependencyId check below sees whatever that call has already filled in.
		O.TaskDependencies.InitializeRecord(this);
		// A new record gets a fresh Guid only when registration left the key empty, so a key
		// assigned during registration is never overwritten.
		if (!DataRecord.IsValidId(DependencyId))
		{
			DependencyId = Guid.NewGuid();
		}
	}

	// create a new TaskDependency object as a copy of an existing object
	public TaskDependency(TaskDependency O)
	{
		// The copy is attached to the source record's database, so a source that belongs to no
		// database cannot be copied and throws instead.
		ProjectDataSet DB = O.Database;
		if (DB != null)
		{
			DB.TaskDependencies.CopyRecord(O, this);
			// The copy keeps any key that registration gave it; a new Guid is drawn only when none
			// was set, so the copy never ends up with an empty key.
			if (!DataRecord.IsValidId(DependencyId))
			    DependencyId = Guid.NewGuid();
		}
		else throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}

	// create a new TaskDependency object for a specified DataRowView
	public TaskDependency(DataRowView R, DataViewRecordList AP)
		: base(R, AP)
	{
		// Rows loaded through a view can carry a null key; one is generated here so every live
		// record can be looked up by RecordId.
		if (!DataRecord.IsValidId(DependencyId))
		{
			DependencyId = Guid.NewGuid();
		}
	}

	// create a new TaskDependency object for a specified DataRow
	public TaskDependency(DataRow R)
		: base(R)
	{
		// Same rule as for a DataRowView: a row without a key gets a new Guid as soon as it is
		// wrapped.
		if (!DataRecord.IsValidId(DependencyId))
		{
			DependencyId = Guid.NewGuid();
		}
	}
    
    #endregion
    
    //------------------------------------------------------------------
    // CopyShallow function
    //------------------------------------------------------------------
    public override DataRecord CopyShallow()
    {
        // The shallow copy goes through the TaskDependencyRecord copy constructor, so this cast only
        // succeeds when the record really is a TaskDependencyRecord.
        return new TaskDependencyRecord((TaskDependencyRecord)this);
    }
	
    //------------------------------------------------------------------
    // CopyDeep function
    //------------------------------------------------------------------
	public override DataRecord CopyDeep(Hashtable CopiedObjects)
	{
		// Callers may pass null; a fresh table is created so the custom copy step always has a map
		// of objects already copied.
		if (CopiedObjects == null)
			CopiedObjects = new Hashtable();

		// perform shallow copy to get the copy
		DataRecord N = this.CopyShallow();


		// do custom copy
		CopyCustom((TaskDependencyRecord)N, CopiedObjects);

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
		
        // The type label is always replaced with this record's type name, even when the caller
        // passed one; only the display name and the references fall back to defaults.
        Type = this.RecordTypeDisplayName;
		if (DisplayReference == null)
			DisplayReference = this;
		if (RecordReference == null)
			RecordReference = this;

		base.PerformSearch(SO, Results, DisplayName, Type, Reference, RecordReference, DisplayReference, ExecutionData);
	}
	
    #region Static methods for working with TaskDependency
    
    //------------------------------------------------------------------
    // LoadById function
    //------------------------------------------------------------------
    public static TaskDependencyRecord LoadById(ProjectDataSet DB, Guid id)
    {
        return DB.TaskDependencies.FindById(id);
    }
    
    //------------------------------------------------------------------
    // LoadByCriteria function
    //------------------------------------------------------------------
    public static ArrayList LoadByCriteria(ProjectDataSet DB, RecordSelectCriteria SC)
    {
        return DB.TaskDependencies.SelectBase(SC);
    }
    #endregion
    
	// get the property for a specified name
	public override PropertyInfo GetProperty(string Name)
	{
		return Database.TaskDependencies.GetPropertyInfo(Name);
	}

	// get the properties for a specified list of names
	public override PropertyInfo[] GetProperties(params string[] Names)
	{
		return Database.TaskDependencies.GetPropertyInfos(Names);
	}
	//------------------------------------------------------------------
	// get_DependencyId function
	//------------------------------------------------------------------
    // get function for accessing DependencyId
    [FieldName("DependencyId")]
    [Column("DependencyId")]
    public virtual Guid DependencyId
    {
        // get function for accessing DependencyId
        get
        {
            // Column 0 holds the key; DBNull is read back as Guid.Empty, so an empty Guid and a
            // null column look the same to callers.
            Object V = this[0];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting DependencyId
        set
        {
            // Storing an empty Guid writes DBNull instead, so the column never holds Guid.Empty.
            if (DataRecord.IsValidId(value))
                
                this[0] = value;
            else
                this[0] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// get_DependentTaskId function
	//------------------------------------------------------------------
    // get function for accessing DependentTaskId
    [FieldName("DependentTaskId")]
    [Column("DependentTaskId")]
    public virtual Guid DependentTaskId
    {
        // get function for accessing DependentTaskId
        get
        {
            Object V = this[1];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting DependentTaskId
        set
        {
            if (DataRecord.IsValidId(value))
                this[1] = value;
            else
                this[1] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// get_ProviderTaskId function
	//------------------------------------------------------------------
    // get function for accessing ProviderTaskId
    [FieldName("ProviderTaskId")]
    [Column("ProviderTaskId")]
    public virtual Guid ProviderTaskId
    {
        // get function for accessing ProviderTaskId
        get
        {
            Object V = this[2];
            if (V is DBNull)
                return Guid.Empty;
            return (Guid)V;
        }
        // set function for setting ProviderTaskId
        set
        {
            if (DataRecord.IsValidId(value))
                this[2] = value;
            else
                this[2] = DBNull.Value;
        }
    }
	//------------------------------------------------------------------
	// get_Type function
	//------------------------------------------------------------------
    // get function for accessing Type
    [FieldName("Type")]
    public virtual TaskDependencyType Type
    {
        // get function for accessing Type
        get
        {
            // A null or unreadable type column falls back to the enum value 0.
            return (TaskDependencyType)ScheduleRecordBase.ValueOrDefault(this[3], (int)TaskDependencyType.FinishToStart);
        }
        // set function for setting Type
        set 
        { 
            this[3] = (int)value;
        }
    }

    // get function for accessing Type
    [Column("Type")]
    public virtual int TypeAsint
    {
        // get function for accessing Type
        get
        {
            return (int)(this.Type);
        }
        // set function for setting Type
        set { this.Type = (TaskDependencyType)value; }
    }

	//------------------------------------------------------------------
	// ToTypeText function
	//------------------------------------------------------------------
    public static string ToTypeText(TaskDependencyType Type)
    {
        return EnumDescription.GetName(Type);
    }

	//------------------------------------------------------------------
	// FromTypeText function
	//------------------------------------------------------------------
    public static TaskDependencyType FromTypeText(string Text)
    {
        return (TaskDependencyType)EnumDescription.GetValue(typeof (TaskDependencyType), Text);
    }

	//------------------------------------------------------------------
	// get_TypeText function
	//------------------------------------------------------------------
    // get function for accessing Type
    [Label("TypeText")]
    [FieldName("TypeText")]
    public virtual string TypeText
    {
        // get function for accessing Type
        get
        {
            return ToTypeText(this.Type);
        }
        // set function for setting Type
        set 
        {
            this.Type = FromTypeText(value);
        }
    }
	//------------------------------------------------------------------
	// get_Lag function
	//------------------------------------------------------------------
    // get function for accessing Lag
    [FieldName("Lag")]
    public virtual TimeDuration Lag
    {
        // get function for accessing Lag
        get
        {
            // The lag is stored as a raw int in column 4; a null column reads as a zero lag rather
            // than as missing.
            Object V = this[4];
            int I = 0;
            if (!(V is DBNull))
                I = (int)V;
            return new TimeDuration(I);
        }
        // set function for setting Lag
        set
        {
            this[4] = value.TotalMinutes;
        }
    }
	//------------------------------------------------------------------
	// get_LagUnits function
	//------------------------------------------------------------------
    // get function for accessing LagUnits
    public virtual TimeDurationUnits LagUnits
    {
        // get function for accessing LagUnits
        get
        {
            // The units column stores a byte; when it is null the lag is shown in hours.
            Object V = this["LagUnits"];
            if (V is DBNull)
                return TimeDurationUnits.Hours;
            return (TimeDurationUnits)((System.Byte)V);
        }
        // set function for setting LagUnits
        set 
        { 
            this["LagUnits"] = (System.Byte)((int)value);
        }
    }
	//------------------------------------------------------------------
	// get_LagText function
	//------------------------------------------------------------------
    // get function for accessing Lag
    [FieldName("LagText")]
    [Label("LagText")]
    public virtual string LagText
    {
        // get function for accessing Lag
        get
        {
            return Lag.FormatWithUnitNameDefault(this.LagUnits);
        }
        // set function for setting Lag
        set 
        {
            // Parsing yields both amount and units; units are written first so both columns change
            // together from one text input.
            TimeDurationUnits U;
            TimeDuration	  TD = TimeDuration.Parse(value, out U);
            this.LagUnits = U;
            this.Lag = TD;
        }
    }
	// member variables
    private TaskRecord m_DependentTask;
    private Object m_DependentTaskId;
	//------------------------------------------------------------------
	// get_DependentTask function
	//------------------------------------------------------------------
    // get function for accessing DependentTask
    protected TaskRecord GetDependentTask()
    {
        // Cached lookup: the task is reused only while DependentTaskId still matches the id it was
        // loaded for, otherwise it is loaded again.
        Object Id = this.DependentTaskId;
        if (m_DependentTask != null)
        {
            if (Id != null && Id.Equals(m_DependentTaskId))
            {
                return m_DependentTask;
            }
            m_DependentTask = null;
            m_DependentTaskId = Id;
        }
        ProjectDataSet DB = this.Database;
        if (DB != null)
        {
            // With no database attached the old cache is kept, so the returned task can belong to
            // an earlier id.
            m_DependentTask = DB.Tasks.FindById(Id);
            m_DependentTaskId = Id;
        }
        return m_DependentTask;
    }

    // get function for accessing DependentTask
    public virtual TaskRecord DependentTask
    {
        // get function for accessing DependentTask
        get { return GetDependentTask(); }
    }

	// member variables
    private TaskRecord m_ProviderTask;
    private Object m_ProviderTaskId;
	//------------------------------------------------------------------
	// get_ProviderTask function
	//------------------------------------------------------------------
    // get function for accessing ProviderTask
    protected TaskRecord TypedInformationForm()
    {
        // Same caching rule as the dependent task, keyed on ProviderTaskId.
        Object Id = this.ProviderTaskId;
        if (m_ProviderTask != null)
        {
            if (Id != null && Id.Equals(m_ProviderTaskId))
            {
                return m_ProviderTask;
            }
            m_ProviderTask = null;
            m_ProviderTaskId = Id;
        }
        ProjectDataSet DB = this.Database;
        if (DB != null)
        {
            m_ProviderTask = DB.Tasks.FindById(Id);
            m_ProviderTaskId = Id;
        }
        return m_ProviderTask;
    }

    // get function for accessing ProviderTask
    public virtual TaskRecord ProviderTask
    {
        // get function for accessing ProviderTask
        get { return TypedInformationForm(); }
    }

	//------------------------------------------------------------------
	// get_RecordType function
	//------------------------------------------------------------------
    // get function for accessing RecordType
    public override int RecordType
    {
        // get function for accessing RecordType
        get { return TaskDependency.StaticRecordType; }
    }

	//------------------------------------------------------------------
	// record type number
	//------------------------------------------------------------------
    // get function for accessing the record type number
    public static int StaticRecordType
    {
        // get function for accessing the record type number
        get { return 21; }
    }

	#region Nested helper class

    public class TaskDependencyHelper
    {
        public TaskDependencyHelper()
        {
        }
    }
    
	#endregion

	// get collection associated with object
	public virtual DependencyCollection Collection
	{
		get { return (DependencyCollection)this.ParentCollection; }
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
        get { return StringDecoder.Decode("ᒽᓊᓜᓔᒭᓎᓙᓎᓗᓍᓎᓗᓌᓢ"); }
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
        // The owning project database is found through the DataSet's extended properties; if it is
        // absent the table binding is left unset.
        ProjectDataSet DB = (ProjectDataSet)(DS.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")]);
            if (DB != null) 
            { 
                SetDatabaseTable(DB.TaskDependencies); 
            } 
        } 
    }

    protected override ArrayList GetIDFieldNames()
    {
        // These three columns form the identity of a dependency: its own key and the two task keys
        // it links.
        return new ArrayList(new string[] { "DependencyId",
                                            "DependentTaskId",
                                            "ProviderTaskId"});
    }

	// copy custom fields to new record
	private void CopyCustom(TaskDependencyRecord N, Hashtable CopiedObjects)
	{
	}

    // get/set for Record property RecordId
    [Label("RecordId")]
    public override Object RecordId
    {
        // RecordId maps to DependencyId; setting it with anything other than a Guid throws an
        // InvalidCastException.
        get { return DependencyId; }
        set { this.DependencyId = (Guid)(value); }
    }

    // get record Id from a data row
    public static Object ReadNullableValue(DataRow DR)
    {
        // A null key is returned as null rather than DBNull so callers can use a plain null check.
        object O = DR["DependencyId"];
        if (O is System.DBNull) return null;
        return O;
    }
    
    // get record Id from a data row for a specified row version
    public static Object ReadNullableVersionedValue(DataRow DR, DataRowVersion V)
    {
        // Reads the key from a chosen row version, for example the Original version of a deleted
        // row.
        object O = DR["DependencyId", V];
        if (O is System.DBNull) return null;
        return O;
    }

}
