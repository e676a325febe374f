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

        [Fact]
        public void NewAppointment_OpensItsFormFromTheFileMenuAndSavesTheSubject()
        {
            DocumentModel model = NewModel();
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                Run(main, Dalriza.Achieve.Commands.FileNewAppointment);
                Assert.Equal(1, model.GetDatabase().Appointments.Count);
                Appointment3 appointment = model.GetDatabase().Appointments.FindById(model.GetDatabase().GetDataSet().Tables["Appointments"].Rows[0]["AppointmentId"]);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                AppointmentPanel panel = Field<AppointmentPanel>(form, "appointmentPanel");
                TextBox subject = Field<TextBox>(panel, "subjectBox");
                Assert.True(subject.Enabled);
                subject.Text = "Dentist";
                Assert.True(form.Save());
                form.Close();
                Assert.Equal("Dentist", appointment.Subject);
                Assert.False(appointment.IsAllDayEvent);
                Assert.Equal(TimeSpan.FromHours(1), appointment.EndDateTime - appointment.StartDateTime);
            }
        }

        [Fact]
        public void ProjectBlock_GrowsTheSelectedProjectsBlockAndShowsTheWeek()
        {
            DocumentModel model = NewModel();
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
                project.Name = "Garden";
                project.ProjectBlockSize = 4;
                ViewContainerForm projects = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Projects);
                Assert.True(projects.ChildView.SelectById(project.ProjectId));
                Run(main, Dalriza.Achieve.Commands.ActionsIncreaseProjectBlockSize);
                Assert.Equal(5, project.ProjectBlockSize);
                Assert.IsType<ScheduleView>(main.ActiveMdiChild);
            }
        }

        [Fact]
        public void Reminders_DueMetricReminderIsListedInTheRemindersWindow()
        {
            DocumentModel model = NewModel();
            Metric3 metric = new Metric3(model.GetDatabase());
            metric.Title = "Weigh in";
            metric.ReminderTime = DateTime.Now.AddMinutes(-5);
            metric.HasReminder = true;
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                main.GetReminderManager().Service.CheckReminders(DateTime.Now);
                model.FindRemindersWindow(false).Close();
                Run(main, Dalriza.Achieve.Commands.ViewRemindersForm);
                ReminderWindow window = model.FindRemindersWindow(false);
                Assert.True(window.Visible);
                Assert.Equal(1, window.Reminders.Count);
                Assert.Equal("Weigh in", ((IReminder)window.Reminders[0]).DisplayText);
                window.Close();
            }
        }

        [Fact]
        public void AdvancedFind_FindsTheProjectAndOpensItsForm()
        {
            DocumentModel model = NewModel();
            ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
            project.Name = "Paint the fence";
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                Run(main, Dalriza.Achieve.Commands.EditAdvancedFind);
                FindForm find = null;
                foreach (Form open in Application.OpenForms)
                    find = find ?? open as FindForm;
                Assert.NotNull(find);
                Field<Control>(find, "txtSearchText").Text = "fence";
                find.GetType().GetMethod("StartSearch", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, null);
                ListView matches = Field<ListView>(find, "lvMatches");
                Assert.NotEqual(0, matches.Items.Count);
                Assert.Same(project, ((PatternMatchInfo)matches.Items[0].Tag).Context);
                matches.Items[0].Selected = true;
                find.GetType().GetMethod("cmdOpen_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { find, EventArgs.Empty });
                RecordDetailForm4 opened = null;
                foreach (Form open in Application.OpenForms)
                    opened = opened ?? open as RecordDetailForm4;
                Assert.Equal(project.ProjectId, opened.RecordId);
                opened.Close();
                find.Close();
            }
        }

        private static void Run(MainForm2 main, Dalriza.Achieve.Commands command)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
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
