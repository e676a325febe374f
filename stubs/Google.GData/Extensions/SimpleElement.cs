// Working replacement: an element that carries one text value, and a list of extension elements.
using System.Collections.ObjectModel;

namespace Google.GData.Extensions
{
	public class SimpleElement
	{
		private string value;

		public SimpleElement()
		{
		}

		public SimpleElement(string value)
		{
			this.value = value;
		}

		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public override string ToString()
		{
			return value;
		}
	}

	public class ExtensionCollection<T> : Collection<T>
	{
	}

	/// <summary>The recurrence of an event: iCalendar DTSTART/DTEND/RRULE/EXDATE lines.</summary>
	public class Recurrence : SimpleElement
	{
		public Recurrence()
		{
		}

		public Recurrence(string value)
			: base(value)
		{
		}
	}
}
