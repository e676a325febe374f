using System.Collections;
using System.Windows.Forms;
using Dalriza.Command;

namespace Dalriza.Achieve.MainForm
{
    /// <summary>
    /// The main window's own commands: View > Go To opens or shows a view window, and File > New
    /// opens the view of the new item's kind and lets that view create the item.
    /// </summary>
    public sealed class CommandRoutingHelper
    {
        private static readonly Hashtable gotoViews = new Hashtable();
        private static readonly Hashtable newItemViews = new Hashtable();

        static CommandRoutingHelper()
        {
            gotoViews[(long)Commands.ViewGotoResultAreas] = DocumentViewContainerId.ResultAreas;
            gotoViews[(long)Commands.ViewGotoWishList] = DocumentViewContainerId.WishList;
            gotoViews[(long)Commands.ViewGotoGoals] = DocumentViewContainerId.Goals;
            gotoViews[(long)Commands.ViewGotoProjects] = DocumentViewContainerId.Projects;
            gotoViews[(long)Commands.ViewGotoTasks] = DocumentViewContainerId.Tasks;
            gotoViews[(long)Commands.ViewGotoWeeklySchedule] = DocumentViewContainerId.WeekSchedule;
            gotoViews[(long)Commands.ViewGotoTimeCharts] = DocumentViewContainerId.TimeCharts;
            gotoViews[(long)Commands.ViewGotoContacts] = DocumentViewContainerId.Contacts;
            gotoViews[(long)Commands.ViewGotoResources] = DocumentViewContainerId.Resources;
            gotoViews[(long)Commands.ViewGotoFileOrganizer] = DocumentViewContainerId.FileOrganizer;
            gotoViews[(long)Commands.ViewGotoNotes] = DocumentViewContainerId.Notes;
            gotoViews[(long)Commands.ViewGotoMetrics] = DocumentViewContainerId.Metrics;
            gotoViews[(long)Commands.ViewGotoTaskChooser] = DocumentViewContainerId.TaskChooser;
            gotoViews[(long)Commands.ViewGotoMasterOutline] = DocumentViewContainerId.MasterOutline;
            gotoViews[(long)Commands.ViewGotoLifePlan] = DocumentViewContainerId.LifePlan;
            gotoViews[(long)Commands.ViewGotoHomeOverview] = DocumentViewContainerId.HomeOverview;

            newItemViews[(long)Commands.FileNewTask] = DocumentViewContainerId.Tasks;
            newItemViews[(long)Commands.FileNewProject] = DocumentViewContainerId.Projects;
            newItemViews[(long)Commands.FileNewGoal] = DocumentViewContainerId.Goals;
            newItemViews[(long)Commands.FileNewWish] = DocumentViewContainerId.WishList;
            newItemViews[(long)Commands.FileNewResultArea] = DocumentViewContainerId.ResultAreas;
            newItemViews[(long)Commands.FileNewContact] = DocumentViewContainerId.Contacts;
            newItemViews[(long)Commands.FileNewNote] = DocumentViewContainerId.Notes;
            newItemViews[(long)Commands.FileNewFileItem] = DocumentViewContainerId.FileOrganizer;
            newItemViews[(long)Commands.FileNewResource] = DocumentViewContainerId.Resources;
            newItemViews[(long)Commands.FileNewMetric] = DocumentViewContainerId.Metrics;
        }

        private CommandRoutingHelper()
        {
        }

