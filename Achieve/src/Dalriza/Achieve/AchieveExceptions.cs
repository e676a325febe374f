/*
 * Declares AchieveExceptions, where ExceptionBase is 100000 so StandardIFRecordNotFound is 100001,
 * and TeamRoleType, six roles numbered 0 to 5, each with a FieldName text.
 */
using Dalriza.Achieve.DGP;
using Dalriza.Achieve;
using Dalriza.Achieve.CRM;

namespace Dalriza.Achieve
{
	public enum AchieveExceptions
	{
		ExceptionBase = 100000,
		StandardIFRecordNotFound
	}

	
	public enum TeamRoleType
	{
		[FieldName("Mentor")]
		Mentor,
		[FieldName("Worker")]
		Worker,
		[FieldName("Talent")]
		Talent,
		[FieldName("Support")]
		Support,
		[FieldName("Partner")]
		Partner,
		[FieldName("Other")]
		Other
	}

}
