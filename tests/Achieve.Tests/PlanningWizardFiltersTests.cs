/*
 * Tests for the weekly planning wizard's Summary page and the next action capture wizard. Each
 * test builds a document with a few projects or tasks, opens the main window on it and runs a
 * Tools command that opens the wizard. It then reaches private controls through the
 * MainWindowDriver helpers and flips filter check boxes or types a commitment. Finally it compares
 * the visible rows or label texts with expected strings. The two private helpers turn a grid's
 * unhidden rows into one sorted, semicolon-joined string, so row order never affects an assertion.
 * Every test closes the main form in a finally block so that a failed assertion does not leave it
 * open for later tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The filters and summary of the weekly planning and next action capture wizards.
    /// </summary>
    public class PlanningWizardFiltersTests
    {
        // Hide deferred projects on the weekly planning wizard's Summary page hides the
        // resource's postponed (deferred) project from the commitments grid.
        [Fact]
        public void WeeklyPlanning_HideDeferredProjectsHidesThePostponedProject()
        {
            DocumentModel model = NewDocument();
            model.IssueResourceCheck();
            // The user's resources are collected into this list after IssueResourceCheck, and the
            // test takes index 0 as its own resource, so the list must hold at least one entry
            // here.
            ArrayList resources = new ArrayList();
            model.GetUserResources().AddResources(resources);
            Resource me = (Resource)resources[0];
            foreach (string name in new[] { "Garden", "Shed" })
            {
                // No add call follows the construction; the test relies on an entity built on the
                // database belonging to it, because the grid assertions expect both projects to
                // appear.
                ProjectEntity project = new ProjectEntity(model.GetDatabase());
                project.Name = name;
                project.Priority = 10;
                // Only "Shed" is postponed, so it is the one row the hide-deferred filter may
                // remove; "Garden" stays NotStarted and must survive both filter states.
                project.Status = name == "Shed" ? ProjectStatus.Postponed : ProjectStatus.NotStarted;
                project.DefaultResourceId = me.ResourceId;
            }
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ToolsWeeklyPlanningWizard);
                WeekPlannerForm wizard = Opened<WeekPlannerForm>();
                // Tab index 4 is the page this test treats as the Summary; DoEvents lets queued
                // window messages run so the page is shown before its controls are read.
                Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(wizard).SelectedIndex = 4;
                Application.DoEvents();
                TaskResourceForm page = Find<TaskResourceForm>(wizard);
                RecordGrid grid = Field<RecordGrid>(page, "browserGridItems");
                Infragistics.Win.UltraWinEditors.UltraCheckEditor hideDeferred = Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(page, "chkMyTaskList");
                // The box is first forced off so the baseline "Garden;Shed" does not depend on the
                // box's starting state or on saved preferences.
                hideDeferred.Checked = false;
                Application.DoEvents();
                Assert.Equal("Garden;Shed", Shown(grid));
                hideDeferred.Checked = true;
                Application.DoEvents();
                Assert.Equal("Garden", Shown(grid));
                // The wizard is closed inside the try so that main.Close in the finally only has
                // the main form left to close.
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The weekly planning wizard's Summary page shows the resource's work time in the
        // week, and the time committed and left follow a commitment typed into its grid.
        [Fact]
        public void WeeklyPlanning_SummaryShowsTheTimeCommittedAndLeft()
        {
            DocumentModel model = NewDocument();
            model.IssueResourceCheck();
            ArrayList resources = new ArrayList();
            model.GetUserResources().AddResources(resources);
            ProjectEntity garden = new ProjectEntity(model.GetDatabase());
            garden.Name = "Garden";
            garden.DefaultResourceId = ((Resource)resources[0]).ResourceId;
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ToolsWeeklyPlanningWizard);
                WeekPlannerForm wizard = Opened<WeekPlannerForm>();
                Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(wizard).SelectedIndex = 4;
                Application.DoEvents();
                TaskResourceForm page = Find<TaskResourceForm>(wizard);
                // The label named item_author_label shows the resource's work time for the week,
                // asserted as 40 hours before any commitment exists.
                Assert.Equal("40 Hours", Field<Control>(page, "item_author_label").Text);
                // Writing "10h" into the TimeCommitmentText cell of the only row is the commitment
                // that the three labels below must follow.
                Field<RecordGrid>(page, "browserGridItems").Rows[0].Cells["TimeCommitmentText"].Value = "10h";
                Application.DoEvents();
                Assert.Equal("10 Hours", Field<Control>(page, "item_modified_date_label").Text);
                Assert.Equal("30 Hours", Field<Control>(page, "item_modified_by_label").Text);
                // The percentage is the time left over the week's work time: 30 of 40 hours gives
                // 75 %.
                Assert.Equal("75 %", Field<Control>(page, "item_created_by_label").Text);
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }


        // The next action capture wizard's Hide completed check box, checked when it opens,
        // hides the project's completed task, and unchecking it shows the task again (a changed
        // visibility filter of a grid's records now shows or hides its rows).
        [Fact]
        public void NextActionCapture_HideCompletedHidesTheCompletedTask()
        {
            DocumentModel model = NewDocument();
            // One project holds two tasks, and only "Clear site" is completed, so the two filter
            // states differ by exactly that task.
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            foreach (string name in new[] { "Buy wood", "Clear site" })
            {
                TaskRecord task = new TaskRecord(model.GetDatabase());
                task.Name = name;
                task.ProjectId = shed.ProjectId;
                if (name == "Clear site")
                    task.Status = TaskStatus.Completed;
            }
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ToolsNextActionCaptureWizard);
                WizardMainForm wizard = Opened<WizardMainForm>();
                ProjectItemEditor page = Find<ProjectItemEditor>(wizard);
                RecordGrid grid = Field<RecordGrid>(page, "projectGrid");
                // No check box is touched before this assertion, so it proves the Hide completed
                // box starts checked when the wizard opens.
                Assert.Equal("Buy wood", ShownTasks(grid));
                Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(page, "filterCheckBox1").Checked = false;
                Application.DoEvents();
                Assert.Equal("Buy wood;Clear site", ShownTasks(grid));
                wizard.Dispose();
            }
            finally
            {
                main.Close();
            }
        }


        // Unchecking Hide completed in the next action capture wizard changes no data, so
        // File > Close closes the wizard without asking to save changes.
        [Fact]
        public void NextActionCapture_FilterChangeAsksNoSaveOnClose()
        {
            DocumentModel model = NewDocument();
            new ProjectEntity(model.GetDatabase()).Name = "Build shed";
            AchieveMainForm main = Show(model);
            // Collects the title of every modal dialog that the idle handler closes; it stays
            // empty when no save prompt appears.
            string asked = "";
            // On each idle pass this closes the first visible modal form and records its title. A
            // save prompt would otherwise block the File > Close click, whereas here it shows up
            // in the assertion on asked instead.
            EventHandler idle = delegate { foreach (Form f in Application.OpenForms) if (f.Modal && f.Visible) { asked += f.Text; f.Close(); break; } };
            Application.Idle += idle;
            try
            {
                Run(main, Commands.ToolsNextActionCaptureWizard);
                WizardMainForm wizard = Opened<WizardMainForm>();
                Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(Find<ProjectItemEditor>(wizard), "filterCheckBox1").Checked = false;
                Application.DoEvents();
                // The menu item is found by the text of the standard close command's enum name,
                // the same way ClickMenu is driven elsewhere.
                ClickMenu(wizard, Dalriza.Common.StandardCommands.IFClose.ToString());
                Assert.Equal("", asked);
                Assert.True(wizard.IsDisposed);
            }
            finally
            {
                // Application.Idle is static, so the handler must be removed or it would keep
                // closing dialogs in later tests running in the same process.
                Application.Idle -= idle;
                main.Close();
            }
        }

        /// <summary>
        /// Builds the names of the TaskRecord rows that are not hidden, sorted and joined with ";".
        /// With "Buy wood" visible and "Clear site" hidden it gives "Buy wood". It throws
        /// InvalidCastException if the grid holds records of another type.
        /// </summary>
        private static string ShownTasks(RecordGrid grid)
        {
            List<string> names = new List<string>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                if (!row.Hidden)
                    names.Add(((TaskRecord)grid.GetRecord(row)).Name);
            names.Sort();
            return string.Join(";", names);
        }

        /// <summary>
        /// Same as ShownTasks but for ProjectScheduleEntry rows, as the weekly planning grid holds;
        /// for visible "Shed" and "Garden" the sort yields "Garden;Shed".
        /// </summary>
        private static string Shown(RecordGrid grid)
        {
            List<string> names = new List<string>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                if (!row.Hidden)
                    names.Add(((ProjectScheduleEntry)grid.GetRecord(row)).Name);
            names.Sort();
            return string.Join(";", names);
        }
    }
}
