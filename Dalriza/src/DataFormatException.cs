using System;

/// <summary>
/// Stored data that cannot be read: a bad value or a row that does not fit its table.
/// </summary>
public class DataFormatException : PersistenceException
{
	private string details;

	public DataFormatException(string message) : base(message)
	{
	}

	public DataFormatException(string message, string details) : base(message)
	{
		this.details = details;
	}

	public DataFormatException(string message, string details, Exception inner) : base(message, inner)
	{
		this.details = details;
	}

	public string Details
	{
		get { return details; }
	}
}
