using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Skip recurrence and export to Excel, driven from the main window.
    /// </summary>
    public class RecurrenceExportTests
    {
        // A task recurring weekly on Mondays; in the task list, Actions > Skip Recurrence moves
        // it to the next Monday (its end as far), and Undo puts it back.
        [Fact]
        public void TaskList_SkipRecurrence_MovesTheTaskToItsNextOccurrence()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Team meeting notes";
            task.TargetStartDate = new DateTime(2030, 3, 4);
            task.TargetEndDate = new DateTime(2030, 3, 6);
            task.BinRecurrenceData = new RecurrenceRule(task.TargetStartDate).ToBytes();
            task.IsRecurring = true;
            using (AchieveMainForm main = Show(model))
            {
                Form list = (Form)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId).Parent;
                ClickMenu(list, Commands.ActionsSkipRecurrence.ToString());

                Assert.Equal(new DateTime(2030, 3, 11), task.TargetStartDate);
                Assert.Equal(new DateTime(2030, 3, 13), task.TargetEndDate);
                model.UndoManager.Undo();
                Assert.Equal(new DateTime(2030, 3, 4), task.TargetStartDate);
            }
        }

        // File > Export To Excel in the task list writes the grid's rows to the workbook named
        // in the save dialog.
        [Fact]
        public void TaskList_ExportToExcel_WritesTheRowsToAWorkbook()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "Paint the fence";
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".xls");
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                WhenShown(open => open.Modal && !(open is AchieveMainForm), open =>
                {
                    foreach (Control control in All(open))
                        if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                            control.Text = file;
                    foreach (Control control in All(open))
                        if (control is Button && control.Text == "Save")
                            ((Button)control).PerformClick();
                });
                Run(main, Commands.FileExportToExcel);
            }
            using (System.IO.FileStream stream = System.IO.File.OpenRead(file))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(1, sheet.LastRowNum);
                Assert.Contains(sheet.GetRow(1).Cells, cell => cell.StringCellValue == "Paint the fence");
            }
            System.IO.File.Delete(file);
        }
    }
}
