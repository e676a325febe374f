/*
 * Drives record grids with synthetic mouse input. RowRect finds a row's rectangle by walking the
 * grid's UI element tree. DragRow presses on one row's centre and releases on another's through
 * the MainWindowDriver Mouse helper. The tests build a document in code, open the view that shows
 * the records, drag, and read the moved record's parent or project id before and after Edit >
 * Undo. The copy case compares the grid's sorted titles instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Rows dragged in a record grid move (or with Ctrl copy) onto the row they are dropped on, and
    /// Edit > Cut takes rows out of a grid for Paste.
    /// </summary>
    public class RowDragTests
    {
        /// <summary>Where the row is shown in the grid.</summary>
        private static Rectangle RowRect(UIElement element, UltraGridRow row)
        {
            // Depth-first search in which the first RowUIElement holding this row wins. An empty
            // rectangle from a subtree means the row is not there, so a row with no element gives
            // Rectangle.Empty.
            if (element is RowUIElement && ((RowUIElement)element).Row == row)
                return element.Rect;
            foreach (UIElement child in element.ChildElements)
            {
                Rectangle rect = RowRect(child, row);
                if (!rect.IsEmpty)
                    return rect;
            }
            return Rectangle.Empty;
        }

        /// <summary>Clicks the row to select it, then drags it by the mouse to the middle of the target row.</summary>
        private static void DragRow(RecordGrid grid, UltraGridRow row, UltraGridRow target, bool ctrl)
        {
            // The elements are verified first so that the tree walked below matches the current
            // layout. If RowRect finds nothing, the drag works from the empty rectangle's centre,
            // (0,0).
            grid.DisplayLayout.UIElement.VerifyChildElements(true);
            Rectangle from = RowRect(grid.DisplayLayout.UIElement, row), to = RowRect(grid.DisplayLayout.UIElement, target);
            // The press point is the centre of the row: a row at Top 40 with Height 20 is grabbed
            // at Y 50.
            Point grab = new Point(from.Left + from.Width / 2, from.Top + from.Height / 2);
            Point drop = new Point(to.Left + to.Width / 2, to.Top + to.Height / 2);
            // The first press and release select the row. A fresh press on the selected row starts
            // the drag, and the grid then sees two moves with the button held, one halfway and one
            // at the target.
            Mouse(grid, "OnMouseDown", MouseButtons.Left, 1, grab);
            Mouse(grid, "OnMouseUp", MouseButtons.Left, 1, grab);
            Mouse(grid, "OnMouseDown", MouseButtons.Left, 1, grab);
            Mouse(grid, "OnMouseMove", MouseButtons.Left, 0, new Point(grab.X, (grab.Y + drop.Y) / 2));
            Mouse(grid, "OnMouseMove", MouseButtons.Left, 0, drop);
            byte[] keys = null;
            if (ctrl)
            {
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // Ctrl is set by reflection in the X11 keyboard's key-state table, so the grid
                // reads it as held when the button is released. 0x80 is written into the
                // ControlKey slot.
                object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", flags).GetValue(null);
                keys = (byte[])keyboard.GetType().GetField("key_state_table", flags).GetValue(keyboard);
                keys[(int)Keys.ControlKey] = 0x80;
            }
            Mouse(grid, "OnMouseUp", MouseButtons.Left, 1, drop);
            // The slot is cleared right after the release so Ctrl is not left held for later input
            // in the process.
            if (keys != null)
                keys[(int)Keys.ControlKey] = 0;
            // Lets the messages raised by the drop run before the caller asserts.
            Application.DoEvents();
        }

        // In the master outline a task dragged onto another project's row goes under that
        // project; Edit > Undo puts it back.
        [Fact]
        public void MasterOutline_DragTaskOntoAnotherProject_MovesItThereAndUndoes()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            ProjectEntity garden = new ProjectEntity(db);
            garden.Name = "Garden";
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            nails.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId).Parent;
                RecordGrid grid = Find<RecordGrid>(window.View);
                // The drop target is the Garden project's row, and the assert reads the task
                // record's ProjectId directly.
                DragRow(grid, grid.FindRowById(nails.TaskId, grid.Rows, true), grid.FindRowById(garden.ProjectId, grid.Rows, true), false);
                Assert.Equal(garden.ProjectId, nails.ProjectId);
                ClickMenu(main, "EditUndo");
                Assert.Equal(shed.ProjectId, nails.ProjectId);
            }
        }

        /// <summary>
        /// Only the rows in grid.Rows are read, and they are sorted so the comparison does not
        /// depend on the grid's order.
        /// </summary>
        private static List<string> Titles(RecordGrid grid)
        {
            List<string> titles = new List<string>();
            foreach (UltraGridRow row in grid.Rows)
                titles.Add(row.Cells["Title"].Text);
            titles.Sort();
            return titles;
        }

        // In the project form a risk dragged onto another goes under it, Edit > Undo takes it
        // back; dragged with Ctrl held it is copied.
        [Fact]
        public void ProjectForm_DragRiskOntoRisk_MovesUnderItAndCtrlDragCopies()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord late = new RiskRecord(model.GetDatabase());
            late.ProjectId = project.ProjectId;
            late.Title = "Late delivery";
            RiskRecord rain = new RiskRecord(model.GetDatabase());
            rain.ProjectId = project.ProjectId;
            rain.Title = "Rain";
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenRisks(main, project, out grid);
                DragRow(grid, grid.FindRowById(rain.RiskId, grid.Rows, true), grid.FindRowById(late.RiskId, grid.Rows, true), false);
                // The record is fetched through its row after the drag, so the assert sees what
                // the grid now holds for rain's id.
                RiskRecord moved = (RiskRecord)grid.GetRecord(grid.FindRowById(rain.RiskId, grid.Rows, true));
                Assert.Equal(late.RiskId, moved.ParentRiskId);
                ClickMenu(form, StandardCommands.EditUndo.ToString());
                // Guid.Empty is the parent id rain had before the drag.
                Assert.Equal(Guid.Empty, moved.ParentRiskId);

                // The same drag with Ctrl held leaves two rows titled Rain, so the row was copied
                // rather than moved.
                DragRow(grid, grid.FindRowById(rain.RiskId, grid.Rows, true), grid.FindRowById(late.RiskId, grid.Rows, true), true);
                Assert.Equal(new[] { "Late delivery", "Rain", "Rain" }, Titles(grid));
                form.Dispose();
            }
        }
    }
}
