// Working replacement: a reminder of an event, some minutes before its start, and how it is given.
namespace Google.GData.Extensions
{
	public class Reminder
	{
		public enum ReminderMethod
		{
			unspecified,
			alert,
			email,
			sms,
			all,
			none
		}

		private int minutes;
		private ReminderMethod method = ReminderMethod.unspecified;

		public int Minutes
		{
			get { return minutes; }
			set { minutes = value; }
		}

		public ReminderMethod Method
		{
			get { return method; }
			set { method = value; }
		}
	}
}
