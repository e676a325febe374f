using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The project and task forms as a new user fills them in from the main window.
    /// </summary>
    public class ProjectTaskFormTests
    {
        // A description typed on the project form's General page is kept after File > Save
        // and Close, and the Details page, which shows it too, shows it on reopening.
        [Fact]
        public void ProjectForm_DescriptionTypedOnTheGeneralPageIsKept()
        {
            DocumentModel model = NewDocument();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase list = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                ProjectRecordForm form = (ProjectRecordForm)list.OpenRecordForm(shed, false);
                Field<TextBox>(Find<ProjectGeneralPage>(form), "descriptionBox").Text = "Timber, 2 x 3 m";
                ClickMenu(form, "IFCommitAndClose");
                Assert.Equal("Timber, 2 x 3 m", shed.Description);

                form = (ProjectRecordForm)list.OpenRecordForm(shed, false);
                Assert.Equal("Timber, 2 x 3 m", Field<MultilineTextEditor>(Find<WorkOrderDetailPanel>(form), "m_DescriptionEditor").Text);
                form.Close();
            }
        }
    

        // A contact added as a new row of the task form's Contacts page belongs to the task
        // after File > Save and Close and is listed again on reopening.
        [Fact]
        public void TaskForm_NewContactRowIsKept()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            Contact miller = new Contact(db);
            miller.LastName = "Miller";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase list = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, wood.TaskId);
                TaskRecordForm form = (TaskRecordForm)list.OpenRecordForm(wood, false);
                RecordGrid grid = Field<RecordGrid>(Find<ContactsPage>(form), "contactsGrid");
                TaskContact added = (TaskContact)((DataViewRecordList)grid.DataSource).AddNewRecord(true);
                added.ContactId = miller.ContactId;
                ClickMenu(form, "IFCommitAndClose");

                form = (TaskRecordForm)list.OpenRecordForm(wood, false);
                grid = Field<RecordGrid>(Find<ContactsPage>(form), "contactsGrid");
                Assert.Equal(1, grid.Rows.Count);
                TaskContact shown = (TaskContact)grid.GetRecord(grid.Rows[0]);
                Assert.Equal(miller.ContactId, shown.ContactId);
                Assert.Equal(wood.TaskId, shown.TaskId);
                form.Close();
            }
        }
    }
}
