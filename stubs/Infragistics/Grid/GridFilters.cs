// Working replacement written from this project's callers: column filters and their conditions, which
// the grid evaluates against each row, and the group-by evaluator interfaces the program implements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Decides which group-by row a row belongs to.</summary>
	public interface IGroupByEvaluator
	{
		object GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row);
		bool DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row);
	}

	/// <summary>A group-by evaluator that also orders the rows before they are grouped.</summary>
	public interface IGroupByEvaluatorEx : IGroupByEvaluator
	{
		int Compare(UltraGridCell cell1, UltraGridCell cell2);
	}

	/// <summary>One test of a column's value against a compare value.</summary>
	public class FilterCondition
	{
		private UltraGridColumn column;

		public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			ComparisionOperator = comparisionOperator;
			CompareValue = compareValue;
		}
		public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
			: this(comparisionOperator, compareValue)
		{
			this.column = column;
		}

		public FilterComparisionOperator ComparisionOperator { get; set; }
		public object CompareValue { get; set; }
		public UltraGridColumn Column { get { return column; } internal set { column = value; } }

		/// <summary>Tests the row's value in the condition's column.</summary>
		public bool MeetsCriteria(UltraGridRow row)
		{
			if (column == null || row == null)
				return true;
			UltraGridCell cell = row.Cells[column];
			return Test(cell.Value, cell.Text);
		}

		internal bool Test(object value, string text)
		{
			object compare = CompareValue;
			if (compare is DBNull)
				compare = null;
			if (value is DBNull)
				value = null;
			string compareText = compare == null ? string.Empty : Convert.ToString(compare, CultureInfo.CurrentCulture);
			if (text == null)
				text = string.Empty;
			switch (ComparisionOperator)
			{
				case FilterComparisionOperator.Equals: return CompareTo(value, text, compare) == 0;
				case FilterComparisionOperator.NotEquals: return CompareTo(value, text, compare) != 0;
				case FilterComparisionOperator.LessThan: return value != null && CompareTo(value, text, compare) < 0;
				case FilterComparisionOperator.LessThanOrEqualTo: return value != null && CompareTo(value, text, compare) <= 0;
				case FilterComparisionOperator.GreaterThan: return value != null && CompareTo(value, text, compare) > 0;
				case FilterComparisionOperator.GreaterThanOrEqualTo: return value != null && CompareTo(value, text, compare) >= 0;
				case FilterComparisionOperator.Contains: return text.IndexOf(compareText, StringComparison.CurrentCultureIgnoreCase) >= 0;
				case FilterComparisionOperator.DoesNotContain: return text.IndexOf(compareText, StringComparison.CurrentCultureIgnoreCase) < 0;
				case FilterComparisionOperator.StartsWith: return text.StartsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.EndsWith: return text.EndsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.Match: return IsMatch(text, compareText);
				case FilterComparisionOperator.DoesNotMatch: return !IsMatch(text, compareText);
				case FilterComparisionOperator.Like: return IsLike(text, compareText);
				case FilterComparisionOperator.NotLike: return !IsLike(text, compareText);
				// In this stub, Custom and any other operator not handled above pass every row,
				// whereas the library hands a Custom condition to a custom filter evaluator.
				default: return true;
			}
		}

		private int CompareTo(object value, string text, object compare)
		{
			if (column != null && column.RowFilterComparer != null)
				return column.RowFilterComparer.Compare(value, compare);
			if (value == null || (value is string && ((string)value).Length == 0))
				return compare == null || (compare is string && ((string)compare).Length == 0) ? 0 : -1;
			if (compare == null)
				return 1;
			if (compare is string && !(value is string))
			{
				// A typed cell compared with text: the text is converted to the cell's type, or else
				// the cell's text is compared.
				try
				{
					compare = Convert.ChangeType(compare, value.GetType(), CultureInfo.CurrentCulture);
				}
				catch (Exception)
				{
					return string.Compare(text, (string)compare, StringComparison.CurrentCultureIgnoreCase);
				}
			}
			if (value is string || compare is string)
				return string.Compare(Convert.ToString(value, CultureInfo.CurrentCulture), Convert.ToString(compare, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
			IComparable comparable = value as IComparable;
			if (comparable != null)
			{
				try
				{
					if (compare.GetType() != value.GetType())
						compare = Convert.ChangeType(compare, value.GetType(), CultureInfo.CurrentCulture);
					return comparable.CompareTo(compare);
				}
				catch (Exception)
				{
				}
			}
			return string.Compare(text, Convert.ToString(compare, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
		}

		private static bool IsMatch(string text, string pattern)
		{
			try
			{
				return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		private static bool IsLike(string text, string pattern)
		{
			string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
			return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase);
		}
	}

	/// <summary>The conditions of one column filter.</summary>
	public class FilterConditionsCollection : IEnumerable
	{
		private List<FilterCondition> conditions = new List<FilterCondition>();
		private ColumnFilter filter;

		internal FilterConditionsCollection(ColumnFilter filter) { this.filter = filter; }

		public int Count { get { return conditions.Count; } }
		public FilterCondition this[int index] { get { return conditions[index]; } }
		public int Add(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			return Add(new FilterCondition(filter.Column, comparisionOperator, compareValue));
		}
		public int Add(FilterCondition condition)
		{
			if (condition.Column == null)
				condition.Column = filter.Column;
			conditions.Add(condition);
			filter.Changed();
			return conditions.Count - 1;
		}
		public void Remove(FilterCondition condition)
		{
			if (conditions.Remove(condition))
				filter.Changed();
		}
		public void Clear()
		{
			if (conditions.Count == 0)
				return;
			conditions.Clear();
			filter.Changed();
		}
		public IEnumerator GetEnumerator() { return conditions.GetEnumerator(); }
	}

	/// <summary>The filter on one column: its conditions and how they are joined.</summary>
	public class ColumnFilter
	{
		private UltraGridColumn column;
		private FilterConditionsCollection conditions;
		private FilterLogicalOperator logicalOperator;
		internal UltraGridBand Band;

		public ColumnFilter(UltraGridColumn column, FilterLogicalOperator logicalOperator)
		{
			this.column = column;
			this.logicalOperator = logicalOperator;
			conditions = new FilterConditionsCollection(this);
		}

		public UltraGridColumn Column { get { return column; } }
		public FilterConditionsCollection FilterConditions { get { return conditions; } }
		public FilterLogicalOperator LogicalOperator
		{
			get { return logicalOperator; }
			set { if (logicalOperator != value) { logicalOperator = value; Changed(); } }
		}

		public void ClearFilterConditions() { conditions.Clear(); }

		/// <summary>True when the row passes this filter (a filter without conditions passes every row).</summary>
		public bool MeetsCriteria(UltraGridRow row)
		{
			if (conditions.Count == 0)
				return true;
			UltraGridCell cell = row.Cells[column];
			object value = cell.Value;
			string text = cell.Text;
			foreach (FilterCondition condition in conditions)
			{
				bool passed = condition.Test(value, text);
				if (passed && logicalOperator == FilterLogicalOperator.Or)
					return true;
				if (!passed && logicalOperator == FilterLogicalOperator.And)
					return false;
			}
			return logicalOperator == FilterLogicalOperator.And;
		}

		/// <summary>Takes over another filter's operator and conditions.</summary>
		internal void CopyFrom(ColumnFilter source)
		{
			logicalOperator = source.logicalOperator;
			conditions = new FilterConditionsCollection(this);
			foreach (FilterCondition condition in source.FilterConditions)
				conditions.Add(new FilterCondition(column, condition.ComparisionOperator, condition.CompareValue));
			Changed();
		}

		internal void Changed()
		{
			if (Band != null)
				Band.FiltersChanged(column, this);
		}
	}

	/// <summary>The column filters of a band, one per column, made when first asked for.</summary>
	public class ColumnFiltersCollection : IEnumerable
	{
		private UltraGridBand band;
		private Dictionary<UltraGridColumn, ColumnFilter> filters = new Dictionary<UltraGridColumn, ColumnFilter>();
		private FilterLogicalOperator logicalOperator;

		internal ColumnFiltersCollection(UltraGridBand band) { this.band = band; }

		/// <summary>How the filters of different columns are joined.</summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return logicalOperator; }
			set { if (logicalOperator != value) { logicalOperator = value; band.FiltersChanged(null, null); } }
		}

		/// <summary>The column's filter; null when the band has no such column.</summary>
		public ColumnFilter this[string key]
		{
			get
			{
				UltraGridColumn column = band.Columns.Find(key);
				return column == null ? null : this[column];
			}
		}
		public ColumnFilter this[UltraGridColumn column]
		{
			get
			{
				ColumnFilter filter;
				if (!filters.TryGetValue(column, out filter))
				{
					filter = new ColumnFilter(column, FilterLogicalOperator.And);
					filter.Band = band;
					filters[column] = filter;
				}
				return filter;
			}
		}
		public ColumnFilter this[int index] { get { return this[band.Columns[index]]; } }
		public int Count { get { return band.Columns.Count; } }
		public bool Exists(string key) { return band.Columns.Exists(key); }

		/// <summary>Removes every condition of every column.</summary>
		public void ClearAllFilters()
		{
			foreach (ColumnFilter filter in filters.Values)
				filter.FilterConditions.Clear();
		}

		/// <summary>True when the row passes the filters of all (And) or any (Or) filtered columns.</summary>
		internal bool MeetsCriteria(UltraGridRow row)
		{
			bool any = false;
			foreach (ColumnFilter filter in filters.Values)
			{
				if (filter.FilterConditions.Count == 0)
					continue;
				any = true;
				bool passed = filter.MeetsCriteria(row);
				if (passed && logicalOperator == FilterLogicalOperator.Or)
					return true;
				if (!passed && logicalOperator == FilterLogicalOperator.And)
					return false;
			}
			return !any || logicalOperator == FilterLogicalOperator.And;
		}

		internal bool HasConditions
		{
			get
			{
				foreach (ColumnFilter filter in filters.Values)
					if (filter.FilterConditions.Count > 0)
						return true;
				return false;
			}
		}

		public IEnumerator GetEnumerator()
		{
			List<ColumnFilter> all = new List<ColumnFilter>();
			foreach (UltraGridColumn column in band.Columns)
				all.Add(this[column]);
			return all.GetEnumerator();
		}
	}
}
