/*
 * Wraps a DateTime that is set to now, built from a tick count, or read and written through Since,
 * which passes DateTime.MinValue and MaxValue through unchanged.
 */
using System;

internal class Timestamp
{
	private DateTime m_time;
	private long m_prevMs;
	private System.DateTime m_prevDateTime;

	public Timestamp()
	{
		m_time = DateTime.Now;
	}

	public Timestamp(long time)
	{
		m_time = new DateTime(time);
		m_prevMs = Math.Max(0,time - 2);
		m_prevDateTime = new DateTime(m_prevMs);
	}

	public DateTime DateTime
	{
		get { return m_time; }
		set { m_time = value; }
	
	}

	public DateTime Since
	{
		get 
		{ 
			if(this.m_time == System.DateTime.MaxValue)
				return System.DateTime.MaxValue;

			if(this.m_time == System.DateTime.MinValue)
				return System.DateTime.MinValue;

			return this.m_time.AddTicks(0);
		}

		set 
		{ 
			if(value == System.DateTime.MinValue)
			{
				this.m_time = System.DateTime.MinValue;
				return;
			}
			if(value == System.DateTime.MaxValue)
			{
				this.m_time = System.DateTime.MaxValue;
				return;
			}

			this.DateTime = value.AddTicks(0);
		}
	}

	public long MSec
	{
		// Returns the stored time's tick count, the same unit the long constructor takes, so new
		// Timestamp(t.MSec) rebuilds the same time.
		get { return this.m_time.Ticks ; }
	}
}
