/*
 * Drives the note form's Format menu through a running main window. Each test opens a new note
 * from the notes view, types two paragraphs into its body, selects the first five characters and
 * clicks menu items found by their toolbar key. The assertions read back the TX Text Control
 * selection. Moving the caret into the second paragraph then checks that paragraph formats stayed
 * on the first. Dialog-backed commands are answered by handlers registered with WhenShown before
 * the click, because those dialogs are modal. Each test closes the note with commit-and-close and
 * closes the main window in finally.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common;
using TXTextControl;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    // The note form's Format menu formats the selected text of the note's body.
    public class NoteFormatTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets a fresh document;
        /// OpenNoteBody also adds its note to this model.
        /// </summary>
        private readonly DocumentModel model = NewDocument();

        // Strikethrough, Italic, Underline, the alignments, Numbering, Bullets and the indents act on
        // the selected paragraphs only.
        [Fact]
        public void FormatMenu_TogglesAlignsListsAndIndentsTheSelection()
        {
            AchieveMainForm main = Show(model);
            try
            {
                RichNotesEditor body = OpenNoteBody(main, out Form form);
                // Selects "Plant" (offset 0, length 5). Character formats apply to those five
                // characters, and paragraph formats apply to the first paragraph.
                body.Select(0, 5);
                foreach (StandardCommands command in new[] { StandardCommands.FormatItalic, StandardCommands.FormatUnderline, StandardCommands.FormatStrikethrough, StandardCommands.FormatAlignCenter, StandardCommands.FormatNumbering, StandardCommands.FormatIncreaseIndent })
                    ClickMenu(form, "FormatMenu", command);
                Assert.True(body.Selection.Italic && body.Selection.Strikeout);
                Assert.Equal(FontUnderlineStyle.Single, body.Selection.Underline);
                Assert.Equal(TXTextControl.HorizontalAlignment.Center, body.Selection.ParagraphFormat.Alignment);
                Assert.Equal(ListType.Numbered, body.Selection.ListFormat.Type);
                // One Increase Indent gives a left indent of 20; the Decrease Indent below takes
                // it back to 0.
                Assert.Equal(20, body.Selection.ParagraphFormat.LeftIndent);

                ClickMenu(form, "FormatMenu", StandardCommands.FormatAlignFull);
                ClickMenu(form, "FormatMenu", StandardCommands.FormatBullets);
                ClickMenu(form, "FormatMenu", StandardCommands.FormatDecreaseIndent);
                Assert.Equal(TXTextControl.HorizontalAlignment.Justify, body.Selection.ParagraphFormat.Alignment);
                Assert.Equal(ListType.Bulleted, body.Selection.ListFormat.Type);
                Assert.Equal(0, body.Selection.ParagraphFormat.LeftIndent);

                // An empty selection at the start of "Water" puts the caret in the second
                // paragraph, which must have none of the formats applied above.
                body.Select(body.Text.IndexOf("Water"), 0);
                Assert.False(body.Selection.Italic);
                Assert.Equal(TXTextControl.HorizontalAlignment.Left, body.Selection.ParagraphFormat.Alignment);
                Assert.Equal(ListType.None, body.Selection.ListFormat.Type);
                ClickMenu(form, "IFFileMenu", StandardCommands.IFCommitAndClose);
            }
            finally
            {
                main.Close();
            }
        }

        // Format > Font..., Paragraph... and Bullets and Numbering... give the selection what their dialogs are answered.
        [Fact]
        public void FontAndParagraphDialogs_GiveTheSelectionTheirChoice()
        {
            AchieveMainForm main = Show(model);
            try
            {
                RichNotesEditor body = OpenNoteBody(main, out Form form);
                body.Select(0, 5);
                // The handler picks size 14 from whichever list box offers it and sets an entry of
                // the last combo box. The assertion only needs the resulting colour to differ from
                // black.
                WhenShown(dialog => dialog.Text == "Font", dialog =>
                {
                    All(dialog).OfType<ListBox>().First(list => list.Items.Contains("14")).SelectedItem = "14";
                    All(dialog).OfType<ComboBox>().Last().SelectedIndex = 9;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                ClickMenu(form, "FormatMenu", StandardCommands.FormatFont);
                Assert.Equal(14f, body.Selection.FontSize);
                // ARGB values are compared because Color equality also compares whether a colour
                // is named, so named Black and an equal unnamed colour would differ.
                Assert.NotEqual(Color.Black.ToArgb(), body.Selection.ForeColor.ToArgb());

                // The alignment combo is set by the enum's numeric value, which relies on the
                // dialog listing its items in HorizontalAlignment order.
                WhenShown(dialog => dialog.Text == "Paragraph", dialog =>
                {
                    ((ComboBox)All(dialog).First(control => control.Name == "alignment")).SelectedIndex = (int)TXTextControl.HorizontalAlignment.Right;
                    ((NumericUpDown)All(dialog).First(control => control.Name == "leftIndent")).Value = 40;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                ClickMenu(form, "FormatMenu", StandardCommands.FormatParagraph);
                Assert.Equal(TXTextControl.HorizontalAlignment.Right, body.Selection.ParagraphFormat.Alignment);
                Assert.Equal(40, body.Selection.ParagraphFormat.LeftIndent);

                // As with alignment, the list type is chosen by the ListType enum's numeric value.
                WhenShown(dialog => dialog.Text == "Bullets and Numbering", dialog =>
                {
                    ((ComboBox)All(dialog).First(control => control.Name == "listType")).SelectedIndex = (int)TXTextControl.ListType.Numbered;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                ClickMenu(form, "FormatMenu", StandardCommands.FormatBulletsAndNumbering);
                Assert.Equal(TXTextControl.ListType.Numbered, body.Selection.ListFormat.Type);
                ClickMenu(form, "IFFileMenu", StandardCommands.IFCommitAndClose);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>Opens a note's form from the notes view and types two paragraphs into its body.</summary>
        private RichNotesEditor OpenNoteBody(AchieveMainForm main, out Form form)
        {
            // The note titled "Ideas" is created in the model's database before the notes view
            // opens, and its form is then opened from that view's child view.
            NoteItem note = new NoteItem(model.GetDatabase());
            note.Title = "Ideas";
            Run(main, Commands.ViewGotoNotes);
            form = ((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(note, false);
            // Lets the form finish loading before its private fields are read.
            Application.DoEvents();
            // The editor is reached through private fields: detailPage on the form, then
            // notesEditor on that page.
            RichNotesEditor body = Field<RichNotesEditor>(Field<NoteRecordPage>(form, "detailPage"), "notesEditor");
            // SendKeys types into the focused control of the active window, so the form is
            // activated and the body focused first; {ENTER} splits the text into two paragraphs.
            Activate(form);
            body.Focus();
            SendKeys.SendWait("Plant roses{ENTER}Water them");
            Application.DoEvents();
            return body;
        }

        /// <summary>
        /// Finds the top-level menu by key and shows its drop-down while the item is looked up. The
        /// item is the one whose Tag is a ToolBase keyed with the command's name; First throws if
        /// there is none. The item is clicked after the drop-down is hidden, and DoEvents lets the
        /// command run before the caller asserts.
        /// </summary>
        private static void ClickMenu(Form form, string menuKey, StandardCommands command)
        {
            ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(form, menuKey);
            menu.ShowDropDown();
            ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().First(candidate => candidate.Tag is Infragistics.Win.UltraWinToolbars.ToolBase && ((Infragistics.Win.UltraWinToolbars.ToolBase)candidate.Tag).Key == command.ToString());
            menu.HideDropDown();
            item.PerformClick();
            Application.DoEvents();
        }
    }
}
