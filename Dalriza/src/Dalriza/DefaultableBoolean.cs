/*
 * Three-state boolean; Default is zero, so an unset field starts as Default.
 */
namespace Dalriza
{
	public enum DefaultableBoolean
	{
		[FieldName("Default")]
		Default = 0,
		[FieldName("True")]
		True = 1,
		[FieldName("False")]
		False = 2,
	}
}
