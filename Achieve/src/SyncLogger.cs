using System;
using System.IO;

/// <summary>
/// Writes the log of an Outlook or Google Calendar synchronisation: one dated line per message,
/// appended to a text file beside the document (or in the temporary folder while the document has
/// no file). A failure to write is ignored, so logging never stops a sync.
/// </summary>
[Serializable]
public class SyncLogger
{
	private string logFilePath;
	private bool enabled = true;

	public SyncLogger()
	{
		logFilePath = Path.Combine(Path.GetTempPath(), "Sync.log");
	}

	/// <summary>
	/// Puts the log beside the document's file, named after it.
	/// </summary>
	public void SetDocument(DocumentModel document)
	{
		if (document != null && !string.IsNullOrEmpty(document.FileName))
		{
			logFilePath = Path.ChangeExtension(document.FileName, ".sync.log");
		}
	}

	public string LogFilePath
	{
		get { return logFilePath; }
		set { logFilePath = value; }
	}

	public bool Enabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	public void Log(string message)
	{
		Write(message);
	}

	public void Log(Exception exception)
	{
		Write(exception.ToString());
	}

	public void Log(string message, Exception exception)
	{
		Write(message + Environment.NewLine + exception);
	}

	public void LogMessage(string message)
	{
		Write(message);
	}

	public void LogException(Exception exception)
	{
		Log(exception);
	}

	public void LogException(string message, Exception exception)
	{
		Log(message, exception);
	}

	public void Info(string message)
	{
		Write(message);
	}

	public void Error(string message, Exception exception)
	{
		Log(message, exception);
	}

	protected void Write(string text)
	{
		if (!enabled || logFilePath == null)
		{
			return;
		}
		try
		{
			File.AppendAllText(logFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
		}
		catch (Exception)
		{
		}
	}
}
