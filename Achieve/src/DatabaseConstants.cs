/// <summary>
/// Names of the columns and data set properties that calendar and resource pool records
/// look up by name.
/// </summary>
public sealed class DatabaseConstants
{
	public const string CALENDAR_ID_FIELD = "CalendarId";
	public const string BASE_CALENDAR_ID_FIELD = "BaseCalendarId";
	public const string POOL_ID_FIELD = "PoolId";
	public const string RESOURCE_ID_FIELD = "ResourceId";

	/// <summary>
	/// The data set's extended property that holds its ProjectDataSet.
	/// </summary>
	public const string DATABASE_FIELD = "Database";

	private DatabaseConstants()
	{
	}
}
