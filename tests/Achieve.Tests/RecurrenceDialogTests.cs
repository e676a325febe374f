/*
 * Opens an appointment's form from the main window, sets a yearly floating rule in the recurrence
 * editor it shows, saves, and then reads the rule back from the appointment itself. The editor is
 * answered by a handler registered with WhenShown before the form's recurrence command is routed,
 * so the handler is in place when that command brings the editor up.
 */
using System;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common.Recurrence;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The appointment recurrence dialog, reached from the appointment form as the program reaches it.
    /// </summary>
    public class RecurrenceDialogTests
    {
        [Fact]
        public void YearlyFloating_KeepsItsOptionWhenTheYearsAreTyped()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Anniversary";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                main.OpenFindObject(appointment, null);
                AppointmentForm form = model.FindAppointmentForm(appointment.GetKey());
                WhenShown(open => open is RecurrenceEditorForm, open =>
                {
                    Field<RadioButton>(open, "yearlyRadio").PerformClick();
                    Field<RadioButton>(open, "yearlyFloatingRadio").PerformClick();
                    Field<AutoCompleteCombo>(open, "yearlyWeekCombo").SelectMatchingItem(RecurrenceWeek.Fourth, 0);
                    // The interval is typed after the floating option and the week are chosen; the
                    // asserts check that typing it still leaves the pattern as yearly floating.
                    Field<TextBox>(open, "yearlyIntervalTextBox").Text = "2";
                    Field<Button>(open, "applyButton").PerformClick();
                });
                Assert.True(form.RouteCommand(new CommandInfo("AIAppointmentRecurrence", (long)Dalriza.Achieve.Commands.AIAppointmentRecurrence), CommandHandleCode.Execute, null));
                Assert.True(form.Save());
                form.Close();
            }
            // This is read after the main window is disposed, so the values come from what Save
            // stored on the appointment record.
            RecurrenceRule rule = appointment.GetRecurrencePattern().CreateWorkingMaster();
            Assert.Equal(RecurrencePattern.YearlyFloatingNew, rule.Pattern);
            Assert.Equal(RecurrenceWeek.Fourth, rule.YearlyWeek);
            Assert.Equal(2, rule.Interval);
        }
    }
}
