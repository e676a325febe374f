// Plain stand-in for the Outlook host program: the application object the program connects to.
// Every Application shares one session, whose folders and items are kept in memory and saved to
// StoreFile (under the user's application data folder unless set otherwise; null keeps them in
// memory only). There is no window: the explorer's selection holds what AddToSelection put there.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
	public class Application
	{
		private static readonly object sessionLock = new object();
		private static string storeFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookStandIn", "store.xml");
		private static NameSpace session;
		private static Explorer explorer;

		/// <summary>The file the session keeps its folders in; null keeps them in memory only.</summary>
		public static string StoreFile
		{
			get { return storeFile; }
			set
			{
				lock (sessionLock)
				{
					storeFile = value;
					session = null;
					explorer = null;
				}
			}
		}

		public NameSpace Session
		{
			get
			{
				lock (sessionLock)
				{
					if (session == null)
					{
						session = new NameSpace(this, storeFile);
					}
					return session;
				}
			}
		}

		public string Version
		{
			get { return typeof(Application).Assembly.GetName().Version.ToString(); }
		}

		public string Name
		{
			get { return "Outlook"; }
		}

		/// <summary>Only the "MAPI" namespace exists.</summary>
		public NameSpace GetNamespace(string type)
		{
			if (!string.Equals(type, "MAPI", StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("Unknown namespace: " + type);
			}
			return Session;
		}

		/// <summary>The one explorer, showing the inbox until another folder is set.</summary>
		public Explorer ActiveExplorer()
		{
			NameSpace current = Session;
			lock (sessionLock)
			{
				if (explorer == null)
				{
					explorer = new Explorer(current.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
				}
				return explorer;
			}
		}

		/// <summary>A new item outside any folder; saving it puts it in the default folder of its kind.</summary>
		public object CreateItem(OlItemType itemType)
		{
			return Session.CreateItem(itemType, null);
		}

		public void Quit()
		{
		}
	}
}
