/*
 * Tests larger record forms that edit a document through a cloned database or directly on records.
 * Each test builds records in a DocumentModel and opens a form on them, usually calling Show so
 * its controls load. It reads private controls through the MainWindowDriver Field helper and adds
 * or edits records. After Save, or after the form is disposed, it checks the document's own
 * database. Event handlers that are not public are called by name through the local Invoke helper.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The wish-brainstorming wizard, the resource form with its calendar dialog, the metric report,
    /// the goal progress chart and the project task capture wizard, each opened on a document holding
    /// records.
    /// </summary>
    public class RecordFormsTests
    {
        [Fact]
        public void ResultAreaForm_ShowsTheAreasWishesAndSavesANewOne()
        {
            DocumentModel model = new DocumentModel();
            ResultArea area = new ResultArea(model.GetDatabase());
            area.Name = "Health";
            MotivationWish wish = new MotivationWish(model.GetDatabase());
            wish.ResultAreaId = area.ResultAreaId;
            wish.Title = "Run a marathon";
            wish.Type = Dalriza.Achieve.DGP.MotivationType.WantAndDontHave;
            using (ResultAreaForm form = new ResultAreaForm(model))
            {
                form.Show();
                // With one WantAndDontHave wish in the area, filtering on it must put that wish in
                // the matching filter and none in the WantAndHave filter.
                form.FilterOnResultAreaId(area.ResultAreaId);
                Assert.Equal("Health", form.SelectedResultArea.Name);
                Assert.Equal(1, form.WantAndDontHaveFilter.Count);
                Assert.Equal(0, form.WantAndHaveFilter.Count);
                // The new wish is built on the form's ClonedDatabase rather than the model's; the
                // assertion after Save expects it in the model's database, giving 2 wishes.
                MotivationWish added = new MotivationWish(form.ClonedDatabase);
                added.ResultAreaId = area.ResultAreaId;
                added.Title = "Sleep eight hours";
                Assert.True(form.Save());
            }
            Assert.Equal(2, model.GetDatabase().Wishes.Count);
        }

        [Fact]
        public void ResourceForm_ShowsTheResourceAndSavesItsName()
        {
            DocumentModel model = new DocumentModel();
            Resource resource = new Resource(model.GetDatabase());
            resource.ResourceName = "Anna";
            using (ResourceRecordForm form = new ResourceRecordForm(model, resource.ResourceId, false))
            {
                form.Show();
                ResourceEditForm page = Field<ResourceEditForm>(form, "recordForm");
                TextBox name = Field<TextBox>(page, "ResourceNameBox");
                Assert.Equal("Anna", name.Text);
                // Only the start of the form's title is checked, so it must begin with the
                // resource's name.
                Assert.StartsWith("Anna", form.Text);
                name.Text = "Anna Berg";
                Assert.True(form.Save());
            }
            Assert.Equal("Anna Berg", model.GetDatabase().Resources.FindById(resource.ResourceId).ResourceName);
        }

        [Fact]
        public void SpecialDatesForm_ListsTheCalendarsDatesAndRemovesOne()
        {
            DocumentModel model = new DocumentModel();
            CalendarRecord calendar = new CalendarRecord(model.GetDatabase());
            SpecialDate holiday = new SpecialDate(model.GetDatabase());
            holiday.Calendar = calendar;
            holiday.StartDate = new DateTime(2024, 12, 25);
            holiday.EndDate = new DateTime(2024, 12, 26);
            holiday.DateType = Dalriza.Achieve.CRM.SpecialDateType.Holiday;
            // The id is taken before the form opens so the database can still be searched for it
            // after the record is removed.
            Guid holidayId = holiday.SpecialDateId;
            using (SpecialDatesForm dialog = new SpecialDatesForm(model))
            {
                // The calendar is set before Show; the date list must then hold the one holiday.
                dialog.SetCalendar(calendar);
                dialog.Show();
                ListView dates = Field<ListView>(dialog, "specificDateBox");
                Assert.Equal(1, dates.Items.Count);
                dates.Items[0].Selected = true;
                // RemoveClick is called by name with the form as sender, as if the remove button
                // were clicked; it empties the list, and ApplyBaseCalendar is what the final
                // assertion relies on to drop the record from the database.
                Invoke(dialog, "RemoveClick");
                Assert.Equal(0, dates.Items.Count);
                dialog.ApplyBaseCalendar(calendar);
            }
            Assert.Null(model.GetDatabase().CalendarSpecialDates.FindById(holidayId));
        }

        [Fact]
        public void ProjectReport2_UsesFileTemplatesAndTheDateFormatAndKeepsTheMetric()
        {
            ProjectDataSet database = new ProjectDataSet();
            MetricRecord metric = new MetricRecord(database);
            MetricReport report = new MetricReport();
            Assert.False(report.GetUseStringTemplate());
            // The expected ending is read from the current culture at run time, so the assertion
            // holds whatever culture the test runs under.
            Assert.EndsWith(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, report.GetSubReportTemplate());
            Assert.NotNull(report.GetTemplate(report.GetTemplateName()));
            report.MainObject = metric;
            Assert.Same(metric, report.MainObject);
        }

        [Fact]
        public void ProgressChartForm_ListsTheReviewedGoalsAndKeepsItsCheckBoxes()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity reviewed = new ProjectEntity(model.GetDatabase());
            reviewed.Name = "Get fit";
            reviewed.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            reviewed.GetOrCreateGoalRecord(true).ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly;
            ProjectEntity unreviewed = new ProjectEntity(model.GetDatabase());
            unreviewed.Name = "Learn Spanish";
            unreviewed.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            ProjectEntity plain = new ProjectEntity(model.GetDatabase());
            plain.Name = "Paint the fence";
            // ShowTaskTracker2AllTasks lives in the shared MasterContext preferences, and the form
            // is expected to write it, so its value is saved here and restored in the finally for
            // other tests.
            bool allBefore = model.MasterContext.Preferences.ShowTaskTracker2AllTasks;
            try
            {
                using (ProgressChartForm form = new ProgressChartForm(model))
                {
                    form.Show();
                    Infragistics.Win.UltraWinListView.UltraListView list = Field<Infragistics.Win.UltraWinListView.UltraListView>(form, "projectList");
                    // Of three projects only "Get fit" is a goal with a review schedule, so it is
                    // the single item at first, carried in the item's Tag.
                    Assert.Equal(1, list.Items.Count);
                    Assert.Same(reviewed, list.Items[0].Tag);
                    Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(form, "allCheckBox").Checked = true;
                    // Checking allCheckBox must widen the list to two of the three projects, and
                    // the assertion after the form closes expects the flag kept as true.
                    Assert.Equal(2, list.Items.Count);
                    form.Close();
                }
                Assert.True(model.MasterContext.Preferences.ShowTaskTracker2AllTasks);
            }
            finally
            {
                model.MasterContext.Preferences.ShowTaskTracker2AllTasks = allBefore;
            }
        }

        [Fact]
        public void ProjectForm_CapturesATaskIntoTheProject()
        {
            DocumentModel model = new DocumentModel();
            using (ProjectForm form = new ProjectForm(model, null))
            {
                form.Show();
                // The form is created with null, yet a project id must exist in the model's
                // database right after Show.
                Guid projectId = form.GetProjectId();
                Assert.NotNull(model.GetDatabase().Projects.FindById(projectId));
                // The task goes into the form's ClonedDatabase; only after Save must the model's
                // database hold exactly 1 task.
                TaskRecord task = new TaskRecord(form.ClonedDatabase);
                task.Name = "Call the builder";
                task.ProjectId = projectId;
                Assert.True(form.Save());
            }
            Assert.Equal(1, model.GetDatabase().Tasks.Count);
        }

        [Fact]
        public void GoalMainForm_ShowsTheGoalAndItsTeamRolesAndSavesItsName()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            TeamRoleRecord role = new TeamRoleRecord(model.GetDatabase());
            role.ProjectId = goal.ProjectId;
            using (GoalMainForm form = new GoalMainForm(model, goal.ProjectId, false))
            {
                form.Show();
                ProjectDetailsForm details = Field<ProjectDetailsForm>(form, "projectDetailsForm1");
                TextBox name = Field<TextBox>(details, "valueBox");
                Assert.Equal("Get fit", name.Text);
                ProjectRecordsForm roles = Field<ProjectRecordsForm>(form, "projectRecordsForm1");
                // The records page must list the single team role attached to the goal.
                Assert.Equal(1, Field<ProjectTeamRoleList>(roles, "m_projectRecords").Count);
                name.Text = "Run a marathon";
                Assert.True(form.Save());
            }
            Assert.Equal("Run a marathon", model.GetDatabase().Projects.FindById(goal.ProjectId).Name);
        }

        [Fact]
        public void DetailForm_AddsAndOrdersTheGoalsImages()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            using (DetailForm dialog = new DetailForm(model.GetDatabase(), goal.ProjectId))
            {
                dialog.AddImage("beach.jpg");
                dialog.AddImage("summit.jpg");
                // Moves the image at index 1 by -1. The order goes from beach, summit to summit,
                // beach, and the moved image's Order becomes 0.
                dialog.MoveImage(1, -1);
                Assert.Equal("summit.jpg", ((ImageEntryRecord)dialog.Images[0]).StaticPath);
                Assert.Equal(0, ((ImageEntryRecord)dialog.Images[0]).Order);
            }
            // Both added images must be in the model's database after the dialog is disposed, with
            // no save call.
            Assert.Equal(2, model.GetDatabase().Images.Count);
        }

        /// <summary>
        /// Looks up an instance method of any visibility by name and calls it with (owner,
        /// EventArgs.Empty), the arguments of an event handler whose sender is the form itself. A
        /// missing name makes method null, so Invoke then throws NullReferenceException.
        /// </summary>
        private static void Invoke(object owner, string name)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            method.Invoke(owner, new object[] { owner, EventArgs.Empty });
        }
    }
}
