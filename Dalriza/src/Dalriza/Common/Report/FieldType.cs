namespace Dalriza.Common.Report
{
	/// <summary>
	/// What type of field is it?
	/// </summary>
	public enum FieldType
	{
		Substitute,
		SubstituteSpecial,
		Call,
		If,
		IfNot,
		Else,
		ElseIf,
		ElseIfNot,
		Endif,
		EndifEatNext,
		Custom
	}
}
