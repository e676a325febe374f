/*
 * Subclasses AppointmentCollection without adding any state or behaviour of its own.
 */
using System.Data.SqlClient;

using Dalriza;


public class PropertyResolver : AppointmentCollection
{
	/// <summary>
	/// Passes both arguments unchanged to the base constructor.
	/// </summary>
	public PropertyResolver(ProjectDataSet databaseInformation, Dalriza.Record.RecordSelectCriteria criteria)
		: base(databaseInformation, criteria)
	{
	}
}
