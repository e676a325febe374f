/*
 * Tests that build records in a fresh document, open the main window on it and run the metric,
 * contact, time chart and master outline actions. They use the MainWindowDriver helpers: Show
 * opens the window, Run routes a command, Find locates a control, and Answer is set up before a
 * command with a callback that fills in and closes the dialog that command shows. A view is opened
 * with a Go To command and its grid rows are selected by record id. The action then runs through
 * RouteCommand or a menu, and the test checks the records and, where relevant, that one undo
 * reverses the change. Private dialog and form fields are read by reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.DGP;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The metric, contact, time chart and master outline actions run through their views and forms
    /// on a document holding records.
    /// </summary>
    public class MetricContactOutlineActionsTests
    {
        /// <summary>Opens the view and makes the rows of the records its selected rows.</summary>
        private static ChildViewBase OpenOn(AchieveMainForm main, Commands gotoCommand, DocumentViewContainerId id, params object[] recordIds)
        {
            // The container must exist after the Go To command, and its child view holds the grid.
            // The view is activated only after its rows are selected.
            Run(main, gotoCommand);
            ViewContainerForm container = main.FindViewContainer((int)id) as ViewContainerForm;
            Assert.NotNull(container);
            ChildViewBase view = container.ChildView;
            Select(view, recordIds);
            view.ActivateView();
            return view;
        }

        /// <summary>
        /// Clears the grid selection first. Each SelectById must find its record (the assert fails
        /// otherwise) and leaves that row active. The active rows are gathered and marked selected
        /// only after the loop, so every id given ends up selected together. With no ids, the
        /// selection is left empty.
        /// </summary>
        private static void Select(ChildViewBase view, params object[] recordIds)
        {
            RecordGrid grid = Find<RecordGrid>(view);
            grid.Selected.Rows.Clear();
            ArrayList rows = new ArrayList();
            foreach (object recordId in recordIds)
            {
                Assert.True(view.SelectById(recordId));
                rows.Add(grid.ActiveRow);
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                row.Selected = true;
        }

        /// <summary>
        /// Reads a non-public instance field declared on the owner's runtime type. Private fields
        /// declared only on a base class are not found, and a wrong name gives a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Returns the first open form of type T or a subclass of it, or null.
        /// </summary>
        private static T OpenForm<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
                if (form is T)
                    return (T)form;
            return null;
        }

        /// <summary>
        /// Copies OpenForms before disposing, because disposing a form removes it from the live
        /// collection being enumerated. Main windows and MDI child views are kept; every other
        /// top-level form is disposed.
        /// </summary>
        private static void CloseOwnedForms()
        {
            foreach (Form open in new ArrayList(Application.OpenForms))
                if (!(open is AchieveMainForm) && open.MdiParent == null)
                    open.Dispose();
        }

        // Add Tracking Entry records the entry the dialog suggests and the user adjusts; Change
        // Owner gives the metric the goal picked; View Performance Graph shows the metric's chart.
        [Fact]
        public void Metrics_AddTrackingEntryChangeOwnerAndViewGraph()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            MetricRecord metric = new MetricRecord(db);
            metric.Title = "Running";
            metric.Type = MetricType.Cumulative;
            metric.ContributionTargetType = MetricContributionTargetType.Default;
            // A cumulative metric with a default contribution target of 5 is what the tracking
            // dialog should offer as its suggested amount.
            metric.DefaultContributionTarget = 5;
            ProjectEntity goalProject = new ProjectEntity(db);
            goalProject.Name = "Fitness";
            goalProject.ProjectType = ProjectGoalType.Goal;
            ProjectRecord goal = ProjectRecord.FromProject(goalProject);
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoMetrics, DocumentViewContainerId.Metrics, metric.MetricId);
                string suggested = null;
                // The OK handler is invoked by reflection, with the dialog as sender, so the
                // dialog runs its own OK path.
                Answer<MetricTargetDialog>(dialog =>
                {
                    suggested = Field<TextBox>(dialog, "amountTextBox").Text;
                    Field<TextBox>(dialog, "pointsTextBox").Text = "3";
                    typeof(MetricTargetDialog).GetMethod("OnOkButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                });
                Run(main, Commands.MetricActionsAddTrackingEntry);
                // Trace: the dialog suggested "5" from the target and the user entered 3 points.
                // The single entry must belong to the metric, be cumulative, and have a target of
                // 5 and a value of 3.
                Assert.Equal("5", suggested);
                ArrayList entries = db.MetricTrackingEntries.SelectBase((Dalriza.Record.RecordSelectCriteria)null);
                MetricTrackingEntryRecord entry = Assert.IsType<MetricTrackingEntryRecord>(Assert.Single(entries));
                Assert.Equal(metric.MetricId, entry.MetricId);
                Assert.Equal(MetricTrackingEntryType.Cumulative, entry.Type);
                Assert.Equal(5, entry.Target);
                Assert.Equal(3, entry.Value);

                // The goal is picked by its GoalId key. The change must set both the owner id and
                // the owner text, and one undo must clear the owner id again.
                Answer<GoalSelectionDialog>(dialog =>
                {
                    dialog.SelectNodeByKey(goal.GoalId);
                    dialog.DialogResult = DialogResult.OK;
                });
                Run(main, Commands.MetricActionsChangeOwner);
                Assert.Equal(goal.GoalId, metric.OwnerId);
                Assert.Equal(goal.Title, metric.OwnerText);
                model.UndoManager.Undo();
                Assert.Equal(Guid.Empty, metric.OwnerId);

                bool shown = false;
                // The performance graph command passes if it shows an AppointmentDialog at all;
                // the callback closes it at once.
                Answer<AppointmentDialog>(dialog => { shown = true; dialog.Close(); });
                Run(main, Commands.MetricActionsViewPerformanceGraph);
                Assert.True(shown);
            }
        }

        // Actions > Schedule Appointment makes an appointment with the selected contact and opens its form.
        [Fact]
        public void Contacts_ScheduleAppointmentWithTheContact()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            Contact contact = new Contact(db);
            contact.FirstName = "Ann";
            contact.LastName = "Lee";
            contact.Company = "Acme";
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoContacts, DocumentViewContainerId.Contacts, contact.ContactId);
                // This action is run through the Contacts container's menu, not RouteCommand.
                MainWindowDriver.ClickMenu(main.FindViewContainer((int)DocumentViewContainerId.Contacts), Commands.ContactActionsScheduleAppointment.ToString());
                AppointmentRecord appointment = Assert.IsType<AppointmentRecord>(Assert.Single(db.Appointments.SelectBase((Dalriza.Record.RecordSelectCriteria)null)));
                // The subject is the contact's first and last name, the company comes from the
                // contact, and the start time lies after the moment of the check.
                Assert.Equal("Ann Lee", appointment.Subject);
                Assert.Equal("Acme", appointment.CompanyText);
                Assert.True(appointment.StartDateTime > DateTime.Now);
                Assert.NotNull(OpenForm<AppointmentForm>());
                // The appointment form is disposed before undo. Undo must then remove the
                // appointment the action created.
                CloseOwnedForms();
                model.UndoManager.Undo();
                Assert.Empty(db.Appointments.SelectBase((Dalriza.Record.RecordSelectCriteria)null));
            }
        }

        // In the time chart form, New Time Chart Area adds an area to the chart (saved with the
        // chart) and opens it; Open Time Chart Area opens the area selected on the areas page.
        [Fact]
        public void TimeChartForm_NewAndOpenTimeChartArea()
        {
            DocumentModel model = NewDocument();
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoTimeCharts);
                ViewContainerForm view = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.TimeCharts);
                // The chart's record form is opened through the time charts view; it must be a
                // RecordEditorForm for the time chart commands to run on it.
                RecordEditorForm form = Assert.IsType<RecordEditorForm>(view.ChildView.OpenRecordForm(chart, false));
                // RouteCommand returns true when the form handles the command. New Time Chart Area
                // must open the area's AddressForm, which is closed without changes.
                Assert.True(form.RouteCommand(new CommandInfo("TMINewTimeChartArea", (long)Commands.TMINewTimeChartArea), CommandHandleCode.Execute, null));
                AddressForm areaForm = OpenForm<AddressForm>();
                Assert.NotNull(areaForm);
                areaForm.Close();
                // The areas page list is a private field of the form's private detail panel. It
                // must show exactly the one new area, which is then selected for Open Time Chart
                // Area.
                ListView areas = Field<ListView>(Field<DetailPanel>(form, "detailForm"), "areaList");
                Assert.Equal(1, areas.Items.Count);
                areas.Items[0].Selected = true;
                Assert.True(form.RouteCommand(new CommandInfo("TMIOpenTimeChartArea", (long)Commands.TMIOpenTimeChartArea), CommandHandleCode.Execute, null));
                Assert.NotNull(OpenForm<AddressForm>());
                CloseOwnedForms();
                // After saving, exactly one area in the whole table must carry the chart's id.
                // This shows the new area was stored with the chart, and opening it a second time
                // did not add another.
                Assert.True(form.Save());
                form.Close();
                int saved = 0;
                foreach (ChartItem area in model.GetDatabase().TimeChartAreas.SelectBase(null))
                    if (area.TimeChartId == chart.TimeChartId)
                        saved++;
                Assert.Equal(1, saved);
            }
        }

        private static MainWindow OpenOutline(AchieveMainForm main, params object[] recordIds)
        {
            // DisplayViewContainer returns the outline container, which must be a MainWindow. The
            // given ids are then selected in its view.
            MainWindow window = (MainWindow)main.DisplayViewContainer((int)DocumentViewContainerId.MasterOutline);
            Select(window.View, recordIds);
            return window;
        }

        /// <summary>
        /// Routes straight to the outline view rather than the main window and returns whether the
        /// view handled the command. The parameter carries the command's argument, such as the
        /// destination project of Move Item.
        /// </summary>
        private static bool RunOutline(MainWindow window, Commands command, object param = null)
        {
            return window.View.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, param);
        }

        // Complete, Move Item and Delete Row act on the selected outline rows (a task and a
        // project) in one undo step each.
        [Fact]
        public void MasterOutline_CompleteMoveAndDeleteTheSelectedRows()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            ProjectEntity house = new ProjectEntity(db);
            house.Name = "Paint house";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                MainWindow window = OpenOutline(main, wood.TaskId, house.ProjectId);
                // A task and a project are selected together. Complete must finish both, each by
                // its own status, and one undo must restore both.
                Assert.True(RunOutline(window, Commands.OutlineActionsComplete));
                Assert.Equal(TaskStatus.Completed, wood.Status);
                Assert.Equal(ProjectStatus.Completed, house.Status);
                model.UndoManager.Undo();
                Assert.NotEqual(TaskStatus.Completed, wood.Status);
                Assert.NotEqual(ProjectStatus.Completed, house.Status);

                // Move Item works on either kind of row: a task gets the destination as its
                // project, and a project gets it as its parent. Only the last move is undone, so
                // the task stays in the house project and only the shed's parent becomes invalid
                // again.
                Select(window.View, wood.TaskId);
                Assert.True(RunOutline(window, Commands.OutlineActionsMoveItem, house));
                Assert.Equal(house.ProjectId, wood.ProjectId);
                Select(window.View, shed.ProjectId);
                Assert.True(RunOutline(window, Commands.OutlineActionsMoveItem, house));
                Assert.Equal(house.ProjectId, shed.ParentProjectId);
                model.UndoManager.Undo();
                Assert.False(DataRecord.IsValidId(shed.ParentProjectId));

                Select(window.View, wood.TaskId);
                // Deleting invalidates the task record. After undo, the task table must find a
                // record with the same id again.
                Assert.True(RunOutline(window, Commands.OutlineDeleteRow));
                Assert.False(wood.IsValid);
                model.UndoManager.Undo();
                Assert.NotNull(db.Tasks.FindById(wood.TaskId));
            }
        }

        // Convert to Project, Convert to Goal and Convert to Task turn the selected rows into
        // the other kind as the task and project lists do.
        [Fact]
        public void MasterOutline_ConvertsTasksAndProjects()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            TaskRecord fit = new TaskRecord(db);
            fit.Name = "Get fit";
            fit.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                MainWindow window = OpenOutline(main, wood.TaskId);
                // Converting a task makes a project with the task's name under the task's former
                // project and invalidates the task. The new project is found by name.
                Assert.True(RunOutline(window, Commands.OutlineActionsConvertToProject));
                ProjectEntity woodProject = null, fitGoal = null;
                foreach (ProjectEntity p in db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.Name == "Buy wood")
                        woodProject = p;
                Assert.NotNull(woodProject);
                Assert.Equal(ProjectGoalType.Project, woodProject.ProjectType);
                Assert.Equal(shed.ProjectId, woodProject.ParentProjectId);
                Assert.False(wood.IsValid);

                Select(window.View, fit.TaskId);
                // Convert to Goal gives the new project the Goal type instead of Project.
                Assert.True(RunOutline(window, Commands.OutlineActionsConvertToGoal));
                foreach (ProjectEntity p in db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.Name == "Get fit")
                        fitGoal = p;
                Assert.NotNull(fitGoal);
                Assert.Equal(ProjectGoalType.Goal, fitGoal.ProjectType);

                Select(window.View, woodProject.ProjectId);
                // Converting the project back invalidates it and must create a task of the same
                // name in the shed project, checked by name and parent.
                Assert.True(RunOutline(window, Commands.OutlineActionsConvertToTask));
                Assert.False(woodProject.IsValid);
                bool converted = false;
                foreach (TaskRecord t in db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (t.Name == "Buy wood" && t.ProjectId == shed.ProjectId)
                        converted = true;
                Assert.True(converted);
            }
        }

        // View Item, View Tasks and Schedule Block show the selected project in the project
        // list, the task list and the week schedule, View Attachments opens its form; Record
        // Work/Expenses opens the work dialog on a task.
        [Fact]
        public void MasterOutline_ViewsTheSelectedRowElsewhere()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                // Each action here activates another view, so the outline is displayed and the
                // project selected again before the next command.
                MainWindow window = OpenOutline(main, shed.ProjectId);
                Assert.True(RunOutline(window, Commands.OutlineActionsViewItem));
                Assert.IsType<ProjectsViewForm>(main.ActiveMdiChild);
                window = OpenOutline(main, shed.ProjectId);
                Assert.True(RunOutline(window, Commands.OutlineActionsViewTasks));
                // View Tasks must activate the form of type ToolbarsForm, and Schedule Block the
                // ScheduleView.
                Assert.IsType<ToolbarsForm>(main.ActiveMdiChild);
                window = OpenOutline(main, shed.ProjectId);
                Assert.True(RunOutline(window, Commands.OutlineScheduleBlock));
                Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                window = OpenOutline(main, shed.ProjectId);
                Assert.True(RunOutline(window, Commands.OutlineActionsViewAttachments));
                // View Attachments opens the project's record form. It is disposed before a task
                // row is selected.
                Assert.NotNull(OpenForm<ProjectRecordForm>());
                CloseOwnedForms();

                window = OpenOutline(main, wood.TaskId);
                bool shown = false;
                // Record Work/Expenses on a task row must show the EffortEditForm dialog, which
                // the callback cancels.
                Answer<EffortEditForm>(form => { shown = true; form.DialogResult = DialogResult.Cancel; });
                Assert.True(RunOutline(window, Commands.OutlineActionsRecordWorkExpenses));
                Assert.True(shown);
            }
        }

        // Project and result area rows of the outline open their information forms
        // (they opened none; only task rows had a form).
        [Fact]
        public void MasterOutline_ProjectAndAreaRowsOpenTheirForms()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea area = new ResultArea(db);
            area.Name = "Home";
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            shed.ResultAreaId = area.ResultAreaId;
            using (AchieveMainForm main = Show(model))
            {
                MainWindow window = OpenOutline(main, area.ResultAreaId);
                // OpenRecordForm is called on the first selected record. A result area row must
                // give a RecordDetailForm and a project row a ProjectRecordForm.
                Assert.IsType<RecordDetailForm>(window.View.OpenRecordForm((DataRecord)window.View.GetSelectedRecords()[0], false));
                Select(window.View, shed.ProjectId);
                Assert.IsType<ProjectRecordForm>(window.View.OpenRecordForm((DataRecord)window.View.GetSelectedRecords()[0], false));
                CloseOwnedForms();
            }
        }
    }
}
