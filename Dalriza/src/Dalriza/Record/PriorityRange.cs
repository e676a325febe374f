namespace Dalriza.Record
{
	/// <summary>
	/// The band a record's priority falls in: A (1-99), B (100-199), C (200-299), D (300 and
	/// above), or None for an unranked record.
	/// </summary>
	public enum PriorityRange
	{
		None,
		A,
		B,
		C,
		D,
		High = A,
		Medium = B,
		Low = C,
	}
}
