namespace Dalriza.Achieve.CRM
{
	/// <summary>
	/// Each member sets its number explicitly, so reordering members does not change the values.
	/// </summary>
	public enum AddressType
	{
		[DisplayText("Business")]
		Business = 0,
		[DisplayText("Home")]
		Home = 1,
		[DisplayText("Other")]
		Other = 2,
		[DisplayText("Mailing")]
		Mailing = 3
	}

	/// <summary>
	/// Uses Other = 9 and InPerson = 10, while ContactHistoryContext uses Other = 0 and InPerson =
	/// 9. The two enums are not interchangeable by number.
	/// </summary>
	public enum ContactDiscussContext
	{
		[DisplayText("Any")]
		Any = 0,
		[DisplayText("Their Office")]
		TheirOffice = 1,
		[DisplayText("Your Office")]
		YourOffice = 2,
		[DisplayText("Meeting")]
		Meeting = 3,
		[DisplayText("Phone")]
		Phone = 4,
		[DisplayText("Home")]
		Home = 5,
		[DisplayText("Email")]
		Email = 6,
		[DisplayText("Memo")]
		Memo = 7,
		[DisplayText("Mail")]
		Mail = 8,
		[DisplayText("Other")]
		Other = 9,
		[DisplayText("In Person")]
		InPerson = 10
	}

	/// <summary>
	/// Same members and numbers as ContactHistoryType.
	/// </summary>
	public enum ContactDiscussType
	{
		[DisplayText("Other")]
		Other = 0,
		[DisplayText("Ask for Input")]
		AskForInput = 1,
		[DisplayText("Return Call")]
		ReturnCall = 2,
		[DisplayText("Follow-Up Call")]
		FollowUpCall = 3,
		[DisplayText("Interview")]
		Interview = 4,
		[DisplayText("Update Status")]
		UpdateStatus = 5,
		[DisplayText("Review Details")]
		ReviewDetails = 6,
		[DisplayText("Give Suggestions")]
		GiveSuggestions = 7,
		[DisplayText("Planning")]
		Planning = 8,
		[DisplayText("Negotiation")]
		Negotiation = 9,
		[DisplayText("Support")]
		Support = 10,
		[DisplayText("Encouragement")]
		Encouragement = 11,
		[DisplayText("Give Reward")]
		GiveReward = 12,
		[DisplayText("Social Call")]
		SocialCall = 13,
		[DisplayText("Invite")]
		Invite = 14,
		[DisplayText("Notify")]
		Notify = 15,
		[DisplayText("Answer Questions")]
		AnswerQuestions = 16,
		[DisplayText("Discuss Options")]
		DiscussOptions = 17,
		[DisplayText("Presentation")]
		Presentation = 18,
		[DisplayText("Get Suggestions")]
		GetSuggestions = 19,
		[DisplayText("Get Information")]
		GetInformation = 20,
		[DisplayText("Get Clarification")]
		GetClarification = 21
	}

	/// <summary>
	/// Other is 0 here, unlike ContactDiscussContext.
	/// </summary>
	public enum ContactHistoryContext
	{
		[DisplayText("Other")]
		Other = 0,
		[DisplayText("Their Office")]
		TheirOffice = 1,
		[DisplayText("Your Office")]
		YourOffice = 2,
		[DisplayText("Meeting")]
		Meeting = 3,
		[DisplayText("Phone")]
		Phone = 4,
		[DisplayText("Home")]
		Home = 5,
		[DisplayText("Email")]
		Email = 6,
		[DisplayText("Memo")]
		Memo = 7,
		[DisplayText("Mail")]
		Mail = 8,
		[DisplayText("In Person")]
		InPerson = 9
	}

