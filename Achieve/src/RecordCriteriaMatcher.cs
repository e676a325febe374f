using System;
using System.Collections;
using Dalriza.Record;

/// <summary>
/// Evaluates a tree of filter rules: leaf filters and nested matchers combined by AND when matchAll
/// is true, otherwise by OR.
/// </summary>
public class RecordCriteriaMatcher
{
	#region Fields
	protected ArrayList filters;
	protected ArrayList childMatchers;
	protected bool matchAll = true;
	#endregion Fields
	#region Constructors
	/// <summary>
	/// Constructor that accepts the specified criteria.
	/// </summary>
	public RecordCriteriaMatcher(OutlineView view, RecordSelectCriteria criteria)
	{
		Initialize(view, criteria);
	}
	#endregion Constructors
	#region Public Methods
	/// <summary>
	/// Changes the rules this filter applies using the specified criteria.
	/// </summary>
	/// <returns>
	/// True when the rules were changed; otherwise false.
	/// </returns>
	public bool Update(OutlineView view, RecordSelectCriteria criteria)
	{
		if(!IsEquivalentTo(criteria))
		{
			// Cleared first because Initialize only assigns these lists when the criteria have
			// entries; stale rules would otherwise remain.
			filters = null;
			childMatchers = null;
			Initialize(view, criteria);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true if the specified node passes the criteria of this filter.
	/// </summary>
	public bool Matches(RecordNode node)
	{
		// A node without a record never matches, even when there are no rules.
		OutlineRecord record = node.Record;
		if(record == null)
		{
			return false;
		}
		if(filters != null)
		{
			foreach(FilterMatcher filter in filters)
			{
				if(filter.EvaluateRecord(record))
				{
					// OR mode: the first passing rule decides; AND mode: the first failing rule
					// decides.
					if(!matchAll) return true;
				}
				else
				{
					if(matchAll) return false;
				}
			}
		}
		if(childMatchers != null)
		{
			foreach(RecordCriteriaMatcher childMatcher in childMatchers)
			{
				if(childMatcher.Matches(node))
				{
					if(!matchAll) return true;
				}
				else
				{
					if(matchAll) return false;
				}
			}
		}
		// With no rules at all every record matches, in either mode.
		if(filters == null && childMatchers == null) return true;
		// Reaching here means no rule decided the result: in AND mode all passed, in OR mode none
		// passed.
		return matchAll;
	}
	#endregion Public Methods
	#region Protected Methods
	/// <summary>
	/// Sets up the rules for the filter.
	/// </summary>
	protected void Initialize(OutlineView view, RecordSelectCriteria criteria)
	{
		matchAll = criteria.AndMembers;
		// Without a filter expression both lists stay null, so Matches accepts every record.
		if(criteria.HasFilterExpression)
		{
			int filterCount = criteria.FilterCount;
			if(filterCount > 0)
			{
				filters = new ArrayList(filterCount);
				foreach(RecordSelectFilter filter in criteria.Filters)
				{
					OutlineColumn column = view.GetColumnByName(filter.Property);
					// Filters naming a column the view lacks are skipped, so filters.Count can be
					// lower than FilterCount and IsEquivalentTo then reports a change.
					if(column != null)
					{
						filters.Add(new FilterMatcher(column, filter));
					}
				}
			}

			{
				int criteriaCount = criteria.CriteriaCount;
				if(criteriaCount > 0)
				{
					this.childMatchers = new ArrayList(criteriaCount);
					foreach(RecordSelectCriteria childCriteria in criteria.Criteria)
					{
						this.childMatchers.Add(new RecordCriteriaMatcher(view, childCriteria));
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns true if the filter rules are the same as those of the specified criteria
	/// </summary>
	protected bool IsEquivalentTo(RecordSelectCriteria criteria)
	{
		if(matchAll != criteria.AndMembers) return false;

		int filterIndex, criteriaIndex;
		if(filters == null)
		{
			if(criteria.FilterCount != 0) return false;
		}
		else
		{
			if(filters.Count != criteria.FilterCount) return false;
			if(filters.Count > 0)
			{
				filterIndex = 0;
				foreach(FilterMatcher filter in filters)
				{
					// Filters are compared by position, so the same rules in another order count
					// as different.
					if(!(filter.IsSameFilter(criteria.GetFilter(filterIndex))))
					{
						return false;
					}
					filterIndex++;
				}
			}
		}
		if(childMatchers == null)
		{
			if(criteria.CriteriaCount != 0) return false;
		}
		else
		{
			if(this.childMatchers.Count != criteria.CriteriaCount) return false;
			if(this.childMatchers.Count > 0)
			{
				criteriaIndex = 0;
				foreach(RecordCriteriaMatcher childMatcher in childMatchers)
				{
					if(!(childMatcher.IsEquivalentTo(criteria.GetCriteria(criteriaIndex))))
					{
						return false;
					}
					criteriaIndex++;
				}
			}
		}
		return true;
	}
	#endregion Protected Methods
	#region Public Classes
	#region FilterMatcher
	public class FilterMatcher
	{
		#region Fields
		OutlineColumn column;
		RecordSelectFilter filter;
		#endregion Fields
		#region Constructors
		public FilterMatcher(OutlineColumn column, RecordSelectFilter filter)
		{
			this.column = column;
			// Holds a copy so later edits to the caller's filter do not change this rule or its
			// equivalence check.
			this.filter = filter.Clone();
		}
		#endregion Constructors
		#region Public Methods
		public bool EvaluateRecord(OutlineRecord record)
		{
			return filter.Evaluate(record.GetOutlineFieldValue(column));
		}
		/// <summary>
		/// Returns true if the filter rule represented by this class
		/// is the same as the specified filter.
		/// </summary>
		public bool IsSameFilter(RecordSelectFilter other)
		{
			// Value is compared with object.Equals, so boxed values of different types are
			// unequal.
			return other.Operator == filter.Operator && other.Property == filter.Property && object.Equals(other.Value, filter.Value);
		}
		#endregion Public Methods
	}
	#endregion FilterMatcher
	#endregion Public Classes
}
