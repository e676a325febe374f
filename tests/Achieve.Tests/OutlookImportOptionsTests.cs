/*
 * Tests the import side of Outlook task sync. NewOutlookTask makes tasks directly in Outlook's
 * store, and OutlookSync on the main window pulls them into the document. TasksNamed then counts
 * the document's tasks by name, to see what arrived or what left. Each test points
 * Outlook.Application.StoreFile at its own temporary file, and in finally it clears the setting
 * and deletes the file, so no store carries over between tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>The import-side Outlook task options of Tools > Outlook Synchronization.</summary>
    public class OutlookImportOptionsTests
    {
        private static Outlook.TaskItem NewOutlookTask(string subject)
        {
            // The item is saved at once, so it is in the store before the first sync reads the
            // task folder.
            Outlook.TaskItem item = (Outlook.TaskItem)new Outlook.Application().CreateItem(Outlook.OlItemType.olTaskItem);
            item.Subject = subject;
            item.Save();
            return item;
        }

        private static int TasksNamed(DocumentModel model, string name)
        {
            int count = 0;
            // Counts every task from SelectBase(null) whose name matches exactly, so 1 means one
            // copy arrived and 0 means it is gone; a count of 2 would show a duplicate.
            foreach (TaskRecord task in model.Database.Tasks.SelectBase(null))
                if (task.Name == name)
                    count++;
            return count;
        }

        // "Delete Outlook tasks in AP when they are deleted or marked complete in Outlook": a task
        // that came from Outlook goes when its Outlook task is deleted, or marked complete, there.
        [Fact]
        public void TaskFromOutlookIsDeletedWhenDeletedOrCompletedThere()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            model.Settings.Outlook.ConfirmOutlookDataDeletes = false;
            model.Settings.Outlook.DeleteTasksInAPWhenDeletedInOutlook = true;
            try
            {
                Outlook.TaskItem passport = NewOutlookTask("Renew passport");
                Outlook.TaskItem car = NewOutlookTask("Wash the car");
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    OutlookSync(main);
                    Assert.Equal(1, TasksNamed(model, "Renew passport"));
                    Assert.Equal(1, TasksNamed(model, "Wash the car"));
                    // One task is deleted and the other is only marked complete and saved, so one
                    // second run covers both triggers of the option.
                    passport.Delete();
                    car.Complete = true;
                    car.Save();
                    OutlookSync(main);
                }
                Assert.Equal(0, TasksNamed(model, "Renew passport"));
                Assert.Equal(0, TasksNamed(model, "Wash the car"));
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // "If tasks have no project info, just assign them all to this project:": the tasks taken in
        // from Outlook go under one project of that name, made when the document has none.
        [Fact]
        public void TaskFromOutlookGoesUnderTheNamedProject()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            // No project named Errands exists yet, so the sync has to make it.
            model.Settings.Outlook.OutlookTaskImportProjectName = "Errands";
            try
            {
                NewOutlookTask("Buy stamps");
                NewOutlookTask("Post letters");
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                    OutlookSync(main);
                // Every imported task must carry a project, and all of them the same one.
                // projectId holds the first project seen, and each later task must match it.
                Guid projectId = Guid.Empty;
                foreach (TaskRecord task in model.Database.Tasks.SelectBase(null))
                {
                    Assert.NotEqual(Guid.Empty, task.ProjectId);
                    Assert.True(projectId == Guid.Empty || projectId == task.ProjectId);
                    projectId = task.ProjectId;
                }
                // FindById on that id returns the project the sync used, which must have the
                // configured name.
                Assert.Equal("Errands", model.Database.Projects.FindById(projectId).Name);
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }
    }
}
