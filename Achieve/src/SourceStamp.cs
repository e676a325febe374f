/*
 * Pairs an AssignmentSource with a timestamp that starts at the source's AvailableDate and can be
 * moved later through Timestamp, while Source stays fixed.
 */
using System;

public class SourceStamp
{
	private AvailabilityCalculator calculator;
	private AssignmentSource source;
	private DateTime timestamp;

	public SourceStamp( AvailabilityCalculator calculator, AssignmentSource source )
	{
		this.calculator = calculator;
		this.source = source;
		timestamp = source.AvailableDate;
	}

	public AssignmentSource Source
	{
		get { return source; }
	}

	public DateTime Timestamp
	{
		get { return timestamp; }
		set { timestamp = value; }
	}
}
