using System;
using System.Collections;

/// <summary>
/// A page of the options tree: the dialog page it shows and the help topic of that page.
/// </summary>
public class OptionsPageNode : OptionElement
{
	private IOptionsPage dialogPage;
	private string helpTopicID;

	public OptionsPageNode(Guid id, string title, IOptionsPage dialogPage, string helpTopicID) : base(id, title)
	{
		this.dialogPage = dialogPage;
		this.helpTopicID = helpTopicID;
	}

	public IOptionsPage DialogPage
	{
		get { return dialogPage; }
	}

	public string HelpTopicID
	{
		get { return helpTopicID; }
	}

	public override bool IsPage
	{
		get { return true; }
	}

	public override void GetDialogPages(ArrayList arr)
	{
		arr.Add(dialogPage);
		base.GetDialogPages(arr);
	}
}
