using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Resources, working time and time charts: a special date's working hours, a resource calendar's
    /// base calendar, and the week's time chart list after a delete.
    /// </summary>
    public class WorkingTimeTests
    {
        private static DateTime NextMonday()
        {
            return DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7);
        }

        // Tools > Change Working Time, New... a day of non-default hours, 4 hours: the
        // scheduler's resource on the base calendar has 4 hours (not 4 minutes) of work that day.
        [Fact]
        public void ChangeWorkingTime_NonDefaultHoursAreHoursOfWork()
        {
            DocumentModel model = NewDocument();
            DateTime monday = NextMonday();
            using (AchieveMainForm main = Show(model))
            {
                WhenShown(f => f is SpecialDatesForm, f =>
                {
                    WhenShown(g => g is SpecialDateEditorDialog, g =>
                    {
                        Field<DateTimePicker>(g, "startDatePicker").Value = monday;
                        Field<DateTimePicker>(g, "endDatePicker").Value = monday;
                        Field<ComboBox>(g, "typeCombo").SelectedIndex = (int)Dalriza.Achieve.CRM.SpecialDateType.NonDefault;
                        Field<NumericUpDown>(g, "hoursEdit").Value = 4;
                        Field<Button>(g, "okButton").PerformClick();
                    });
                    Field<Button>(f, "addButton").PerformClick();
                    Field<Button>(f, "okButton").PerformClick();
                });
                Run(main, Commands.ToolsChangeWorkingTime);
                Resource resource = new Resource(model.GetDatabase());
                resource.EnsureCalendar();
                ResourceCalendar work = new ResourceCalendar(resource);
                Assert.Equal(240, work.GetAvailableEffort(monday).TotalMinutes);
                Assert.Equal(480, work.GetAvailableEffort(monday.AddDays(1)).TotalMinutes);
            }
        }

        // A resource's calendar made with the resource form's Edit Calendar... before the
        // base calendar exists still falls back on it: a holiday set later with Tools > Change
        // Working Time leaves the resource no work that day.
        [Fact]
        public void ResourceCalendar_MadeFirst_TakesTheWorkingTimesHoliday()
        {
            DocumentModel model = NewDocument();
            Resource ann = new Resource(model.GetDatabase());
            ann.ResourceName = "Ann";
            DateTime monday = NextMonday();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoResources);
                Form form = (Form)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(ann, false);
                Application.DoEvents();
                WhenShown(f => f is SpecialDatesForm, f => Field<Button>(f, "okButton").PerformClick());
                Field<Button>(Field<ResourceEditForm>(form, "recordForm"), "ActionButton").PerformClick();
                Assert.True(((ResourceRecordForm)form).Save());
                form.Close();
                WhenShown(f => f is SpecialDatesForm, f =>
                {
                    WhenShown(g => g is SpecialDateEditorDialog, g =>
                    {
                        Field<DateTimePicker>(g, "startDatePicker").Value = monday;
                        Field<DateTimePicker>(g, "endDatePicker").Value = monday;
                        Field<ComboBox>(g, "typeCombo").SelectedIndex = (int)Dalriza.Achieve.CRM.SpecialDateType.Holiday;
                        Field<Button>(g, "okButton").PerformClick();
                    });
                    Field<Button>(f, "addButton").PerformClick();
                    Field<Button>(f, "okButton").PerformClick();
                });
                Run(main, Commands.ToolsChangeWorkingTime);
                ResourceCalendar work = new ResourceCalendar(ann);
                Assert.Equal(0, work.GetAvailableEffort(monday).TotalMinutes);
                Assert.Equal(480, work.GetAvailableEffort(monday.AddDays(1)).TotalMinutes);
            }
        }

        // A time chart deleted in View > Time Charts (Delete on its row) leaves the week
        // schedule's time chart list; Undo brings it back to the list.
        [Fact]
        public void TimeChartDeleted_LeavesTheWeeksTimeChartList()
        {
            DocumentModel model = NewDocument();
            TimeChart home = new TimeChart(model.GetDatabase());
            home.Name = "Home";
            TimeChart work = new TimeChart(model.GetDatabase());
            work.Name = "Work";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                AutoCompleteCombo charts = Field<AutoCompleteCombo>(main.ActiveMdiChild, "timeChartCombo");
                Assert.Equal(2, charts.Items.Count);
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTimeCharts, DocumentViewContainerId.TimeCharts, work.TimeChartId);
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find<RecordGrid>(view), new object[] { new KeyEventArgs(Keys.Delete) });
                Application.DoEvents();
                Assert.Equal(1, charts.Items.Count);
                Assert.Equal("Home", charts.Items[0].DisplayText);
                Run(main, Commands.EditUndo);
                Assert.Equal(2, charts.Items.Count);
            }
        }
    }
}
