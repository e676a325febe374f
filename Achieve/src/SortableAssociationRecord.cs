using System;
using System.Data;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

/// <summary>
/// Association record that orders by start date and then end date, and clamps Assignment.
/// </summary>
public class SortableAssociationRecord : AssociationRecord, IComparable
{
	public SortableAssociationRecord(ProjectDataSet database) : base(database)
	{
	}


	public SortableAssociationRecord(SortableAssociationRecord record) : base(record)
	{
	}

	public SortableAssociationRecord(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
	}

	public SortableAssociationRecord(DataRow row) : base(row)
	{
	}



	/// <summary>
	/// This queries the events table, not the associations table. It is true when any event of type
	/// 0 exists for this resource and project.
	/// </summary>
	public static bool ExistsInDatabase(ProjectDataSet database, object resourceId, object projectId)
	{
		RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
		selectCriteria.AddFilter("EVENT_TYPE", RecordFilterOperator.Equal, 0);
		selectCriteria.AddFilter("RESOURCE_ID", RecordFilterOperator.Equal, resourceId);
		selectCriteria.AddFilter("PROJECT_ID", RecordFilterOperator.Equal, projectId);

		return database.ProjectWorkResources.SelectBase(selectCriteria).Count > 0;
	}


	/// <summary>
	/// Only the calendar date is compared, so times of day never affect the order. Records without
	/// dates are compared using whatever GetDateTimeValue returns for DBNull.
	/// </summary>
	public int CompareTo(object compareTo)
	{
		int sortResult;
		SortableAssociationRecord task = (SortableAssociationRecord) compareTo;
		sortResult = StartDate.Date.CompareTo(task.StartDate.Date);

		// Compare end dates if start dates match, for end date sorting order.
		if (sortResult == 0)
		{
			sortResult = EndDate.Date.CompareTo(task.EndDate.Date);
		}

		return sortResult;
	}


	/// <summary>
	/// Compares the passed date with the constrained period of this record.
	/// </summary>
	/// <returns>Returns 0 if the record is unconstrained or the date lies within the period, otherwise -1 or +1.</returns>
	public int CompareToPeriod(DateTime date1, bool unconstrainedResultIncludesDate1InBlock)
	{
		// An unconstrained record contains every date. The boolean flips which side is negative.
		// For example, with the flag true, a date before the start returns -1.
		if (Constrained)
		{
			if (date1.Date < StartDate.Date)
			{
				return unconstrainedResultIncludesDate1InBlock ? -1 : +1;
			}
			else if (date1.Date > EndDate.Date)
			{
				return unconstrainedResultIncludesDate1InBlock ? +1 : -1;
			}
			else
			{
				return 0;
			}
		}
		else
		{
			return 0;
		}
	}


	public override int Assignment
	{
		get
		{
			return base.Assignment;
		}
		// The stored value is clamped at -1, so -4 becomes -1 while 0 and above stay unchanged.
		set
		{
			// Negative numbers are acceptable (e.g. -1) but larger numbers like -4 are not to be accepted.
			base.Assignment = Math.Max(-1, value);
		}
	}


	[FieldNameAttribute("AssignmentText")]
	[Label("AssignmentText")]
	public virtual string AssignmentText
	{
		get
		{
			return TaskAssociation.AssignmentToText(Assignment);
		}
		set
		{
			Assignment = TaskAssociation.TextToAssignment(value);
		}
	}


	[Label("ResourceName")]
	public virtual string ResourceName
	{
		get
		{
			Guid resourceId = ResourceId;
			if (DataRecord.IsValidId(resourceId))
			{
				// Returns an empty string when the resource id is unset or the resource is not
				// found.
				Resource resource = Database.Resources.FindById(resourceId);
				if (resource != null)
					return resource.ResourceName;
			}

			return string.Empty;
		}
	}


	public class SortableAssociationRecordMarker : AssociationRecord.AssociationRecordMarker
	{
	}
#region custom
#endregion
}
