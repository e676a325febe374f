/*
 * Two orientations; Horizontal is zero, so a default value means Horizontal.
 */
namespace Dalriza.Common.Layout
{
	public enum SpringerOrientation
	{
		Horizontal,
		Vertical,
	}
}
