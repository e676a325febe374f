/*
 * Defines the contact-side choice lists: address, e-mail and phone kinds, contact kinds,
 * discussion and history contexts and types, and special date kinds. Each member carries a
 * FieldName attribute holding a text form, and every member has an explicit number, so reordering
 * members leaves their values unchanged. The text and the member name differ where spaces or
 * symbols are needed, as with TheirOffice and "Their Office". An enum field defaults to 0, so an
 * unset value reads as the member numbered 0, such as Business for AddressType or Person for
 * ContactType.
 */
namespace Dalriza.Achieve.CRM
{
	public enum AddressType
	{
		[FieldName("Business")]
		Business = 0,
		[FieldName("Home")]
		Home = 1,
		[FieldName("Other")]
		Other = 2,
		[FieldName("Mailing")]
		Mailing = 3
	}

	/// <summary>
	/// Any is 0 here, while ContactHistoryContext has no Any and gives 0 to Other, so the two
	/// context enums cannot be converted by number.
	/// </summary>
	public enum ContactDiscussContext
	{
		[FieldName("Any")]
		Any = 0,
		[FieldName("Their Office")]
		TheirOffice = 1,
		[FieldName("Your Office")]
		YourOffice = 2,
		[FieldName("Meeting")]
		Meeting = 3,
		[FieldName("Phone")]
		Phone = 4,
		[FieldName("Home")]
		Home = 5,
		[FieldName("Email")]
		Email = 6,
		[FieldName("Memo")]
		Memo = 7,
		[FieldName("Mail")]
		Mail = 8,
		/// <summary>
		/// Other is 9 here but 0 in ContactHistoryContext; casting this Other's 9 into that enum
		/// yields InPerson.
		/// </summary>
		[FieldName("Other")]
		Other = 9,
		[FieldName("In Person")]
		InPerson = 10
	}

	/// <summary>
	/// Has the same 22 members with the same values, 0 to 21, as ContactHistoryType, so a numeric
	/// cast between the two keeps the member name.
	/// </summary>
	public enum ContactDiscussType
	{
		[FieldName("Other")]
		Other = 0,
		[FieldName("Ask for Input")]
		AskForInput = 1,
		[FieldName("Return Call")]
		ReturnCall = 2,
		[FieldName("Follow-Up Call")]
		FollowUpCall = 3,
		[FieldName("Interview")]
		Interview = 4,
		[FieldName("Update Status")]
		UpdateStatus = 5,
		[FieldName("Review Details")]
		ReviewDetails = 6,
		[FieldName("Give Suggestions")]
		GiveSuggestions = 7,
		[FieldName("Planning")]
		Planning = 8,
		[FieldName("Negotiation")]
		Negotiation = 9,
		[FieldName("Support")]
		Support = 10,
		[FieldName("Encouragement")]
		Encouragement = 11,
		[FieldName("Give Reward")]
		GiveReward = 12,
		[FieldName("Social Call")]
		SocialCall = 13,
		[FieldName("Invite")]
		Invite = 14,
		[FieldName("Notify")]
		Notify = 15,
		[FieldName("Answer Questions")]
		AnswerQuestions = 16,
		[FieldName("Discuss Options")]
		DiscussOptions = 17,
		[FieldName("Presentation")]
		Presentation = 18,
		[FieldName("Get Suggestions")]
		GetSuggestions = 19,
		[FieldName("Get Information")]
		GetInformation = 20,
		[FieldName("Get Clarification")]
		GetClarification = 21
	}

	/// <summary>
	/// Ten members, 0 to 9; unlike ContactDiscussContext it has no Any, and InPerson is 9 here
	/// rather than 10.
	/// </summary>
	public enum ContactHistoryContext
	{
		[FieldName("Other")]
		Other = 0,
		[FieldName("Their Office")]
		TheirOffice = 1,
		[FieldName("Your Office")]
		YourOffice = 2,
		[FieldName("Meeting")]
		Meeting = 3,
		[FieldName("Phone")]
		Phone = 4,
		[FieldName("Home")]
		Home = 5,
		[FieldName("Email")]
		Email = 6,
		[FieldName("Memo")]
		Memo = 7,
		[FieldName("Mail")]
		Mail = 8,
		[FieldName("In Person")]
		InPerson = 9
	}