	/// <summary>
	/// Keep in step with ContactDiscussType if values are converted by number.
	/// </summary>
	public enum ContactHistoryType
	{
		[DisplayText("Other")]
		Other = 0,
		[DisplayText("Ask for Input")]
		AskForInput = 1,
		[DisplayText("Return Call")]
		ReturnCall = 2,
		[DisplayText("Follow-Up Call")]
		FollowUpCall = 3,
		[DisplayText("Interview")]
		Interview = 4,
		[DisplayText("Update Status")]
		UpdateStatus = 5,
		[DisplayText("Review Details")]
		ReviewDetails = 6,
		[DisplayText("Give Suggestions")]
		GiveSuggestions = 7,
		[DisplayText("Planning")]
		Planning = 8,
		[DisplayText("Negotiation")]
		Negotiation = 9,
		[DisplayText("Support")]
		Support = 10,
		[DisplayText("Encouragement")]
		Encouragement = 11,
		[DisplayText("Give Reward")]
		GiveReward = 12,
		[DisplayText("Social Call")]
		SocialCall = 13,
		[DisplayText("Invite")]
		Invite = 14,
		[DisplayText("Notify")]
		Notify = 15,
		[DisplayText("Answer Questions")]
		AnswerQuestions = 16,
		[DisplayText("Discuss Options")]
		DiscussOptions = 17,
		[DisplayText("Presentation")]
		Presentation = 18,
		[DisplayText("Get Suggestions")]
		GetSuggestions = 19,
		[DisplayText("Get Information")]
		GetInformation = 20,
		[DisplayText("Get Clarification")]
		GetClarification = 21
	}

	/// <summary>
	/// Explicit values, starting with Person at 0.
	/// </summary>
	public enum ContactType
	{
		[DisplayText("Person")]
		Person = 0,
		[DisplayText("Business")]
		Business = 1,
		[DisplayText("Other")]
		Other = 2
	}

	/// <summary>
	/// InstantMessaging is 4, after Other.
	/// </summary>
	public enum EmailType
	{
		[DisplayText("Business")]
		Business = 0,
		[DisplayText("Home")]
		Home = 1,
		[DisplayText("Personal")]
		Personal = 2,
		[DisplayText("Other")]
		Other = 3,
		[DisplayText("Instant Messaging")]
		InstantMessaging = 4
	}

	/// <summary>
	/// Other is 11 and sits between the fax and pager entries. Values are explicit, so order does
	/// not set them.
	/// </summary>
	public enum PhoneType
	{
		[DisplayText("Office")]
		Office = 0,
		[DisplayText("Home")]
		Home = 1,
		[DisplayText("Business")]
		Business = 2,
		[DisplayText("Assistant")]
		Assistant = 3,
		[DisplayText("Business Fax")]
		BusinessFax = 4,
		[DisplayText("Callback")]
		Callback = 5,
		[DisplayText("Company")]
		Company = 6,
		[DisplayText("Home Fax")]
		HomeFax = 7,
		[DisplayText("Car")]
		Car = 8,
		[DisplayText("Mobile")]
		Mobile = 9,
		[DisplayText("ISDN")]
		ISDN = 10,
		[DisplayText("Other")]
		Other = 11,
		[DisplayText("Other Fax")]
		OtherFax = 12,
		[DisplayText("Pager")]
		Pager = 13,
		[DisplayText("Primary")]
		Primary = 14,
		[DisplayText("Radio")]
		Radio = 15,
		[DisplayText("Telex")]
		Telex = 16,
		[DisplayText("TTY/TDD")]
		TTY_TDD = 17,
		[DisplayText("Business2")]
		Business2 = 18,
		[DisplayText("Home2")]
		Home2 = 19
	}

	/// <summary>
	/// NonDefault is 0, so an unset value reads as non-default hours.
	/// </summary>
	public enum SpecialDateType
	{
		[DisplayText("Non-Default Hours")]
		NonDefault = 0,
		[DisplayText("Holiday")]
		Holiday = 1,
		[DisplayText("Vacation")]
		Vacation = 2
	}
}
