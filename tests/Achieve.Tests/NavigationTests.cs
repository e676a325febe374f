using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// View > Navigate Back and Forward.
    /// </summary>
    public class NavigationTests
    {
        /// <summary>The id of the record of the active row of the active view's grid.</summary>
        private static object ActiveRecord(AchieveMainForm main)
        {
            RecordGrid grid = Find<RecordGrid>(((ViewContainerForm)main.ActiveMdiChild).ChildView);
            return grid.GetRecord(grid.ActiveRow).RecordId;
        }

        // The task list visited twice, on one task and then on another; Back goes through
        // each visit and selects the task of that visit again, Forward likewise.
        [Fact]
        public void BackAndForwardSelectTheRecordOfEachVisit()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, wood.TaskId);
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, nails.TaskId);
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                Run(main, Commands.ViewNavigateBackward);
                Assert.Equal(nails.TaskId, ActiveRecord(main));
                Run(main, Commands.ViewNavigateBackward);
                Run(main, Commands.ViewNavigateBackward);
                Assert.Same(main.FindViewContainer((int)DocumentViewContainerId.Tasks), main.ActiveMdiChild);
                Assert.Equal(wood.TaskId, ActiveRecord(main));
                Run(main, Commands.ViewNavigateForward);
                Run(main, Commands.ViewNavigateForward);
                Assert.Equal(nails.TaskId, ActiveRecord(main));
            }
        }
    }
}
