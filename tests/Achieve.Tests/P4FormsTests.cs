using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// P4 forms: the information forms and dialogs the main window or its views open on a
    /// document's records (jobs 16, 20, 26, 28, 32, 46, 47, 51, 53), each opened as the program does.
    /// </summary>
    public class P4FormsTests
    {
        [Fact]
        public void ProjectForm_OpensFromTheProjectListAndSavesTheName()
        {
            DocumentModel model = NewModel();
            ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
            project.Name = "Kitchen";
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                ViewContainerForm projects = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Projects);
                RecordDetailForm4 form = (RecordDetailForm4)projects.ChildView.OpenRecordForm(project, false);
                TextBox name = Field<TextBox>(Field<ProjectGeneralPage>(form, "__fclassDisplay"), "nameBox");
                Assert.Equal("Kitchen", name.Text);
                Assert.StartsWith("Kitchen", form.Text);
                name.Text = "New kitchen";
                Assert.True(form.Save());
                form.Close();
            }
            Assert.Equal("New kitchen", model.GetDatabase().Projects.FindById(project.ProjectId).Name);
        }

        [Fact]
        public void TaskForm_OpensFromTheTaskListAndSavesTheName()
        {
            DocumentModel model = NewModel();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                ViewContainerForm tasks = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Tasks);
                RecordDetailForm3 form = (RecordDetailForm3)tasks.ChildView.OpenRecordForm(task, false);
                TextBox name = Field<TextBox>(Field<TaskEditForm2>(form, "taskBasicsTemplate"), "txtName");
                Assert.Equal("Call the builder", name.Text);
                name.Text = "Call the plumber";
                Assert.True(form.Save());
                form.Close();
            }
            Assert.Equal("Call the plumber", model.GetDatabase().Tasks.FindById(task.TaskId).Name);
        }

        private static DocumentModel NewModel()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return new DocumentModel();
        }

        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