	/// <summary>
	/// Mirrors ContactDiscussType member for member, in both names and values.
	/// </summary>
	public enum ContactHistoryType
	{
		[FieldName("Other")]
		Other = 0,
		[FieldName("Ask for Input")]
		AskForInput = 1,
		[FieldName("Return Call")]
		ReturnCall = 2,
		[FieldName("Follow-Up Call")]
		FollowUpCall = 3,
		[FieldName("Interview")]
		Interview = 4,
		[FieldName("Update Status")]
		UpdateStatus = 5,
		[FieldName("Review Details")]
		ReviewDetails = 6,
		[FieldName("Give Suggestions")]
		GiveSuggestions = 7,
		[FieldName("Planning")]
		Planning = 8,
		[FieldName("Negotiation")]
		Negotiation = 9,
		[FieldName("Support")]
		Support = 10,
		[FieldName("Encouragement")]
		Encouragement = 11,
		[FieldName("Give Reward")]
		GiveReward = 12,
		[FieldName("Social Call")]
		SocialCall = 13,
		[FieldName("Invite")]
		Invite = 14,
		[FieldName("Notify")]
		Notify = 15,
		[FieldName("Answer Questions")]
		AnswerQuestions = 16,
		[FieldName("Discuss Options")]
		DiscussOptions = 17,
		[FieldName("Presentation")]
		Presentation = 18,
		[FieldName("Get Suggestions")]
		GetSuggestions = 19,
		[FieldName("Get Information")]
		GetInformation = 20,
		[FieldName("Get Clarification")]
		GetClarification = 21
	}

	public enum ContactType
	{
		[FieldName("Person")]
		Person = 0,
		[FieldName("Business")]
		Business = 1,
		[FieldName("Other")]
		Other = 2
	}

	/// <summary>
	/// InstantMessaging comes after Other at 4, so Other is not the highest value here.
	/// </summary>
	public enum EmailType
	{
		[FieldName("Business")]
		Business = 0,
		[FieldName("Home")]
		Home = 1,
		[FieldName("Personal")]
		Personal = 2,
		[FieldName("Other")]
		Other = 3,
		[FieldName("Instant Messaging")]
		InstantMessaging = 4
	}

	/// <summary>
	/// Twenty members, 0 to 19; Business2 and Home2 come after Other and Primary, so ordering by
	/// value does not keep related kinds together.
	/// </summary>
	public enum PhoneType
	{
		[FieldName("Office")]
		Office = 0,
		[FieldName("Home")]
		Home = 1,
		[FieldName("Business")]
		Business = 2,
		[FieldName("Assistant")]
		Assistant = 3,
		[FieldName("Business Fax")]
		BusinessFax = 4,
		[FieldName("Callback")]
		Callback = 5,
		[FieldName("Company")]
		Company = 6,
		[FieldName("Home Fax")]
		HomeFax = 7,
		[FieldName("Car")]
		Car = 8,
		[FieldName("Mobile")]
		Mobile = 9,
		[FieldName("ISDN")]
		ISDN = 10,
		[FieldName("Other")]
		Other = 11,
		[FieldName("Other Fax")]
		OtherFax = 12,
		[FieldName("Pager")]
		Pager = 13,
		[FieldName("Primary")]
		Primary = 14,
		[FieldName("Radio")]
		Radio = 15,
		[FieldName("Telex")]
		Telex = 16,
		/// <summary>
		/// The member name uses an underscore where the FieldName text has a slash, because a slash
		/// cannot appear in a C# identifier.
		/// </summary>
		[FieldName("TTY/TDD")]
		TTY_TDD = 17,
		[FieldName("Business2")]
		Business2 = 18,
		[FieldName("Home2")]
		Home2 = 19
	}

	/// <summary>
	/// NonDefault is 0, so a default-initialized SpecialDateType holds NonDefault, not Holiday or
	/// Vacation.
	/// </summary>
	public enum SpecialDateType
	{
		[FieldName("Non-Default Hours")]
		NonDefault = 0,
		[FieldName("Holiday")]
		Holiday = 1,
		[FieldName("Vacation")]
		Vacation = 2
	}
}
