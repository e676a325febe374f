/*
 * Selects tasks from a bare ProjectDataSet with an equality filter on Name. It then runs one
 * search pass for a regular expression and checks that only the report's matching text is found.
 */
using System.Collections;
using System.Text.RegularExpressions;
using Dalriza.Record;
using Xunit;

namespace Achieve.Tests
{
    public class OutlineSearchTests
    {
        [Fact]
        public void TasksAreSelectedByCriteriaAndFoundBySearch()
        {
            ProjectDataSet database = new ProjectDataSet();
            TaskRecord report = new TaskRecord(database);
            report.Name = "Write the quarterly report";
            TaskRecord call = new TaskRecord(database);
            call.Name = "Call the printer";

            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddFilter("Name", RecordFilterOperator.Equal, "Call the printer");
            ArrayList selected = database.Tasks.SelectBase(criteria);
            Assert.Single(selected);
            Assert.Equal(call.TaskId, ((TaskRecord)selected[0]).TaskId);

            RecordSearch search = new RecordSearch(new Regex("quarterly"), null);
            search.SearchQuickFields = true;
            search.SearchTextFields = true;
            // Runs a single search pass with quick and text fields enabled; "quarterly" must match
            // exactly once, in the report's name.
            database.ContinueSearchOnce(search);
            Assert.Single(search.Matches);
            Assert.Equal("quarterly", ((PatternMatchInfo)search.Matches[0]).Value);
        }
    }
}
