/*
 * Opens the weekly schedule in seven-day mode and sets Show weekends through the scheduling
 * options dialog. It then counts the distinct weekdays among the week view's columns: five without
 * weekends, seven with them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The calendar options' Show weekends leaves Saturday and Sunday out of the open week view, and
    /// brings them back.
    /// </summary>
    public class ShowWeekendsTests
    {
        [Fact]
        public void ShowWeekendsUnticked_TheWeekLeavesOutSaturdayAndSunday()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView view = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                Run(main, Commands.View7Days);
                WeekViewControl week = Field<WeekViewControl>(view, "ScheduleArea");
                // Moves the active day back to Monday. On a Wednesday -(3 + 6) % 7 = -2, on a
                // Sunday -(0 + 6) % 7 = -6, and on a Monday it is 0.
                week.SetActiveDay(DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek + 6) % 7));

                SetShowWeekends(main, false);
                HashSet<DayOfWeek> days = Days(week);
                Assert.Equal(5, days.Count);
                Assert.DoesNotContain(DayOfWeek.Saturday, days);
                Assert.DoesNotContain(DayOfWeek.Sunday, days);

                SetShowWeekends(main, true);
                Assert.Equal(7, Days(week).Count);
            }
        }

        // Tools > Project Block Scheduling Options: Show weekends set, OK.
        private static void SetShowWeekends(AchieveMainForm main, bool show)
        {
            // The handler for the dialog is registered before the menu click that opens it. When
            // the dialog is shown, it sets the box and presses OK.
            WhenShown(open => open is ScheduleSettingsDialog, open =>
            {
                Field<CheckBox>(open, "m_chkShowWeekends").Checked = show;
                Field<Button>(open, "m_btnOk").PerformClick();
            });
            ClickMenu(main, Commands.ToolsProjectBlockSchedulingOptions.ToString());
        }

        private static HashSet<DayOfWeek> Days(WeekViewControl week)
        {
            HashSet<DayOfWeek> days = new HashSet<DayOfWeek>();
            // A set, so the count is of distinct weekdays whatever the number of columns.
            for (int col = 0; col < week.GetColumnCount(); col++)
                days.Add(week.GetColumnDate(col).DayOfWeek);
            return days;
        }
    }
}
