namespace Dalriza.Common
{
	/// <summary>
	/// The state of the DataTipManager (an internal structure).
	/// </summary>
	public enum DataTipManagerState
	{
		Ready,
		Hovering,
		DisplayDataTip,
		Popped,
		ReshowAllowed,
		PotentialReshow
	}
}
