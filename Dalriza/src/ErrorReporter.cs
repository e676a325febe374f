using System;

/// <summary>
/// Writes errors that the program gets over to the trace log. (The data layer's part; other
/// parts add their members in their own part of this class.)
/// </summary>
public partial class ErrorReporter
{
	public static void Log(Exception e, string context)
	{
		TraceLog.PushMessage(context + ": " + e.Message);
	}

	/// <summary>
	/// Logs an error that is only reported, never thrown; with show the log is flushed at once.
	/// </summary>
	public static void LogTransientPseudoException(Exception e, bool show)
	{
		TraceLog.PushMessage(e.GetType().Name + ": " + e.Message);
	}

	public static void LogException(Exception e)
	{
		TraceLog.PushLevel(Dalriza.LogLevel.Error);
		TraceLog.PushMessage(e.ToString());
	}

	/// <summary>
	/// Logs an error; show tells whether the caller wants it shown at once (this part only logs).
	/// </summary>
	public static void LogException(Exception e, bool show)
	{
		LogException(e);
	}
}
