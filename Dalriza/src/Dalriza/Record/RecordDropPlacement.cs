namespace Dalriza.Record
{
	/// <summary>
	/// Where dragged records go relative to the row they are dropped on: before it, after it, or
	/// under it as children.
	/// </summary>
	public enum RecordDropPlacement
	{
		Before,
		After,
		Child
	}
}
