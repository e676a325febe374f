/*
 * Tests that build a document model in memory, show it in the main window through MainWindowDriver
 * and check records, scheduler appointments or saved files after running commands. A test adds
 * appointment, project and task records to the model's database, opens the week, a project or task
 * view or an item's form, and then runs commands through MainWindowDriver.Run, RouteCommand or a
 * form's menu items. A command that opens a modal dialog blocks, so WhenShown is called first and
 * starts a timer that acts on the dialog once it appears. Each test builds its own document, and
 * each file written to the temp folder has a new GUID name and is deleted within the test.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Dalriza.Common.Recurrence;
using Xunit;
using Commands = Dalriza.Achieve.Commands;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Calendar and reports: a series saved and reopened in the week, the week's right-click
    /// commands with Undo, the appointment form's Appointment menu, project blocks in the week, and
    /// the reports' bodies.
    /// </summary>
    public class CalendarReportTests
    {
        // A weekly series saved to a file and opened again shows its occurrences in the week.
        [Fact]
        public void SavedSeries_ReopenedShowsItsOccurrencesInTheWeek()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord series = NewAppointment(model, "Choir");
            // The recurrence lives in the same database as the appointment and starts today; the
            // appointment joins it through RecurrenceId together with IsRecurring.
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
            recurrence.AssignRule(new RecurrenceRule(DateTime.Today));
            series.RecurrenceId = recurrence.RecurrenceId;
            series.IsRecurring = true;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat");
            Assert.True(model.SaveModel(file));

            // A fresh model, so whatever the week shows can only come from the file.
            DocumentModel reopened = new DocumentModel();
            Assert.True(reopened.OpenModel(file));
            // The file is deleted before the window opens, so the window works only from the
            // loaded model.
            File.Delete(file);
            using (AchieveMainForm main = MainWindowDriver.Show(reopened))
            {
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                // A weekly series that starts today falls on today, day 7 and day 14 of this
                // range, so a count of three means both ends of the range are included.
                Assert.Equal(3, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
            }
        }

        // Each right-click item changes the selected appointment and Undo takes back the last
        // change alone; Delete takes one occurrence out of a series and Undo brings it back.
        [Fact]
        public void WeekRightClickCommands_ChangeTheSelectedAppointmentAndUndoTakesThemBack()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Lunch");
            // A label is assigned so that Label None makes a visible change, from this label's id
            // to Guid.Empty.
            ColoredLabelRecord label = new ColoredLabelRecord(model.GetDatabase());
            appointment.LabelId = label.LabelId;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                // Assert.Single also checks that Lunch is the only appointment today; the commands
                // below act on the selected appointment.
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                MainWindowDriver.Run(main, Commands.AppointmentShowTimeAsOutOfOffice);
                Assert.Equal(Dalriza.Achieve.DWP.ShowTimeAs.OutOfOffice, appointment.ShowTimeAs);
                MainWindowDriver.Run(main, Commands.AppointmentIsMVP);
                Assert.True(appointment.IsMVP);
                MainWindowDriver.Run(main, Commands.AppointmentLabelNone);
                Assert.Equal(Guid.Empty, appointment.LabelId);

                // The first Undo brings back the label only, and IsMVP is still true, which shows
                // it took back the last change and nothing before it.
                MainWindowDriver.Run(main, Commands.EditUndo);
                Assert.Equal(label.LabelId, appointment.LabelId);
                Assert.True(appointment.IsMVP);
                // The next two Undos take back the MVP flag and then the show-as change, leaving
                // Busy, the value the appointment had before any command ran.
                MainWindowDriver.Run(main, Commands.EditUndo);
                MainWindowDriver.Run(main, Commands.EditUndo);
                Assert.Equal(Dalriza.Achieve.DWP.ShowTimeAs.Busy, appointment.ShowTimeAs);
                Assert.False(appointment.IsMVP);
                // Redo applies the show-as change again, because it was the last change Undo took
                // back.
                MainWindowDriver.Run(main, Commands.EditRedo);
                Assert.Equal(Dalriza.Achieve.DWP.ShowTimeAs.OutOfOffice, appointment.ShowTimeAs);

                // Deleting marks the same record object invalid, and Undo makes that same object
                // valid again.
                MainWindowDriver.Run(main, Commands.AppointmentDelete);
                Assert.False(appointment.IsValid);
                MainWindowDriver.Run(main, Commands.EditUndo);
                Assert.True(appointment.IsValid);

                // The series is added while the window is open, so UpdateData makes the calendar
                // read the records again.
                AppointmentRecord series = NewAppointment(model, "Run");
                RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
                recurrence.AssignRule(new RecurrenceRule(DateTime.Today));
                series.RecurrenceId = recurrence.RecurrenceId;
                series.IsRecurring = true;
                calendar.UpdateData();
                DateTime nextWeek = DateTime.Today.AddDays(7);
                // Lunch falls only on today, so the single appointment a week from now is the
                // series occurrence.
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(nextWeek, nextWeek)), false);
                MainWindowDriver.Run(main, Commands.AppointmentDelete);
                // Only that day's occurrence goes; the series record itself stays valid.
                Assert.Empty(calendar.GetAppointmentsInRange(nextWeek, nextWeek));
                Assert.True(series.IsValid);
                MainWindowDriver.Run(main, Commands.EditUndo);
                Assert.Single(calendar.GetAppointmentsInRange(nextWeek, nextWeek));
            }
        }

        // View Appointment Tasks selects the selected appointment's task in the task view.
        [Fact]
        public void ViewAppointmentTasks_SelectsTheAppointmentsTask()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "House";
            // The appointment points to the project and the task by their ids, which is what the
            // command follows.
            TaskRecord task = AddTask(model, project, "Paint the door");
            AppointmentRecord appointment = NewAppointment(model, "Painting");
            appointment.ProjectId = project.ProjectId;
            appointment.TaskId = task.TaskId;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                MainWindowDriver.Run(main, Commands.WVViewAppointmentTasks);

                ViewContainerForm tasks = Assert.IsAssignableFrom<ViewContainerForm>(main.ActiveMdiChild);
                // The container id is converted to int before it is compared with the enum value.
                Assert.Equal((int)DocumentViewContainerId.Tasks, Convert.ToInt32(tasks.ModelViewContainerId));
                Assert.Equal(task.TaskId, ((TaskRecord)Assert.Single(tasks.ChildView.GetSelectedRecords())).TaskId);
            }
        }

        // The form's Appointment menu sets the show-as time and deletes the appointment.
        [Fact]
        public void AppointmentMenu_SetsShowTimeAsAndDeletes()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Dentist");
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                // This opens the appointment's form, and the model finds that form by the record's
                // key.
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                // MenuItem searches the form's tool strips for the item whose tool key is the
                // command's name.
                MenuItem(form, Commands.AppointmentShowTimeAsTentative).PerformClick();
                Assert.NotNull(MenuItem(form, Commands.AppointmentLabelNone));
                // The value is checked after Save, so the test covers what the form writes to the
                // record.
                Assert.True(form.Save());
                Assert.Equal(Dalriza.Achieve.DWP.ShowTimeAs.Tentative, appointment.ShowTimeAs);

                // Delete closes and disposes the form and invalidates the record.
                MenuItem(form, Commands.AppointmentDelete).PerformClick();
                Assert.True(form.IsDisposed);
                Assert.False(appointment.IsValid);
            }
        }

        // New Project Block schedules the project, whose tasks then show as blocks in the week
        // over the working day of each day the scheduler placed them on; Schedule Block on a task
        // selects its block.
        [Fact]
        public void ProjectBlocks_ShowInTheWeekAndScheduleBlockSelectsTheTasksBlock()
        {
            DocumentModel model = NewDocument();
            // The week starts on Monday, and the work days counted below skip Saturday and Sunday.
            model.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Monday;
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garage";
            project.Priority = 5;
            project.Status = ProjectStatus.NotStarted;
            project.EffortDriven = false;
            TaskRecord first = AddTask(model, project, "Clear out");
            TaskRecord second = AddTask(model, project, "Paint");
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                MainWindowDriver.OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                // Scheduling the project must give the tasks target dates; the assertion checks
                // the first task's start date and the second task's end date.
                MainWindowDriver.Run(main, Commands.ActionsNewProjectBlock);
                Assert.True(first.HasTargetStartDate && second.HasTargetEndDate);

                SchedulerView calendar = Field<SchedulerView>(Assert.IsType<ScheduleView>(main.ActiveMdiChild), "calendar");
                ArrayList blocks = new ArrayList();
                // Only the blocks of the second task are kept from the range running from today to
                // that task's end.
                foreach (object item in calendar.GetAppointmentsInRange(DateTime.Today, second.TargetEndDate))
                    if (item is ProjectTaskChartArea && ((ProjectTaskChartArea)item).Task == second)
                        blocks.Add(item);
                // One block is expected on each weekday from the task's start to its end. A task
                // running Friday to Tuesday gives Friday, Monday and Tuesday, which is three
                // blocks.
                ArrayList workDays = new ArrayList();
                for (DateTime day = second.TargetStartDate.Date; day <= second.TargetEndDate.Date; day = day.AddDays(1))
                    if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                        workDays.Add(day);
                Assert.Equal(workDays.Count, blocks.Count);
                ProjectTaskChartArea firstDay = (ProjectTaskChartArea)blocks[0];
                Assert.Same(project, firstDay.Project);
                // The first block starts at the work-day start on the first work day, and the last
                // block ends at the work-day end on the last work day; blocks[0] is taken to be
                // the earliest.
                Assert.Equal((DateTime)workDays[0] + model.WorkDayStart.TimeOfDay, firstDay.GetStartDateTime());
                Assert.Equal((DateTime)workDays[workDays.Count - 1] + model.WorkDayEnd.TimeOfDay, ((ProjectTaskChartArea)blocks[blocks.Count - 1]).GetEndDateTime());

                // The calendar found earlier is reused here, so Schedule Block must select the
                // block in that same schedule view.
                MainWindowDriver.OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, second.TaskId);
                MainWindowDriver.Run(main, Commands.ActionsScheduleBlock);
                ProjectTaskChartArea selected = Assert.IsType<ProjectTaskChartArea>(Assert.Single(calendar.GetSelectedAppointments()));
                Assert.Same(second, selected.Task);
            }
        }

        // File > View Report on a project shows the project's and its tasks' values; the report
        // window's Save As writes them as RTF and as text, and Print reaches the print dialog.
        [Fact]
        public void ProjectReport_ShowsTheProjectAndItsTasksAndIsSavedAndPrinted()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            AddTask(model, project, "Order tiles");
            AddTask(model, project, "Lay floor");
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                MainWindowDriver.OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                MainWindowDriver.Run(main, Commands.FileViewReport);
                // Each open form is checked, and when several report windows are open the last one
                // found wins.
                ReportEditorForm window = null;
                foreach (Form open in Application.OpenForms)
                    window = open as ReportEditorForm ?? window;
                Assert.NotNull(window);
                // Field reads the window's private text control so its plain text can be checked.
                string text = Field<TXTextControl.TextControl>(window, "text").Text;
                Assert.Contains("Name: Kitchen", text);
                // The task's name must come after the project's name; if it were missing, IndexOf
                // would give -1 and the check would fail.
                Assert.True(text.IndexOf("Name: Order tiles") > text.IndexOf("Name: Kitchen"));
                Assert.Contains("Name: Lay floor", text);
                string rtf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
                string plain = Path.ChangeExtension(rtf, ".txt");
                // The type index is the position in the dialog's type list: 0 for RTF and 1 for
                // plain text.
                SaveAs(window, rtf, 0);
                SaveAs(window, plain, 1);
                // A separate control reads the RTF file back, so the check covers what was written
                // to disk.
                TXTextControl.TextControl readBack = new TXTextControl.TextControl();
                readBack.Load(rtf, TXTextControl.StreamType.RichTextFormat);
                Assert.Contains("Name: Kitchen", readBack.Text);
                Assert.Contains("Name: Lay floor", readBack.Text);
                Assert.Contains("Name: Order tiles", File.ReadAllText(plain));
                File.Delete(rtf);
                File.Delete(plain);

                Form printDialog = null;
                // The handler is set up before the command, because FilePrint blocks inside the
                // print dialog; the handler keeps the dialog and closes it with Cancel.
                WhenShown(delegate(Form dialog) { printDialog = dialog; dialog.DialogResult = DialogResult.Cancel; });
                Assert.True(window.RouteCommand(new CommandInfo("FilePrint", 0x100011171L), CommandHandleCode.Execute, null));
                // The dialog the handler caught is identified by its title.
                Assert.Equal("Print", printDialog.Text);
                window.Close();
            }
        }

        // Answers the report window's Save As dialog with the file and the type (0: RTF, 1: text).
        private static void SaveAs(ReportEditorForm window, string file, int type)
        {
            WhenShown(delegate(Form dialog)
            {
                // Combo boxes are collected in control order; the first is taken as the type list
                // and the second as the file name.
                ArrayList combos = new ArrayList();
                Collect(dialog, combos);
                ((ComboBox)combos[0]).SelectedIndex = type;
                ((ComboBox)combos[1]).Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            // RouteCommand returns true when the command was handled, and the file must exist once
            // the dialog closes.
            Assert.True(window.RouteCommand(new CommandInfo("FileSaveAs", 0x100011170L), CommandHandleCode.Execute, null));
            Assert.True(File.Exists(file));
        }

        /// <summary>
        /// Depth-first over all nested controls; the exact-type check leaves out classes derived
        /// from ComboBox.
        /// </summary>
        private static void Collect(Control parent, ArrayList combos)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.GetType() == typeof(ComboBox))
                    combos.Add(child);
                Collect(child, combos);
            }
        }

        // Acts on the next dialog (a window outside the main window) once it shows.
        private static void WhenShown(Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
            // dialog runs its own message loop.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // The first visible modal form found is taken to be the dialog.
                    if (open.Visible && open.Modal)
                    {
                        // The timer is stopped and disposed before the action runs, so the action
                        // runs once even if it opens another dialog.
                        timer.Stop();
                        timer.Dispose();
                        action(open);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first over the child controls; a tool strip is searched by its items using the
        /// command's name, and any other control by its own children.
        /// </summary>
        private static ToolStripItem MenuItem(Control parent, Commands command)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                ToolStripItem found = strip != null ? MenuItem(strip.Items, command.ToString()) : MenuItem(control, command);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static ToolStripItem MenuItem(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem item in items)
            {
                // An item matches when its Tag is a toolbar tool whose Key equals the command
                // name.
                Infragistics.Win.UltraWinToolbars.ToolBase tool = item.Tag as Infragistics.Win.UltraWinToolbars.ToolBase;
                if (tool != null && tool.Key == key)
                    return item;
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    // Each drop-down is opened while its items are searched and hidden again
                    // afterwards, whether or not a match is found.
                    menu.ShowDropDown();
                    ToolStripItem found = MenuItem(menu.DropDownItems, key);
                    menu.HideDropDown();
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Every task made here has priority 5 and the same effort left; the caller sets everything
        /// else.
        /// </summary>
        private static TaskRecord AddTask(DocumentModel model, ProjectEntity project, string name)
        {
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = name;
            task.ProjectId = project.ProjectId;
            task.Priority = 5;
            task.EffortLeft = new TimeDuration(6 * 60);
            return task;
        }

        private static ScheduleView ShowWeek(AchieveMainForm main)
        {
            // Goes to the weekly schedule and checks that it became the active MDI child.
            MainWindowDriver.Run(main, Commands.ViewGotoWeeklySchedule);
            return Assert.IsType<ScheduleView>(main.ActiveMdiChild);
        }

        private static AppointmentRecord NewAppointment(DocumentModel model, string subject)
        {
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = subject;
            // The appointment runs from nine to ten today, so a today-to-today range finds it.
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            return appointment;
        }
    }
}
