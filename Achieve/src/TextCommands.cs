using Dalriza.Achieve;
using TXTextControl;

/// <summary>
/// The Format commands (FormatFont to FormatDecreaseIndent) as a notes editor carries them out on its
/// selection: they are enabled while the editor can be edited; Font, Paragraph and Bullets and
/// Numbering open the editor's dialogs (the font dialog also sets the colour and size); Bold,
/// Underline, Italic and Strikethrough switch on the selection; Align Left, Center, Right and Full align the selected
/// paragraphs; Bullets and Numbering switch their list; Increase and Decrease Indent
/// move their left indent by one step. Every command then brings the
/// editor forward.
/// </summary>
public static class TextCommands
{
	/// <summary>The indent one Increase or Decrease Indent moves by.</summary>
	private const int IndentStep = 20;

	/// <summary>The alignments of Align Left, Center, Right and Full (FormatAlignLeft to FormatAlignFull).</summary>
	private static readonly HorizontalAlignment[] Alignments = { HorizontalAlignment.Left, HorizontalAlignment.Center, HorizontalAlignment.Right, HorizontalAlignment.Justify };

	public static void UpdateState(long commandId, ActionEventArgs action, TextControl editor)
	{
		if (action.State != null)
			action.State.Enabled = editor.Enabled;
	}

	public static void Execute(long commandId, TextControl editor)
	{
		if (commandId == (long)Commands.FormatFont)
			editor.FontDialog();
		else if (commandId == (long)Commands.FormatParagraph)
			editor.ParagraphFormatDialog();
		else if (commandId == (long)Commands.FormatBulletsAndNumbering)
			editor.ListFormatDialog();
		else if (commandId == (long)Commands.FormatBold)
			editor.Selection.Bold = !editor.Selection.Bold;
		else if (commandId == (long)Commands.FormatUnderline)
			editor.Selection.Underline = editor.Selection.Underline == FontUnderlineStyle.None ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
		else if (commandId == (long)Commands.FormatItalic)
			editor.Selection.Italic = !editor.Selection.Italic;
		else if (commandId == (long)Commands.FormatStrikethrough)
			editor.Selection.Strikeout = !editor.Selection.Strikeout;
		else if (commandId >= (long)Commands.FormatAlignLeft && commandId <= (long)Commands.FormatAlignFull)
		{
			ParagraphFormat paragraph = editor.Selection.ParagraphFormat;
			paragraph.Alignment = Alignments[commandId - (long)Commands.FormatAlignLeft];
			editor.Selection.ParagraphFormat = paragraph;
		}
		else if (commandId == (long)Commands.FormatBullets || commandId == (long)Commands.FormatNumbering)
		{
			ListType type = commandId == (long)Commands.FormatBullets ? ListType.Bulleted : ListType.Numbered;
			ListFormat list = editor.Selection.ListFormat;
			list.Type = list.Type == type ? ListType.None : type;
			editor.Selection.ListFormat = list;
		}
		else if (commandId == (long)Commands.FormatIncreaseIndent || commandId == (long)Commands.FormatDecreaseIndent)
		{
			ParagraphFormat paragraph = editor.Selection.ParagraphFormat;
			paragraph.LeftIndent = System.Math.Max(0, paragraph.LeftIndent + (commandId == (long)Commands.FormatIncreaseIndent ? IndentStep : -IndentStep));
			editor.Selection.ParagraphFormat = paragraph;
		}
		editor.Focus();
	}
}
