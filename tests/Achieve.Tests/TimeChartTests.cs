/*
 * Edits an existing time chart area through its own form, saves that form and then the chart form,
 * and checks that the new text is in the file after a save and a reopen. The forms are driven
 * through routed commands, and their private fields are read by reflection. DoEvents after each
 * command lets pending window work finish before the next step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Common;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>The time chart form keeps what its area forms save.</summary>
    public class TimeChartTests
    {
        /// <summary>
        /// Reads an instance field by name, public or not, walking from the object's own type up
        /// through its base types. The walk is needed because GetField on a derived type does not
        /// return private fields declared in a base class. It throws MissingFieldException, naming
        /// the object's type, when no level has the field.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Sends IFCommitAndClose to the form as an executed command and asserts that it was
        /// handled. It then pumps messages so the close completes and requires the form to be
        /// disposed.
        /// </summary>
        private static void Save(BaseDocumentForm form)
        {
            Assert.True(form.RouteCommand(new CommandInfo("IFCommitAndClose", (long)StandardCommands.IFCommitAndClose), CommandHandleCode.Execute, null));
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        // An existing area edited in its form and saved there, then the chart saved, is in the file.
        [Fact]
        public void ExistingArea_EditedAndSavedThroughTheChartForm_IsInTheReopenedFile()
        {
            // Creates the application object only when ModelApplication.Instance is not already an
            // AchieveApplication, so several tests in one process do not make a second one.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            ChartItem area = new ChartItem(model.GetDatabase());
            area.TimeChartId = chart.TimeChartId;
            area.Weekday = DayOfWeek.Wednesday;
            area.StartTime = DateTime.Today.AddHours(9);
            area.Duration = TimeSpan.FromHours(2);
            area.Text = "Deep work";
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(model.SaveModel(file));
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    MainWindowDriver.Run(main, Commands.ViewGotoTimeCharts);
                    BaseDocumentForm chartForm = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(chart, false);
                    Application.DoEvents();
                    // Selects the only area row, so the open command below acts on it.
                    Field<ListView>(Field<Control>(chartForm, "detailForm"), "areaList").Items[0].Selected = true;
                    Assert.True(chartForm.RouteCommand(new CommandInfo("TMIOpenTimeChartArea", (long)Commands.TMIOpenTimeChartArea), CommandHandleCode.Execute, null));
                    AddressForm areaForm = null;
                    // The area form opens as an AddressForm, and the loop keeps the last one found
                    // in OpenForms.
                    foreach (Form open in Application.OpenForms)
                        if (open is AddressForm)
                            areaForm = (AddressForm)open;
                    // The Street box of the editorPanel is where this test enters the new area
                    // text.
                    Field<TextBox>(Field<Control>(areaForm, "editorPanel"), "Street").Text = "Focus work";
                    // The area form is saved before the chart form, and the chart form before the
                    // document, so each level keeps what the one inside it committed.
                    Save(areaForm);
                    Save(chartForm);
                    Assert.True(model.SaveModel(file));
                }
                DocumentModel reopened = new DocumentModel();
                Assert.True(reopened.OpenModel(file));
                // Only one area exists, so the loop checks that single row.
                foreach (ChartItem saved in reopened.GetDatabase().TimeChartAreas.SelectBase(null))
                    Assert.Equal("Focus work", saved.Text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
