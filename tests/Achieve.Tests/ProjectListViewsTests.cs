/*
 * Tests the project list's View menu. The test creates one open project and one completed project,
 * opens the project view, then clicks Completed Projects, Active Projects and All Projects in
 * turn. After each click it checks which project names the grid holds.
 */
using System.Collections;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The project list's View menu shows the projects by their completed state.
    /// </summary>
    public class ProjectListViewsTests
    {
        /// <summary>
        /// Unlike the wizard helpers this counts every row, hidden or not, so each View command
        /// must change the rows the grid holds. Names are sorted and joined with ",", as in "Build
        /// shed,Paint fence".
        /// </summary>
        private static string Shown(RecordGrid grid)
        {
            ArrayList names = new ArrayList();
            foreach (UltraGridRow row in grid.Rows)
                names.Add(((ProjectEntity)grid.GetRecord(row)).Name);
            names.Sort();
            // ToArray(typeof(string)) turns the ArrayList into a string[] so string.Join receives
            // strings rather than objects.
            return string.Join(",", (string[])names.ToArray(typeof(string)));
        }

        // View > Completed Projects shows the completed project, Active Projects the open one and
        // All Projects both.
        [Fact]
        public void ProjectList_ShowsTheProjectsByTheirCompletedState()
        {
            DocumentModel model = NewDocument();
            new ProjectEntity(model.GetDatabase()).Name = "Build shed";
            ProjectEntity fence = new ProjectEntity(model.GetDatabase());
            fence.Name = "Paint fence";
            // The assertions expect this call to make "Paint fence" the only completed project,
            // leaving "Build shed" open.
            ProjectGridView.CompleteProject(fence);
            using (AchieveMainForm main = Show(model))
            {
                // The menu clicks below go to the container form found by the Projects id, while
                // the grid is searched inside the view that OpenOn returns.
                ChildViewBase view = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, null);
                ViewContainerForm list = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Projects);
                RecordGrid grid = Find<RecordGrid>(view);
                ClickMenu(list, Commands.ViewProjectCompletedProjects.ToString());
                Assert.Equal("Paint fence", Shown(grid));
                ClickMenu(list, Commands.ViewProjectActiveProjects.ToString());
                Assert.Equal("Build shed", Shown(grid));
                ClickMenu(list, Commands.ViewProjectAllProjects.ToString());
                Assert.Equal("Build shed,Paint fence", Shown(grid));
            }
        }
    }
}
