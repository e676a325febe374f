/*
 * Opens the information forms and dialogs the way the main window or its views open them and
 * checks what they show and store. Most tests make a fresh document with NewDocument, add records
 * to its database, show an AchieveMainForm on it and route commands through the local Run, which
 * fails when a command is not handled. Modal dialogs are worked by callbacks given to WhenShown
 * before the command that shows them, and settings a dialog saves are checked on a newly built
 * DocumentModel after the main window is disposed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The information forms and dialogs the main window or its views open on a document's records,
    /// each opened as the program does.
    /// </summary>
    public class FormsTests
    {
        [Fact]
        public void ProjectForm_OpensFromTheProjectListAndSavesTheName()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ViewContainerForm projects = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Projects);
                ProjectRecordForm form = (ProjectRecordForm)projects.ChildView.OpenRecordForm(project, false);
                TextBox name = Field<TextBox>(Field<ProjectGeneralPage>(form, "__fclassDisplay"), "nameBox");
                Assert.Equal("Kitchen", name.Text);
                Assert.StartsWith("Kitchen", form.Text);
                name.Text = "New kitchen";
                // Save returns true here; the name is checked again after the using block has
                // disposed the main window, through a fresh lookup by id.
                Assert.True(form.Save());
                form.Close();
            }
            Assert.Equal("New kitchen", model.GetDatabase().Projects.FindById(project.ProjectId).Name);
        }

        [Fact]
        public void TaskForm_OpensFromTheTaskListAndSavesTheName()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            task.Company = "Acme";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ViewContainerForm tasks = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Tasks);
                TaskRecordForm form = (TaskRecordForm)tasks.ChildView.OpenRecordForm(task, false);
                TextBox name = Field<TextBox>(Field<TaskGeneralPage>(form, "taskBasicsTemplate"), "txtName");
                Assert.Equal("Call the builder", name.Text);
                name.Text = "Call the plumber";
                // The expense fields sit on their own ExpenseEditForm inside the task form; one
                // Save stores the general page's name and the mileage, while the company,
                // untouched, keeps its value.
                ExpenseEditForm expenses = Field<ExpenseEditForm>(form, "expenseTemplate");
                Assert.Equal("Acme", Field<TextBox>(expenses, "textCompany").Text);
                Field<TextBox>(expenses, "textMileage").Text = "42 km";
                Assert.True(form.Save());
                form.Close();
            }
            TaskRecord saved = model.GetDatabase().Tasks.FindById(task.TaskId);
            Assert.Equal("Call the plumber", saved.Name);
            Assert.Equal("42 km", saved.Mileage);
            Assert.Equal("Acme", saved.Company);
        }

        [Fact]
        public void NewAppointment_OpensItsFormFromTheFileMenuAndSavesTheSubject()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                Run(main, Dalriza.Achieve.Commands.FileNewAppointment);
                Assert.Equal(1, model.GetDatabase().Appointments.Count);
                // The command adds exactly one appointment row; its AppointmentId is read from the
                // dataset table to find the record, and the record's key then finds its open form.
                AppointmentRecord appointment = model.GetDatabase().Appointments.FindById(model.GetDatabase().GetDataSet().Tables["Appointments"].Rows[0]["AppointmentId"]);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                AppointmentPanel panel = Field<AppointmentPanel>(form, "appointmentPanel");
                TextBox subject = Field<TextBox>(panel, "subjectBox");
                Assert.True(subject.Enabled);
                subject.Text = "Dentist";
                Assert.True(form.Save());
                form.Close();
                // The saved subject shows on the record, and the new appointment is neither
                // all-day nor ending before it starts.
                Assert.Equal("Dentist", appointment.Subject);
                Assert.False(appointment.IsAllDayEvent);
                Assert.True(appointment.EndDateTime > appointment.StartDateTime);
            }
        }

        [Fact]
        public void FoundAppointment_OpensInItsFormWhoseShowAsAndDeleteCommandsWork()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                // The record is opened as a find result would open it, and its form is then looked
                // up by the record's key.
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                Assert.Equal("Dentist", Field<TextBox>(Field<AppointmentPanel>(form, "appointmentPanel"), "subjectBox").Text);
                Assert.True(form.RouteCommand(new CommandInfo("AppointmentShowTimeAsTentative", (long)Dalriza.Achieve.Commands.AppointmentShowTimeAsTentative), CommandHandleCode.Execute, null));
                Assert.True(form.Save());
                // ShowTimeAs reads Tentative only after the form's Save following the routed
                // command.
                Assert.Equal(Dalriza.Achieve.DWP.ShowTimeAs.Tentative, appointment.ShowTimeAs);
                // The id is kept before deleting so the lookup afterwards can use it; the delete
                // command disposes the form and FindById then returns null.
                Guid id = appointment.AppointmentId;
                Assert.True(form.RouteCommand(new CommandInfo("AppointmentDelete", (long)Dalriza.Achieve.Commands.AppointmentDelete), CommandHandleCode.Execute, null));
                Assert.True(form.IsDisposed);
                Assert.Null(model.GetDatabase().Appointments.FindById(id));
            }
        }

        [Fact]
        public void ProjectBlock_GrowsTheSelectedProjectsBlockAndShowsTheWeek()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ProjectEntity project = new ProjectEntity(model.GetDatabase());
                project.Name = "Garden";
                project.ProjectBlockSize = 4;
                ViewContainerForm projects = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Projects);
                Assert.True(projects.ChildView.SelectById(project.ProjectId));
                // With the project selected, the increase command takes its block size from 4 to 5
                // and leaves a ScheduleView as the active MDI child.
                Run(main, Dalriza.Achieve.Commands.ActionsIncreaseProjectBlockSize);
                Assert.Equal(5, project.ProjectBlockSize);
                Assert.IsType<ScheduleView>(main.ActiveMdiChild);
            }
        }

        [Fact]
        public void BlockSchedulingOptions_OpenFromTheToolsMenuAndSaveTheWorkWeek()
        {
            DocumentModel model = NewDocument();
            // The first day starts as Monday so that picking the Sunday work week is a change; the
            // callback checks that option and clicks OK, and the check after disposal reads a new
            // DocumentModel.
            model.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Monday;
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                WhenShown(open => open is ScheduleSettingsDialog, open =>
                {
                    Field<RadioButton>(open, "m_optWorkSunday").Checked = true;
                    Field<Button>(open, "m_btnOk").PerformClick();
                });
                Run(main, Dalriza.Achieve.Commands.ToolsProjectBlockSchedulingOptions);
            }
            Assert.Equal(DayOfWeek.Sunday, new DocumentModel().CalendarViewSettings.FirstDayOfWeek);
        }

        [Fact]
        public void Reminders_DueMetricReminderIsListedInTheRemindersWindow()
        {
            DocumentModel model = NewDocument();
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.Title = "Weigh in";
            // A reminder time five minutes before now makes the reminder due at the CheckReminders
            // call.
            metric.ReminderTime = DateTime.Now.AddMinutes(-5);
            metric.HasReminder = true;
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                main.GetReminderManager().Service.CheckReminders(DateTime.Now);
                // The check leaves a reminders window open, which is closed so that the
                // ViewRemindersForm command is what shows it again, with the one due reminder
                // listed.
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
        public void Reminders_SnoozedReminderComesDueAgainAndDismissedOneIsSwitchedOff()
        {
            DocumentModel model = NewDocument();
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.Title = "Weigh in";
            metric.ReminderTime = DateTime.Now.AddMinutes(-5);
            metric.HasReminder = true;
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ReminderService service = main.GetReminderManager().Service;
                service.CheckReminders(DateTime.Now);
                ReminderWindow window = model.FindRemindersWindow(false);
                Field<ListBox>(window, "reminderList").SelectedIndex = 0;
                // The snooze is 10 minutes from now: a check 9 minutes ahead lists nothing and one
                // 11 minutes ahead lists the reminder again.
                Field<NumericUpDown>(window, "snoozeMinutesBox").Value = 10;
                Field<Button>(window, "snoozeButton").PerformClick();
                Assert.Equal(0, window.Reminders.Count);
                service.CheckReminders(DateTime.Now.AddMinutes(9));
                Assert.Equal(0, window.Reminders.Count);
                service.CheckReminders(DateTime.Now.AddMinutes(11));
                Assert.Equal(1, window.Reminders.Count);
                Field<ListBox>(window, "reminderList").SelectedIndex = 0;
                // Dismissing the reminder empties the list and turns HasReminder off on the metric
                // itself.
                Field<Button>(window, "dismissButton").PerformClick();
                Assert.Equal(0, window.Reminders.Count);
                Assert.False(metric.HasReminder);
                window.Close();
            }
        }

        [Fact]
        public void AdvancedFind_FindsTheProjectAndOpensItsForm()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Paint the fence";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                Run(main, Dalriza.Achieve.Commands.EditAdvancedFind);
                FindForm find = null;
                foreach (Form open in Application.OpenForms)
                    find = find ?? open as FindForm;
                Assert.NotNull(find);
                Field<Control>(find, "txtSearchText").Text = "fence";
                // The non-public search method is invoked by reflection with no arguments; the
                // first match's Tag holds a PatternMatchInfo whose Context is the project object
                // itself.
                find.GetType().GetMethod("StartSearch", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, null);
                ListView matches = Field<ListView>(find, "lvMatches");
                Assert.NotEqual(0, matches.Items.Count);
                Assert.Same(project, ((PatternMatchInfo)matches.Items[0].Tag).Context);
                matches.Items[0].Selected = true;
                // With the first match selected, the non-public open handler is invoked by
                // reflection, and the document then holds the project's form for its id.
                find.GetType().GetMethod("cmdOpen_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { find, EventArgs.Empty });
                ProjectRecordForm opened = (ProjectRecordForm)model.GetInformationForm(20, project.ProjectId);
                Assert.Equal(project.ProjectId, opened.RecordId);
                opened.Close();
                find.Close();
            }
        }

        [Fact]
        public void ProjectForm_GoalFormCommandReopensTheProjectInTheGoalForm()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Run a marathon";
            // No main window is shown here; the form is opened on the document alone.
            ProjectRecordForm form = (ProjectRecordForm)ViewFactory.OpenInformationForm(model, 20, project.ProjectId, typeof(ProjectRecordForm), false);
            Field<TextBox>(Field<ProjectGeneralPage>(form, "__fclassDisplay"), "nameBox").Text = "Run two marathons";
            // The name typed but not saved reaches the goal form's valueBox, and the document no
            // longer returns a project form for the id.
            Assert.True(form.RouteCommand(new CommandInfo("PISwitchToGoalForm", (long)Dalriza.Achieve.Commands.PISwitchToGoalForm), CommandHandleCode.Execute, null));
            Assert.True(form.IsDisposed);
            Assert.Null(model.GetInformationForm(20, project.ProjectId));
            GoalMainForm goal = (GoalMainForm)model.GetInformationForm(80, project.ProjectId);
            Assert.Equal("Run two marathons", Field<TextBox>(Field<ProjectDetailsForm>(goal, "projectDetailsForm1"), "valueBox").Text);
            goal.Close();
        }

        [Fact]
        public void Options_OpenFromTheToolsMenuAndSaveTheSyncPeriod()
        {
            DocumentModel model = NewDocument();
            model.SyncPeriod = 30;
            // Holds the value the dialog showed so it can be checked after the dialog has closed.
            decimal shown = 0;
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                WhenShown(open => open is SettingsDialog, open =>
                {
                    NumericUpDown period = Field<NumericUpDown>(open, "syncPeriodEdit");
                    shown = period.Value;
                    period.Value = 50;
                    // Setting DialogResult closes the modal dialog; 30 shown and 50 read from a
                    // new DocumentModel show the dialog both read and stored the period.
                    open.DialogResult = DialogResult.OK;
                });
                Run(main, Dalriza.Achieve.Commands.ToolsOptions);
            }
            Assert.Equal(30m, shown);
            Assert.Equal(50, new DocumentModel().SyncPeriod);
        }

        [Fact]
        public void AboutAndFeedback_OpenFromTheHelpMenu()
        {
            // StartedModel, not NewDocument, so the application has gone through the registration
            // steps before the Help commands run.
            DocumentModel model = StartedModel();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                Run(main, Dalriza.Achieve.Commands.HelpAbout);
                AboutBox about = null;
                foreach (Form open in Application.OpenForms)
                    about = about ?? open as AboutBox;
                // The About box is taken as the first AboutBox open, and its caption must equal
                // the application's product title.
                Assert.Equal(AchieveApplication.GetApplication().ProductTitle, about.Text);
                about.Close();

                string reports = System.IO.Path.Combine(ModelApplication.GetDataFolder(), "Reports");
                // The Reports folder counts as holding no files when it does not exist yet;
                // sending must add exactly one file to it.
                int before = System.IO.Directory.Exists(reports) ? System.IO.Directory.GetFiles(reports).Length : 0;
                WhenShown(open => open is FeedbackForm, open =>
                {
                    Field<TextBox>(open, "txtTitle").Text = "Week view";
                    // This inner callback is set up before the send handler is invoked, so the
                    // message box the send shows is closed and the handler returns.
                    WhenShown(box => box.GetType().Name == "MessageBoxForm", box => box.Close());
                    open.GetType().GetMethod("btnSend_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(open, new object[] { open, EventArgs.Empty });
                });
                Run(main, Dalriza.Achieve.Commands.HelpSendFeedback);
                string[] files = System.IO.Directory.GetFiles(reports);
                Assert.Equal(before + 1, files.Length);
            }
        }

        private static void Run(AchieveMainForm main, Dalriza.Achieve.Commands command)
        {
            // Routes the command to the main window and fails the test when RouteCommand returns
            // false.
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
        }

        /// <summary>
        /// A document of an application gone through the registration steps Run takes before the
        /// main window (the stored registration, else a first use's).
        /// </summary>
        private static DocumentModel StartedModel()
        {
            DocumentModel model = NewDocument();
            ModelApplication application = ModelApplication.Instance;
            // The registration steps run only while application.Settings is null, so later calls
            // in the same process keep the first registration; the registration is loaded from
            // disk, and the non-public OnFirstUseStartUp is invoked by reflection with no
            // arguments.
            if (application.Settings == null)
            {
                application.SetRegistration(new PreferenceSet(LicenseToken.LoadFromDisk(PreferenceSet.StorageId)));
                typeof(AchieveApplication).GetMethod("OnFirstUseStartUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(application, null);
            }
            return model;
        }
    }
}
