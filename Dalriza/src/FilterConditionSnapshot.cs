using System;
using System.Globalization;
using System.IO;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// Holds one condition of a grid column filter (its operator, compare value and the key of its
/// column) so that ColumnFilterSnapshot can save and restore it. Values of the simple types keep
/// their type through Save and Load; any other value is kept as its text.
/// </summary>
public class FilterConditionSnapshot
{
    private string columnKey;
    private FilterComparisionOperator comparisionOperator;
    private object compareValue;

    protected FilterConditionSnapshot()
    {
    }

    public FilterConditionSnapshot(FilterCondition condition)
    {
        if (condition.Column != null)
        {
            this.columnKey = condition.Column.Key;
        }
        this.comparisionOperator = condition.ComparisionOperator;
        this.compareValue = condition.CompareValue;
    }

    /// <summary>
    /// Whether the condition was taken from a column; only such conditions are put back.
    /// </summary>
    public bool IsColumnPresent()
    {
        return this.columnKey != null;
    }

    public FilterCondition GetFilterCondition()
    {
        return new FilterCondition(this.comparisionOperator, this.compareValue);
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write(this.columnKey != null);
        if (this.columnKey != null)
        {
            writer.Write(this.columnKey);
        }
        writer.Write((int)this.comparisionOperator);

        TypeCode typeCode = Convert.GetTypeCode(this.compareValue);
        if (typeCode == TypeCode.Object)
        {
            typeCode = TypeCode.String;
        }
        writer.Write((int)typeCode);
        if (typeCode == TypeCode.DateTime)
        {
            writer.Write(((DateTime)this.compareValue).ToBinary());
        }
        else if (typeCode != TypeCode.Empty && typeCode != TypeCode.DBNull)
        {
            writer.Write(Convert.ToString(this.compareValue, CultureInfo.InvariantCulture));
        }
    }

    public static FilterConditionSnapshot Load(BinaryReader reader, int version)
    {
        FilterConditionSnapshot toRet = new FilterConditionSnapshot();
        if (reader.ReadBoolean())
        {
            toRet.columnKey = reader.ReadString();
        }
        toRet.comparisionOperator = (FilterComparisionOperator)reader.ReadInt32();

        TypeCode typeCode = (TypeCode)reader.ReadInt32();
        if (typeCode == TypeCode.DateTime)
        {
            toRet.compareValue = DateTime.FromBinary(reader.ReadInt64());
        }
        else if (typeCode == TypeCode.DBNull)
        {
            toRet.compareValue = DBNull.Value;
        }
        else if (typeCode != TypeCode.Empty)
        {
            toRet.compareValue = Convert.ChangeType(reader.ReadString(), typeCode, CultureInfo.InvariantCulture);
        }
        return toRet;
    }
}
