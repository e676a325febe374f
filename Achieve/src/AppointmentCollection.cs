using System;
using Dalriza.Record;
using System.Collections;

/// <summary>
/// Collection of appointment records.
/// </summary>
public partial class AppointmentCollection : DataViewRecordList
{
	private ProjectDataSet database;

	/// <summary>
	/// </summary>
	/// <param name="database">The Database/objspace</param>
	/// <param name="selectCriteria">The criteria used to select the records.</param>
	public AppointmentCollection( ProjectDataSet database, RecordSelectCriteria selectCriteria )
	{
		this.database = database;
		database.Appointments.InitializeCollection(this, selectCriteria);
		// Runs after the table has filled this collection for the criteria.
		this.Initialize();
	}

	/// <summary>
	/// Selects appointments.
	/// </summary>
	/// <param name="searchCriteria">The selection criteria.</param>
	/// <returns>The matching records of this collection.</returns>
	public System.Collections.ArrayList FindRecords( RecordSelectCriteria searchCriteria )
	{
		// Selection runs against the whole table; only rows that match a record already in this
		// collection are returned, and the others are skipped.
		System.Collections.ArrayList records = Database.Appointments.SelectBase(searchCriteria);
		System.Collections.ArrayList components = new System.Collections.ArrayList(records.Count);

		foreach (DataRecord record in records)
		{
			DataRecord newRecord = FindMatchingRecord(record.DataRow);
			if (newRecord != null)
			{
				components.Add(newRecord);
			}
		}
		return components;
	}

	protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView)
	{
		// Rows in this collection are wrapped as AppointmentRecord records, which must match the type
		// reported below.
		return new AppointmentRecord(dataRowView, this);
	}
	
	protected override System.Type GetRecordComponentType()
	{
		return typeof(AppointmentRecord);
	}

	/// <summary>
	/// Gets/sets the database manager.
	/// </summary>
	/// <value>An instance of the database manager implementation.</value>
	public virtual ProjectDataSet Database
	{
		set
		{
			database = value;
		}
		get
		{
			return database;
		}
	}

	/// <summary>
	/// Gets the database table that the component list contains.
	/// </summary>
	/// <value>An instance of the database table.</value>
	public override IRecordTable DatabaseTable
	{
		get
		{
			// Reads the field and not the virtual property, so an override of Database does not
			// affect which table this returns.
			return database.Appointments;
		}
	}
}
