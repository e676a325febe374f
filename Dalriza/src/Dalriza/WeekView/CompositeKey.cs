using System;

namespace Dalriza.WeekView
{
	/// <summary>
	/// Identifies an appointment or event in the schedule: the appointment's id, and for one
	/// occurrence of a recurring appointment also the recurrence id and the occurrence's start.
	/// Two keys are equal when all three parts are.
	/// </summary>
	public class CompositeKey
	{
		private Guid appointmentId;
		private Guid recurrenceId;
		private DateTime rangeStart;

		public CompositeKey(Guid appointmentId) : this(appointmentId, Guid.Empty, DateTime.MinValue)
		{
		}

		public CompositeKey(Guid appointmentId, Guid recurrenceId, DateTime rangeStart)
		{
			this.appointmentId = appointmentId;
			this.recurrenceId = recurrenceId;
			this.rangeStart = rangeStart;
		}

		public Guid AppointmentId
		{
			get { return appointmentId; }
		}

		public Guid RecurrenceId
		{
			get { return recurrenceId; }
		}

		public DateTime RangeStart
		{
			get { return rangeStart; }
		}

		public bool HasRangeStart
		{
			get { return rangeStart != DateTime.MinValue; }
		}

		public bool IsRecurringInstance
		{
			get { return recurrenceId != Guid.Empty; }
		}

		public override bool Equals(object obj)
		{
			CompositeKey other = obj as CompositeKey;
			if (other == null)
				return false;
			return appointmentId == other.appointmentId && recurrenceId == other.recurrenceId && rangeStart == other.rangeStart;
		}

		public override int GetHashCode()
		{
			return appointmentId.GetHashCode() ^ recurrenceId.GetHashCode() ^ rangeStart.GetHashCode();
		}
	}
}
