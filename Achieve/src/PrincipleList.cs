/// <summary>
/// Adds no members of its own; record listing comes entirely from PrincipleListBase.
/// </summary>
public class PrincipleList : PrincipleListBase {
	public PrincipleList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria) {
	}
}
