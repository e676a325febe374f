using System.Data.SqlClient;

using Dalriza.Record;

using MetaObjectDomainKeys = Efx.DB.MetaStructure.Keys;




/// <summary>
/// Adds no members of its own, so all query behaviour comes from RecordQuery.
/// </summary>
public class RecordCollection10 : RecordQuery
{
	public RecordCollection10(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
	{
	}
}
