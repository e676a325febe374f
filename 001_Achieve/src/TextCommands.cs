using TXTextControl;

/// <summary>
/// The text commands (ids 4294997296 to 4294997326) as a notes editor carries them out: they are
/// enabled while the editor can be edited; Bold, Underline and Italic (the ids BaseDocumentForm
/// gives Ctrl+B, Ctrl+U and Ctrl+I) switch on the selection, Bullets (4294997306) switches the
/// selected paragraphs' bullets, Increase and Decrease Indent (4294997309, 4294997326) move their
/// left indent by one step. No file tells what the other ids do; they only bring the editor forward.
/// </summary>
public static class TextCommands
{
	/// <summary>The indent one Increase or Decrease Indent moves by.</summary>
	private const int IndentStep = 20;

	public static void UpdateState(long commandId, ActionEventArgs action, TextControl editor)
	{
		if (action.State != null)
			action.State.Enabled = editor.Enabled;
	}

	public static void Execute(long commandId, TextControl editor)
	{
		if (commandId == 4294997298L)
			editor.Selection.Bold = !editor.Selection.Bold;
		else if (commandId == 4294997299L)
			editor.Selection.Underline = editor.Selection.Underline == FontUnderlineStyle.None ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
		else if (commandId == 4294997300L)
			editor.Selection.Italic = !editor.Selection.Italic;
		else if (commandId == 4294997306L)
		{
			ListFormat list = editor.Selection.ListFormat;
			list.Type = list.Type == ListType.Bulleted ? ListType.None : ListType.Bulleted;
			editor.Selection.ListFormat = list;
		}
		else if (commandId == 4294997309L || commandId == 4294997326L)
		{
			ParagraphFormat paragraph = editor.Selection.ParagraphFormat;
			paragraph.LeftIndent = System.Math.Max(0, paragraph.LeftIndent + (commandId == 4294997309L ? IndentStep : -IndentStep));
			editor.Selection.ParagraphFormat = paragraph;
		}
		editor.Focus();
	}
}
