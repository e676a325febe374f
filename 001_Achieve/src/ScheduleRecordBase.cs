using System;
using System.Data;
using System.Collections;
using Dalriza.Common;
using Dalriza.Record;

#region Abstract classes

/// <summary>
/// Represents an Achieve record.
/// </summary>
public abstract class ScheduleRecordBase : DataRecord
{
	#region Constructors
	
	// New Record
	public ScheduleRecordBase() : base()
	{
	}

	// Saved Record
	public ScheduleRecordBase(DataRowView row, DataViewRecordList mode) : base(row, mode)
	{
	}
	
	// Saved Record (by Id)
	public ScheduleRecordBase(DataRow row) : base(row)
	{
	}
	
	#endregion

	#region Properties

    /// <summary>
    /// Does nothing here; derived records override to collect updates.
    /// </summary>
    public virtual void GetScheduleDataUpdateRoot(ArrayList scheduleDatas, Hashtable hashtable, bool add)
    {
        
    }

    public virtual void CheckScheduleDataUpdates(bool add, Hashtable hashtable)
    {
        
    }

	#endregion

    #region Methods


    /// <summary>
    /// Returns null when DatabaseBase is not a ProjectDataSet; otherwise the data set's shared
    /// Assistant model.
    /// </summary>
    public DocumentModel ResolveDatabaseRoot()
    {
        ProjectDataSet database = this.DatabaseBase as ProjectDataSet;
        if (database == null)
        {
            return null;
        }
        else
        {
            return database.Assistant;
        }
    }


    /// <summary>
    /// Copies only when the new owner's RecordId is a Guid, since that value becomes each copy's
    /// OwnerId; otherwise nothing is copied.
    /// </summary>
    protected void CopyOwnedRecords(ProjectDataSet database, DataRecord owner, Hashtable copies)
    {
        if (database != null && owner != null && owner.RecordId is Guid)
        {
            RecordSelectCriteria filter = new RecordSelectCriteria(true);
            // Matches entries owned by this record, not by the new owner.
            filter.AddRecordIdFilter("OwnerId", RecordFilterOperator.Equal, this.RecordId);

            foreach (ImageEntry nv in database.Db.NameValue.SelectRecords(filter))
            {
                // The same copies table is passed to every CopyDeep call, so one table serves the
                // whole copy.
                ImageEntry copy = (ImageEntry)nv.CopyDeep(copies);
                copy.OwnerId = (Guid)owner.RecordId;
            }
        }

        
    }


    #endregion
	#region Database

	#region Database (Instance)
	
	/// <summary>
	/// Gives the same result as ResolveDatabaseRoot.
	/// </summary>
	public DocumentModel TypedInformationForm
	{
		get
		{
			ProjectDataSet database = DatabaseBase as ProjectDataSet;
			
			if (database != null)
			{
				return database.Assistant;
			}
			else
			{
				return null;
			}
		}
	}

	#endregion

	#endregion
}
	
#endregion
