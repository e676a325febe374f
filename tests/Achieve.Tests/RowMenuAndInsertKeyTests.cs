using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The right-click row menus of the lists, the Insert key in the result area and wish lists, and
    /// View E-mail on the project form.
    /// </summary>
    public class RowMenuAndInsertKeyTests
    {
        /// <summary>A point of the grid inside the row of the record.</summary>
        private static Point PointInRow(RecordGrid grid, object recordId)
        {
            UltraGridRow row = grid.FindRowById(recordId, grid.Rows, true);
            for (int y = 0; y < grid.Height; y++)
            {
                Infragistics.Win.UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(grid.Width / 2, y));
                if (element != null && element.GetContext(typeof(UltraGridRow)) == row)
                    return new Point(grid.Width / 2, y);
            }
            Assert.True(false, "the row is not shown");
            return Point.Empty;
        }

        /// <summary>Clicks the row of the record, right-clicks it and clicks the item with the key in the menu that opens.</summary>
        private static void RightClick(ViewContainerForm window, object recordId, string key)
        {
            RecordGrid grid = Find<RecordGrid>(window);
            Point point = PointInRow(grid, recordId);
            Mouse(grid, "OnMouseDown", MouseButtons.Left, 1, point);
            Mouse(grid, "OnMouseUp", MouseButtons.Left, 1, point);
            Mouse(grid, "OnMouseDown", MouseButtons.Right, 1, point);
            Mouse(grid, "OnMouseUp", MouseButtons.Right, 1, point);
            ContextMenuStrip popup = Field<ContextMenuStrip>(window.ToolbarsManager, "popup");
            Assert.True(popup != null && popup.Visible, "no menu opened");
            FindItem(popup.Items, key).PerformClick();
            Application.DoEvents();
        }

        // Right-clicking a row of the task list or the project list opens the window's
        // right-click menu on that row; its Complete Task / Complete Project completes that record.
        [Fact]
        public void TaskAndProjectLists_RightClickOpensTheRowMenu()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            ProjectEntity garden = new ProjectEntity(db);
            garden.Name = "Plant garden";
            using (AchieveMainForm main = Show(model))
            {
                RightClick((ViewContainerForm)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null).Parent,
                    nails.TaskId, "__CX__" + Commands.TaskActionsCompleteTask);
                Assert.True(nails.IsClosed);
                Assert.False(wood.IsClosed);

                RightClick((ViewContainerForm)OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, null).Parent,
                    garden.ProjectId, "__CX__" + Commands.ProjectActionsCompleteProject);
                Assert.True(garden.IsCompleted);
                Assert.False(shed.IsCompleted);
            }
        }

        // Insert in the result area list and in the wish list, whose grids take no typed
        // rows, makes a new result area or wish (in the selected one's area) and opens its form.
        [Fact]
        public void ResultAreaAndWishLists_InsertKeyMakesANewItem()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea health = new ResultArea(db);
            health.Name = "Health";
            MotivationWish run = new MotivationWish(db);
            run.Title = "Run a marathon";
            run.ResultAreaId = health.ResultAreaId;
            System.Reflection.MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid = Find<RecordGrid>(OpenOn(main, Commands.ViewGotoResultAreas, DocumentViewContainerId.ResultAreas, health.ResultAreaId));
                keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Insert) });
                Application.DoEvents();
                Assert.Equal(2, db.ResultAreas.Count);
                RecordDetailForm areaForm = Opened<RecordDetailForm>();
                Assert.NotNull(areaForm);
                areaForm.Dispose();

                grid = Find<RecordGrid>(OpenOn(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList, run.WishId));
                keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Insert) });
                Application.DoEvents();
                Assert.Equal(2, db.Wishes.Count);
                MotivationForm wishForm = Opened<MotivationForm>();
                Assert.NotNull(wishForm);
                Assert.Equal(health.ResultAreaId, ((MotivationWish)wishForm.Record).ResultAreaId);
                wishForm.Dispose();
            }
        }

        // The project form's Actions > View Email shows the mail the project was made from
        // in Outlook, as the project list's does.
        [Fact]
        public void ProjectForm_ViewEmailShowsTheLinkedMail()
        {
            DocumentModel model = NewDocument();
            Microsoft.Office.Interop.Outlook.Application.StoreFile = null;
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            Dalriza.Achieve.Sync.SyncRecordBase link = new SyncRecord(model.GetDatabase());
            link.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.Email;
            link.InternalItemId = shed.ProjectId;
            link.ExternalItemId = "mail-1";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                ProjectRecordForm form = (ProjectRecordForm)view.OpenRecordForm(shed, false);
                Activate(form);
                ClickMenu(form, Commands.ProjectActionsViewEmail.ToString());
                form.Dispose();
            }
        }
    }
}
