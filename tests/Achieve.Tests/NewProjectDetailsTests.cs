/*
 * Tests the New Project Details dialog (ResourceAssignmentForm) as the program opens it from File
 * > New Project from Template and from the master outline. NewDocument builds one result area with
 * two projects, a template holding one task and another project to act as parent, and keeps them
 * in fields for the tests. Each test sets up an Answer callback before routing the command. Inside
 * it, Pick sets up the picker's answer before the button that opens the picker is clicked. After
 * the dialog closes with OK, FindCopy locates the new project by name and the test checks what was
 * copied into it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The New Project Details dialog, opened as the program opens it on a document holding records.
    /// </summary>
    public class NewProjectDetailsTests
    {
        /// <summary>
        /// Set by NewDocument, which each test calls first; the fields are not valid before that
        /// call.
        /// </summary>
        private ResultArea area;
        private ProjectEntity template;
        private ProjectEntity other;

        private DocumentModel NewDocument()
        {
            // The application object is created only when none is running; see the same check in
            // MainWindowTests.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            area = new ResultArea(db);
            area.Name = "Home";
            template = new ProjectEntity(db);
            template.Name = "Build shed";
            template.ResultAreaId = area.ResultAreaId;
            other = new ProjectEntity(db);
            other.Name = "Paint house";
            other.ResultAreaId = area.ResultAreaId;
            TaskRecord task = new TaskRecord(db);
            task.Name = "Buy wood";
            task.ProjectId = template.ProjectId;
            return model;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Picks the item in the project picker and closes it with OK.</summary>
        private static void Pick(object item)
        {
            Answer<RecordPickerForm>(picker =>
            {
                Field<ListBox>(picker, "itemList").SelectedItem = item;
                picker.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// Returns the first project with the name that is neither seeded project, or null. This
        /// keeps a match on the template or the parent from passing as the copy.
        /// </summary>
        private ProjectEntity FindCopy(ProjectDataSet db, string name)
        {
            foreach (ProjectEntity p in db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                if (p.Name == name && p.ProjectId != template.ProjectId && p.ProjectId != other.ProjectId)
                    return p;
            return null;
        }

        // File > New Project from Template opens the New Project Details dialog; the template
        // and parent picked there and the details entered go into the copy.
        [Fact]
        public void ResourceAssignmentForm_NewProjectDetailsGoIntoTheTemplateCopy()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                // Picks the template, then the other project as parent, and fills in name,
                // priority, purpose and deadline. Before OK, the template text box must show the
                // template's parent path name.
                Answer<ResourceAssignmentForm>(details =>
                {
                    Pick(template);
                    Field<Button>(details, "templateButton").PerformClick();
                    Pick(other);
                    Field<Button>(details, "parentButton").PerformClick();
                    Field<TextBox>(details, "nameTextBox").Text = "Build barn";
                    Field<TextBox>(details, "priorityTextBox").Text = "B2";
                    Field<Control>(details, "purposeEditor").Text = "Room for the tractor";
                    Field<DatePicker>(details, "deadlinePicker").SetDate(new DateTime(2030, 5, 1), true);
                    Assert.Equal(template.GetParentPathName(true, true), Field<TextBox>(details, "templateTextBox").Text);
                    details.DialogResult = DialogResult.OK;
                });
                Assert.True(main.RouteCommand(new CommandInfo("FileNewProjectFromTemplate", (long)Commands.FileNewProjectFromTemplate), CommandHandleCode.Execute, null));
                // Lets the work that follows the dialog finish before the copy is looked for.
                Application.DoEvents();
                ProjectEntity copy = FindCopy(db, "Build barn");
                Assert.NotNull(copy);
                // The copy takes the picked parent and the entered details and gets the template's
                // one task. The template keeps its own name, so the template was copied and not
                // renamed.
                Assert.Equal(other.ProjectId, copy.ParentProjectId);
                Assert.Equal("B2", copy.PriorityText);
                Assert.Equal("Room for the tractor", copy.Purpose);
                Assert.Equal(new DateTime(2030, 5, 1), copy.Deadline);
                Assert.Equal(1, copy.Tasks.Count);
                Assert.Equal("Build shed", template.Name);
            }
        }

        // Outline > Create Project from Template starts the dialog on the selected result
        // area; the copy goes into that area, not the template's, and takes no parent project.
        [Fact]
        public void ResourceAssignmentForm_OutlineStartsOnTheSelectedArea()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea garden = new ResultArea(db);
            garden.Name = "Garden";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                MainWindow window = (MainWindow)main.DisplayViewContainer((int)DocumentViewContainerId.MasterOutline);
                RecordGrid grid = Find<RecordGrid>(window.View);
                // Activating the garden area's row in the outline is what the command starts the
                // dialog on.
                grid.ActivateRow(grid.FindRowById(garden.ResultAreaId, grid.Rows, true));
                Answer<ResourceAssignmentForm>(details =>
                {
                    // The parent text box is checked as soon as the dialog opens, before any pick.
                    // Only the template is picked afterwards, so the parent comes from the
                    // selected row.
                    Assert.Equal(garden.DetailSyncEnabled, Field<TextBox>(details, "parentTextBox").Text);
                    Pick(template);
                    Field<Button>(details, "templateButton").PerformClick();
                    Field<TextBox>(details, "nameTextBox").Text = "Raised beds";
                    details.DialogResult = DialogResult.OK;
                });
                CommandInfo create = new CommandInfo("OutlineCreateProjectFromTemplate", (long)Commands.OutlineCreateProjectFromTemplate);
                Assert.True(window.View.RouteCommand(create, CommandHandleCode.Execute, null));
                Application.DoEvents();
                ProjectEntity copy = FindCopy(db, "Raised beds");
                Assert.NotNull(copy);
                // The copy lands in the selected garden area rather than the template's area, and
                // with no parent project its ParentProjectId is Guid.Empty.
                Assert.Equal(garden.ResultAreaId, copy.ResultAreaId);
                Assert.Equal(Guid.Empty, copy.ParentProjectId);
            }
        }
    }
}
