/*
 * Checks the right-click menus in the calendar pages of the weekly and daily planning wizards.
 * RightClickOpens runs a wizard and steps it to the page holding the calendar. It right-clicks
 * today's appointment to find and use the Open item, then right-clicks a free slot and expects
 * that item gone. Both wizards share the main window and one appointment from 9 to 10 today.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// A right-click in the weekly and daily planning wizards' calendars shows the appointment menu,
    /// whose Open opens the appointment, and on a free slot the other menu.
    /// </summary>
    public class WizardMenuTests
    {
        [Fact]
        public void WizardCalendars_RightClickOpenOpensTheAppointment()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                // Each wizard names its calendar page by type name; the helper reads the same two
                // field names on both pages.
                RightClickOpens<WeekPlannerForm>(main, Commands.ToolsWeeklyPlanningWizard, "TimeChartPlannerEditor", appointment);
                RightClickOpens<DateRangeForm>(main, Commands.ToolsDailyPlanningWizard, "TimeChartPickerControl", appointment);
            }
        }

        private static void RightClickOpens<T>(AchieveMainForm main, Commands wizardCommand, string calendarPage, AppointmentRecord appointment) where T : WizardForm
        {
            Run(main, wizardCommand);
            T wizard = Opened<T>();
            Control page = null;
            // The first pass only reads the active page; later passes click Next first, so at most
            // four Next clicks are made within the five reads.
            for (int i = 0; i < 5 && (page == null || page.GetType().Name != calendarPage); i++)
            {
                if (page != null)
                    ClickMenu(wizard, Commands.WizardInformationNextItem.ToString());
                page = (Control)typeof(BaseDocumentForm).GetProperty("ActiveFormPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
            }
            WeekViewControl week = Field<WeekViewControl>(page, "_calnProjects");
            IAppointment item = null;
            foreach (object found in Field<SchedulerView>(page, "_gsttimsTimesheetGridDataManager").GetAppointmentsInRange(DateTime.Today, DateTime.Today))
                item = found as AppointmentWeekViewItem ?? item;
            int column = 0;
            // The wizard's calendar need not start at today, so today's column is searched for
            // from 0.
            while (week.GetColumnDate(column) != DateTime.Today)
                column++;
            System.Drawing.Rectangle rect = week.GetAppointmentRectInColumn(item, column, false);
            Mouse(week, "OnMouseDown", MouseButtons.Right, 1, new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));
            ContextMenuStrip popup = Field<ContextMenuStrip>(Field<UltraToolbarsManager>(wizard, "_tmgrUltraToolbarsManager"), "popup");
            Assert.True(popup.Visible);
            ToolStripItem open = FindItem(popup.Items, Commands.FileOpenSelectedItems.ToString());
            Assert.True(open.Enabled);
            open.PerformClick();
            Application.DoEvents();
            AppointmentForm opened = Opened<AppointmentForm>();
            // The opened form is checked to hold this appointment by its id.
            Assert.Equal(appointment.AppointmentId, Field<AppointmentRecord>(opened, "appointment").AppointmentId);
            opened.Close();

            // A free slot, below the appointment, shows the other menu.
            Mouse(week, "OnMouseDown", MouseButtons.Right, 1, new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Bottom + 3 * rect.Height));
            // Three appointment heights below its bottom puts the click at about 13:00, clear of
            // the 9–10 appointment; the same popup shows again, but without Open.
            Assert.True(popup.Visible);
            Assert.Null(FindItem(popup.Items, Commands.FileOpenSelectedItems.ToString()));
            popup.Close();
            wizard.Close();
        }
    }
}
