using System;
using System.Collections;

public partial class AssignmentLookup
{
	#region Fields
	object ownerValue;
	object contextValue;
	ArrayList assignments = new ArrayList();
	Hashtable assignmentCache = new Hashtable();
	DateTime lastDate = DateTime.MinValue;
	DateTime firstDate = DateTime.MaxValue;
	DateTime lastLookupDate = DateTime.MinValue;
	// The open-ended assignment that applies past the last dated one, and the last lookup's result.
	SortableAssociationRecord fallbackAssignment;
	SortableAssociationRecord lastLookupAssignment;
	#endregion Fields
	#region Constructors
	/// <summary>
	/// Creates the lookup and loads the assignments from the specified data set.
	/// </summary>
	public AssignmentLookup(ProjectDataSet dataSet, object ownerValue, object contextValue)
	{
		this.ownerValue = ownerValue;
		this.contextValue = contextValue;
		LoadData(dataSet);
	}
	#endregion Constructors
	#region Protected Methods
	/// <summary>
	/// Loads the project's assignments of the resource: the dated ones sorted by period, the
	/// first undated one as the fallback for the dates outside them.
	/// </summary>
	protected virtual void LoadData(ProjectDataSet dataSet)
	{
		assignments.Clear();
		assignmentCache.Clear();
		fallbackAssignment = null;
		lastLookupAssignment = null;
		lastLookupDate = DateTime.MinValue;
		firstDate = DateTime.MaxValue;
		lastDate = DateTime.MinValue;
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter("ProjectId", Dalriza.Record.RecordFilterOperator.Equal, ownerValue);
		criteria.AddFilter("ResourceId", Dalriza.Record.RecordFilterOperator.Equal, contextValue);
		foreach(SortableAssociationRecord assignment in dataSet.ProjectWorkResources.SelectBase(criteria))
		{
			if(!assignment.Constrained)
			{
				if(fallbackAssignment == null) fallbackAssignment = assignment;
				continue;
			}
			assignments.Add(assignment);
			if(assignment.StartDate.Date < firstDate) firstDate = assignment.StartDate.Date;
			if(assignment.EndDate.Date > lastDate) lastDate = assignment.EndDate.Date;
		}
		assignments.Sort();
		// Without dated assignments the fallback applies to every date.
		if(assignments.Count == 0) lastDate = DateTime.MaxValue;
	}
	#endregion Protected Methods
	#region Public Methods
	/// <summary>
	/// Gets the assignment corresponding to the specified date.
	/// </summary>
	public virtual SortableAssociationRecord GetAssignment(DateTime date)
	{
		// With no assignments and no fallback record there is nothing to return for any date.
		if(assignments.Count == 0 && fallbackAssignment == null) return null;
		// Only the day matters; dropping the time makes the cache and the last-lookup check hit
		// for any time on the same day.
		date = date.Date;
		// Dates after the last loaded date resolve to the fallback record fallbackAssignment rather than a
		// search.
		if(date > lastDate) return fallbackAssignment;
		if(date < firstDate)
		{
			// Before the first loaded date there is no assignment when assignments exist; with
			// none, fallbackAssignment applies to every date.
			if(assignments.Count > 0) return null;
			return fallbackAssignment;
		}
		// Repeated lookups for the same day return the previous result without touching the cache.
		if(date == lastLookupDate) return lastLookupAssignment;
		lastLookupDate = date;
		SortableAssociationRecord assignment = (SortableAssociationRecord)assignmentCache[date];
		if(assignment != null)
		{
			lastLookupAssignment = assignment;
			return assignment;
		}
		if(assignments.Count > 0)
		{
			// The list must be sorted by period for the binary search; DateComparer lets a bare
			// date be compared with a record.
			int index = assignments.BinarySearch(date, SearchComparer);
			if(index >= 0)
			{
				assignment = (SortableAssociationRecord)assignments[index];
			}
		}
		else
		{
			assignment = fallbackAssignment;
		}
		// A miss is cached as null too, but a null cache entry reads as a miss, so that date is
		// searched again.
		assignmentCache[date] = assignment;
		lastLookupAssignment = assignment;
		return assignment;
	}
	#endregion Public Methods
	#region System.Collections.IComparer
	protected static readonly DateComparer SearchComparer = new DateComparer();
	public class DateComparer : IComparer
	{
		#region IComparer Members
		/// <summary>
		/// ArrayList.BinarySearch may pass the searched date as either argument, so the sign of the
		/// comparison depends on which side the record is on.
		/// </summary>
		public int Compare(object x, object y)
		{
			SortableAssociationRecord assignment = y as SortableAssociationRecord;
			if(assignment != null)
			{
				return assignment.CompareToPeriod((DateTime)x, true);
			}
			assignment = (SortableAssociationRecord)x;
			return assignment.CompareToPeriod((DateTime)y, false);
		}
		#endregion IComparer Members
	}
	#endregion System.Collections.IComparer
}
