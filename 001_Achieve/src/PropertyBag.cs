using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members, so every behavior comes from ProjectRecordList3.
/// </summary>
public class PropertyBag : ProjectRecordList3
{
    public PropertyBag(ProjectDataSet hm, RecordSelectCriteria rsc) : base(hm, rsc) { }
}
