using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// A body typed in the note form is found by Advanced Find, and Ctrl+Insert in the notes grid
    /// makes a child of the selected note.
    /// </summary>
    public class NotesTests
    {
        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);
        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [System.Runtime.InteropServices.DllImport("libXtst.so.6")]
        private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool down, IntPtr delay);

        /// <summary>Presses Ctrl+Insert on the X keyboard (Mono's SendKeys sends Insert as the minus key).</summary>
        private static void CtrlInsert()
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            uint ctrl = XKeysymToKeycode(display, (IntPtr)0xffe3), insert = XKeysymToKeycode(display, (IntPtr)0xff63);
            XTestFakeKeyEvent(display, ctrl, true, IntPtr.Zero);
            XTestFakeKeyEvent(display, insert, true, IntPtr.Zero);
            XTestFakeKeyEvent(display, insert, false, IntPtr.Zero);
            XTestFakeKeyEvent(display, ctrl, false, IntPtr.Zero);
            XCloseDisplay(display);
            for (int i = 0; i < 20; i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        // A word typed in the note form's body, saved with Save and Close, is found by
        // Edit > Advanced Find in that note.
        [Fact]
        public void NoteForm_BodyTypedThereIsFoundByAdvancedFind()
        {
            DocumentModel model = NewDocument();
            NoteItem note = new NoteItem(model.GetDatabase());
            note.Title = "Ideas";
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoNotes, DocumentViewContainerId.Notes, note.RecordId);
                ClickMenu(main, "FileOpenSelectedItems");
                NoteRecordForm form = Opened<NoteRecordForm>();
                RichNotesEditor body = Field<RichNotesEditor>(Field<NoteRecordPage>(form, "detailPage"), "notesEditor");
                Activate(form);
                body.Focus();
                SendKeys.SendWait("Plant marigolds");
                Application.DoEvents();
                ClickMenu(form, "IFCommitAndClose");
                Assert.True(form.IsDisposed);

                ClickMenu(main, "EditAdvancedFind");
                FindForm find = Opened<FindForm>();
                Field<Control>(find, "txtSearchText").Text = "marigolds";
                Field<Button>(find, "cmdFind").PerformClick();
                Application.DoEvents();
                ListView matches = Field<ListView>(find, "lvMatches");
                Assert.NotEqual(0, matches.Items.Count);
                Assert.Equal(note.RecordId, ((DataRecord)((PatternMatchInfo)matches.Items[0].Tag).Data).RecordId);
                find.Close();
            }
        }

        // Ctrl+Insert on a note in the notes grid adds a note under it: the new row follows its
        // parent's row, one outline level in.
        [Fact]
        public void NotesGrid_CtrlInsertAddsAChildOfTheSelectedNote()
        {
            DocumentModel model = NewDocument();
            NoteItem parent = new NoteItem(model.GetDatabase());
            parent.Title = "Garden";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoNotes, DocumentViewContainerId.Notes, parent.RecordId);
                RecordGrid grid = Find<RecordGrid>(view);
                Activate(main);
                // The first focus change only takes the category combo out of its edit mode.
                grid.Focus();
                grid.Focus();
                Application.DoEvents();
                CtrlInsert();
                ArrayList notes = model.GetDatabase().Notes.SelectBase((Dalriza.Record.RecordSelectCriteria)null);
                Assert.Equal(2, notes.Count);
                NoteItem child = (NoteItem)notes[((NoteItem)notes[0]).RecordId.Equals(parent.RecordId) ? 1 : 0];
                Assert.Equal(parent.NoteItemId, child.ParentNoteId);
                Assert.Equal(parent.RecordId, grid.GetRecord(grid.Rows[0]).RecordId);
                DataRecord shown = grid.GetRecord(grid.Rows[1]);
                Assert.Equal(child.RecordId, shown.RecordId);
                Assert.Equal(1, shown.GetOutlineLevel(true));
            }
        }

        // A rich-text note that fails to parse, shown after another note, is saved on leaving
        // the note viewer with its own text.
        [Fact]
        public void NoteViewer_UnreadableNoteIsSavedWithItsOwnText()
        {
            TwoNotes source = new TwoNotes();
            using (Form form = new Form())
            {
                NoteViewerControl viewer = new NoteViewerControl();
                TextBox other = new TextBox();
                form.Controls.Add(other);
                form.Controls.Add(viewer);
                form.Show();
                viewer.SetViewerItem(source);
                source.Select(2, @"{\rtf1 Water \'zz them}");
                Activate(form);
                Field<RichNotesEditor>(viewer, "m_RichText").Focus();
                other.Focus();
                Application.DoEvents();
                Assert.Equal(2, source.SavedId);
                Assert.Contains("Water", RtfConverter.ToPlainText(source.Saved));
            }
        }

        /// <summary>A note viewer source showing one of two rich-text notes.</summary>
        private class TwoNotes : INoteViewerSource
        {
            private int id = 1;
            private string notes = @"{\rtf1 Plant roses}";
            public string Saved;
            public object SavedId;
            public event EventHandler CurrentNoteViewerItemChanged;
            public bool HasCurrentNoteViewerItem { get { return true; } }

            public string GetCurrentNoteViewerItemNotes(ref bool notesAreRTF, ref object viewerItemID)
            {
                notesAreRTF = true;
                viewerItemID = id;
                return notes;
            }

            public bool SaveCurrentNoteViewerItemNotes(string rtfNotes, bool isRTF, object viewerItemID)
            {
                Saved = rtfNotes;
                SavedId = viewerItemID;
                return true;
            }

            public void Select(int newId, string newNotes)
            {
                id = newId;
                notes = newNotes;
                CurrentNoteViewerItemChanged(this, EventArgs.Empty);
            }
        }

        // A note body with braces keeps them when its text is read back for searching.
        [Fact]
        public void NoteBodyKeepsBracesInItsText()
        {
            Assert.Equal("Budget {draft}", RtfConverter.ToPlainText(RtfConverter.ToRtf("Budget {draft}")));
        }

        // The fallback letter after a Unicode character is not read as text.
        [Fact]
        public void NoteBodyDropsTheUnicodeFallbackLetter()
        {
            Assert.Equal("5 \u20ac", RtfConverter.ToPlainText(@"{\rtf1 5 \u8364E}"));
        }
    }
}
