namespace Dalriza.Common
{
	/// <summary>
	/// Items can match the match string against either a StartsWith
	/// or Contains comparison.
	/// </summary>
	public enum AutoCompleteMatching
	{
		StartsWith,
		Contains
	}
}
