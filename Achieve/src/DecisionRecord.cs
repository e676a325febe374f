using System;
using System.Data;

/// <summary>
/// A strategy of a project (a decision between alternatives) as the strategy table holds it.
/// </summary>
public class DecisionRecord : StrategyItem
{
	public DecisionRecord(ProjectDataSet database) : base(database)
	{
	}

	public DecisionRecord(DecisionRecord source) : base(source)
	{
	}

	public DecisionRecord(DataRowView view, DataViewRecordList list) : base(view, list)
	{
	}

	public DecisionRecord(DataRow row) : base(row)
	{
	}
}
