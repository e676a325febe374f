/*
 * Tests the Outlook task export options end to end. Each test sets OutlookPreferences on a new
 * document, adds projects and tasks through NewProject and NewTask, opens the main window and runs
 * OutlookSync. It then reads back the subjects held in Outlook's default task folder. WithStore
 * points Outlook.Application.StoreFile at a fresh temporary file for the test, then clears the
 * setting and deletes the file, so no test sees items left by another. OutlookTasks returns the
 * subjects sorted, so the assertions can compare them as an ordered array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.PTA;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>The Outlook task export options of Tools > Outlook Synchronization > Options.</summary>
    public class OutlookExportOptionsTests
    {
        /// <summary>
        /// Project and parent are optional; when either is null, ProjectId or ParentTaskId is left
        /// as the new record has it.
        /// </summary>
        private static TaskRecord NewTask(DocumentModel model, string name, int priority, ProjectEntity project, TaskRecord parent)
        {
            TaskRecord task = new TaskRecord(model.Database);
            task.Name = name;
            task.Priority = priority;
            if (project != null)
                task.ProjectId = project.ProjectId;
            if (parent != null)
                task.ParentTaskId = parent.TaskId;
            return task;
        }

        private static ProjectEntity NewProject(DocumentModel model, string name, int priority, ProjectSensitivity sensitivity)
        {
            ProjectEntity project = new ProjectEntity(model.Database);
            project.Name = name;
            project.Priority = priority;
            project.Sensitivity = sensitivity;
            return project;
        }

        private static List<string> OutlookTasks()
        {
            Outlook.MAPIFolder tasks = new Outlook.Application().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
            return tasks.Items.Cast<Outlook.TaskItem>().Select(item => item.Subject).OrderBy(subject => subject).ToList();
        }

        private static void WithStore(Action action)
        {
            // The "N" form of a new Guid gives each test its own store file name.
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            try
            {
                action();
            }
            finally
            {
                // This runs in finally, so the static StoreFile is cleared and the file removed
                // even when the action's assertions throw.
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // High and medium priorities (own or the project's), leaf tasks only, work projects only,
        // projects included: only what those options take goes to Outlook.
        [Fact]
        public void OutlookSync_ExportsOnlyWhatTheTaskOptionsTake()
        {
            WithStore(() =>
            {
                DocumentModel model = NewDocument();
                model.Settings.OutlookIntroductionShown = true;
                OutlookPreferences options = model.Settings.Outlook;
                options.TaskExportPriorityFilter = TaskExportPriorityFilter.HighAndMedium;
                options.OnlyExportLeafTasks = true;
                options.ExportPersonalPTs = false;
                options.IncludeProjectsInTaskExport = true;
                ProjectEntity house = NewProject(model, "House", 150, ProjectSensitivity.Normal);
                TaskRecord paint = NewTask(model, "Paint the house", 250, house, null);
                NewTask(model, "Buy brushes", 250, house, paint);
                ProjectEntity garden = NewProject(model, "Garden", 10, ProjectSensitivity.Personal);
                NewTask(model, "Water plants", 10, garden, null);
                NewTask(model, "File taxes", 10, null, null);
                NewTask(model, "Sort socks", 250, null, null);
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    OutlookSync(main);
                }
                // Buy brushes is a leaf and passes on its project House's priority of 150, though
                // its own 250 does not. Paint the house is left out as the parent of Buy brushes.
                // Water plants goes out with its Personal project. Sort socks at 250 has no
                // project to carry it. File taxes at 10 and the House project itself pass.
                Assert.Equal(new[] { "Buy brushes", "File taxes", "House" }, OutlookTasks());
            });
        }

        // "Delete nonexported tasks": a task sent to Outlook that the options now leave out (its
        // priority is lowered under "high only") is deleted from Outlook on the next run.
        [Fact]
        public void OutlookSync_DeletesTasksTheOptionsNowLeaveOut()
        {
            WithStore(() =>
            {
                DocumentModel model = NewDocument();
                model.Settings.OutlookIntroductionShown = true;
                OutlookPreferences options = model.Settings.Outlook;
                options.ConfirmOutlookDataDeletes = false;
                options.TaskExportPriorityFilter = TaskExportPriorityFilter.HighOnly;
                options.DeleteNonExportedTasksInOutlook = true;
                // Both tasks start at priority 10, which "high only" lets through, so the first
                // run sends both of them.
                TaskRecord passport = NewTask(model, "Renew passport", 10, null, null);
                NewTask(model, "Book flights", 10, null, null);
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    OutlookSync(main);
                    Assert.Equal(new[] { "Book flights", "Renew passport" }, OutlookTasks());
                    // At 150, the assertion below shows that "high only" leaves the task out.
                    // DeleteNonExportedTasksInOutlook is on, so the second run must remove the
                    // task from Outlook; ConfirmOutlookDataDeletes was set off above.
                    passport.Priority = 150;
                    OutlookSync(main);
                }
                Assert.Equal(new[] { "Book flights" }, OutlookTasks());
            });
        }
    }
}
