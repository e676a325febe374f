using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// List grids: on a new document each list grid shows its columns, and the column layout the
    /// document keeps for it is what the grid shows.
    /// </summary>
    public class ListColumnsTests
    {
        private ProjectEntity project;
        private TaskRecord task;

        private DocumentModel NewDocument()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            project = new ProjectEntity(db);
            project.Name = "Paint the fence";
            task = new TaskRecord(db);
            task.Name = "Buy paint";
            task.ProjectId = project.ProjectId;
            return model;
        }

        private static RecordGrid OpenGrid(AchieveMainForm main, Commands command, DocumentViewContainerId id)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
            ViewContainerForm container = main.FindViewContainer((int)id) as ViewContainerForm;
            Assert.NotNull(container);
            return Find<RecordGrid>(container.ChildView);
        }

        private static System.Collections.Generic.List<string> VisibleKeys(RecordGrid grid)
        {
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                if (!column.Hidden)
                    keys.Add(column.Key);
            return keys;
        }

        /// <summary>The text the grid shows in the column of the record's row.</summary>
        private static string CellText(RecordGrid grid, object recordId, string key)
        {
            foreach (UltraGridRow row in grid.Rows)
                if (Equals(grid.GetRecord(row).RecordId, recordId))
                    return row.Cells[key].Text;
            return null;
        }

        // On a new document the task list and the master outline show their columns,
        // the record's name among them with its value in the row.
        [Fact]
        public void NewDocument_TaskListAndOutlineShowTheirColumnsWithTheNames()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                RecordGrid tasks = OpenGrid(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks);
                Assert.True(VisibleKeys(tasks).Count > 1);
                Assert.Contains("Name", VisibleKeys(tasks));
                Assert.Equal("Buy paint", CellText(tasks, task.TaskId, "Name"));

                RecordGrid outline = OpenGrid(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline);
                Assert.True(VisibleKeys(outline).Count > 1);
                Assert.Contains("Name", VisibleKeys(outline));
                bool shown = false;
                foreach (UltraGridRow row in outline.Rows)
                    shown |= row.Cells["Name"].Text == "Paint the fence";
                Assert.True(shown);
            }
        }

        // A column the document's layout hides stays hidden in the list, also after the
        // list is refreshed, and the other columns keep showing.
        [Fact]
        public void HiddenColumnOfTheLayout_StaysHiddenAfterARefresh()
        {
            DocumentModel model = NewDocument();
            ((ColumnSettings)model.GetGridLayout(2L).GetSortField("Description")).SetHidden(true);
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                RecordGrid projects = OpenGrid(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects);
                Assert.DoesNotContain("Description", VisibleKeys(projects));
                Assert.Contains("Name", VisibleKeys(projects));
                ProjectEntity other = new ProjectEntity(model.GetDatabase());
                other.Name = "Fix the roof";
                model.UpdateDocumentViews(null, DocumentChangeLevel.Database);
                Application.DoEvents();
                Assert.DoesNotContain("Description", VisibleKeys(projects));
                Assert.Equal("Fix the roof", CellText(projects, other.ProjectId, "Name"));
            }
        }
    }
}
