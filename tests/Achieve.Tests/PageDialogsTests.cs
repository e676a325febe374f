/*
 * Opens dialogs that are reached only from other forms, by routing commands to the main window and
 * to the record editor. It then checks what the dialog shows and that the editor still saves. Run
 * routes a command and pumps the message queue, so the forms the command opens exist before the
 * test looks. OpenForm then finds the first open form of a given type, or null.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Infragistics.Win.UltraWinEditors;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Dialogs and pages reached from other forms, opened through their openers on a document
    /// holding records: what they show and what they save.
    /// </summary>
    public class PageDialogsTests
    {
        private static void Run(AchieveMainForm main, Commands command)
        {
            // The command's name is the enum member's name, and its id is the member's value.
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            // DoEvents lets the forms that the command opened be created and shown before the next
            // step.
            Application.DoEvents();
        }

        private static T OpenForm<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
                if (form is T)
                    return (T)form;
            return null;
        }

        // The area form opened from the time chart form's areas page shows the area's
        // weekday and text.
        [Fact]
        public void TimeChartAreaForm_ShowsTheAreasWeekdayAndText()
        {
            DocumentModel model = NewDocument();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            ChartItem area = new ChartItem(model.GetDatabase());
            area.TimeChartId = chart.TimeChartId;
            area.Weekday = DayOfWeek.Wednesday;
            area.StartTime = DateTime.Today.AddHours(9);
            area.Duration = TimeSpan.FromHours(2);
            area.Text = "Deep work";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoTimeCharts);
                ViewContainerForm view = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.TimeCharts);
                // The chart's record form is opened from the time charts view and must be a
                // RecordEditorForm.
                RecordEditorForm form = Assert.IsType<RecordEditorForm>(view.ChildView.OpenRecordForm(chart, false));
                ListView areas = Field<ListView>(Field<DetailPanel>(form, "detailForm"), "areaList");
                // The chart's only area is selected, so TMIOpenTimeChartArea has a row to open.
                areas.Items[0].Selected = true;
                Assert.True(form.RouteCommand(new CommandInfo("TMIOpenTimeChartArea", (long)Commands.TMIOpenTimeChartArea), CommandHandleCode.Execute, null));
                AddressForm areaForm = OpenForm<AddressForm>();
                Assert.NotNull(areaForm);
                AddressEditorPanel page = Field<AddressEditorPanel>(areaForm, "editorPanel");
                UltraComboEditor weekday = Field<UltraComboEditor>(page, "AddressTypeComboBox");
                TextBox text = Field<TextBox>(page, "Street");
                // The fields named AddressTypeComboBox and Street show the area's weekday and text
                // here.
                Assert.Equal(DayOfWeek.Wednesday, weekday.Value);
                Assert.Equal("Deep work", text.Text);
                // The area form is disposed first; the chart form must still save and close after
                // it.
                areaForm.Dispose();
                Assert.True(form.Save());
                form.Close();
            }
        }
    }
}
