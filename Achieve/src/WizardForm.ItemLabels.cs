using System.Collections.Specialized;
using System.Windows.Forms;

public partial class WizardForm
{
	public partial class WizardPage
	{
		/// <summary>
		/// Registers the texts the page steps through (one per item) and the control that shows the
		/// current one; the previous/next item buttons may be null (the wizard's toolbar moves too).
		/// </summary>
		protected virtual void RegisterQuestionManager(StringCollection questions, Control questionLabel, Control previousItem, Control nextItem)
		{
			itemIsLabels = questions;
			itemLabel = questionLabel;
			SetItemList(questions);
			RegisterPreviousNextItemButtons(previousItem, nextItem);
			UpdateItemInfo();
		}
	}
}
