// Plain stand-in: the report server the program sends its reports to can't be had, so the
// service has no address and Submit refuses every call.
using System;
using System.Web.Services.Protocols;

public partial class AppInfo
{
	private static SoapHttpClientProtocol service;
	private static long sessionId;

	/// <summary>
	/// The web service client of the report server.
	/// </summary>
	public static object Service
	{
		get
		{
			if (service == null)
			{
				service = new SoapHttpClientProtocol();
			}
			return service;
		}
	}

	/// <summary>
	/// A number that tells this run of the program from others, chosen at the first call.
	/// </summary>
	public static long GetSessionId()
	{
		if (sessionId == 0)
		{
			sessionId = new Random().Next(1, int.MaxValue);
		}
		return sessionId;
	}

	/// <summary>
	/// The key that goes with a call: the checksum of its id and token.
	/// </summary>
	public static long ComputeKey(int id, long token)
	{
		return ServiceCall.ComputeChecksum(id, token.ToString());
	}

	public static string Submit(int id, string source, string context, string message, long value, long token, long key)
	{
		throw new NotSupportedException("No report server is available.");
	}
}
