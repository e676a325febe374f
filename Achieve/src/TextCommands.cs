using TXTextControl;

/// <summary>
/// The Format commands (ids 4294997296 to 4294997326) as a notes editor carries them out on its
/// selection: they are enabled while the editor can be edited; Font, Paragraph and Bullets and
/// Numbering open the editor's dialogs (the font dialog also sets the colour and size); Bold,
/// Underline, Italic and Strikethrough switch on the selection; Align Left, Center, Right and Full align the selected
/// paragraphs; Bullets and Numbering switch their list; Increase and Decrease Indent
/// (4294997309, 4294997326) move their left indent by one step. Every command then brings the
/// editor forward.
/// </summary>
public static class TextCommands
{
	/// <summary>The indent one Increase or Decrease Indent moves by.</summary>
	private const int IndentStep = 20;

	/// <summary>The alignments of Align Left, Center, Right and Full (4294997302 to 4294997305).</summary>
	private static readonly HorizontalAlignment[] Alignments = { HorizontalAlignment.Left, HorizontalAlignment.Center, HorizontalAlignment.Right, HorizontalAlignment.Justify };

	public static void UpdateState(long commandId, ActionEventArgs action, TextControl editor)
	{
		if (action.State != null)
			action.State.Enabled = editor.Enabled;
	}

	public static void Execute(long commandId, TextControl editor)
	{
		if (commandId == 4294997296L)
			editor.FontDialog();
		else if (commandId == 4294997297L)
			editor.ParagraphFormatDialog();
		else if (commandId == 4294997310L)
			editor.ListFormatDialog();
		else if (commandId == 4294997298L)
			editor.Selection.Bold = !editor.Selection.Bold;
		else if (commandId == 4294997299L)
			editor.Selection.Underline = editor.Selection.Underline == FontUnderlineStyle.None ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
		else if (commandId == 4294997300L)
			editor.Selection.Italic = !editor.Selection.Italic;
		else if (commandId == 4294997301L)
			editor.Selection.Strikeout = !editor.Selection.Strikeout;
		else if (commandId >= 4294997302L && commandId <= 4294997305L)
		{
			ParagraphFormat paragraph = editor.Selection.ParagraphFormat;
			paragraph.Alignment = Alignments[commandId - 4294997302L];
			editor.Selection.ParagraphFormat = paragraph;
		}
		else if (commandId == 4294997306L || commandId == 4294997307L)
		{
			ListType type = commandId == 4294997306L ? ListType.Bulleted : ListType.Numbered;
			ListFormat list = editor.Selection.ListFormat;
			list.Type = list.Type == type ? ListType.None : type;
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
