/*
 * Describes one sort on a query: a property name plus a direction. It can compare two values in
 * that direction, with null or DBNull values first when ascending and last when descending, and it
 * can render itself as a "Property ASC" or "Property DESC" expression.
 */
using System;

namespace Dalriza.Record
{
    /// <summary>
    /// RecordSelectSort uses to specify
    /// a sort operation on a RecordSelect query.
    /// </summary>
    [Serializable]
    public class RecordSelectSort
    {
        private String mProperty;
        /// <summary>
        /// Ascending unless the two-argument constructor says otherwise.
        /// </summary>
        private bool mAscending = true;

        public RecordSelectSort(String property, bool ascending)
        {
            mProperty = property;
            mAscending = ascending;
        }

        public RecordSelectSort(String property)
        {
            mProperty = property;
        }

        public int Compare(Object x, Object y)
        {
            // Two nulls (null or DBNull) are equal; one null sorts before a non-null when
            // ascending and after it when descending.
            if (x is System.DBNull || x == null)
            {
                if (y is System.DBNull || y == null)
                    return 0;
                else if (!mAscending)
                    return 1;
                else
                    return -1;
            }
            else if (y is System.DBNull || y == null)
            {
                if (!mAscending)
                    return -1;
                else
                    return 1;
            }

            IComparable xc = x as IComparable;
            IComparable yc = y as IComparable;

            // Descending reverses the order by calling CompareTo on y with x; when the needed
            // value is not IComparable the pair counts as equal.
            if (xc != null && mAscending)
                return xc.CompareTo(y);
            else if (yc != null && !mAscending)
                return yc.CompareTo(x);
            else
                // should not happen
                return 0;
        }

        public virtual RecordSelectSort Clone()
        {
            RecordSelectSort copy = new
                RecordSelectSort(mProperty, mAscending);

            return copy;
        }

        /// <summary>
        /// For property "Name" descending this returns "Name DESC"; the name is used as stored.
        /// </summary>
        public virtual String GetExpression()
        {
            return mProperty + (mAscending ? " ASC" : " DESC");
        }

        public String Property
        {
            get { return mProperty; }
            set { mProperty = value; }
        }

        public bool Ascending
        {
            get { return mAscending; }
            set { mAscending = value; }
        }
    }
}
