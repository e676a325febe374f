// Plain stand-in for the Outlook host program: what every item has: an entry id once saved, its
// fields, user properties and folder; Save writes the working copy back to the store, Delete takes
// the item out of it for good.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>Named field values, kept as XML in the store.</summary>
	internal class FieldBag
	{
		private Dictionary<string, object> values = new Dictionary<string, object>();

		public bool TryGet(string name, out object value)
		{
			return values.TryGetValue(name, out value);
		}

		public void Set(string name, object value)
		{
			values[name] = value;
		}

		public void Clear()
		{
			values.Clear();
		}

		public void WriteTo(XElement element)
		{
			foreach (KeyValuePair<string, object> pair in values)
			{
				if (pair.Value != null)
				{
					element.Add(WriteValue(new XElement("f", new XAttribute("n", pair.Key)), pair.Value));
				}
			}
		}

		public void ReadFrom(XElement element)
		{
			foreach (XElement field in element.Elements("f"))
			{
				values[(string)field.Attribute("n")] = ReadValue(field);
			}
		}

		public static XElement WriteValue(XElement element, object value)
		{
			string type;
			string text;
			if (value is DateTime)
			{
				type = "d";
				text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			}
			else if (value is bool)
			{
				type = "b";
				text = (bool)value ? "true" : "false";
			}
			else if (value is int || value is Enum)
			{
				type = "i";
				text = Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
			}
			else if (value is double)
			{
				type = "f";
				text = ((double)value).ToString("R", CultureInfo.InvariantCulture);
			}
			else
			{
				type = "s";
				text = value.ToString();
			}
			element.Add(new XAttribute("t", type));
			element.Add(text);
			return element;
		}

		public static object ReadValue(XElement element)
		{
			string text = element.Value;
			switch ((string)element.Attribute("t"))
			{
				case "d": return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				case "b": return text == "true";
				case "i": return int.Parse(text, CultureInfo.InvariantCulture);
				case "f": return double.Parse(text, CultureInfo.InvariantCulture);
				default: return text;
			}
		}
	}

	public abstract class OutlookItem
	{
		/// <summary>The date Outlook shows as "None".</summary>
		public static readonly DateTime NoDate = new DateTime(4501, 1, 1);

		private NameSpace session;
		private XElement folder;
		private string entryId;
		internal FieldBag fields = new FieldBag();
		private UserProperties userProperties;
		private bool saved;

		internal static OutlookItem Create(OlItemType itemType)
		{
			switch (itemType)
			{
				case OlItemType.olAppointmentItem: return new AppointmentItem();
				case OlItemType.olContactItem: return new ContactItem();
				case OlItemType.olTaskItem: return new TaskItem();
				case OlItemType.olMailItem: return new MailItem();
				// Only these four kinds can be created or read back here, unlike Outlook, which
				// also creates journal, note, post and distribution list items.
				default: throw new COMException("This kind of item is not kept: " + itemType);
			}
		}

		internal static OutlookItem FromRecord(NameSpace session, XElement record)
		{
			OutlookItem item = Create((OlItemType)Enum.Parse(typeof(OlItemType), (string)record.Attribute("type")));
			item.Attach(session, record.Parent);
			item.entryId = (string)record.Attribute("id");
			item.fields.ReadFrom(record);
			item.userProperties = new UserProperties(record.Element("userProperties"));
			item.ReadExtra(record);
			item.saved = true;
			return item;
		}

		internal void Attach(NameSpace session, XElement folder)
		{
			this.session = session;
			this.folder = folder;
		}

		internal abstract OlItemType ItemType { get; }

		internal virtual void ReadExtra(XElement record)
		{
		}

		internal virtual void WriteExtra(XElement record)
		{
		}

		internal object Get(string name, object defaultValue)
		{
			object value;
			return fields.TryGet(name, out value) ? value : defaultValue;
		}

		internal void Set(string name, object value)
		{
			fields.Set(name, value);
			saved = false;
		}

		internal string GetString(string name)
		{
			return (string)Get(name, string.Empty);
		}

		internal DateTime GetDate(string name)
		{
			return (DateTime)Get(name, NoDate);
		}

		internal bool GetBool(string name)
		{
			return (bool)Get(name, false);
		}

		internal int GetInt(string name)
		{
			return (int)Get(name, 0);
		}

		public NameSpace Session
		{
			get { return session; }
		}

		public Application Application
		{
			get { return session == null ? null : session.Application; }
		}

		/// <summary>Given when the item is first saved; null before.</summary>
		public string EntryID
		{
			get { return entryId; }
		}

		/// <summary>The folder the item is in, or will be in once saved.</summary>
		public object Parent
		{
			get { return folder == null ? null : new MAPIFolder(session, folder); }
		}

		/// <summary>True when the item has no changes that are not saved.</summary>
		public bool Saved
		{
			get { return saved; }
		}

		public string Subject
		{
			get { return GetString("Subject"); }
			set { Set("Subject", value); }
		}

		public string Body
		{
			get { return GetString("Body"); }
			set { Set("Body", value); }
		}

		public string Categories
		{
			get { return GetString("Categories"); }
			set { Set("Categories", value); }
		}

		public OlSensitivity Sensitivity
		{
			get { return (OlSensitivity)GetInt("Sensitivity"); }
			set { Set("Sensitivity", (int)value); }
		}

		public OlImportance Importance
		{
			get { return (OlImportance)Get("Importance", (int)OlImportance.olImportanceNormal); }
			set { Set("Importance", (int)value); }
		}

		public string Mileage
		{
			get { return GetString("Mileage"); }
			set { Set("Mileage", value); }
		}

		public string BillingInformation
		{
			get { return GetString("BillingInformation"); }
			set { Set("BillingInformation", value); }
		}

		public string Companies
		{
			get { return GetString("Companies"); }
			set { Set("Companies", value); }
		}

		public DateTime CreationTime
		{
			get { return GetDate("CreationTime"); }
		}

		public DateTime LastModificationTime
		{
			get { return GetDate("LastModificationTime"); }
		}

		public UserProperties UserProperties
		{
			get
			{
				if (userProperties == null)
				{
					userProperties = new UserProperties(null);
				}
				return userProperties;
			}
		}

		/// <summary>Writes the item to its folder in the store, giving it an entry id the first time.</summary>
		public void Save()
		{
			if (session == null || folder == null)
			{
				throw new COMException("The item does not belong to a session.");
			}
			if (entryId != null && !session.HasItem(entryId))
			{
				throw new COMException("The item has been deleted.");
			}
			DateTime now = DateTime.Now;
			if (entryId == null)
			{
				entryId = NameSpace.NewEntryId();
				fields.Set("CreationTime", now);
			}
			fields.Set("LastModificationTime", now);
			session.StoreItem(folder, ToRecord());
			saved = true;
		}

		/// <summary>Takes the item out of the store for good.</summary>
		public void Delete()
		{
			// Here the record is removed from the store and an unsaved item is left alone, unlike
			// Outlook, which moves a deleted item to the Deleted Items folder.
			if (session != null && entryId != null)
			{
				session.RemoveItem(entryId);
			}
		}

		/// <summary>Moves the saved item to another folder and returns it there.</summary>
		public object Move(MAPIFolder destFldr)
		{
			if (destFldr == null)
			{
				throw new ArgumentNullException("destFldr");
			}
			if (entryId == null || !session.HasItem(entryId))
			{
				throw new COMException("Only a saved item can be moved.");
			}
			this.folder = destFldr.Record;
			session.StoreItem(folder, session.GetItemRecord(entryId));
			return OutlookItem.FromRecord(session, session.GetItemRecord(entryId));
		}

		/// <summary>A new, unsaved item with the same fields in the same folder.</summary>
		public object Copy()
		{
			XElement record = ToRecord();
			record.SetAttributeValue("id", null);
			OutlookItem copy = FromRecord(session, new XElement(record));
			copy.entryId = null;
			copy.folder = folder;
			copy.saved = false;
			return copy;
		}

		/// <summary>Stand-in: there is no window to show the item in.</summary>
		public void Display()
		{
		}

		public void Display(object modal)
		{
		}

		/// <summary>
		/// The save mode is ignored here, unlike Outlook, where olSave writes the item before
		/// closing.
		/// </summary>
		public void Close(object saveMode)
		{
		}

		private XElement ToRecord()
		{
			XElement record = new XElement("item",
				new XAttribute("id", entryId ?? string.Empty),
				new XAttribute("type", ItemType.ToString()));
			fields.WriteTo(record);
			record.Add(UserProperties.ToXml());
			WriteExtra(record);
			return record;
		}
	}
}
