using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members, so every behavior comes from DreamRecordListBase.
/// </summary>
public class DreamRecordList : DreamRecordListBase
{
    public DreamRecordList(ProjectDataSet hm, RecordSelectCriteria rsc) : base(hm, rsc) { }
}
