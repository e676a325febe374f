/*
 * Opens the main window on a new document seeded with one record, runs a main-window command, and
 * checks the view or form it brings up. OpenMain, Run and Goto form the usual path: make sure the
 * application object exists, show the main form, route the command, and take the active MDI child
 * as the view. Lists then scans that view's record list for the seeded record by RecordId, and
 * Field reads private controls by name. The last two tests build a resource list and a schedule
 * data source directly, without a window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Views of resources, the week schedule, time charts, the planning wizards, contacts, notes, the
    /// file organizer and metrics, each opened from the main window's command on a document holding
    /// records.
    /// </summary>
    public class ResourceCalendarContactViewsTests
    {
        /// <summary>
        /// Creates AchieveApplication only if the current instance is not one, then shows a main
        /// form on the given document.
        /// </summary>
        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        /// <summary>
        /// Routes the command by its enum name and numeric value. The result reports whether the
        /// main window handled it.
        /// </summary>
        private static bool Run(AchieveMainForm main, Commands command)
        {
            return main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null);
        }

        /// <summary>
        /// The command must be handled, and its view must come up as the active MDI child. The cast
        /// throws if the active child is another form type.
        /// </summary>
        private static ViewContainerForm Goto(AchieveMainForm main, Commands command)
        {
            Assert.True(Run(main, command));
            return (ViewContainerForm)main.ActiveMdiChild;
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and the
        /// call throw, so a renamed field shows up as a test error.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Linear scan of the view's record list. Equals compares the ids by value, whatever type
        /// RecordId holds.
        /// </summary>
        private static bool Lists(ChildViewBase view, object record)
        {
            for (int i = 0; i < view.RecordList.Count; i++)
                if (((DataRecord)view.RecordList[i]).RecordId.Equals(((DataRecord)record).RecordId))
                    return true;
            return false;
        }

        // View > Go To Resources lists the document's resources; File > New Resource adds one.
        [Fact]
        public void Resources_ListsTheResourcesAndNewResourceAddsOne()
        {
            DocumentModel model = new DocumentModel();
            Resource ann = new Resource(model.GetDatabase());
            ann.ResourceName = "Ann";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoResources);
            Assert.IsType<ResourcesView>(view);
            Assert.True(Lists(view.ChildView, ann));
            // New Resource must add a second row to the Resources table. The open view's list must
            // also grow to 2 without being reopened.
            Assert.True(Run(main, Commands.FileNewResource));
            Assert.Equal(2, model.GetDatabase().GetDataSet().Tables["Resources"].Rows.Count);
            Assert.Equal(2, view.ChildView.RecordList.Count);
            main.Close();
        }

        // The week schedule shows today's appointment; View and time scale commands reach it, and
        // File > New Appointment adds an appointment on the active day.
        [Fact]
        public void WeekSchedule_ShowsTheAppointmentAndTakesItsViewCommands()
        {
            DocumentModel model = new DocumentModel();
            AppointmentRecord meeting = new AppointmentRecord(model.GetDatabase());
            meeting.Subject = "Meeting";
            meeting.StartDateTime = DateTime.Today.AddHours(9);
            meeting.EndDateTime = DateTime.Today.AddHours(10);
            AchieveMainForm main = OpenMain(model);
            Assert.True(Run(main, Commands.ViewGotoWeeklySchedule));
            ScheduleView schedule = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
            SchedulerView calendar = Field<SchedulerView>(schedule, "calendar");
            // Only one appointment falls on today, Meeting from nine to ten, and the week view
            // item carries it as its DetailSyncEnabled record.
            AppointmentWeekViewItem shown = (AppointmentWeekViewItem)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
            Assert.Equal("Meeting", shown.DetailSyncEnabled.Subject);

            WeekViewControl week = Field<WeekViewControl>(schedule, "ScheduleArea");
            Assert.True(Run(main, Commands.View3Days));
            Assert.True(Run(main, Commands.WVTimeScale15Min));
            // Both commands went to the active schedule, leaving three days shown at 15-minute
            // steps.
            Assert.Equal(3, week.GetDayCount());
            Assert.Equal(15, week.GetTimeScale());
            // Moving four days back first makes Go To Today observable, since the active day must
            // come back to today.
            week.SetActiveDay(DateTime.Today.AddDays(-4));
            Assert.True(Run(main, Commands.ViewGoToToday));
            Assert.Equal(DateTime.Today, week.GetActiveDay());

            // New Appointment runs after Go To Today, so the new appointment lands on today and
            // today's count becomes 2.
            Assert.True(Run(main, Commands.FileNewAppointment));
            Assert.Equal(2, calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today).Count);
            foreach (Form form in Application.OpenForms)
                if (form is AppointmentForm) { form.Close(); break; }
            main.Close();
        }

        // View > Go To Time Charts lists the document's time charts.
        [Fact]
        public void TimeCharts_ListsTheTimeCharts()
        {
            DocumentModel model = new DocumentModel();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoTimeCharts);
            Assert.IsType<TimeChartsView>(view);
            Assert.True(Lists(view.ChildView, chart));
            main.Close();
        }

        // A time chart opened from the time charts view shows its name in its information form and
        // saves the edited name.
        [Fact]
        public void TimeChartForm_OpenedFromTheViewSavesTheName()
        {
            DocumentModel model = new DocumentModel();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoTimeCharts);
            RecordEditorForm form = Assert.IsType<RecordEditorForm>(view.ChildView.OpenRecordForm(chart, false));
            // The time chart's edit page sits in the form's overviewForm field and starts with the
            // stored name.
            TimeChartEditDialog page = Field<TimeChartEditDialog>(form, "overviewForm");
            TextBox name = Field<TextBox>(page, "nameTextBox");
            Assert.Equal("Work week", name.Text);
            name.Text = "Holiday week";
            Assert.True(form.Save());
            form.Close();
            // The chart is read back by TimeChartId from the database, so the assert sees what
            // Save wrote.
            Assert.Equal("Holiday week", ((TimeChart)model.GetDatabase().TimeCharts.FindById(chart.TimeChartId)).Name);
            main.Close();
        }

        // Tools > Weekly Planning opens the weekly planning wizard on the document.
        [Fact]
        public void WeeklyPlanning_OpensOnTheDocument()
        {
            DocumentModel model = new DocumentModel();
            AchieveMainForm main = OpenMain(model);
            Assert.True(Run(main, Commands.ToolsWeeklyPlanningWizard));
            WeekPlannerForm wizard = null;
            // The wizard is found by type among the open forms. If several are open, the last one
            // found wins.
            foreach (Form form in Application.OpenForms)
                if (form is WeekPlannerForm) wizard = (WeekPlannerForm)form;
            Assert.NotNull(wizard);
            // Assert.Same checks that the wizard works on this very document object.
            Assert.Same(model, wizard.Document);
            wizard.Close();
            main.Close();
        }

        // Tools > Daily Planning opens the daily planning wizard on the document.
        [Fact]
        public void DailyPlanning_OpensOnTheDocument()
        {
            DocumentModel model = new DocumentModel();
            AchieveMainForm main = OpenMain(model);
            Assert.True(Run(main, Commands.ToolsDailyPlanningWizard));
            DateRangeForm wizard = null;
            foreach (Form form in Application.OpenForms)
                if (form is DateRangeForm) wizard = (DateRangeForm)form;
            Assert.NotNull(wizard);
            Assert.Same(model, wizard.Document);
            wizard.Close();
            main.Close();
        }

        // View > Go To Contacts lists the document's contacts.
        [Fact]
        public void Contacts_ListsTheContacts()
        {
            DocumentModel model = new DocumentModel();
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Miller";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoContacts);
            // Unlike the resources view, the contacts command is checked by its child view's type.
            Assert.IsType<ContactListForm>(view.ChildView);
            Assert.True(Lists(view.ChildView, contact));
            main.Close();
        }

        // View > Go To Notes lists the document's notes.
        [Fact]
        public void Notes_ListsTheNotes()
        {
            DocumentModel model = new DocumentModel();
            Note note = new Note(model.GetDatabase());
            note.Title = "Ideas";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoNotes);
            Assert.IsType<NotesView>(view.ChildView);
            Assert.True(Lists(view.ChildView, note));
            main.Close();
        }

        // View > Go To File Organizer lists the document's file items.
        [Fact]
        public void FileOrganizer_ListsTheFileItems()
        {
            DocumentModel model = new DocumentModel();
            FileItemRecordWithDefaults item = new FileItemRecordWithDefaults(model.GetDatabase());
            item.Title = "Tax papers";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoFileOrganizer);
            Assert.IsType<FileOrganizerView>(view);
            Assert.True(Lists(view.ChildView, item));
            main.Close();
        }

        // View > Go To Metrics lists the document's metrics.
        [Fact]
        public void Metrics_ListsTheMetrics()
        {
            DocumentModel model = new DocumentModel();
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.Title = "Weight";
            AchieveMainForm main = OpenMain(model);
            ViewContainerForm view = Goto(main, Commands.ViewGotoMetrics);
            // The metrics command shows its records in an AppointmentView child view.
            Assert.IsType<AppointmentView>(view.ChildView);
            Assert.True(Lists(view.ChildView, metric));
            main.Close();
        }

        // The resource list filters on its table's ContactId and CalendarId columns.
        [Fact]
        public void ResourceList_FiltersOnContactAndCalendar()
        {
            DocumentModel model = new DocumentModel();
            ProjectDataSet database = model.GetDatabase();
            Contact contact = new Contact(database);
            Resource linked = new Resource(database);
            linked.ContactId = contact.ContactId;
            // A second resource with no contact is the one the filter must leave out.
            new Resource(database);
            // Built straight on the database, with a null second argument and outside any window.
            ResourceCollectionBase resources = new ResourceCollectionBase(database, null);
            resources.FilterOnContactId(contact.ContactId);
            // With the contact filter set, QueryRecords(null) must return exactly one record: the
            // resource linked to the contact.
            Assert.Equal(linked.RecordId, ((DataRecord)Assert.Single(resources.QueryRecords(null))).RecordId);
        }

        // A new appointment made by the schedule's data source (as the weekly planning wizard places a
        // block) is a new appointment record of the document.
        [Fact]
        public void SchedulerView_NewAppointmentIsANewRecord()
        {
            DocumentModel model = new DocumentModel();
            ProjectDataSet database = model.GetDatabase();
            // The schedule is constructed directly over an appointment list and a time chart area
            // list, with no main window.
            SchedulerView calendar = new SchedulerView(model, new AppointmentList(database, null), new TimeChartAreaRecordList(database, null));
            DateTime start = DateTime.Today.AddHours(14);
            AppointmentWeekViewItem created = (AppointmentWeekViewItem)calendar.CreateNewAppointment(start, start.AddHours(1));
            // CompleteAppointmentCreate finishes the new item. Only after it is the Appointments
            // table expected to hold one row.
            calendar.CompleteAppointmentCreate(created, false);
            Assert.Equal(start, created.DetailSyncEnabled.StartDateTime);
            Assert.Single(database.GetDataSet().Tables["Appointments"].Rows);
            // Events go through the same data source, so one created for today is then the single
            // event in today's range.
            Assert.NotNull(calendar.CreateNewEvent(DateTime.Today, DateTime.Today));
            Assert.Single(calendar.GetEventsInRange(DateTime.Today, DateTime.Today));
        }
    }
}
