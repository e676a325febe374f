// Plain stand-in for the Outlook host program: appointments with their recurrence, tasks, contacts
// and mails with their recipients, each keeping its fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class AppointmentItem : OutlookItem
	{
		private RecurrencePattern recurrence;
		private Recipients recipients = new Recipients();

		internal override OlItemType ItemType
		{
			get { return OlItemType.olAppointmentItem; }
		}

		public DateTime Start
		{
			get { return GetDate("Start"); }
			set
			{
				// Moving the start keeps the length, as in the host program.
				int minutes = Duration;
				Set("Start", value);
				Set("End", value.AddMinutes(minutes));
			}
		}

		public DateTime End
		{
			get { return (DateTime)Get("End", Start); }
			set { Set("End", value); }
		}

		/// <summary>Length in minutes.</summary>
		public int Duration
		{
			get { return fieldsHaveStart ? (int)(End - Start).TotalMinutes : 0; }
			set { Set("End", Start.AddMinutes(value)); }
		}

		private bool fieldsHaveStart
		{
			get { object value; return fields.TryGet("Start", out value); }
		}

		public bool AllDayEvent
		{
			get { return GetBool("AllDayEvent"); }
			set { Set("AllDayEvent", value); }
		}

		public string Location
		{
			get { return GetString("Location"); }
			set { Set("Location", value); }
		}

		public bool ReminderSet
		{
			get { return GetBool("ReminderSet"); }
			set { Set("ReminderSet", value); }
		}

		public int ReminderMinutesBeforeStart
		{
			get { return (int)Get("ReminderMinutesBeforeStart", 15); }
			set { Set("ReminderMinutesBeforeStart", value); }
		}

		public OlBusyStatus BusyStatus
		{
			get { return (OlBusyStatus)Get("BusyStatus", (int)OlBusyStatus.olBusy); }
			set { Set("BusyStatus", (int)value); }
		}

		public OlMeetingStatus MeetingStatus
		{
			get { return (OlMeetingStatus)GetInt("MeetingStatus"); }
			set { Set("MeetingStatus", (int)value); }
		}

		public string Organizer
		{
			get { return GetString("Organizer"); }
			set { Set("Organizer", value); }
		}

		public Recipients Recipients
		{
			get { return recipients; }
		}

		public bool IsRecurring
		{
			get { return recurrence != null; }
		}

		/// <summary>The recurrence of the appointment; asking for it makes the appointment recurring.</summary>
		public RecurrencePattern GetRecurrencePattern()
		{
			if (recurrence == null)
			{
				recurrence = new RecurrencePattern(this);
			}
			return recurrence;
		}

		public void ClearRecurrencePattern()
		{
			recurrence = null;
		}

		internal override void ReadExtra(XElement record)
		{
			XElement element = record.Element("recurrence");
			if (element != null)
			{
				recurrence = new RecurrencePattern(this);
				recurrence.fields.ReadFrom(element);
			}
			recipients = new Recipients(record.Element("recipients"));
		}

		internal override void WriteExtra(XElement record)
		{
			if (recurrence != null)
			{
				XElement element = new XElement("recurrence");
				recurrence.fields.WriteTo(element);
				record.Add(element);
			}
			record.Add(recipients.ToXml());
		}
	}

	/// <summary>How an appointment recurs. The pattern's start and end date default to the appointment's.</summary>
	public class RecurrencePattern
	{
		private AppointmentItem appointment;
		internal FieldBag fields = new FieldBag();

		internal RecurrencePattern(AppointmentItem appointment)
		{
			this.appointment = appointment;
		}

		private object Get(string name, object defaultValue)
		{
			object value;
			return fields.TryGet(name, out value) ? value : defaultValue;
		}

		public OlRecurrenceType RecurrenceType
		{
			get { return (OlRecurrenceType)Get("RecurrenceType", (int)OlRecurrenceType.olRecursWeekly); }
			set { fields.Set("RecurrenceType", (int)value); }
		}

		public int Interval
		{
			get { return (int)Get("Interval", 1); }
			set { fields.Set("Interval", value); }
		}

		public OlDaysOfWeek DayOfWeekMask
		{
			get { return (OlDaysOfWeek)Get("DayOfWeekMask", 0); }
			set { fields.Set("DayOfWeekMask", (int)value); }
		}

		public int DayOfMonth
		{
			get { return (int)Get("DayOfMonth", appointment.Start.Day); }
			set { fields.Set("DayOfMonth", value); }
		}

		public int MonthOfYear
		{
			get { return (int)Get("MonthOfYear", appointment.Start.Month); }
			set { fields.Set("MonthOfYear", value); }
		}

		/// <summary>Which week of the month (1 to 5, 5 meaning the last) for the Nth kinds.</summary>
		public int Instance
		{
			get { return (int)Get("Instance", 1); }
			set { fields.Set("Instance", value); }
		}

		public DateTime PatternStartDate
		{
			get { return (DateTime)Get("PatternStartDate", appointment.Start.Date); }
			set { fields.Set("PatternStartDate", value.Date); }
		}

		/// <summary>The last day of the series; setting it ends the series on that day.</summary>
		public DateTime PatternEndDate
		{
			get { return (DateTime)Get("PatternEndDate", OutlookItem.NoDate); }
			set
			{
				fields.Set("PatternEndDate", value.Date);
				fields.Set("NoEndDate", false);
			}
		}

		public bool NoEndDate
		{
			get { return (bool)Get("NoEndDate", true); }
			set { fields.Set("NoEndDate", value); }
		}

		/// <summary>How many occurrences the series has, 0 when it ends by date or not at all.</summary>
		public int Occurrences
		{
			get { return (int)Get("Occurrences", 0); }
			set
			{
				fields.Set("Occurrences", value);
				fields.Set("NoEndDate", false);
			}
		}

		public DateTime StartTime
		{
			get { return (DateTime)Get("StartTime", appointment.Start); }
			set { fields.Set("StartTime", value); }
		}

		public DateTime EndTime
		{
			get { return (DateTime)Get("EndTime", appointment.End); }
			set { fields.Set("EndTime", value); }
		}

		public int Duration
		{
			get { return (int)(EndTime - StartTime).TotalMinutes; }
			set { fields.Set("EndTime", StartTime.AddMinutes(value)); }
		}
	}

	public class TaskItem : OutlookItem
	{
		internal override OlItemType ItemType
		{
			get { return OlItemType.olTaskItem; }
		}

		public OlTaskStatus Status
		{
			get { return (OlTaskStatus)GetInt("Status"); }
			set
			{
				Set("Status", (int)value);
				Set("Complete", value == OlTaskStatus.olTaskComplete);
			}
		}

		/// <summary>Setting it also sets Status, PercentComplete and DateCompleted, as in the host program.</summary>
		public bool Complete
		{
			get { return GetBool("Complete"); }
			set
			{
				Set("Complete", value);
				if (value)
				{
					Set("Status", (int)OlTaskStatus.olTaskComplete);
					Set("PercentComplete", 100);
					if (DateCompleted == NoDate)
					{
						Set("DateCompleted", DateTime.Today);
					}
				}
				else if (Status == OlTaskStatus.olTaskComplete)
				{
					Set("Status", (int)OlTaskStatus.olTaskNotStarted);
				}
			}
		}

		public int PercentComplete
		{
			get { return GetInt("PercentComplete"); }
			set { Set("PercentComplete", value); }
		}

		public DateTime StartDate
		{
			get { return GetDate("StartDate"); }
			set { Set("StartDate", value); }
		}

		public DateTime DueDate
		{
			get { return GetDate("DueDate"); }
			set { Set("DueDate", value); }
		}

		public DateTime DateCompleted
		{
			get { return GetDate("DateCompleted"); }
			set { Set("DateCompleted", value); }
		}

		public bool ReminderSet
		{
			get { return GetBool("ReminderSet"); }
			set { Set("ReminderSet", value); }
		}

		public DateTime ReminderTime
		{
			get { return GetDate("ReminderTime"); }
			set { Set("ReminderTime", value); }
		}

		/// <summary>Minutes of work expected.</summary>
		public int TotalWork
		{
			get { return GetInt("TotalWork"); }
			set { Set("TotalWork", value); }
		}

		/// <summary>Minutes of work done.</summary>
		public int ActualWork
		{
			get { return GetInt("ActualWork"); }
			set { Set("ActualWork", value); }
		}

		public string Owner
		{
			get { return GetString("Owner"); }
			set { Set("Owner", value); }
		}

		public void MarkComplete()
		{
			Complete = true;
		}
	}

	public class ContactItem : OutlookItem
	{
		internal override OlItemType ItemType
		{
			get { return OlItemType.olContactItem; }
		}

		/// <summary>The name parts joined; setting it splits it into first, middle and last name.</summary>
		public string FullName
		{
			get
			{
				// The name is rebuilt from the three parts on every read, and empty parts are
				// skipped, so FirstName "Ann" and LastName "Lee" read back as "Ann Lee".
				return string.Join(" ", new string[] { FirstName, MiddleName, LastName }.Where(s => !string.IsNullOrEmpty(s)).ToArray());
			}
			set
			{
				// Only spaces split the name in this stub, while Outlook also parses forms such as
				// "Lee, Ann", titles and suffixes. Here "Ann Marie Lee" gives first "Ann", middle
				// "Marie" and last "Lee", and a single word such as "Lee" becomes the last name
				// with an empty first name.
				string[] parts = (value ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				FirstName = parts.Length > 1 ? parts[0] : string.Empty;
				LastName = parts.Length > 0 ? parts[parts.Length - 1] : string.Empty;
				MiddleName = parts.Length > 2 ? string.Join(" ", parts, 1, parts.Length - 2) : string.Empty;
			}
		}

		public string FirstName
		{
			get { return GetString("FirstName"); }
			set { Set("FirstName", value); }
		}

		public string MiddleName
		{
			get { return GetString("MiddleName"); }
			set { Set("MiddleName", value); }
		}

		public string LastName
		{
			get { return GetString("LastName"); }
			set { Set("LastName", value); }
		}

		public string Title
		{
			get { return GetString("Title"); }
			set { Set("Title", value); }
		}

		public string CompanyName
		{
			get { return GetString("CompanyName"); }
			set { Set("CompanyName", value); }
		}

		public string JobTitle
		{
			get { return GetString("JobTitle"); }
			set { Set("JobTitle", value); }
		}

		public string Email1Address
		{
			get { return GetString("Email1Address"); }
			set { Set("Email1Address", value); }
		}

		public string BusinessTelephoneNumber
		{
			get { return GetString("BusinessTelephoneNumber"); }
			set { Set("BusinessTelephoneNumber", value); }
		}

		public string HomeTelephoneNumber
		{
			get { return GetString("HomeTelephoneNumber"); }
			set { Set("HomeTelephoneNumber", value); }
		}

		public string MobileTelephoneNumber
		{
			get { return GetString("MobileTelephoneNumber"); }
			set { Set("MobileTelephoneNumber", value); }
		}

		public string BusinessAddress
		{
			get { return GetString("BusinessAddress"); }
			set { Set("BusinessAddress", value); }
		}

		public string HomeAddress
		{
			get { return GetString("HomeAddress"); }
			set { Set("HomeAddress", value); }
		}

		public DateTime Birthday
		{
			get { return GetDate("Birthday"); }
			set { Set("Birthday", value); }
		}
	}

	public class MailItem : OutlookItem
	{
		private Recipients recipients = new Recipients();

		internal override OlItemType ItemType
		{
			get { return OlItemType.olMailItem; }
		}

		public string HTMLBody
		{
			get { return GetString("HTMLBody"); }
			set { Set("HTMLBody", value); }
		}

		/// <summary>
		/// SenderName, SenderEmailAddress, ReceivedTime and SentOn can all be set in this stub,
		/// while Outlook only lets them be read.
		/// </summary>
		public string SenderName
		{
			get { return GetString("SenderName"); }
			set { Set("SenderName", value); }
		}

		public string SenderEmailAddress
		{
			get { return GetString("SenderEmailAddress"); }
			set { Set("SenderEmailAddress", value); }
		}

		public DateTime ReceivedTime
		{
			get { return GetDate("ReceivedTime"); }
			set { Set("ReceivedTime", value); }
		}

		public DateTime SentOn
		{
			get { return GetDate("SentOn"); }
			set { Set("SentOn", value); }
		}

		public bool UnRead
		{
			get { return GetBool("UnRead"); }
			set { Set("UnRead", value); }
		}

		public Recipients Recipients
		{
			get { return recipients; }
		}

		/// <summary>The display names of the To recipients, separated by "; ".</summary>
		public string To
		{
			// To and CC are read-only here, unlike Outlook, where setting them replaces the
			// recipients of that kind.
			get { return recipients.Names(OlMailRecipientType.olTo); }
		}

		public string CC
		{
			get { return recipients.Names(OlMailRecipientType.olCC); }
		}

		/// <summary>Stand-in: nothing is sent; the mail is dated and put in the Sent Items folder.</summary>
		public void Send()
		{
			Set("SentOn", DateTime.Now);
			Save();
			Move(Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
		}

		internal override void ReadExtra(XElement record)
		{
			recipients = new Recipients(record.Element("recipients"));
		}

		internal override void WriteExtra(XElement record)
		{
			record.Add(recipients.ToXml());
		}
	}

	public class Recipient
	{
		private string name;
		private string address;
		private OlMailRecipientType type = OlMailRecipientType.olTo;

		internal Recipient(string name, string address, OlMailRecipientType type)
		{
			this.name = name;
			this.address = address;
			this.type = type;
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>The mail address; the name when it holds one.</summary>
		public string Address
		{
			get { return address; }
		}

		public int Type
		{
			get { return (int)type; }
			set { type = (OlMailRecipientType)value; }
		}

		/// <summary>Stand-in: there is no address book, so a recipient is resolved when its name is a mail address.</summary>
		public bool Resolved
		{
			get { return !string.IsNullOrEmpty(address); }
		}

		public bool Resolve()
		{
			return Resolved;
		}
	}

	public class Recipients : IEnumerable
	{
		private List<Recipient> list = new List<Recipient>();

		internal Recipients()
		{
		}

		internal Recipients(XElement element)
		{
			if (element != null)
			{
				foreach (XElement item in element.Elements("r"))
				{
					list.Add(new Recipient((string)item.Attribute("name"), (string)item.Attribute("address"),
						(OlMailRecipientType)(int)item.Attribute("type")));
				}
			}
		}

		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>1-based.</summary>
		public Recipient this[int index]
		{
			// Only a number is taken here, while Outlook also accepts a recipient name. A position
			// outside 1 to Count raises the list's ArgumentOutOfRangeException rather than
			// Outlook's COMException.
			get { return list[index - 1]; }
		}

		/// <summary>Adds a recipient by name or mail address, as a To recipient.</summary>
		public Recipient Add(string name)
		{
			string address = name != null && name.Contains("@") ? name : null;
			Recipient recipient = new Recipient(name, address, OlMailRecipientType.olTo);
			list.Add(recipient);
			return recipient;
		}

		public void Remove(int index)
		{
			// As with the indexer, a bad position raises ArgumentOutOfRangeException from the
			// list, not a COMException as in Outlook.
			list.RemoveAt(index - 1);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal string Names(OlMailRecipientType type)
		{
			return string.Join("; ", list.Where(r => r.Type == (int)type).Select(r => r.Name).ToArray());
		}

		internal XElement ToXml()
		{
			XElement element = new XElement("recipients");
			foreach (Recipient recipient in list)
			{
				XElement item = new XElement("r", new XAttribute("name", recipient.Name ?? string.Empty), new XAttribute("type", recipient.Type));
				if (recipient.Address != null)
				{
					item.Add(new XAttribute("address", recipient.Address));
				}
				element.Add(item);
			}
			return element;
		}
	}
}