        /// <summary>
        /// Returns true when the command is one of the main window's own; it is carried out only
        /// for CommandHandleCode.Execute.
        /// </summary>
        public static bool RouteCommand(object sender, AchieveMainForm form, DocumentModel model,
            CommandInfo command, CommandHandleCode handleCode, object parameter)
        {
            if (command == null || form == null)
                return false;
            long id = command.GetId();
            if (gotoViews.Contains(id))
            {
                if (handleCode == CommandHandleCode.Execute)
                    form.DisplayViewContainer((int)(DocumentViewContainerId)gotoViews[id]);
                return true;
            }
            if (newItemViews.Contains(id))
            {
                if (handleCode == CommandHandleCode.Execute)
                {
                    ViewContainerForm container = form.DisplayViewContainer((int)(DocumentViewContainerId)newItemViews[id]) as ViewContainerForm;
                    if (container == null)
                        return false;
                    container.ChildView.NewItem();
                }
                return true;
            }
            if (id == (long)Commands.FileNewAppointment || id == (long)Commands.FileNewCalendarEvent)
            {
                ICommandRouter schedule = handleCode == CommandHandleCode.Execute
                    ? form.DisplayViewContainer((int)DocumentViewContainerId.WeekSchedule) as ICommandRouter : null;
                if (schedule != null)
                    schedule.RouteCommand(command, handleCode, parameter);
                return true;
            }
            if (id == (long)Commands.FileNewProjectFromTemplate)
            {
                ViewContainerForm projects = handleCode == CommandHandleCode.Execute
                    ? form.DisplayViewContainer((int)DocumentViewContainerId.Projects) as ViewContainerForm : null;
                if (projects != null)
                    projects.ChildView.RouteCommand(command, handleCode, parameter);
                return true;
            }
            if (id == (long)Commands.FileNewDream)
            {
                ViewContainerForm goals = handleCode == CommandHandleCode.Execute
                    ? form.DisplayViewContainer((int)DocumentViewContainerId.Goals) as ViewContainerForm : null;
                if (goals != null)
                    goals.ChildView.RouteCommand(command, handleCode, parameter);
                return true;
            }
            if (id == (long)Commands.FileViewReport)
            {
                if (handleCode == CommandHandleCode.Execute)
                    ViewReport(form);
                return true;
            }
            if (id == (long)Commands.FileSetPassword || id == (long)Commands.FileXMLDump
                || id == (long)Commands.FileOpenFromXML)
            {
                if (handleCode == CommandHandleCode.Execute)
                    RunFileCommand(form, model, id);
                return true;
            }
            if (id == (long)Commands.ViewNavigateBackward || id == (long)Commands.ViewNavigateForward)
            {
                if (handleCode == CommandHandleCode.Execute)
                    form.NavigateView(id == (long)Commands.ViewNavigateBackward);
                return true;
            }
            if (id == (long)Commands.WindowNextTab || id == (long)Commands.WindowPreviousTab)
            {
                if (handleCode == CommandHandleCode.Execute && id == (long)Commands.WindowNextTab)
                    MdiTabHelper.ActivateNextTab(form.TabbedMdiManager);
                else if (handleCode == CommandHandleCode.Execute)
                    MdiTabHelper.ActivatePreviousTab(form.TabbedMdiManager);
                return true;
            }
            if (id >= (long)Commands.WindowLayout1 && id <= (long)Commands.WindowLayout4)
            {
                if (handleCode == CommandHandleCode.Execute)
                    form.SetViewHours((int)(id - (long)Commands.WindowLayout1));
                return true;
            }
            if (id == (long)Commands.ToolsWishBrainstormingWizard || id == (long)Commands.ToolsWeeklyPlanningWizard
                || id == (long)Commands.ToolsDailyPlanningWizard
                || id == (long)Commands.ToolsProjectCaptureWizard || id == (long)Commands.ToolsNextActionCaptureWizard
                || id == (long)Commands.ToolsOutlookSynchronization || id == (long)Commands.ToolsGoogleCalendarSync
                || id == (long)Commands.ToolsGoalProgress || id == (long)Commands.ToolsMotivationImages
                || id == (long)Commands.ToolsThoughtMaster)
            {
                if (handleCode == CommandHandleCode.Execute)
                    RunTool(form, model, id);
                return true;
            }
            if (id == (long)Commands.ActionsScheduleBlock || id == (long)Commands.ActionsNewProjectBlock
                || id == (long)Commands.ActionsIncreaseProjectBlockSize || id == (long)Commands.ActionsDecreaseProjectBlockSize
                || id == (long)Commands.ToolsProjectBlockSchedulingOptions)
            {
                if (handleCode == CommandHandleCode.Execute)
                    ScheduleBlocks(form, model, id);
                return true;
            }
            if (id == (long)Commands.ToolsQuickTaskEntry)
            {
                if (handleCode == CommandHandleCode.Execute)
                    new EntryEditorForm(form, model).Show();
                return true;
            }
            if (id == (long)Commands.ToolsChangeWorkingTime)
            {
                if (handleCode == CommandHandleCode.Execute)
                    SpecialDatesForm.EditBaseCalendar(model, form);
                return true;
            }
            if (id == (long)Commands.ToolsOptions)
            {
                if (handleCode == CommandHandleCode.Execute)
                    SettingsDialog.ShowOptions(model);
                return true;
            }
            if (id == (long)Commands.HelpHelp || id == (long)Commands.HelpGettingStartedGuide
                || id == (long)Commands.HelpTrainingCenter)
            {
                // F1 shows the help as the tray's Help does; the guide is the manual, the training
                // center the support site. Help > Contents goes on to the application.
                if (handleCode == CommandHandleCode.Execute && id == (long)Commands.HelpHelp)
                    form.ShowHelpTopics();
                else if (handleCode == CommandHandleCode.Execute && id == (long)Commands.HelpGettingStartedGuide)
                    AchieveApplication.GetApplication().OpenManual();
                else if (handleCode == CommandHandleCode.Execute)
                    AchieveApplication.OpenSupportSite();
                return true;
            }
            if (id == (long)Commands.ViewRemindersForm || id == (long)Commands.EditAdvancedFind
                || id == (long)Commands.HelpAbout || id == (long)Commands.HelpSendFeedback)
            {
                if (handleCode == CommandHandleCode.Execute)
                    OpenWindow(form, model, id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the appointment (the whole appointment, at its own times) in its form, or activates
        /// the form already open on it.
        /// </summary>
        public static void OpenAppointmentForm(DocumentModel model, AppointmentRecord appointment)
        {
            Dalriza.WeekView.CompositeKey key = appointment.GetKey();
            AppointmentForm appointmentForm = model.FindAppointmentForm(key);
            if (appointmentForm == null)
            {
                appointmentForm = new AppointmentForm(model, key, appointment, appointment.StartDateTime, appointment.EndDateTime, !appointment.IsRecurring, false);
                model.RegisterAppointmentForm(key, appointmentForm);
            }
            appointmentForm.Show();
            appointmentForm.Activate();
        }

        /// <summary>
        /// File > Set Password asks for the password the data file is saved under from then on (none
        /// when left empty); File > XML Dump writes the data set with its schema to the XML file chosen;
        /// File > Open From XML reads such a file into a new document in a main window of its own.
        /// </summary>
        private static void RunFileCommand(AchieveMainForm form, DocumentModel model, long id)
        {
            if (id == (long)Commands.FileSetPassword)
            {
                using (PasswordPromptForm prompt = new PasswordPromptForm())
                {
                    prompt.SetFileMessage(model.DocumentName);
                    if (AppInfo.ShowDialog(prompt, form) == DialogResult.OK)
                        model.SetPassword(prompt.Password);
                }
            }
            else if (id == (long)Commands.FileXMLDump)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.DefaultExt = "xml";
                    if (AppInfo.ShowDialog(dialog, form) == DialogResult.OK)
                        model.SaveXmlDump(dialog.FileName);
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.DefaultExt = "xml";
                    if (AppInfo.ShowDialog(dialog, form) != DialogResult.OK)
                        return;
                    DocumentModel opened = new DocumentModel();
                    opened.OpenModelFromXml(dialog.FileName);
                    ModelApplication.Instance.AddModel(opened, null);
                }
            }
        }

        /// <summary>
        /// View > Reminders shows the reminders that have come due; Edit > Advanced Find opens the find
        /// window on the document; Help > About and Send Feedback open their dialogs.
        /// </summary>
        private static void OpenWindow(AchieveMainForm form, DocumentModel model, long id)
        {
            if (id == (long)Commands.ViewRemindersForm)
            {
                form.GetReminderManager().ShowRemindersWindow();
            }
            else if (id == (long)Commands.EditAdvancedFind)
            {
                FindForm find = new FindForm();
                find.SetSources(model, form);
                find.Show();
                find.FocusSearchBox();
            }
            else if (id == (long)Commands.HelpAbout)
            {
                AchieveApplication.GetApplication().ShowAbout();
            }
            else
            {
                using (FeedbackForm feedback = new FeedbackForm())
                    AppInfo.ShowDialog(feedback, form);
            }
        }

        /// <summary>
        /// Block scheduling of projects (Actions > Schedule Block, New Project Block, Increase/Decrease
        /// Block Size; Tools > Project Block Scheduling Options): the selected project's block is changed
        /// (a new block makes the project effort driven; the size steps by one quarter hour), the
        /// document's projects are scheduled again and the week schedule shows the placed block of the
        /// selected project or task.
        /// </summary>
        private static void ScheduleBlocks(AchieveMainForm form, DocumentModel model, long id)
        {
            if (id == (long)Commands.ToolsProjectBlockSchedulingOptions)
            {
                using (ScheduleSettingsDialog dialog = new ScheduleSettingsDialog(model))
                {
                    if (AppInfo.ShowDialog(dialog, form) == DialogResult.OK)
                    {
                        model.ScheduleProjects();
                        // The open windows take the changed options (the week view's weekends).
                        model.GetSettings().UpdateVisualStyle();
                    }
                }
                return;
            }
            ViewContainerForm container = form.ActiveMdiChild as ViewContainerForm;
            if (container == null || container.ChildView == null)
                return;
            foreach (object record in container.ChildView.GetSelectedRecords())
            {
                ProjectEntity project = record as ProjectEntity;
                if (project != null)
                {
                    if (id == (long)Commands.ActionsNewProjectBlock)
                        project.EffortDriven = true;
                    else if (id == (long)Commands.ActionsIncreaseProjectBlockSize)
                        project.ProjectBlockSize = project.ProjectBlockSize + 1;
                    else if (id == (long)Commands.ActionsDecreaseProjectBlockSize)
                        project.ProjectBlockSize = project.ProjectBlockSize - 1;
                    form.SetWeekScheduleItem(project);
                    return;
                }
                // A task chooser entry stands for its task.
                TaskRecord task = (record is TaskChooserEntry ? ((TaskChooserEntry)record).EntryRecord : record) as TaskRecord;
                if (task != null && id == (long)Commands.ActionsScheduleBlock)
                {
                    form.SetWeekSchedulePeriod(task);
                    return;
                }
                // A master outline row shows its task or project.
                InformationRecord row = record as InformationRecord;
                if (row != null && row.CanScheduleBlock && id == (long)Commands.ActionsScheduleBlock)
                {
                    row.ScheduleBlock(form);
                    return;
                }
            }
        }

        /// <summary>
        /// File > View Report: the report of the first record selected in the active view that has one
        /// (a goal: ReportForm, a goal's or dream's project row standing for its goal; a project: ProjectReport;
        /// a metric: MetricReport; a result area: AppointmentReportView), shown in a report window that
        /// saves and prints it. Without such a selection nothing opens.
        /// </summary>
        private static void ViewReport(AchieveMainForm form)
        {
            ViewContainerForm container = form.ActiveMdiChild as ViewContainerForm;
            if (container == null || container.ChildView == null)
                return;
            ReportProcessor processor = null;
            ScheduleRecordBase reported = null;
            string title = null;
            foreach (object selected in container.ChildView.GetSelectedRecords())
            {
                // A master outline row reports the record it shows.
                object record = selected is OutlineRecord ? ((OutlineRecord)selected).Record : selected;
                ProjectRecord goal = record as ProjectRecord;
                if (goal == null && record is ProjectEntity && ((ProjectEntity)record).IsGoalOrDream)
                    goal = ((ProjectEntity)record).GetOrCreateGoalRecord(false);
                if (goal != null)
                {
                    processor = new ReportForm();
                    reported = goal;
                    title = goal.Title;
                }
                else if (record is ProjectEntity)
                    processor = new ProjectReport();
                else if (record is MetricRecord)
                    processor = new MetricReport();
                else if (record is ResultArea)
                    processor = new AppointmentReportView();
                if (processor != null)
                {
                    if (reported == null)
                    {
                        reported = (ScheduleRecordBase)record;
                        title = reported.RecordDisplayName;
                    }
                    break;
                }
            }
            if (processor == null)
                return;
            TextControlReport report = new TextControlReport();
            processor.ProcessObjectReport(reported, report, ReportProcessOptions.Default);
            new ReportEditorForm().ViewReport(report, title);
        }

        /// <summary>
        /// Tools menu: the wish brainstorming, weekly and daily planning and capture wizards, the goal progress chart and
        /// the goal browser (Thought Master) open as windows of their own;
        /// the motivation image choices and the Outlook and Google Calendar synchronization settings open as dialogs
        /// over the main window.
        /// </summary>
        private static void RunTool(AchieveMainForm form, DocumentModel model, long id)
        {
            if (id == (long)Commands.ToolsWishBrainstormingWizard)
            {
                new ResultAreaForm(model).Show();
            }
            else if (id == (long)Commands.ToolsWeeklyPlanningWizard)
            {
                new WeekPlannerForm(model).Show();
            }
            else if (id == (long)Commands.ToolsDailyPlanningWizard)
            {
                new DateRangeForm(model, null, System.DateTime.Today, System.DateTime.Today).Show();
            }
            else if (id == (long)Commands.ToolsProjectCaptureWizard)
            {
                new ProjectForm(model, null).Show();
            }
            else if (id == (long)Commands.ToolsNextActionCaptureWizard)
            {
                new WizardMainForm(model, null).Show();
            }
            else if (id == (long)Commands.ToolsGoalProgress)
            {
                new ProgressChartForm(model).Show();
            }
            else if (id == (long)Commands.ToolsMotivationImages)
            {
                using (ImportOptionsForm f = new ImportOptionsForm(model))
                    AppInfo.ShowDialog(f, form);
            }
            else if (id == (long)Commands.ToolsThoughtMaster)
            {
                new ItemBrowserForm(model).Show();
            }
            else if (id == (long)Commands.ToolsOutlookSynchronization)
            {
                using (OutlookSyncForm f = new OutlookSyncForm(model.Settings.Outlook, model, false))
                    AppInfo.ShowDialog(f, form);
            }
            else
            {
                using (SyncSettings f = new SyncSettings(model))
                    AppInfo.ShowDialog(f, form);
            }
        }
    }
}
