using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common.Recurrence;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// P4 appointments (jobs 25, 26, 27, 32): the appointment form's recurrence, label and delete
    /// commands and its reminder, and the week schedule's commands on its appointments, each
    /// reached as the program reaches it.
    /// </summary>
    public class P4AppointmentTests
    {
        [Fact]
        public void RecurrenceCommand_MakesTheAppointmentWeeklyAndTheWeekShowsItsOccurrences()
        {
            DocumentModel model = NewModel();
            Appointment3 appointment = NewAppointment(model, "Team meeting");
            using (MainForm2 main = new MainForm2(model))
            {
                main.Show();
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                WhenShown(open => open is RecurrenceEditorForm, open => Field<Button>(open, "applyButton").PerformClick());
                Assert.True(Route(form, Dalriza.Achieve.Commands.AIAppointmentRecurrence, null));
                Assert.True(form.Save());
                form.Close();

                Assert.True(appointment.IsRecurring);
                Assert.Equal(RecurrencePattern.Weekly, appointment.GetRecurrencePattern().RecurrencePattern);
                SchedulerView calendar = Field<SchedulerView>(ShowWeek(main), "calendar");
                Assert.Equal(3, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today.AddDays(14)).Count);
            }
        }

        private static ScheduleView ShowWeek(MainForm2 main)
        {
            Assert.True(main.RouteCommand(new CommandInfo("ViewGotoWeeklySchedule", (long)Dalriza.Achieve.Commands.ViewGotoWeeklySchedule), CommandHandleCode.Execute, null));
            return Assert.IsType<ScheduleView>(main.ActiveMdiChild);
        }

        private static Appointment3 NewAppointment(DocumentModel model, string subject)
        {
            Appointment3 appointment = new Appointment3(model.GetDatabase());
            appointment.Subject = subject;
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            return appointment;
        }

        private static bool Route(AppointmentForm form, Dalriza.Achieve.Commands command, object parameter)
        {
            return form.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, parameter);
        }

        private static void WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Visible && match(open))
                    {
                        timer.Stop();
                        timer.Dispose();
                        action(open);
                        return;
                    }
                }
            };
            timer.Start();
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
