using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Editing aids: the home overview's project picker, the keywords of the note form's keyword
    /// picker and the note editor's Insert Link.
    /// </summary>
    public class EditingAidsTests
    {
        // The home overview's Prioritize Tasks link asks for the project in a picker that
        // lists the projects by their names; the picked one's tasks are then shown in the task list.
        [Fact]
        public void HomeOverview_PrioritizeTasksPickerListsTheProjectsByName()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            new ProjectEntity(db).Name = "Plant garden";
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ViewGotoHomeOverview);
                LinkLabel link = null;
                foreach (Control control in All(main.ActiveMdiChild))
                    if (control.Name == "mPrioritizeTasks")
                        link = (LinkLabel)control;
                List<string> listed = new List<string>();
                Answer<RecordPickerForm>(picker =>
                {
                    ListBox list = Field<ListBox>(picker, "itemList");
                    foreach (object item in list.Items)
                        listed.Add(list.GetItemText(item));
                    list.SelectedItem = shed;
                    picker.DialogResult = DialogResult.OK;
                });
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Application.DoEvents();
                Assert.Equal(new[] { "Build shed", "Plant garden" }, listed.ToArray());
                Assert.IsType<ToolbarsForm>(main.ActiveMdiChild);
            }
            finally
            {
                main.Close();
            }
        }

        // The keywords kept in Tools > Options are the ones the keyword picker of a
        // note's Keywords button offers; the keyword checked there goes into the note's box.
        [Fact]
        public void OptionsKeywords_AreOfferedByTheNoteFormsKeywordPicker()
        {
            DocumentModel model = NewDocument();
            AchieveMainForm main = Show(model);
            try
            {
                WhenShown(open => open is SettingsDialog, open =>
                {
                    Field<TextBox>(open, "keywordsBox").Text = "Home; Work";
                    open.DialogResult = DialogResult.OK;
                });
                Run(main, Commands.ToolsOptions);
                Run(main, Commands.FileNewNote);
                NoteRecordForm form = Opened<NoteRecordForm>();
                NoteRecordPage page = Find<NoteRecordPage>(form);
                List<string> offered = new List<string>();
                Answer<KeywordEditorDialog>(dialog =>
                {
                    CheckedListBox list = Find<CheckedListBox>(dialog);
                    foreach (object item in list.Items)
                        offered.Add((string)item);
                    if (offered.Contains("Work"))
                        list.SetItemChecked(offered.IndexOf("Work"), true);
                    dialog.DialogResult = DialogResult.OK;
                });
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Field<Control>(page, "suggestButton"), new object[] { System.EventArgs.Empty });
                Assert.Equal(new[] { "Home", "Work" }, offered.ToArray());
                Assert.Equal("Work", Field<TextBox>(page, "keywordsBox").Text);
                form.Dispose();
            }
            finally
            {
                main.Close();
            }
        }

        // Insert Link of a note's text editor (its right-click menu) shows the text typed
        // for the link and points it at the address typed.
        [Fact]
        public void NoteEditorInsertLink_ShowsTheTextAndTargetsTheAddress()
        {
            DocumentModel model = NewDocument();
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.FileNewNote);
                NoteRecordForm form = Opened<NoteRecordForm>();
                RichNotesEditor body = Field<RichNotesEditor>(Find<NoteRecordPage>(form), "notesEditor");
                Activate(form);
                body.Focus();
                Answer<LinkDialog>(dialog =>
                {
                    Field<TextBox>(dialog, "txtAddress").Text = "http://example.org";
                    Field<TextBox>(dialog, "txtText").Text = "Garden club";
                    dialog.DialogResult = DialogResult.OK;
                });
                foreach (MenuItem item in body.ContextMenu.MenuItems)
                    if (item.Text == "Insert &Link")
                        item.PerformClick();
                Application.DoEvents();
                Assert.Equal("Garden club", body.Text);
                foreach (TXTextControl.HypertextLink link in body.HypertextLinks)
                    Assert.Equal("http://example.org", link.Target);
                Assert.Equal(1, body.HypertextLinks.Count);
                form.Dispose();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
