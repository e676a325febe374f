using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinTree;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// A project dragged from the week schedule's project tree into the week.
    /// </summary>
    public class WeekProjectDragTests
    {
        private static UltraTreeNode NodeOf(TreeNodesCollection nodes, object record)
        {
            foreach (UltraTreeNode node in nodes)
            {
                UltraTreeNode found = node.Tag == record ? node : NodeOf(node.Nodes, record);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Hands the control one step of a drag and drop over the given point.</summary>
        private static void DragStep(Control control, string method, IDataObject data, Point point)
        {
            Point screen = control.PointToScreen(point);
            DragEventArgs args = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        // The project's node dragged out of the project tree (its record, as the tree hands it to
        // DoDragDrop) and dropped on the week at 14:00 becomes an appointment of that project there.
        [Fact]
        public void WeekSchedule_ProjectDraggedFromTheTreeBecomesItsAppointment()
        {
            DocumentModel model = NewDocument();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView view = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                UltraTreeNode node = NodeOf(Find<UltraTree>(Find<ProjectTreePanel>(view)).Nodes, shed);
                WeekViewControl week = Field<WeekViewControl>(view, "ScheduleArea");
                int col;
                Assert.True(week.GetColumnIndexFromPosition(new Point(week.ClientSize.Width / 2, 0), out col));
                DateTime day = week.GetColumnDate(col);
                Point drop = new Point(week.ClientSize.Width / 2, week.ComputeTimeYCoord(day.AddHours(14)));

                IDataObject data = new DataObject(node.Tag);
                DragStep(week, "OnDragEnter", data, drop);
                DragStep(week, "OnDragOver", data, drop);
                DragStep(week, "OnDragDrop", data, drop);

                AppointmentWeekViewItem made = null;
                foreach (object item in Field<SchedulerView>(view, "calendar").GetAppointmentsInRange(day, day))
                    made = item as AppointmentWeekViewItem ?? made;
                Assert.NotNull(made);
                Assert.Equal(shed.ProjectId, made.DetailSyncEnabled.ProjectId);
                Assert.Equal(day.AddHours(14), made.DetailSyncEnabled.StartDateTime);
            }
        }
    }
}
