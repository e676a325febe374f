using System;
using System.IO;
using System.Reflection;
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
    /// Grids of the information forms and the column layouts the document keeps: a form's page
    /// grid shows its records' columns, a changed layout comes back with the file, and the outline
    /// and project labels show unset values empty.
    /// </summary>
    public class FormGridColumnsTests
    {
        private static RecordGrid OpenGrid(AchieveMainForm main, Commands command, DocumentViewContainerId id)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
            return Find<RecordGrid>(((ViewContainerForm)main.FindViewContainer((int)id)).ChildView);
        }

        private static string VisibleKeys(RecordGrid grid)
        {
            UltraGridColumn[] columns = new UltraGridColumn[grid.DisplayLayout.Bands[0].Columns.Count];
            int count = 0;
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                if (!column.Hidden)
                    columns[count++] = column;
            Array.Sort(columns, 0, count, new PositionOrder());
            string keys = string.Empty;
            for (int i = 0; i < count; i++)
                keys += (i > 0 ? "," : string.Empty) + columns[i].Key;
            return keys;
        }

        private class PositionOrder : System.Collections.Generic.IComparer<UltraGridColumn>
        {
            public int Compare(UltraGridColumn x, UltraGridColumn y)
            {
                return x.Header.VisiblePosition.CompareTo(y.Header.VisiblePosition);
            }
        }

        // The project form's stakeholders page lists the project's stakeholders under the
        // stakeholder's own columns, in the default order, with their values.
        [Fact]
        public void ProjectForm_StakeholdersPageShowsTheStakeholdersColumnsWithValues()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            Stakeholder landlord = new Stakeholder(model.GetDatabase());
            landlord.ProjectId = project.ProjectId;
            landlord.Title = "Landlord";
            landlord.Stake = "The garden";
            using (ProjectRecordForm form = new ProjectRecordForm(model, project.ProjectId, false))
            {
                form.Show();
                Application.DoEvents();
                RecordGrid grid = Field<RecordGrid>(Find<StakeholderGridForm>(form), "childStakeholdersGrid");
                Assert.Equal("Priority,Title,Description,Stake", VisibleKeys(grid));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Landlord", grid.Rows[0].Cells["Title"].Text);
                Assert.Equal("The garden", grid.Rows[0].Cells["Stake"].Text);
            }
        }

        // A column hidden and one moved in a list's layout are so again when the
        // saved file is opened in a new document and its list shown.
        [Fact]
        public void HiddenAndMovedColumns_ComeBackAfterSaveAndReopen()
        {
            DocumentModel model = NewDocument();
            new ProjectEntity(model.GetDatabase()).Name = "Build shed";
            GridLayout layout = model.GetGridLayout(2L);
            layout.GetSortField("Description").SetVisible(false);
            System.Collections.Hashtable positions = new System.Collections.Hashtable();
            positions["Name"] = 0;
            positions["Priority"] = 1;
            layout.SetPosition(positions);
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(model.SaveModel(file));
                DocumentModel reopened = NewDocument();
                Assert.True(reopened.OpenModel(file));
                using (AchieveMainForm main = new AchieveMainForm(reopened))
                {
                    main.Show();
                    string keys = VisibleKeys(OpenGrid(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects));
                    Assert.StartsWith("Name,Priority,", keys);
                    Assert.DoesNotContain("Description", keys);
                    Assert.Contains("Deadline", keys);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // The master outline leaves a project's and a task's unset deadline empty, as
        // the task list does, and shows one that is set.
        [Fact]
        public void MasterOutline_ShowsAnUnsetDeadlineEmpty()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            TaskRecord due = new TaskRecord(model.GetDatabase());
            due.Name = "Paint";
            due.ProjectId = project.ProjectId;
            due.Deadline = new DateTime(2030, 5, 1);
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                RecordGrid outline = OpenGrid(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline);
                int rows = 0;
                foreach (UltraGridRow row in outline.Rows)
                {
                    string name = row.Cells["Name"].Text;
                    if (name == "Build shed" || name == "Buy wood")
                    {
                        Assert.Equal(string.Empty, row.Cells["Deadline"].Text);
                        rows++;
                    }
                    else if (name == "Paint")
                    {
                        Assert.Contains("2030", row.Cells["Deadline"].Text);
                        rows++;
                    }
                }
                Assert.Equal(3, rows);
            }
        }

        // A project given no priority shows none (not "D99700", the text of the
        // 100000 its Priority reads), and one given a priority shows it.
        [Fact]
        public void ProjectWithoutPriority_ShowsNoPriorityText()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            Assert.Equal(string.Empty, project.PriorityText);
            project.PriorityText = "B5";
            Assert.Equal("B5", project.PriorityText);
        }
    }
}
