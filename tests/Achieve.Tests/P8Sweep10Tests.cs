using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.WeekView;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Job 48 (Undo / redo) in the main window's views: each change made there is taken back by
    /// Edit > Undo, which names it, and made again by Edit > Redo.
    /// </summary>
    public class P8Sweep10Tests
    {
        private static string EditItem(MainForm2 main, string toolKey)
        {
            ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(main, "EditMenu");
            menu.ShowDropDown();
            string text = null;
            foreach (ToolStripItem candidate in menu.DropDownItems)
                if (candidate.Tag is ToolBase && ((ToolBase)candidate.Tag).Key == toolKey)
                    text = candidate.Enabled ? candidate.Text.Replace("&", "") : "(disabled) " + candidate.Text;
            menu.HideDropDown();
            return text;
        }

        // The week's Set Project on a selected appointment is one Undo step named Set Project.
        [Fact]
        public void Week_SetProject_UndoPutsTheProjectBackAndRedoSetsItAgain()
        {
            DocumentModel model = NewDocument();
            Appointment3 appointment = new Appointment3(model.GetDatabase());
            appointment.Subject = "Site visit";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
            project.Name = "Garage";
            using (MainForm2 main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                SchedulerView calendar = Field<SchedulerView>(main.ActiveMdiChild, "calendar");
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                Run(main, Commands.WVSetAppointmentProject, project);
                Assert.Equal(project.ProjectId, appointment.ProjectId);
                Assert.Equal("Undo Set Project", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                Assert.Equal(Guid.Empty, appointment.ProjectId);
                Assert.Equal("Redo Set Project", EditItem(main, "EditRedo"));
                ClickMenu(main, "EditRedo");
                Assert.Equal(project.ProjectId, appointment.ProjectId);
            }
        }

        // The week's Delete Range on a selected appointment is one Undo step named Delete.
        [Fact]
        public void Week_DeleteRange_UndoBringsTheAppointmentBackAndRedoDeletesItAgain()
        {
            DocumentModel model = NewDocument();
            Appointment3 appointment = new Appointment3(model.GetDatabase());
            appointment.Subject = "Site visit";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (MainForm2 main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                SchedulerView calendar = Field<SchedulerView>(main.ActiveMdiChild, "calendar");
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                Run(main, Commands.AppointmentDeleteRange);
                Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                Assert.Equal("Undo Delete", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                Assert.True(appointment.IsValid);
                Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                Assert.Equal("Redo Delete", EditItem(main, "EditRedo"));
                ClickMenu(main, "EditRedo");
                Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
            }
        }
    }
}
