/*
 * Drives appointments along the routes the program itself uses: commands routed to the appointment
 * form or to the main window, the week schedule's calendar, and the modal dialogs those commands
 * open. Helpers at the end build records straight in the document's database. NewAppointment makes
 * a 9:00 to 10:00 appointment today, and NewWeekly adds a recurrence to it. A dialog that a
 * command opens is answered by a WhenShown handler registered before the command runs, because the
 * modal dialog holds the command call until it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common.Recurrence;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The appointment form's recurrence, label and delete commands and its reminder, and the week
    /// schedule's commands on its appointments, each reached as the program reaches it.
    /// </summary>
    public class AppointmentTests
    {
        [Fact]
        public void RecurrenceCommand_MakesTheAppointmentWeeklyAndTheWeekShowsItsOccurrences()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Team meeting");
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                main.OpenFindObject(appointment, null);
                // The form opened for the appointment is fetched from the document by the
                // appointment's key.
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                // Registered first because the recurrence editor opens modally inside the routed
                // command. Clicking apply closes it with the editor's starting pattern, which the
                // test expects to be weekly.
                WhenShown(open => open is RecurrenceEditorForm, open => Field<Button>(open, "applyButton").PerformClick());
                Assert.True(Route(form, Dalriza.Achieve.Commands.AIAppointmentRecurrence, null));
                // Save is what writes the form's changes to the record, so IsRecurring is checked
                // after it.
                Assert.True(form.Save());
                form.Close();

                Assert.True(appointment.IsRecurring);
                Assert.Equal(RecurrencePattern.Weekly, appointment.GetRecurrencePattern().RecurrencePattern);
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                // Weekly from today, the range today through today + 14 holds today, today + 7 and
                // today + 14, hence 3.
                Assert.Equal(3, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
            }
        }

        [Fact]
        public void LabelCommand_PicksTheLabelTheFormSaves()
        {
            DocumentModel model = NewDocument();
            ColoredLabelRecord label = new ColoredLabelRecord(model.GetDatabase());
            label.Name = "Family";
            AppointmentRecord appointment = NewAppointment(model, "Dinner");
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                // The Custom label command takes the label's id as its parameter, and Save then
                // copies it to the record.
                Assert.True(Route(form, Dalriza.Achieve.Commands.AppointmentLabelCustom, label.LabelId));
                Assert.True(form.Save());
                Assert.Equal(label.LabelId, appointment.LabelId);
                Assert.True(Route(form, Dalriza.Achieve.Commands.AppointmentLabelNone, null));
                Assert.True(form.Save());
                form.Close();
            }
            // Checked after the main window is disposed: the record keeps the empty id the last
            // save gave it.
            Assert.Equal(Guid.Empty, appointment.LabelId);
        }

        [Fact]
        public void DeleteRange_OnAnOccurrenceDeletesItAloneAndTheRestOfTheSeriesStays()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewWeekly(model, "Yoga");
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                Assert.Equal(3, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
                // Only one occurrence falls on the day a week ahead. Selecting it makes it the
                // target of the delete command.
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today.AddDays(7), DateTime.Today.AddDays(7))), false);
                // The occurrence-or-series dialog is answered with OK, which the asserts show
                // deletes that occurrence alone.
                WhenShown(open => open is RecurringOpenDialog, open => open.DialogResult = DialogResult.OK);
                Run(main, Dalriza.Achieve.Commands.AppointmentDeleteRange, null);

                Assert.True(appointment.IsValid);
                Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today.AddDays(7), DateTime.Today.AddDays(7)));
                // The series record stays valid, and the three occurrences drop to two: today and
                // today + 14.
                Assert.Equal(2, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
            }
        }

        [Fact]
        public void WeekCommands_MarkTheSelectedAppointmentCompleteAndSetItsProject()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Site visit");
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garage";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                // Commands routed through the main window act on the calendar's selection.
                // WVSetAppointmentProject takes the project as its parameter.
                Run(main, Dalriza.Achieve.Commands.AppointmentCompleted, null);
                Assert.Equal(Dalriza.Achieve.DWP.AppointmentCompletionState.Completed, appointment.CompletionState);
                Run(main, Dalriza.Achieve.Commands.WVSetAppointmentProject, project);
                Assert.Equal(project.ProjectId, appointment.ProjectId);
            }
        }

        [Fact]
        public void ReminderSetOnTheForm_IsRegisteredWithTheReminderManager()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Dentist");
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                // The test expects the reminder 30 minutes before the 9:00 start, at 8:30 today.
                form.SetViewHours(30);
                Assert.True(form.Save());
                form.Close();

                Reminder registered = null;
                // Reminders are matched by display text, which carries the subject; the last match
                // is kept.
                foreach (IReminder reminder in main.GetReminderManager().Service.Reminders)
                    if (reminder.DisplayText == "Dentist")
                        registered = (Reminder)reminder;
                Assert.NotNull(registered);
                Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(-30), registered.ReminderTime);
            }
        }

        // A drag ends by moving the item and handing it to the data source; the move reaches the record,
        // and a moved occurrence of a series becomes its own appointment on that date.
        [Fact]
        public void DraggedAppointments_ReachTheirRecords()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord single = NewAppointment(model, "Call");
            AppointmentRecord series = NewWeekly(model, "Run");
            // The calendar is built on its own over lists from the same database, so no window is
            // shown. AppointmentChanged is what hands each moved item back to its record.
            SchedulerView calendar = new SchedulerView(model, new AppointmentList(model.GetDatabase(), null), new TimeChartAreaRecordList(model.GetDatabase(), null));
            // A week ahead only the series has an item, so its 9:00 occurrence moves two hours to
            // 11:00.
            foreach (AppointmentWeekViewItem item in calendar.GetAppointmentsInRange(DateTime.Today.AddDays(7), DateTime.Today.AddDays(7)))
            {
                item.Move(item.GetStartDateTime().AddHours(2));
                calendar.AppointmentChanged(item);
            }
            foreach (AppointmentWeekViewItem item in calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today))
            {
                // Today holds both the single appointment and the series' first occurrence. Only
                // the single one is moved, from 9:00 to 12:00, and its end follows to 13:00.
                if (item.DetailSyncEnabled.AppointmentId == single.AppointmentId)
                {
                    item.Move(item.GetStartDateTime().AddHours(3));
                    calendar.AppointmentChanged(item);
                }
            }

            Assert.Equal(DateTime.Today.AddHours(12), single.StartDateTime);
            Assert.Equal(DateTime.Today.AddHours(13), single.EndDateTime);
            // The series record keeps its 9:00 start, so moving the later occurrence did not move
            // the series.
            Assert.Equal(DateTime.Today.AddHours(9), series.StartDateTime);
            // UpdateData reloads the items, so the moved occurrence comes back as its own
            // appointment that breaks the recurrence, at 11:00.
            calendar.UpdateData();
            AppointmentWeekViewItem moved = (AppointmentWeekViewItem)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today.AddDays(7), DateTime.Today.AddDays(7)));
            Assert.True(moved.DetailSyncEnabled.BreaksRecurrence);
            Assert.Equal(DateTime.Today.AddDays(7).AddHours(11), moved.DetailSyncEnabled.StartDateTime);
        }

        // The old yearly floating pattern keeps its month in the interval field, which the rule reports as 1.
        [Fact]
        public void RecurrenceRecordAndRule_MapBothWaysKeepingTheMonthAndTheEnd()
        {
            DocumentModel model = NewDocument();
            RecurrenceOccurrence stored = new RecurrenceOccurrence(model.GetDatabase());
            stored.RecurrencePattern = RecurrencePattern.YearlyFloatingOld;
            // For this old pattern Period holds the month, 3, and the rule reports it as
            // YearlyFloatingMonth.
            stored.Period = 3;
            stored.Data1 = (int)RecurrenceWeek.Second;
            stored.Data2 = (int)RecurrenceWeekday.Tuesday;
            stored.RangeStart = new DateTime(2024, 1, 1);
            stored.RangeType = RecurrenceRange.AfterDate;
            stored.RangeEnd = new DateTime(2030, 12, 31);

            RecurrenceRule rule = stored.CreateWorkingMaster();
            Assert.Equal(3, rule.YearlyFloatingMonth);
            RecurrenceOccurrence copy = new RecurrenceOccurrence(model.GetDatabase());
            // AssignRule maps the rule back onto a new record, which must get the month back in
            // Period and keep the week, weekday and end date.
            copy.AssignRule(rule);

            Assert.Equal(3, copy.Period);
            Assert.Equal(stored.Data1, copy.Data1);
            Assert.Equal(stored.Data2, copy.Data2);
            Assert.Equal(new DateTime(2030, 12, 31), copy.RangeEnd);
            // The rules rebuilt from both records must agree, so the mapping loses nothing that
            // MatchesRule compares.
            Assert.True(rule.MatchesRule(copy.CreateWorkingMaster()));
        }

        /// <summary>
        /// Adds a recurrence built from a rule starting today, which the week counts show to be
        /// weekly. It ties the appointment to that recurrence by RecurrenceId and by the
        /// IsRecurring flag.
        /// </summary>
        private static AppointmentRecord NewWeekly(DocumentModel model, string subject)
        {
            AppointmentRecord appointment = NewAppointment(model, subject);
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
            recurrence.AssignRule(new RecurrenceRule(DateTime.Today));
            appointment.RecurrenceId = recurrence.RecurrenceId;
            appointment.IsRecurring = true;
            return appointment;
        }

        /// <summary>
        /// Routes a command through the main window as its enum name and numeric value, and fails
        /// the test if no handler took it.
        /// </summary>
        private static void Run(AchieveMainForm main, Dalriza.Achieve.Commands command, object parameter)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, parameter));
        }

        /// <summary>
        /// Opens the weekly schedule and returns it, failing unless it became the active MDI child.
        /// </summary>
        private static ScheduleView ShowWeek(AchieveMainForm main)
        {
            Assert.True(main.RouteCommand(new CommandInfo("ViewGotoWeeklySchedule", (long)Dalriza.Achieve.Commands.ViewGotoWeeklySchedule), CommandHandleCode.Execute, null));
            return Assert.IsType<ScheduleView>(main.ActiveMdiChild);
        }

        private static AppointmentRecord NewAppointment(DocumentModel model, string subject)
        {
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = subject;
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            return appointment;
        }

        /// <summary>
        /// Same routing as Run but sent to the appointment form; the caller asserts the result.
        /// </summary>
        private static bool Route(AppointmentForm form, Dalriza.Achieve.Commands command, object parameter)
        {
            return form.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, parameter);
        }
    }
}
