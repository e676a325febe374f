using System.Data.SqlClient;

using Dalriza.Attributes;
using Dalriza.Code;
using Dalriza.Interfaces;
using Dalriza.Record;
using Dalriza.Displays;
using Dalriza.Security;
using Dalriza.Functions;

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
