using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Actions > View in Outline of the task list, the result area list and the goal tree.
    /// </summary>
    public class ViewInOutlineTests
    {
        // The record selected in each view is the one selected in the master outline that its
        // Actions > View in Outline opens.
        [Fact]
        public void ViewInOutline_OpensTheMasterOutlineOnTheSelectedRecord()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea health = new ResultArea(db);
            health.Name = "Health";
            ProjectEntity run = new ProjectEntity(db);
            run.Name = "Run a marathon";
            run.ProjectType = ProjectGoalType.Goal;
            run.ResultAreaId = health.ResultAreaId;
            TaskRecord shoes = new TaskRecord(db);
            shoes.Name = "Buy shoes";
            shoes.ResultAreaId = health.ResultAreaId;
            using (AchieveMainForm main = Show(model))
            {
                object[][] views = {
                    new object[] { Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, shoes },
                    new object[] { Commands.ViewGotoResultAreas, DocumentViewContainerId.ResultAreas, health },
                    new object[] { Commands.ViewGotoGoals, DocumentViewContainerId.Goals, run } };
                foreach (object[] view in views)
                {
                    DataRecord record = (DataRecord)view[2];
                    Form list = (Form)OpenOn(main, (Commands)view[0], (DocumentViewContainerId)view[1], record.RecordId).Parent;
                    ClickMenu(list, Commands.ActionsViewInOutline.ToString());
                    MainWindow outline = Assert.IsType<MainWindow>(main.ActiveMdiChild);
                    RecordGrid grid = Find<RecordGrid>(outline.View);
                    Assert.Same(record, grid.GetRecord(grid.ActiveRow).MainInstance);
                }
            }
        }
    }
}
