/*
 * Deletes a time chart area with Edit > Delete on the chart form, then checks that the change
 * survives Save and Close, a document save and a reopen from disk. The Areas helper reads the area
 * texts straight from the database, so the live model and the reopened file are compared the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>Edit > Delete on the time chart form's areas page, and its save.</summary>
    public class TimeChartDeleteTests
    {
        /// <summary>
        /// Collects the Text of each area that SelectBase(null) returns, in that order.
        /// </summary>
        private static List<string> Areas(DocumentModel model)
        {
            List<string> texts = new List<string>();
            foreach (ChartItem area in model.GetDatabase().TimeChartAreas.SelectBase(null))
                texts.Add(area.Text);
            return texts;
        }

        // The selected area, deleted with Edit > Delete, leaves the list, and after Save and Close the document and the file.
        [Fact]
        public void EditDelete_OnTheAreasPage_RemovesTheAreaFromTheSavedChart()
        {
            DocumentModel model = NewDocument();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            // Both areas start on Wednesday at 9:00 for one hour, so nothing in their times
            // decides their order in the list.
            foreach (string text in new string[] { "Deep work", "Email" })
            {
                ChartItem area = new ChartItem(model.GetDatabase());
                area.TimeChartId = chart.TimeChartId;
                area.Weekday = DayOfWeek.Wednesday;
                area.StartTime = DateTime.Today.AddHours(9);
                area.Duration = TimeSpan.FromHours(1);
                area.Text = text;
            }
            string file = Path.GetTempFileName();
            try
            {
                // The document is saved once first, so the later save writes to an existing file
                // that the reopen can check.
                Assert.True(model.SaveModel(file));
                using (AchieveMainForm main = Show(model))
                {
                    Run(main, Commands.ViewGotoTimeCharts);
                    BaseDocumentForm chartForm = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(chart, false);
                    // DoEvents lets the new form finish loading before its fields are read.
                    Application.DoEvents();
                    ListView list = Field<ListView>(Field<Control>(chartForm, "detailForm"), "areaList");
                    // The list gets focus so that Edit > Delete acts on the selected area.
                    list.Focus();
                    // The fourth column holds the area text. Whichever row shows Deep work is
                    // selected, since the test does not fix the row order.
                    list.Items[list.Items[0].SubItems[3].Text == "Deep work" ? 0 : 1].Selected = true;
                    ClickMenu(chartForm, "EditDelete");
                    Assert.Equal(1, list.Items.Count);
                    Assert.Equal("Email", list.Items[0].SubItems[3].Text);
                    // Save and Close commits the deletion to the document, and only after it does
                    // Areas(model) show the change.
                    ClickMenu(chartForm, "IFCommitAndClose");
                    Assert.True(chartForm.IsDisposed);
                    Assert.Equal(new List<string> { "Email" }, Areas(model));
                    Assert.True(model.SaveModel(file));
                }
                DocumentModel reopened = new DocumentModel();
                Assert.True(reopened.OpenModel(file));
                Assert.Equal(new List<string> { "Email" }, Areas(reopened));
            }
            finally
            {
                // GetTempFileName created the file, so it is deleted even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
