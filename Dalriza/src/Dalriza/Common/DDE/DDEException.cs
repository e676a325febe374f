namespace Dalriza.Common.DDE
{
	using System;
	using System.Security.Permissions;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception type raised when a DDE request fails.
	/// </summary>
	[Serializable()]
	public class DDEException : ApplicationException, ISerializable
	{
		/// <summary>
		/// Default constructor for the serializable exception
		/// </summary>
		public DDEException()
		{
		}
		/// <summary>
		/// Constructor sets the <see cref="P:System.Exception.Message"/> property of this instance to messag
		/// </summary>
		/// <param name="message"></param>
		public DDEException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor sets the <see cref="P:System.Exception.Message"/> property of this instance to messag
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public DDEException( string message, System.Exception innerException )
			: base( message, innerException )
		{
		}
		/// <summary>
		/// Constructor sets the <see cref="P:System.Exception.Message"/> property of this instance to messag
		/// </summary>
		/// <param name="application"></param>
		/// <param name="topic"></param>
		/// <param name="message"></param>
		public DDEException( string application, string topic, string message )
			: base( message )
		{
			// Only this constructor and the four-argument one set the fields; the others leave
			// them null.
			mApplication = application;
			mTopic = topic;
		}
		/// <summary>
		/// Constructor sets the <see cref="P:System.Exception.Message"/> property of this instance to messag
		/// </summary>
		/// <param name="application"></param>
		/// <param name="topic"></param>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public DDEException( string application, string topic, string message, System.Exception innerException )
			: base( message, innerException )
		{
			mApplication = application;
			mTopic = topic;
		}

		/// <summary>
		/// Deserializes an instance of this class.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected DDEException( SerializationInfo info, StreamingContext ctxt ) : base( info, ctxt ) 
		{
			// Reads the keys written by GetObjectData; a null stored there comes back as null.
			mApplication = info.GetString("Application");
			mTopic = info.GetString("Topic");
		}

		/// <summary>
		/// Implements <see cref="ISerializable"/>. This method is responsible for
		/// serializing this instance.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true )]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//let the base class get serialized
			base.GetObjectData (info, context);
			// These key names must match the ones read in the deserializing constructor, or
			// deserialization fails. The base call comes first so the standard exception fields
			// are stored too.
			info.AddValue( "Application", mApplication );
			info.AddValue( "Topic", mTopic );
		}

		private string mApplication;
		/// <summary>
		/// Returns the Application name that was being requested when the exception was thrown.
		/// </summary>
		public string ApplicationName
		{
			get
			{
				return mApplication;
			}
		}

		private string mTopic;
		/// <summary>
		/// Returns the topic that was being requested when the exception was thrown.
		/// </summary>
		public string Topic
		{
			get
			{
				return mTopic;
			}
		}

		/// <summary>
		/// Gets the message for this exception.
		/// </summary>
		public override string Message
		{
			get
			{
				// Every read appends these details, even when the message-only constructors were
				// used; then both fields are null and String.Format prints them as empty, so the
				// text reads "Application: " and "Topic: " with nothing after. The "not running"
				// advice is added whatever the actual cause was.
				string details = String.Format("Application: {0}\r\nTopic: {1}\r\n\r\nThe application does not appear to be running. Please request the application directly.", mApplication, mTopic );
				return base.Message + System.Environment.NewLine + details;
			}
		}
	}
}
