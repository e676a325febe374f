/*
 * Checks that a tracking entry added through the metrics view takes the target of its date's
 * weekday. The test builds a metric with a different target for each weekday and opens the metrics
 * view on it. It then answers the add-entry dialog by setting the date, capturing the suggested
 * amount and pressing OK through the dialog's handler. Finally it reads the single saved entry
 * back from the database.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.DGP;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Contacts and metrics: the target a tracking entry's date takes.
    /// </summary>
    public class ContactMetricTests
    {
        // In Actions > Add Tracking Entry, picking another date suggests that day's target
        // (the metric's weekday target), and the entry keeps it for the chart.
        [Fact]
        public void Metrics_TrackingEntryDateTakesThatDaysTarget()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            MetricRecord metric = new MetricRecord(db);
            metric.Title = "Running";
            metric.Type = MetricType.Total;
            // ByWeekday with the values 1 to 7 for Monday to Sunday gives each day its own target,
            // so the suggested amount shows which weekday was used.
            metric.ContributionTargetType = MetricContributionTargetType.ByWeekday;
            metric.DefaultCTMonday = 1;
            metric.DefaultCTTuesday = 2;
            metric.DefaultCTWednesday = 3;
            metric.DefaultCTThursday = 4;
            metric.DefaultCTFriday = 5;
            metric.DefaultCTSaturday = 6;
            metric.DefaultCTSunday = 7;
            DateTime day = DateTime.Today.AddDays(1);
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoMetrics, DocumentViewContainerId.Metrics, metric.MetricId);
                string suggested = null;
                Answer<MetricTargetDialog>(dialog =>
                {
                    // Setting the date before reading the amount box means the suggestion shown
                    // must already reflect the new day.
                    Field<DatePicker>(dialog, "datePicker").Value = day;
                    suggested = Field<TextBox>(dialog, "amountTextBox").Text;
                    typeof(MetricTargetDialog).GetMethod("OnOkButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                });
                Run(main, Commands.MetricActionsAddTrackingEntry);
                // DayOfWeek numbers Sunday 0 and Monday 1, so Monday to Saturday match their
                // targets directly and Sunday maps to 7; a Wednesday gives 3, the
                // DefaultCTWednesday value.
                double expected = day.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)day.DayOfWeek;
                Assert.Equal(expected.ToString(), suggested);
                ArrayList entries = db.MetricTrackingEntries.SelectBase((Dalriza.Record.RecordSelectCriteria)null);
                MetricTrackingEntryRecord entry = Assert.IsType<MetricTrackingEntryRecord>(Assert.Single(entries));
                Assert.Equal(day, entry.EntryDateTime.Date);
                Assert.Equal(expected, entry.Target);
            }
        }
    }
}
