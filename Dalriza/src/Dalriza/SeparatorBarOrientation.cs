namespace Dalriza
{
	/// <summary>
	/// The orientation of a separator bar.
	/// </summary>
	public enum SeparatorBarOrientation
	{
		/// <summary>
		/// Orientation of a separator bar.
		/// </summary>
		Horizontal,
		Vertical,
	}
}
