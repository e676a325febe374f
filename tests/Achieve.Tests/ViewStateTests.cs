using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinEditors;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Views' saved state: record views and filters per view, and checkbox and filter state with the
    /// window layout.
    /// </summary>
    public class ViewStateTests
    {
        /// <summary>A main window on the document, with the program's window manager and no saved layout.</summary>
        private static AchieveMainForm OpenMainWindow(DocumentModel model)
        {
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            return Show(model);
        }

        // A filter saved in the result area list under View > Views and Filters is not
        // listed among the resource list's filters.
        [Fact]
        public void ResultAreaFilterIsNotAResourceFilter()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase areas = OpenOn(main, Commands.ViewGotoResultAreas, DocumentViewContainerId.ResultAreas, null);
                Run(main, Commands.ViewViewsAndFilters, "Mine");
                ChildViewBase resources = OpenOn(main, Commands.ViewGotoResources, DocumentViewContainerId.Resources, null);
                IRecordViewSelector selector = resources;
                Assert.Empty(selector.GetRecordViewFilters((CustomRecordView)selector.GetRecordViewList()[0]));
            }
        }

        // The task list's first box (Unfinished) switched; the main window closed and
        // opened again shows the box as switched, and the outline with no hide filter turned on.
        [Fact]
        public void TaskListCheckboxComesBackWithTheWindowLayout()
        {
            DocumentModel model = NewDocument();
            AchieveMainForm main = OpenMainWindow(model);
            try
            {
                ChildViewBase tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                UltraCheckEditor box = Field<UltraCheckEditor>(tasks, "firstCheckBox");
                bool ticked = !box.Checked;
                box.Checked = ticked;
                main.Close(true);
                main.Dispose();

                main = Show(model);
                tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                Assert.Equal(ticked, Field<UltraCheckEditor>(tasks, "firstCheckBox").Checked);
                ChildViewBase outline = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, null);
                Assert.False(Field<UltraCheckEditor>(outline, "gcCanceledCheckBox").Checked);
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }

        // The notes' Hide Done box ticked and the file organizer's quick search
        // "Tax" applied, then File > Save; the main window closed and opened again shows both
        // views with their filters.
        [Fact]
        public void NotesAndFileOrganizerFiltersComeBackWithTheWindowLayout()
        {
            DocumentModel model = NewDocument();
            new FileItemRecordWithDefaults(model.GetDatabase()).Title = "Tax papers";
            new FileItemRecordWithDefaults(model.GetDatabase()).Title = "Recipes";
            string file = Path.GetTempFileName();
            Assert.True(model.SaveModel(file));
            AchieveMainForm main = OpenMainWindow(model);
            try
            {
                ChildViewBase notes = OpenOn(main, Commands.ViewGotoNotes, DocumentViewContainerId.Notes, null);
                Field<UltraCheckEditor>(notes, "chkDontShowDone").Checked = true;
                ChildViewBase files = OpenOn(main, Commands.ViewGotoFileOrganizer, DocumentViewContainerId.FileOrganizer, null);
                Field<UltraComboEditor>(files, "operatorCombo").Text = "Tax";
                Field<Infragistics.Win.Misc.UltraButton>(files, "applyButton").PerformClick();
                Assert.Equal(1, files.RecordList.Count);
                ClickMenu(main, "FileSave");
                main.Close(true);
                main.Dispose();

                main = Show(model);
                notes = OpenOn(main, Commands.ViewGotoNotes, DocumentViewContainerId.Notes, null);
                Assert.True(Field<UltraCheckEditor>(notes, "chkDontShowDone").Checked);
                files = OpenOn(main, Commands.ViewGotoFileOrganizer, DocumentViewContainerId.FileOrganizer, null);
                Assert.Equal(1, files.RecordList.Count);
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
                File.Delete(file);
            }
        }
    }
}
