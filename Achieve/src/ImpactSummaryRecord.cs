using System;
using System.Data;


#region ImpactSummaryRecord class definition

/// <summary>
/// Impact object definition with summary text
/// </summary>
public class ImpactSummaryRecord : ImpactRecord
{
	#region ImpactSummaryRecord class initialization

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="database">Database the record belongs to</param>
	public ImpactSummaryRecord(ProjectDataSet database) : base(database)
	{
		Initialize();
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="copyMe">Item record being copied from</param>
	public ImpactSummaryRecord(ImpactSummaryRecord copyMe) : base(copyMe)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="rv">Row from a particular table in the database</param>
	/// <param name="cList">List object that this record belongs to</param>
	public ImpactSummaryRecord(DataRowView rv, DataViewRecordList cList) : base(rv, cList)
	{
		Initialize();
	}

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="record">Data row from table</param>
	public ImpactSummaryRecord(DataRow record) : base(record)
	{
	}

	/// <summary>
	/// Called by every constructor except the DataRow one, which skips it.
	/// </summary>
	private void Initialize()
	{
	}
	#endregion

    /// <summary>
    /// Formats the impact fields into one line of text, with AppInfo.GetListSeparator() passed between
    /// consecutive values, eleven arguments in all in a fixed order; adding or reordering fields
    /// requires matching changes to the decoded format string.
    /// </summary>
    public string BuildSummaryText()
    {
        return (String.Format(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒣᓤᒙᓦᓤᒚᓦᒲᓖᓙᓊᓌᓝᒣᒉᓤᒛᓦᓤᒜᓦᒿᓊᓕᓞᓎᒣᒉᓤᒝᓦᓤᒞᓦᒹᓘᓜᓒᓝᓒᓟᓎᒣᒉᓤᒟᓦᓤᒠᓦᒻᓎᓊᓜᓘᓗᒣᒉᓤᒡᓦᓤᒢᓦᒶᓒᓝᓒᓐᓊᓝᓒᓘᓗᒣᓤᒚᒙᓦ"),
            (ResultArea != null ? ResultArea.Name : String.Empty), AppInfo.GetListSeparator(), Impact, AppInfo.GetListSeparator(), Value, AppInfo.GetListSeparator(), Positive, AppInfo.GetListSeparator(), Reason, AppInfo.GetListSeparator(), Mitigation));
    }

	/// <summary>
	/// Empty nested type deriving from ImpactRecord.ImpactRecordMarker; it adds no members.
	/// </summary>
	public class DefaultImpactSummaryView : ImpactRecord.ImpactRecordMarker
	{
		public DefaultImpactSummaryView()
		{
		}
	}
}
#endregion
