/*
 * Exercises the week schedule and appointments through the real forms and records. A mouse drag in
 * the week view moves an appointment and another drag creates one, and a recurring appointment's
 * reminder is dismissed. A metric's recurrence is read from and written back to its fields, a
 * moved occurrence is deleted from its form, and an appointment is made recurring in its form.
 * Records are created straight in a fresh document's database, and the tests then read the same
 * records, or a new SchedulerView over the database, to see what the commands changed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common.Recurrence;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Week schedule drags and the appointment behaviour beside them: the week view driven by the
    /// mouse as the user drives it, reminders of series, metric recurrence and deleting an occurrence
    /// broken off its series.
    /// </summary>
    public class WeekDragTests
    {
        // An appointment dragged one hour down has its record moved; a drag over empty slots makes a new
        // appointment of that range, selected.
        [Fact]
        public void WeekDrag_MovesTheAppointmentAndDragsOutANewOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                // The week view and its scheduler are private fields of the view, read by name.
                ScheduleView view = ShowWeek(main);
                WeekViewControl week = Field<WeekViewControl>(view, "ScheduleArea");
                SchedulerView calendar = Field<SchedulerView>(view, "calendar");
                // Column 0 is the first shown day; the appointment is put there from 9 to 10 so
                // its rectangle lies in that column.
                DateTime day = week.GetColumnDate(0);
                AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
                appointment.Subject = "Review";
                appointment.StartDateTime = day.AddHours(9);
                appointment.EndDateTime = day.AddHours(10);
                // Refreshing with true lets the week view show the record created after it was
                // shown, so Assert.Single below finds it.
                week.RefreshDisplay(true);

                IAppointment item = (IAppointment)Assert.Single(calendar.GetAppointmentsInRange(day, day));
                Rectangle rect = week.GetAppointmentRectInColumn(item, 0, false);
                Point grab = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                // The pixel height of one hour, from the 9:00 line to the 10:00 line; dragging the
                // centre down by that much moves 9–10 to 10–11, both ends shifting by the same
                // hour.
                int hour = week.ComputeTimeYCoord(day.AddHours(10)) - week.ComputeTimeYCoord(day.AddHours(9));
                Drag(week, grab, new Point(grab.X, grab.Y + hour));
                Assert.Equal(day.AddHours(10), appointment.StartDateTime);
                Assert.Equal(day.AddHours(11), appointment.EndDateTime);

                // One pixel inside the appointment's left edge, now at 10–11, keeps the second
                // drag in column 0, where 14:00 to 16:00 is empty, so the drag makes a new
                // appointment instead of moving one.
                int x = week.GetAppointmentRectInColumn(item, 0, false).Left + 1;
                Drag(week, new Point(x, week.ComputeTimeYCoord(day.AddHours(14))), new Point(x, week.ComputeTimeYCoord(day.AddHours(16))));
                // The new appointment is the only selection; its times are read through
                // DetailSyncEnabled.
                AppointmentWeekViewItem created = (AppointmentWeekViewItem)Assert.Single(calendar.GetSelectedAppointments());
                Assert.Equal(day.AddHours(14), created.DetailSyncEnabled.StartDateTime);
                Assert.Equal(day.AddHours(16), created.DetailSyncEnabled.EndDateTime);
                // The moved appointment and the new one make 2 in the day.
                Assert.Equal(2, calendar.GetAppointmentsInRange(day, day).Count);
                // The appointment form opened for the new appointment is closed before the main
                // window is disposed; the call relies on that form being open.
                model.FindAppointmentForm(created.GetAppointmentId()).Close();
            }
        }

        // A weekly appointment that began two weeks ago reminds of today's occurrence; dismissing it is kept in
        // the record, so a reminder read from the record again comes due before next week's.
        [Fact]
        public void SeriesReminder_ComesDueBeforeTheNextOccurrenceAndItsDismissalIsSaved()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Standup";
            // The series starts 14 days ago at 9:00, so today's 9:00 is an occurrence and the next
            // is 7 days on, as the last assertion expects.
            appointment.StartDateTime = DateTime.Today.AddDays(-14).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(-14).AddHours(10);
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
            recurrence.AssignRule(new RecurrenceRule(DateTime.Today.AddDays(-14)));
            appointment.RecurrenceId = recurrence.RecurrenceId;
            appointment.IsRecurring = true;
            appointment.HasReminder = true;
            // ReminderTime counts minutes before the start: 15 gives a reminder at 8:45 today.
            appointment.ReminderTime = 15;

            Reminder reminder = new Reminder(appointment, null);
            Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(-15), reminder.ReminderTime);
            // Dismissing stores the start of today's occurrence in LastExpiredReminder, so a
            // Reminder built again from the record skips it.
            reminder.Dismiss(false);

            Assert.Equal(DateTime.Today.AddHours(9), appointment.LastExpiredReminder);
            Reminder reread = new Reminder(appointment, null);
            Assert.True(reread.IsReminderActive);
            // Worked: Today+7 at 9:00 minus 15 minutes is 8:45 one week on, the next occurrence's
            // reminder.
            Assert.Equal(DateTime.Today.AddDays(7).AddHours(9).AddMinutes(-15), reread.ReminderTime);
        }

        // A metric recurring on the second Tuesday of March (the old yearly floating pattern) keeps March when
        // its rule is stored back.
        [Fact]
        public void MetricRecurrence_StoredBackKeepsTheMonthOfTheOldYearlyFloatingPattern()
        {
            DocumentModel model = NewDocument();
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.HasRecurrence = true;
            metric.RecurrenceStart = new DateTime(2024, 1, 1);
            metric.RecurrencePattern = RecurrencePattern.YearlyFloatingOld;
            // RecurrencePeriod carries the month here, 3 for March, with the week and the weekday
            // in the two data fields.
            metric.RecurrencePeriod = 3;
            metric.RecurrenceData1 = (int)RecurrenceWeek.Second;
            metric.RecurrenceData2 = (int)RecurrenceWeekday.Tuesday;
            metric.RecurrenceRangeType = RecurrenceRange.NoEnd;
            // The rule read from the old pattern is written back; the period staying 3 and the
            // reread rule matching the first show the month survived the round trip.
            RecurrenceRule rule = metric.GetRecurrence();

            metric.SetRecurrence(rule);

            Assert.Equal(3, metric.RecurrencePeriod);
            Assert.True(rule.MatchesRule(metric.GetRecurrence()));
        }

        // Deleting, in its form, an appointment moved off a series leaves that date out of the series.
        [Fact]
        public void DeletingAMovedOccurrence_LeavesItsDateOutOfTheSeries()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord series = NewAppointment(model, "Swim");
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
            recurrence.AssignRule(new RecurrenceRule(DateTime.Today));
            series.RecurrenceId = recurrence.RecurrenceId;
            series.IsRecurring = true;
            // The exception record is the occurrence a week from today, moved to 9–11; the series
            // itself stays 9–10 from today.
            AppointmentRecord moved = series.CreateRecurrenceExceptionRecord(DateTime.Today.AddDays(7).AddHours(9), DateTime.Today.AddDays(7).AddHours(11));
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                // The form is opened as the main window opens it, and the delete command is routed
                // to it instead of being clicked.
                Dalriza.Achieve.MainForm.CommandRoutingHelper.OpenAppointmentForm(model, moved);
                Assert.True(Route(model.FindAppointmentForm(moved.GetKey()), Dalriza.Achieve.Commands.AppointmentDelete));
            }

            // A new SchedulerView, built over fresh lists from the database, reads the series as
            // stored after the delete.
            SchedulerView calendar = new SchedulerView(model, new AppointmentList(model.GetDatabase(), null), new TimeChartAreaRecordList(model.GetDatabase(), null));
            Assert.False(moved.IsValid);
            Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today.AddDays(7), DateTime.Today.AddDays(7)));
            // From today to 14 days on, the weekly series has dates 0, 7 and 14; with 7 left out,
            // 2 remain, so deleting the exception did not bring back the regular occurrence.
            Assert.Equal(2, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
        }

        // An appointment opened from the main window and made recurring in its form stays editable when the
        // form loads it again: the form now shows the series.
        [Fact]
        public void AppointmentMadeRecurringInItsForm_StaysEditable()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = NewAppointment(model, "Lesson");
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                Dalriza.Achieve.MainForm.CommandRoutingHelper.OpenAppointmentForm(model, appointment);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                // The handler for the recurrence editor is set up before the command that shows
                // it, so its Apply button is clicked while the command runs.
                WhenShown(open => open is RecurrenceEditorForm, open => Field<Button>(open, "applyButton").PerformClick());
                Assert.True(Route(form, Dalriza.Achieve.Commands.AIAppointmentRecurrence));
                // Save must succeed before the reload, so the data the form loads is the recurring
                // series.
                Assert.True(form.Save());

                // LoadFormData is non-public on DocumentInformationForm and is invoked by
                // reflection to make the form load its data again.
                typeof(DocumentInformationForm).GetMethod("LoadFormData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                Assert.True(appointment.IsRecurring);
                // An enabled subject box is taken as the form being editable.
                Assert.True(Field<Control>(Field<AppointmentPanel>(form, "appointmentPanel"), "subjectBox").Enabled);
                form.Close();
            }
        }

        /// <summary>
        /// A plain one-hour appointment, 9 to 10 today, created in the document's database.
        /// </summary>
        private static AppointmentRecord NewAppointment(DocumentModel model, string subject)
        {
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = subject;
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            return appointment;
        }

        /// <summary>
        /// Routes the command to the form as a menu would, with the command's name and its numeric
        /// value; the result is RouteCommand's own, which the tests assert true.
        /// </summary>
        private static bool Route(AppointmentForm form, Dalriza.Achieve.Commands command)
        {
            return form.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null);
        }

        /// <summary>
        /// Goes to the week schedule by command and fails unless the active MDI child is then a
        /// ScheduleView, which it returns.
        /// </summary>
        private static ScheduleView ShowWeek(AchieveMainForm main)
        {
            Assert.True(main.RouteCommand(new CommandInfo("ViewGotoWeeklySchedule", (long)Dalriza.Achieve.Commands.ViewGotoWeeklySchedule), CommandHandleCode.Execute, null));
            return Assert.IsType<ScheduleView>(main.ActiveMdiChild);
        }
    }
}
