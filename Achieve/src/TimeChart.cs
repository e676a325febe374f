using System.Data;

/// <summary>
/// This class represents the TimeChart data item.
/// </summary>
public partial class TimeChart : TimeChartRecord
{
	#region Constructors
	/// <summary>
	/// Constructs a record with empty values.
	/// </summary>
	public TimeChart(ProjectDataSet database) : base(database)
	{
		// Defaults are applied after the base constructor has set a valid id.
		InitializeDefaults();
	}
	
	/// <summary>
	/// Constructs a copy of the given time chart.
	/// </summary>
	public TimeChart(TimeChart copyFrom) : base(copyFrom)
	{
		// Defaults run after the copy, so any value they set replaces the value copied from the
		// source.
		InitializeDefaults();
	}
	
	/// <summary>
	/// Create the TimeChart given a database table row.
	/// </summary>
	public TimeChart(System.Data.DataRowView row, DataViewRecordList dbCommand)
		: base(row, dbCommand)
	{
		InitializeDefaults();
	}
	
	/// <summary>
	/// Create the TimeChart given a data row.
	/// </summary>
	public TimeChart(System.Data.DataRow row) : base(row)
	{
	}
	#endregion

	/// <summary>
	/// Hook for the default values of a new or copied time chart (none are set unless a part of
	/// this class implements it).
	/// </summary>
	partial void InitializeDefaults();
	
	/// <summary>
	/// Extension type of the time chart.
	/// </summary>
	public class TimeChartExtension : TimeChartRecord.TimeChartRecordHelper
	{
		/// <summary>
		/// Constructs the extension.
		/// </summary>
		public TimeChartExtension()
		{
		}
	}
}
