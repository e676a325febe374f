using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common.Recurrence;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Recurrence commands of the task list and the metric form, each driven from the main window.
    /// </summary>
    public class RecurrenceCommandsTests
    {
        // A task that recurs yearly on the second Tuesday of March; in the task list,
        // Actions > Set Recurrence and OK leaves it in March.
        [Fact]
        public void TaskList_SetRecurrence_KeepsTheMonthOfAYearlyFloatingRule()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "File taxes";
            RecurrenceRule rule = new RecurrenceRule(new DateTime(2030, 1, 1));
            rule.SetYearlyFloating(new DateTime(2030, 1, 1), RecurrenceWeek.Second, RecurrenceWeekday.Tuesday, 3, 1);
            task.BinRecurrenceData = rule.ToBytes();
            task.IsRecurring = true;
            using (AchieveMainForm main = Show(model))
            {
                Form list = (Form)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId).Parent;
                Answer<RecurrenceDialog>(dialog => Field<Button>(dialog, "OkButton").PerformClick());
                ClickMenu(list, Commands.ActionsSetRecurrence.ToString());

                Assert.True(task.IsRecurring);
                RecurrenceRule saved = RecurrenceRule.FromBytes(task.BinRecurrenceData);
                Assert.Equal(RecurrenceWeekday.Tuesday, saved.YearlyWeekday);
                Assert.Equal(3, saved.YearlyFloatingMonth);
            }
        }

        // A metric recurring daily; in the metrics view its form opened, Set Recurrence
        // and the dialog's Remove Recurrence, then Save and Close: the metric no longer recurs.
        [Fact]
        public void MetricForm_RemoveRecurrence_SwitchesTheRecurrenceOff()
        {
            DocumentModel model = NewDocument();
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.Title = "Weigh in";
            metric.SetRecurrence(new RecurrenceRule(DateTime.Today));
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase metrics = OpenOn(main, Commands.ViewGotoMetrics, DocumentViewContainerId.Metrics, metric.MetricId);
                BaseDocumentForm form = (BaseDocumentForm)metrics.OpenRecordForm(metric, false);
                Application.DoEvents();
                Answer<RecurrenceDialog>(dialog => Field<Button>(dialog, "DeleteButton").PerformClick());
                Field<Button>(Field<Control>(form, "generalPage"), "setRecurrenceButton").PerformClick();
                Assert.True(form.RouteCommand(new CommandInfo("IFCommitAndClose", (long)Dalriza.Common.StandardCommands.IFCommitAndClose), Dalriza.Command.CommandHandleCode.Execute, null));
                Application.DoEvents();

                Assert.False(metric.HasRecurrence);
            }
        }
    }
}
