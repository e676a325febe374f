/*
 * Checks that options saved through their dialogs change what the running program does. Each test
 * builds a new document and shows the main window. It answers an options dialog with a WhenShown
 * handler registered before the command that opens it. It then reads the effect back from the
 * auto-sync timer, the task chooser's filtered entries or the chooser grid's columns. The chooser
 * helpers share one path: OpenChooser runs the go-to command and finds the container, SetOptions
 * opens and confirms its options dialog, and Tasks lists the tasks now passing the filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinEditors;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Saved options the program acts on: Tools > Options' Synchronize automatically with its Sync
    /// period, and the task chooser options' Time window, Result areas, Include subtasks and Show
    /// priority.
    /// </summary>
    public class OptionsReadTests
    {
        // Synchronize automatically runs the Outlook synchronisation on its own (the sync
        // form's auto-sync mode) once every sync period.
        [Fact]
        public void SynchronizeAutomatically_StartsTheOutlookSyncEverySyncPeriod()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                try
                {
                    // The handler sets the two private controls and an OK result, which closes the
                    // modal settings dialog so that Run can return.
                    WhenShown(open => open is SettingsDialog, open =>
                    {
                        Field<UltraCheckEditor>(open, "syncAutomaticEdit").Checked = true;
                        Field<NumericUpDown>(open, "syncPeriodEdit").Value = 5;
                        open.DialogResult = DialogResult.OK;
                    });
                    Run(main, Commands.ToolsOptions);
                    Timer timer = Field<Timer>(main, "autoSyncTimer");
                    Assert.True(timer.Enabled);
                    // The period is given in minutes: 5 gives 5 × 60000 = 300000 milliseconds.
                    Assert.Equal(5 * 60000, timer.Interval);
                    // The period passes.
                    typeof(Timer).GetMethod("OnTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(timer, new object[] { EventArgs.Empty });
                    // The forced tick must have opened the sync form; its private autoSync flag
                    // shows it was started in automatic mode.
                    OutlookSyncForm sync = Opened<OutlookSyncForm>();
                    Assert.NotNull(sync);
                    Assert.True(Field<bool>(sync, "autoSync"));
                    sync.Close();
                }
                finally
                {
                    // Turned off through the model whatever the test's outcome, so automatic sync
                    // is not left on.
                    model.SyncAutomatic = false;
                }
            }
        }

        // The chooser's Time window (minutes) leaves out the tasks that start after it.
        [Fact]
        public void TaskChooserTimeWindow_LeavesOutTasksStartingLater()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Paint the shed";
            // Starts three hours from now, which is inside the chooser's default window (the first
            // assertion) but outside a 60-minute one.
            task.TargetStartDate = DateTime.Now.AddHours(3);
            using (AchieveMainForm main = Show(model))
            {
                ViewContainerForm chooser = OpenChooser(main);
                Assert.Contains(task, Tasks(chooser));
                // With viewHoursEditor set to 60, the task three hours ahead falls outside the
                // window.
                SetOptions(chooser, open => Field<NumericUpDown>(open, "viewHoursEditor").Value = 60);
                Assert.DoesNotContain(task, Tasks(chooser));
            }
        }

        // The chooser's Result areas (work / non-work) leaves out the tasks of the other ones.
        [Fact]
        public void TaskChooserResultAreas_NonWorkLeavesOutTheWorkTasks()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet database = model.GetDatabase();
            ResultArea office = new ResultArea(database);
            // One area is in the work category and one in non-work; each task joins one of them
            // through ResultAreaId.
            office.CategoryId = ProjectDataSet.WorkCategoryId;
            ResultArea home = new ResultArea(database);
            home.CategoryId = ProjectDataSet.NonWorkCategoryId;
            TaskRecord report = new TaskRecord(database);
            report.Name = "Write the report";
            report.ResultAreaId = office.ResultAreaId;
            TaskRecord garden = new TaskRecord(database);
            garden.Name = "Mow the lawn";
            garden.ResultAreaId = home.ResultAreaId;
            using (AchieveMainForm main = Show(model))
            {
                ViewContainerForm chooser = OpenChooser(main);
                Assert.Contains(report, Tasks(chooser));
                // Picks the NonWorkResultAreas entry of the filter combo, so only tasks of
                // non-work areas should remain.
                SetOptions(chooser, open => Field<AutoCompleteCombo>(open, "resultAreaFilterList")
                    .SelectMatchingItem(Dalriza.Achieve.PTA.TaskChooser.TaskChooserResultAreaCategoryFilter.NonWorkResultAreas, 0));
                Assert.DoesNotContain(report, Tasks(chooser));
                Assert.Contains(garden, Tasks(chooser));
            }
        }

        // The chooser offers a task's subtasks only with Include subtasks ticked.
        [Fact]
        public void TaskChooserIncludeSubtasks_BringsInTheSubtasks()
        {
            DocumentModel model = NewDocument();
            TaskRecord shed = new TaskRecord(model.GetDatabase());
            shed.Name = "Build the shed";
            TaskRecord measure = new TaskRecord(model.GetDatabase());
            measure.Name = "Measure";
            // Measure becomes a subtask of the shed task through ParentTaskId; with default
            // options only the parent is offered.
            measure.ParentTaskId = shed.TaskId;
            using (AchieveMainForm main = Show(model))
            {
                ViewContainerForm chooser = OpenChooser(main);
                Assert.Contains(shed, Tasks(chooser));
                Assert.DoesNotContain(measure, Tasks(chooser));
                SetOptions(chooser, open => Field<CheckBox>(open, "includeSubtasksCheckBox").Checked = true);
                Assert.Contains(measure, Tasks(chooser));
            }
        }

        // The chooser's Show priority (Display) shows or hides the list's priority column.
        [Fact]
        public void TaskChooserShowPriority_HidesThePriorityColumn()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "Build the shed";
            using (AchieveMainForm main = Show(model))
            {
                ViewContainerForm chooser = OpenChooser(main);
                RecordGrid grid = Find<RecordGrid>(chooser.ChildView);
                Assert.False(grid.DisplayLayout.Bands[0].Columns["PriorityText"].Hidden);
                SetOptions(chooser, open => Field<UltraCheckEditor>(open, "showPriorityCheckEditor").Checked = false);
                // A task is added after the option change and the views are updated at database
                // level. The grid is refilled with two rows and must still hide the priority
                // column.
                new TaskRecord(model.GetDatabase()).Name = "Paint the shed";
                model.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Database);
                Assert.Equal(2, grid.Rows.Count);
                Assert.True(grid.DisplayLayout.Bands[0].Columns["PriorityText"].Hidden);
            }
        }

        /// <summary>
        /// Runs the go-to command, then finds the chooser's container by its numeric container id.
        /// </summary>
        private static ViewContainerForm OpenChooser(AchieveMainForm main)
        {
            Run(main, Commands.ViewGotoTaskChooser);
            return (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.TaskChooser);
        }

        // The chooser window's Actions > Options..., set and closed with OK.
        private static void SetOptions(ViewContainerForm chooser, Action<Form> set)
        {
            // The handler is registered before the click because the options dialog is modal;
            // setting DialogResult to OK closes it.
            WhenShown(open => open is TaskChooserForm, open =>
            {
                set(open);
                open.DialogResult = DialogResult.OK;
            });
            ClickMenu(chooser, "TaskChooserOptions");
        }

        private static List<TaskRecord> Tasks(ViewContainerForm chooser)
        {
            List<TaskRecord> tasks = new List<TaskRecord>();
            // GetFilterState yields the entries now passing the chooser's filters; every entry is
            // cast to a task entry, so any other kind throws InvalidCastException.
            foreach (TaskChooserEntry entry in ((TaskChooserView)chooser.ChildView).GetFilterState())
                tasks.Add(((TaskChooserTaskEntry)entry).Task);
            return tasks;
        }
    }
}
