namespace Dalriza
{
	/// <summary>
	/// Logging Levels
	/// FATAL The app is going to crash.
	/// ERROR There was an error, but it was probably recoverable, and the app will continue to run.
	/// HIGH A nontrivial user action has occurred, and/or a user action may result in an exception occurring.
	/// MED A generic user action has occurred, but this will be used more sparingly.
	/// LOW Only actual app run/close, login, config changes are logged, and possibly/maybe significant exception occurrences are fine.
	/// </summary>
	public enum LogLevel
	{
		/// <summary>
		/// Lower values mean higher severity, running from Fatal at 0 to Low at 4.
		/// </summary>
		Fatal = 0,	//The app is going to crash.
		Error = 1, //There was an error, but it was probably recoverable, and the app will continue to run.
		/// <summary>
		/// The comment on High differs from the summary above it.
		/// </summary>
		High = 2,  //A nontrivial or trivial user action has taken place.
		Med = 3,	//A generic user action has occurred, but this will be used more sparingly.
		Low = 4,	//Only actual app run/close, login, config changes are logged, and possibly/maybe significant exception occurrences are fine.  (Generic debugging, too).
	}
}
