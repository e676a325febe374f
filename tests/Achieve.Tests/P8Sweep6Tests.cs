using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// New-user sweep 6 of jobs 1-5 and 38-45: what the user sets is kept when the window or the
    /// file is closed and opened again.
    /// </summary>
    public class P8Sweep6Tests
    {
        /// <summary>A main window on the document, with the program's window manager and no saved layout.</summary>
        private static MainForm2 OpenMainWindow(DocumentModel model)
        {
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(MainForm2)));
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            return MainWindowDriver.Show(model);
        }

        // Job 2: in the week schedule View > 7 Days and the Home time chart chosen; the main window
        // closed and opened again shows the week over 7 days with the Home time chart.
        [Fact]
        public void WeekSchedule_DaysAndTimeChartComeBackWithTheWindowLayout()
        {
            DocumentModel model = NewDocument();
            new TimeChart(model.GetDatabase()).Name = "Work";
            TimeChart home = new TimeChart(model.GetDatabase());
            home.Name = "Home";
            MainForm2 main = OpenMainWindow(model);
            try
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                Run(main, Commands.View7Days);
                Field<AutoCompleteCombo>(main.ActiveMdiChild, "timeChartCombo").SelectMatchingItem(home.TimeChartId, 0);
                main.Close(true);
                main.Dispose();

                main = MainWindowDriver.Show(model);
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView week = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                Assert.Equal(7, Field<WeekViewControl>(week, "ScheduleArea").GetDayCount());
                Assert.Equal(home.TimeChartId, Field<AutoCompleteCombo>(week, "timeChartCombo").GetSelectedValue());
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }
    }
}
