using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Navigating between the views and the shortcuts of the default keyboard scheme.
    /// </summary>
    public class DefaultShortcutsTests
    {
        /// <summary>Sends the keys with Alt held (the X11 SendKeys drops Alt's key state).</summary>
        static void AltChord(string keys)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", flags).GetValue(null);
            byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", flags).GetValue(keyboard);
            state[(int)Keys.Menu] = 0x80;
            SendShortcut(keys);
        }

        // In a note's form the chords Ctrl+Shift+Alt+F, L and Ctrl+Shift+Alt+F, R align the
        // selected paragraph left and right, as Format > Align Left and Align Right do.
        [Fact]
        public void NoteForm_AlignChordsAlignLeftAndRight()
        {
            AchieveApplication.InitializeEngine();
            DocumentModel model = NewDocument();
            NoteItem note = new NoteItem(model.GetDatabase());
            note.Title = "Ideas";
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ViewGotoNotes);
                Form form = ((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(note, false);
                Application.DoEvents();
                RichNotesEditor body = Field<RichNotesEditor>(Field<NoteRecordPage>(form, "detailPage"), "notesEditor");
                Activate(form);
                body.Focus();
                SendKeys.SendWait("Plant roses");
                Application.DoEvents();
                body.Select(0, 5);
                AltChord("^+f");
                SendShortcut("r");
                Assert.Equal(TXTextControl.HorizontalAlignment.Right, body.Selection.ParagraphFormat.Alignment);
                AltChord("^+f");
                SendShortcut("l");
                Assert.Equal(TXTextControl.HorizontalAlignment.Left, body.Selection.ParagraphFormat.Alignment);
                ClickMenu(form, Dalriza.Common.StandardCommands.IFCommitAndClose.ToString());
            }
            finally
            {
                main.Close();
            }
        }
    }
}
