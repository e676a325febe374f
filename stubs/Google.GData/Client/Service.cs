// Working replacement: the client side of a feed service: query a feed, insert, update and delete
// entries. A plain Service has no store behind it; CalendarService keeps its calendars on this
// machine. Sign-in (credentials and token) is a plain stand-in: the local store has no accounts,
// so the user name is only recorded and no password is checked.
using System;

namespace Google.GData.Client
{
	public class GDataCredentials
	{
		private string username;
		private string password;

		public GDataCredentials(string username, string password)
		{
			this.username = username;
			this.password = password;
		}

		public string Username
		{
			get { return username; }
		}

		public string Password
		{
			get { return password; }
		}
	}

	public class Service
	{
		private string serviceName;
		private string applicationName;
		private GDataCredentials credentials;
		private string authenticationToken;

		public Service(string serviceName, string applicationName)
		{
			this.serviceName = serviceName;
			this.applicationName = applicationName;
		}

		public string ServiceName
		{
			get { return serviceName; }
		}

		public string ApplicationName
		{
			get { return applicationName; }
		}

		/// <summary>Sign-in stand-in: the user the service acts for.</summary>
		public GDataCredentials Credentials
		{
			get { return credentials; }
			set { credentials = value; }
		}

		/// <summary>Sign-in stand-in: records the user; no password is checked.</summary>
		public void setUserCredentials(string username, string password)
		{
			this.credentials = new GDataCredentials(username, password);
			this.authenticationToken = null;
		}

		/// <summary>Sign-in stand-in: records a token handed in by the caller.</summary>
		public void SetAuthenticationToken(string token)
		{
			this.authenticationToken = token;
		}

		/// <summary>
		/// Sign-in stand-in: gives a token for the recorded user, made on this machine. Fails when
		/// no user was set.
		/// </summary>
		public string QueryClientLoginToken()
		{
			if (credentials == null || string.IsNullOrEmpty(credentials.Username))
			{
				throw new GDataRequestException("No user credentials were set.", "Error=BadAuthentication");
			}
			if (authenticationToken == null)
			{
				authenticationToken = Guid.NewGuid().ToString("N");
			}
			return authenticationToken;
		}

		public AtomFeed Query(FeedQuery feedQuery)
		{
			return QueryFeed(feedQuery);
		}

		/// <summary>Stores a new entry in the feed and returns it as stored.</summary>
		public TEntry Insert<TEntry>(Uri feedUri, TEntry entry) where TEntry : AtomEntry
		{
			if (entry == null)
			{
				throw new ArgumentNullException("entry");
			}
			return (TEntry)InsertEntry(feedUri, entry);
		}

		/// <summary>Replaces a stored entry and returns it as stored.</summary>
		public TEntry Update<TEntry>(TEntry entry) where TEntry : AtomEntry
		{
			if (entry == null)
			{
				throw new ArgumentNullException("entry");
			}
			return (TEntry)UpdateEntry(entry);
		}

		public void Delete(AtomEntry entry)
		{
			if (entry == null)
			{
				throw new ArgumentNullException("entry");
			}
			DeleteEntry(entry);
		}

		protected virtual AtomFeed QueryFeed(FeedQuery feedQuery)
		{
			throw new NotSupportedException("This service has no store.");
		}

		protected virtual AtomEntry InsertEntry(Uri feedUri, AtomEntry entry)
		{
			throw new NotSupportedException("This service has no store.");
		}

		protected virtual AtomEntry UpdateEntry(AtomEntry entry)
		{
			throw new NotSupportedException("This service has no store.");
		}

		protected virtual void DeleteEntry(AtomEntry entry)
		{
			throw new NotSupportedException("This service has no store.");
		}
	}
}
