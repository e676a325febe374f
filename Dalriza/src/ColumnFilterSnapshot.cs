using System;
using System.Collections;
using System.IO;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record.RecordGridFilters;

/// <summary>
/// Holds the settings of a grid column filter so that they can be saved and restored.
/// </summary>
public class ColumnFilterSnapshot
{
    #region Attributes

    private string columnKey;
    private RGFilterLogicalOperator logOperator;
    private ArrayList conditions = new ArrayList();

    #endregion

    #region Constructors
    protected ColumnFilterSnapshot()
    {
    }
    
    #endregion

    #region Public Methods

    /// <summary>
    /// Creates an intance of the class based on the data contained in the specified object.
    /// </summary>
    /// <param name="filter"></param>
    public ColumnFilterSnapshot(Infragistics.Win.UltraWinGrid.ColumnFilter filter)
    {
        // Only And and Or are mapped; any other operator leaves the default value.
        switch (filter.LogicalOperator)
        {
            case FilterLogicalOperator.And:
                this.logOperator = RGFilterLogicalOperator.And;
                break;
            case FilterLogicalOperator.Or:
                this.logOperator = RGFilterLogicalOperator.Or;
                break;
        }
        // The column key is stored so the filter can be matched to a column when restored.
        this.columnKey = filter.Column.Key;
        
        this.conditions.Clear();
        foreach(Infragistics.Win.UltraWinGrid.FilterCondition condition in filter.FilterConditions)
        {
            this.conditions.Add(new FilterConditionSnapshot(condition));
        }
    }
    /// <summary>
    /// Saves the details of this instance to the provided BinaryWriter.
    /// </summary>
    /// <param name="writer"></param>
    public void Write(BinaryWriter writer)
    {
        // Write the data to the stream...
        writer.Write((int)this.logOperator);
        writer.Write(this.columnKey);

        writer.Write(this.conditions.Count);
        foreach(FilterConditionSnapshot condition in conditions)
        {
            condition.Save(writer);
        }
    }

    /// <summary>
    /// Loads an instance of the class from the provided details.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    public static ColumnFilterSnapshot Read(BinaryReader reader, int version)
    {
        ColumnFilterSnapshot toRet = new ColumnFilterSnapshot();
        toRet.logOperator = (RGFilterLogicalOperator)reader.ReadInt32();
        toRet.columnKey = reader.ReadString();

        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            toRet.conditions.Add(FilterConditionSnapshot.Load(reader, version));
        }

        return toRet;
    }
    /// <summary>
    /// Updates the provided filter row with the details from this instance.
    /// </summary>
    /// <param name="rowToRestore"></param>
    public void ApplyTo(Infragistics.Win.UltraWinGrid.ColumnFilter rowToRestore)
    {
        switch (this.logOperator)
        {
            case RGFilterLogicalOperator.And:
                rowToRestore.LogicalOperator = FilterLogicalOperator.And;
                break;
            case RGFilterLogicalOperator.Or:
                rowToRestore.LogicalOperator = FilterLogicalOperator.Or;
                break;
        }

        // Cleared first so restoring does not add to any existing conditions.
        rowToRestore.FilterConditions.Clear();
        foreach(FilterConditionSnapshot condition in conditions)
        {
            if (condition.IsColumnPresent())
            {
                rowToRestore.FilterConditions.Add(condition.GetFilterCondition());
            }
        }
    }
    #endregion Public Methods
    
    #region Public Properties

    /// <summary>
    /// Gets the column key of the column that this filter relates to.
    /// </summary>
    public string GetKey()
    {
        return this.columnKey;
    }
    #endregion Public Properties
}
