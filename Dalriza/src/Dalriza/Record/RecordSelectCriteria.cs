/*
 * Builds a tree of record filters and sorts and renders it as row filter and sort expression text,
 * or tests a single filter against one value in memory. RecordSelectCriteria holds filters, nested
 * criteria and sorts. GetFilterExpression walks the tree depth first, puts each member in
 * parentheses and joins siblings with that node's AND or OR. GetSortExpression lists a node's own
 * sorts before those of its nested criteria. RecordSelectFilter brackets the column name, writes
 * each literal according to its type, and its Evaluate follows the same operator rules for one
 * value.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Dalriza.Record
{
    /// <summary>
    /// RecordSelectCriteria holds the filters, nested criteria and sorts of a record
    /// select; it gives them as a DataView row filter and sort expression.
    /// </summary>
    [Serializable]
    public class RecordSelectCriteria
    {
        /// <summary>
        /// Used only to find and remove nested criteria, and may be null. Names compare with string
        /// ==, so a null name matches other unnamed criteria.
        /// </summary>
        private String mName;
        /// <summary>
        /// Defaults to true, so members are joined with AND unless a constructor or the setter says
        /// otherwise.
        /// </summary>
        private bool mAndMembers = true;
        private ArrayList mFilters = new ArrayList();
        private ArrayList mCriteria = new ArrayList();
        private ArrayList mSorts = new ArrayList();

        public RecordSelectCriteria()
        {
        }

        public RecordSelectCriteria(bool andMembers)
        {
            mAndMembers = andMembers;
        }

        public RecordSelectCriteria(String name, bool andMembers)
        {
            mName = name;
            mAndMembers = andMembers;
        }

        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// True when the members are joined with AND, false for OR.
        /// </summary>
        public bool AndMembers
        {
            get { return mAndMembers; }
            set { mAndMembers = value; }
        }

        /// <summary>
        /// Gives the live list, not a copy.
        /// </summary>
        public ICollection Filters
        {
            get { return mFilters; }
        }

        public ICollection Criteria
        {
            get { return mCriteria; }
        }

        public ICollection Sorts
        {
            get { return mSorts; }
        }

        public int FilterCount
        {
            get { return mFilters.Count; }
        }

        public int CriteriaCount
        {
            get { return mCriteria.Count; }
        }

        public int SortsCount
        {
            get { return mSorts.Count; }
        }

        public RecordSelectFilter GetFilter(int index)
        {
            // An index outside 0 to FilterCount - 1 throws ArgumentOutOfRangeException from the
            // ArrayList.
            return (RecordSelectFilter)mFilters[index];
        }

        public RecordSelectCriteria GetCriteria(int index)
        {
            return (RecordSelectCriteria)mCriteria[index];
        }

        public void AddFilter(RecordSelectFilter filter)
        {
            mFilters.Add(filter);
        }

        public void AddFilter(String property, RecordFilterOperator op, Object value)
        {
            mFilters.Add(new RecordSelectFilter(property, op, value));
        }

        /// <summary>
        /// A filter on a record id field; a null id selects the rows without one.
        /// </summary>
        public void AddRecordIdFilter(String property, RecordFilterOperator op, Object id)
        {
            // DBNull counts as null. NotEqual becomes IsNotNull and every other operator becomes
            // IsNull, so (ParentId, GreaterThan, null) renders as [ParentId] IS NULL.
            if (id == null || id is DBNull)
            {
                mFilters.Add(new RecordSelectFilter(property,
                    op == RecordFilterOperator.NotEqual ? RecordFilterOperator.IsNotNull : RecordFilterOperator.IsNull, null));
            }
            else
            {
                mFilters.Add(new RecordSelectFilter(property, op, id));
            }
        }

        /// <summary>
        /// Nested criteria are added only when given; a null criteria adds nothing.
        /// </summary>
        public void AddCriteria(RecordSelectCriteria criteria)
        {
            if (criteria != null)
            {
                mCriteria.Add(criteria);
            }
        }

        public void RemoveCriteria(String name)
        {
            // Walks backwards so RemoveAt never shifts an element that has not been visited yet.
            // Every nested criteria with that name is removed, not just the first.
            for (int i = mCriteria.Count - 1; i >= 0; i--)
            {
                if (((RecordSelectCriteria)mCriteria[i]).Name == name)
                {
                    mCriteria.RemoveAt(i);
                }
            }
        }

        public RecordSelectCriteria FindCriteria(String name)
        {
            // Returns the first match in insertion order and searches direct children only, not
            // deeper levels.
            foreach (RecordSelectCriteria criteria in mCriteria)
            {
                if (criteria.Name == name)
                {
                    return criteria;
                }
            }
            return null;
        }

        public void AddSort(RecordSelectSort sort)
        {
            mSorts.Add(sort);
        }

        public void AddSort(String property, bool ascending)
        {
            mSorts.Add(new RecordSelectSort(property, ascending));
        }

        public void RemoveSort(String property)
        {
            // Removes every sort on that property, walking backwards for the same reason as
            // RemoveCriteria.
            for (int i = mSorts.Count - 1; i >= 0; i--)
            {
                if (((RecordSelectSort)mSorts[i]).Property == property)
                {
                    mSorts.RemoveAt(i);
                }
            }
        }

        public void ClearAll()
        {
            mFilters.Clear();
            mCriteria.Clear();
            mSorts.Clear();
        }

        public bool HasFilterExpression
        {
            // Builds the whole expression just to test its length. It is true only when some
            // filter or nested criteria yields text, so nested criteria that are all empty count
            // as no filter.
            get { return GetFilterExpression().Length > 0; }
        }

        public bool HasSortExpression
        {
            get { return mSorts.Count > 0; }
        }

        /// <summary>
        /// Gives the filters and nested criteria as one row filter expression, joined with AND or
        /// OR; an empty string selects every row.
        /// </summary>
        public String GetFilterExpression()
        {
            StringBuilder sb = new StringBuilder();
            // Example: filters a and b with AndMembers false, plus a nested AND criteria holding c
            // and d, give (a) OR (b) OR ((c) AND (d)).
            String join = mAndMembers ? " AND " : " OR ";
            foreach (RecordSelectFilter filter in mFilters)
            {
                Append(sb, filter.GetExpression(), join);
            }
            foreach (RecordSelectCriteria criteria in mCriteria)
            {
                Append(sb, criteria.GetFilterExpression(), join);
            }
            return sb.ToString();
        }

        private static void Append(StringBuilder sb, String expression, String join)
        {
            // Empty pieces are dropped, so an empty nested criteria adds neither empty parentheses
            // nor a stray join word.
            if (expression.Length == 0)
            {
                return;
            }
            if (sb.Length > 0)
            {
                sb.Append(join);
            }
            // The parentheses keep a member's own AND/OR grouping intact when it is joined with
            // the other operator.
            sb.Append('(').Append(expression).Append(')');
        }

        /// <summary>
        /// Gives the sorts, own sorts first, then those of the nested criteria.
        /// </summary>
        public String GetSortExpression()
        {
            StringBuilder sb = new StringBuilder();
            foreach (RecordSelectSort sort in mSorts)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(sort.GetExpression());
            }
            foreach (RecordSelectCriteria criteria in mCriteria)
            {
                // Nested sorts come after this node's own sorts, so the node's own sorts take
                // priority in the ordering. AndMembers plays no part in sorting.
                String inner = criteria.GetSortExpression();
                if (inner.Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(inner);
                }
            }
            return sb.ToString();
        }

        public RecordSelectCriteria Clone()
        {
            RecordSelectCriteria copy = new RecordSelectCriteria(mName, mAndMembers);
            foreach (RecordSelectFilter filter in mFilters)
            {
                // The copy gets new lists, so adding to it or removing from it leaves the original
                // unchanged. Filter values are passed on by reference, not copied.
                copy.mFilters.Add(filter.Clone());
            }
            foreach (RecordSelectCriteria criteria in mCriteria)
            {
                copy.mCriteria.Add(criteria.Clone());
            }
            foreach (RecordSelectSort sort in mSorts)
            {
                copy.mSorts.Add(sort.Clone());
            }
            return copy;
        }
    }

    /// <summary>
    /// One condition of a RecordSelectCriteria: a property, an operator and a value.
    /// </summary>
    [Serializable]
    public class RecordSelectFilter
    {
        private String mProperty;
        private RecordFilterOperator mOperator;
        private Object mValue;

        public RecordSelectFilter(String property, RecordFilterOperator op, Object value)
        {
            mProperty = property;
            mOperator = op;
            mValue = value;
        }

        public String Property
        {
            get { return mProperty; }
        }

        public RecordFilterOperator Operator
        {
            get { return mOperator; }
        }

        public Object Value
        {
            get { return mValue; }
        }

        public bool IsSameFilter(RecordSelectFilter filter)
        {
            // Values compare with Object.Equals, so a boxed int 1 and a boxed long 1 make
            // different filters. Property names compare exactly, including case.
            return filter != null && filter.mProperty == mProperty && filter.mOperator == mOperator
                && Object.Equals(filter.mValue, mValue);
        }

        public RecordSelectFilter Clone()
        {
            return new RecordSelectFilter(mProperty, mOperator, mValue);
        }

        public String GetExpression()
        {
            // Brackets let property names hold spaces or operator characters. A closing bracket
            // inside is escaped with a backslash, so a]b becomes [a\]b].
            String column = "[" + mProperty.Replace("]", "\\]") + "]";
            switch (mOperator)
            {
                case RecordFilterOperator.IsNull:
                    return column + " IS NULL";
                case RecordFilterOperator.IsNotNull:
                    return column + " IS NOT NULL";
                case RecordFilterOperator.IsTrue:
                    return column + " = true";
                case RecordFilterOperator.IsFalse:
                    return column + " = false";
                case RecordFilterOperator.StartsWith:
                    // The trailing * makes a prefix match: the value ab gives [P] LIKE 'ab*'.
                    // Contains puts * on both sides.
                    return column + " LIKE '" + EscapeLike(Convert.ToString(mValue, CultureInfo.InvariantCulture)) + "*'";
                case RecordFilterOperator.Contains:
                    return column + " LIKE '*" + EscapeLike(Convert.ToString(mValue, CultureInfo.InvariantCulture)) + "*'";
                case RecordFilterOperator.ListHas:
                    {
                        StringBuilder sb = new StringBuilder();
                        // The value must be enumerable, or this cast and loop throw. A string
                        // value is enumerable too, so it becomes a list of its single characters.
                        foreach (Object item in (IEnumerable)mValue)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(", ");
                            }
                            sb.Append(Literal(item));
                        }
                        // An empty list can match no row, so the constant false replaces the IN
                        // clause.
                        return sb.Length == 0 ? "false" : column + " IN (" + sb + ")";
                    }
            }
            // A null or DBNull value becomes a null test. NotEqual gives IS NOT NULL, and every
            // other operator, GreaterThan included, gives IS NULL.
            if (mValue == null || mValue is DBNull)
            {
                return column + (mOperator == RecordFilterOperator.NotEqual ? " IS NOT NULL" : " IS NULL");
            }
            if (mOperator == RecordFilterOperator.Equal && Guid.Empty.Equals(mValue))
            {
                // An empty id (a top-level record's parent) is kept as a null column, which the
                // records' getters read back as Guid.Empty.
                return "(" + column + " IS NULL OR " + column + " = " + Literal(mValue) + ")";
            }
            // Example: (Age, GreaterThanOrEqual, 18) gives [Age] >= 18.
            return column + " " + OperatorText(mOperator) + " " + Literal(mValue);
        }

        /// <summary>
        /// Applies the filter to one value (the one a record shows under Property), as the filter
        /// expression does to a row: text matching ignores case.
        /// </summary>
        public bool Evaluate(Object value)
        {
            // DBNull counts as null, the same as in GetExpression.
            bool isNull = value == null || value is DBNull;
            switch (mOperator)
            {
                case RecordFilterOperator.IsNull:
                    return isNull;
                case RecordFilterOperator.IsNotNull:
                    return !isNull;
                case RecordFilterOperator.IsTrue:
                    // Only a real bool counts. The string true or the number 1 is neither IsTrue
                    // nor IsFalse here.
                    return value is bool && (bool)value;
                case RecordFilterOperator.IsFalse:
                    return value is bool && !(bool)value;
                case RecordFilterOperator.StartsWith:
                    return !isNull && Convert.ToString(value, CultureInfo.InvariantCulture).StartsWith(
                        Convert.ToString(mValue, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                case RecordFilterOperator.Contains:
                    return !isNull && Convert.ToString(value, CultureInfo.InvariantCulture).IndexOf(
                        Convert.ToString(mValue, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) >= 0;
                case RecordFilterOperator.ListHas:
                    // Membership uses Object.Equals, so a boxed int does not match a long item
                    // holding the same number.
                    foreach (Object item in (IEnumerable)mValue)
                    {
                        if (Object.Equals(item, value))
                        {
                            return true;
                        }
                    }
                    return false;
            }
            // When either side is null, only Equal and NotEqual can be true. Equal holds when both
            // are null, NotEqual when exactly one is, and the ordering operators return false.
            bool filterNull = mValue == null || mValue is DBNull;
            if (isNull || filterNull)
            {
                return mOperator == RecordFilterOperator.NotEqual ? isNull != filterNull
                    : mOperator == RecordFilterOperator.Equal && isNull == filterNull;
            }
            int result = CompareValues(value, mValue);
            switch (mOperator)
            {
                case RecordFilterOperator.NotEqual: return result != 0;
                case RecordFilterOperator.GreaterThan: return result > 0;
                case RecordFilterOperator.GreaterThanOrEqual: return result >= 0;
                case RecordFilterOperator.LessThan: return result < 0;
                case RecordFilterOperator.LessThanOrEqual: return result <= 0;
                default: return result == 0;
            }
        }

        private static int CompareValues(Object value, Object filterValue)
        {
            // When the types differ, the filter value is converted to the value's type: filter "5"
            // against int 12 becomes 5, so 12 compares greater. A FormatException or
            // InvalidCastException keeps the original filter value.
            if (value.GetType() != filterValue.GetType() && value is IConvertible && filterValue is IConvertible)
            {
                try
                {
                    filterValue = Convert.ChangeType(filterValue, value.GetType(), CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
            }
            if (value.GetType() == filterValue.GetType() && value is IComparable)
            {
                return ((IComparable)value).CompareTo(filterValue);
            }
            // The text fallback compares ordinally and ignores case, so "10" sorts before "9" once
            // the values could not be brought to the same type.
            return String.Compare(Convert.ToString(value, CultureInfo.InvariantCulture),
                Convert.ToString(filterValue, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        private static String OperatorText(RecordFilterOperator op)
        {
            switch (op)
            {
                case RecordFilterOperator.NotEqual: return "<>";
                case RecordFilterOperator.GreaterThan: return ">";
                case RecordFilterOperator.GreaterThanOrEqual: return ">=";
                case RecordFilterOperator.LessThan: return "<";
                case RecordFilterOperator.LessThanOrEqual: return "<=";
                default: return "=";
            }
        }

        private static String EscapeLike(String text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                // Wildcards and brackets are wrapped in brackets so LIKE reads them as plain
                // characters: 50% becomes 50[%]. Single quotes are doubled because the text sits
                // inside a quoted literal.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static String Literal(Object value)
        {
            // Strings and chars are quoted, with inner quotes doubled: O'Neil becomes 'O''Neil'.
            if (value is String || value is Char)
            {
                return "'" + value.ToString().Replace("'", "''") + "'";
            }
            if (value is Guid)
            {
                // A Guid is written as quoted text and converted back to a Guid inside the
                // expression.
                return "CONVERT('" + value + "', 'System.Guid')";
            }
            if (value is DateTime)
            {
                // Dates sit between # marks in a fixed month-first invariant format with
                // milliseconds, so the text does not depend on the current culture.
                return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture) + "#";
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is Enum)
            {
                // An enum is written as its underlying number, so a member with value 2 gives 2.
                return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            if (value is IFormattable)
            {
                // Other formattable values such as numbers use the invariant culture, so the
                // decimal separator is always a dot.
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            // Anything else falls back to ToString, quoted like a string.
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
    }

    /// <summary>
    /// The operators of a RecordSelectFilter; some stand under more than one name.
    /// </summary>
    public enum RecordFilterOperator
    {
        /// <summary>
        /// Alias names share one value, so EqualTo and Equals are the same as Equal, and every
        /// switch on the operator treats them as one case.
        /// </summary>
        Equal,
        EqualTo = Equal,
        EQUAL = Equal,
        Equals = Equal,
        NotEqual,
        NotEquals = NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        GreaterThanOrEquals = GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        LessThanOrEquals = LessThanOrEqual,
        StartsWith,
        Contains,
        IsNull,
        IsNotNull,
        IsTrue,
        IsFalse,
        ListHas,
    }

    /// <summary>
    /// How a searchable field is read: as one-line text, as multi-line (rich) text or as a date.
    /// The other names are the same kinds under the names their callers use.
    /// </summary>
    public enum SearchableFieldType
    {
        /// <summary>
        /// Only String, MultiLineString, Date and DateTime have values of their own, 0 to 3.
        /// DateTime stays distinct from Date, and every other name is an alias of one of these
        /// four.
        /// </summary>
        String,
        MultiLineString,
        Date,
        DateTime,
        Text = String,
        GeneralizedString = String,
        Plain = String,
        Default = String,
        TextFree = String,
        Single = String,
        StringField = String,
        Normal = String,
        RegularSearchable = String,
        ShortString = String,
        FromLeft = String,
        CaseSensitive = String,
        StringMatch = String,
        SearchFieldText = String,
        GeneralText = String,
        AlphaNumeric = String,
        General = String,
        DisplayName = String,
        Display = String,
        LargeString = MultiLineString,
        PlainWithFlow = MultiLineString,
        Temporal = Date,
        DateRange = Date,
        SearchFieldDate = Date,
    }
}
