using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;


	/// <summary>
	/// Describes a class that can be used for error logging. 
	/// </summary>
	public partial class Logger
	{
		private string _logFilePath;
		private bool _enabled;
		private TextWriter _textWriter;
		private int _entryCount;
		private bool _alertOnFirstError = true;
		private bool _alertOnFirstErrorOfType = true;
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Logger class.
		/// </summary>
		public Logger()
		{
		}

		#endregion Constructor
		#region Public Methods
	
		/// <summary>
		/// Adds the specified textual information to the log.
		/// </summary>
		/// <param name="message">The message to add to the log.</param>
		public void LogMessage(string message)
		{
			// Nothing is written or created while disabled; the message is dropped, and the entry
			// count is not touched here.
			if (this.IsEnabled)
			{
				this.EnsureWriterObject();

				// The writer can still be null after EnsureWriterObject, so the message is skipped
				// rather than throwing.
				if (_textWriter != null)
				{
					DateTime timestamp = DateTime.Now;

					// Write a line containing the timestamp and the passed
					// message to the log file.
					_textWriter.WriteLine(string.Format( StringDecoder.Decode("ᓤᒙᓦᒖᓤᒚᓦᒣᒉᓤᒛᓦ"), timestamp.ToShortDateString(), timestamp.ToLongTimeString(), message ));

					// Flush so that it's actually written for sure in case of an exception.
					_textWriter.Flush();
				}
			}
		}

		/// <summary>
		/// Adds the specified exception information to the log.
		/// </summary>
		/// <param name="exception">The exception whose information is to be logged.</param>
		public void LogException(Exception exception)
		{
			this.LogException(string.Empty, exception);
		}

		/// <summary>
		/// Adds the message and the exception (its type, message and stack) to the log.
		/// </summary>
		public void LogException(string message, Exception exception)
		{
			this.LogMessage(message + Environment.NewLine + exception.ToString());
		}

		/// <summary>
		/// Closes the log file.
		/// </summary>
		public void Close()
		{
			if (_textWriter != null)
			{
				_textWriter.Close();
				// Clearing the field lets a later LogMessage call EnsureWriterObject to get a
				// writer again, and makes a second Close harmless.
				_textWriter = null;
			}
		}

		/// <summary>
		/// Resets counters and flags.
		/// </summary>
		public void Reset()
		{
			_entryCount = 0;
			// Both alert flags go back to true so the first-error alerts can fire again after a
			// reset.
			_alertOnFirstError = true;
			_alertOnFirstErrorOfType = true;
		}

		/// <summary>
		/// Increments the entry count
		/// </summary>
		public void IncrementEntryCount()
		{
			// Callers must call this themselves.
			_entryCount++;
		}
		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// A new path closes the writer of the old file; the next message opens the new one.
		/// </summary>
		private void SetLogFilePath(string path)
		{
			if (path != _logFilePath)
			{
				this.Close();
				_logFilePath = path;
			}
		}

		/// <summary>
		/// Opens the log file for appending when no writer is open. Without a path, or when the
		/// file cannot be opened, there stays no writer.
		/// </summary>
		private void EnsureWriterObject()
		{
			if (_textWriter == null && !string.IsNullOrEmpty(_logFilePath))
			{
				try
				{
					string directory = Path.GetDirectoryName(_logFilePath);
					if (!string.IsNullOrEmpty(directory))
					{
						Directory.CreateDirectory(directory);
					}
					_textWriter = new StreamWriter(_logFilePath, true);
				}
				catch (IOException)
				{
					_textWriter = null;
				}
				catch (UnauthorizedAccessException)
				{
					_textWriter = null;
				}
			}
		}

		#endregion Private Methods

		#region Public Properties
		
		/// <summary>
		/// Gets or sets the path to the log file.
		/// </summary>
		public string FileName
		{
			get { return _logFilePath; }
			// Routed through SetLogFilePath rather than assigned directly, so the getter returns
			// whatever that method stores.
			set { this.SetLogFilePath( value ); }
		}

		/// <summary>
		/// Gets or sets a boolean indicating whether the logger is enabled.
		/// </summary>
		public bool IsEnabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Gets the current entry count
		/// </summary>
		public int EntryCount
		{
			get { return _entryCount; }
		}
		#endregion Public Properties
	}
