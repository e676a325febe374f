using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members, so every behavior comes from ProjectRecordList3.
/// </summary>
public class DreamRecordList : ProjectRecordList3
{
    public DreamRecordList(ProjectDataSet hm, RecordSelectCriteria rsc) : base(hm, rsc) { }
}
