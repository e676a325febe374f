/*
 * Main MDI form part that keeps windows, commands, view options, auto-sync and global hotkeys in
 * step with the current edition and model settings. Overrides supply the form ids, the model type
 * and the Infragistics managers to the base form. CloseMismatchedWindows closes child windows
 * whose container id the edition does not allow, then refreshes command states. OnSettingsChanged
 * reapplies options to every child control tree and resets the sync timer. RefreshHotKeys
 * reconciles the two registered hotkeys with the model's values.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public partial class AchieveMainForm : DocumentMainForm, ICommandRouter, IViewActivationListener, IViewContainer, ICommandContext, IReminderDisplay, IFindObjectHandler
{
    /// <summary>
    /// Each new HotKey takes the counter's current value as its id, and the counter is then
    /// incremented.
    /// </summary>
    private static int primaryHotKeyId;
    private static int secondaryHotKeyId;
    private static ArrayList formList = new ArrayList();
    private static string cachedText;

    /// <summary>
    /// Example: layoutId 2 gives layout form id 12; FormId itself stays 10.
    /// </summary>
    protected override int LayoutFormId
    {
        get { return 10 + layoutId; }
    }

    protected override int FormId
    {
        get { return 10; }
    }

    protected override Type ModelType
    {
        get { return typeof(DocumentModel); }
    }

    public override Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager TabbedMdiManager
    {
        get { return mdiManager; }
    }

    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
    {
        get { return toolbarsManager2; }
    }

    protected override Infragistics.Win.UltraWinDock.UltraDockManager DockManager
    {
        get { return dockManager2; }
    }

    public ImageList GetEndTime()
    {
        return this.imageList2;
    }

    protected DocumentModel GetViewHours()
    {
        return this.model;
    }

    /// <summary>
    /// Only a restricted edition closes windows and resets the title, colour and layout. Command
    /// states are refreshed in every case.
    /// </summary>
    private void CloseMismatchedWindows(object sender, EventArgs e)
    {
        if (application.IsEditionRestricted())
        {
            AchieveApplication app = AchieveApplication.GetApplication();
            base.SetProductTitle(app.ProductTitle);
            this.ApplyHighlightColor();
            base.OnLayoutReset(null, EventArgs.Empty);
            // The three permissions are read once before the loop, so each window is judged
            // against the same values.
            bool allowsTasks = app.AllowsTaskCommands;
            bool allowsContacts = app.AllowsContactCommands;
            bool allowsNotes = app.AllowsNoteCommands;
            foreach (Form form in this.MdiChildren)
            {
                DocumentFormBase view = form as DocumentFormBase;
                if (view == null)
                {
                    continue;
                }
                object containerId = view.ModelViewContainerId;
                // Windows with no container id, or one that is not a boxed int, are always kept.
                if (!(containerId is int))
                {
                    continue;
                }
                bool keep;
                // Maps each container id to the permissions that keep it open. Example for
                // restricted edition 4, notes only: ids 4, 5, 6, 7, 12, 13 and 16 stay, ids 1 to
                // 3, 8 to 11, 14 and 15 close, and unknown ids stay.
                switch ((int)containerId)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 10:
                        keep = allowsTasks || allowsContacts;
                        break;
                    case 4:
                        keep = allowsNotes || allowsContacts;
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 13:
                    case 16:
                        keep = allowsNotes;
                        break;
                    case 8:
                    case 9:
                    case 11:
                    case 14:
                    case 15:
                        keep = allowsContacts;
                        break;
                    case 12:
                        keep = allowsContacts || allowsNotes;
                        break;
                    default:
                        keep = true;
                        break;
                }
                if (!keep)
                {
                    form.Close();
                }
            }
        }
        this.UpdateCommandStates();
    }

    /// <summary>
    /// Enables commands in three groups. The note group uses the contact permission ORed with the
    /// note permission, and the last group is always enabled. Example: restricted edition 2 allows
    /// contacts but not notes, yet the note commands are still enabled through the OR.
    /// </summary>
    private void UpdateCommandStates()
    {
        AchieveApplication app = AchieveApplication.GetApplication();
        bool enabled = app.AllowsTaskCommands;
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoProjects, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewProject, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoTasks, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewTask, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoTimeCharts, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoWeeklySchedule, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewAppointment, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewCalendarEvent, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ActionsReschedule, enabled);
        enabled = app.AllowsContactCommands;
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoContacts, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewContact, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoFileOrganizer, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoTaskChooser, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewFileItem, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoResources, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewResource, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsChangeWorkingTime, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsDailyPlanningWizard, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsOutlookSynchronization, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsProjectBlockSchedulingOptions, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsProjectCaptureWizard, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsWeeklyPlanningWizard, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoMasterOutline, enabled);
        // The OR keeps the contact value, so either permission enables the note commands.
        enabled |= app.AllowsNoteCommands;
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoNotes, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewNote, enabled);
        // This group does not depend on the edition.
        enabled = true;
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewDream, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoGoals, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewGoal, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoMetrics, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewMetric, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoWishList, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.FileNewWish, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ToolsWishBrainstormingWizard, enabled);
        this.UpdateAppCommand(Dalriza.Achieve.Commands.ViewGotoLifePlan, enabled);
        if (this.toolbarsManager2 != null)
        {
            AppInfo.cyb(AppInfo.a());
        }
    }

    private void OnSettingsChanged(object sender, EventArgs e)
    {
        // Views are updated before the sync timer is reset.
        this.CurrentDocument();
        foreach (Form form in this.MdiChildren)
            this.ApplyViewOptions(form);
        this.ApplySyncOptions();
    }

    /// <summary>
    /// Created lazily on the first ApplySyncOptions call and reused afterwards.
    /// </summary>
    private System.Windows.Forms.Timer autoSyncTimer;

    /// <summary>
    /// Synchronize automatically (Tools > Options): every sync period (minutes) the Outlook
    /// synchronisation runs on its own, in the sync form's auto-sync mode.
    /// </summary>
    private void ApplySyncOptions()
    {
        if (this.autoSyncTimer == null)
        {
            this.autoSyncTimer = new System.Windows.Forms.Timer();
            // The Tick handler is attached only when the timer is created, so repeated calls do
            // not stack handlers. Each tick opens a new sync form in auto mode if a model exists
            // at that moment.
            this.autoSyncTimer.Tick += delegate { if (model != null) new OutlookSyncForm(model.Settings.Outlook, model, true).Show(); };
        }
        // Minutes are converted to milliseconds, with a floor of one minute: a SyncPeriod of 0 or
        // less gives 60000, and 15 gives 900000.
        this.autoSyncTimer.Interval = Math.Max(1, model.SyncPeriod) * 60000;
        this.autoSyncTimer.Enabled = model.SyncAutomatic;
    }

    /// <summary>
    /// The options the views take: the table font on their grids, and the month calendars of the
    /// week view shown or not (the month view of the calendar options) and its weekends shown or not
    /// (the calendar options' Show weekends).
    /// </summary>
    private void ApplyViewOptions(Control control)
    {
        // Recurses through the whole control tree, so grids and schedule views nested in panels
        // are reached too.
        RecordGrid grid = control as RecordGrid;
        if (grid != null)
            grid.SetFontNameAndSize(model.TableFontName, model.TableFontSize);
        ScheduleView schedule = control as ScheduleView;
        if (schedule != null)
        {
            // Passes whether the bit with value 8 is set in ViewFlags: 12 gives true, 4 gives
            // false.
            schedule.DetailSyncEnabled((model.ViewFlags & 8) != 0);
            schedule.ShowWeekends(model.CalendarViewSettings.ShowWeekends);
        }
        foreach (Control child in control.Controls)
            this.ApplyViewOptions(child);
    }

    private void OnWindowsReset(object sender, EventArgs e)
    {
        this.ResetWindows();
    }

    private void OnExitRequested(object sender, EventArgs e)
    {
        Close(true);
    }

    private void OnHelpRequested(object sender, EventArgs e)
    {
        this.ShowHelpTopics();
    }

    /// <summary>
    /// For each hotkey, a change is assumed when none exists yet, or when the key or modifiers
    /// differ from the model. Key code 0 removes the hotkey: it is unregistered and cleared. Any
    /// other code creates or updates the hotkey and registers it. With no existing hotkey and code
    /// 0 nothing happens. When the values are unchanged there is no re-registration.
    /// </summary>
    private void RefreshHotKeys(object sender, EventArgs e)
    {
        if (model == null)
        {
            return;
        }
        bool changed = hotKeyPrimary == null;
        int keyCode = model.GetHotKeyCode();
        if (hotKeyPrimary != null)
        {
            if ((int)hotKeyPrimary.Key != keyCode)
            {
                changed = true;
            }
            else if ((int)hotKeyPrimary.Modifiers != model.GetHotKeyModifiers())
            {
                changed = true;
            }
        }
        if (changed)
        {
            if (keyCode == 0)
            {
                if (hotKeyPrimary != null)
                {
                    hotKeyPrimary.Unregister(this);
                    hotKeyPrimary = null;
                }
            }
            else
            {
                if (hotKeyPrimary == null)
                {
                    hotKeyPrimary = new HotKey(primaryHotKeyId++, (Keys)keyCode, (HotKey.HotKeyModifiers)model.GetHotKeyModifiers());
                }
                else
                {
                    hotKeyPrimary.Key = (Keys)keyCode;
                    hotKeyPrimary.Modifiers = (HotKey.HotKeyModifiers)model.GetHotKeyModifiers();
                }
                hotKeyPrimary.Register(this);
            }
        }
        changed = hotKeySecondary == null;
        // The secondary hotkey follows the same rules, read from GetSecondaryHotKey instead of the
        // primary getters.
        int secondaryKeyCode = model.GetSecondaryHotKey().EIHKeyCode;
        if (hotKeySecondary != null)
        {
            if ((int)hotKeySecondary.Key != secondaryKeyCode)
            {
                changed = true;
            }
            else if ((int)hotKeySecondary.Modifiers != model.GetSecondaryHotKey().EIHModifiers)
            {
                changed = true;
            }
        }
        if (changed)
        {
            if (secondaryKeyCode == 0)
            {
                if (hotKeySecondary != null)
                {
                    hotKeySecondary.Unregister(this);
                    hotKeySecondary = null;
                }
            }
            else
            {
                if (hotKeySecondary == null)
                {
                    hotKeySecondary = new HotKey(secondaryHotKeyId++, (Keys)secondaryKeyCode, (HotKey.HotKeyModifiers)model.GetSecondaryHotKey().EIHModifiers);
                }
                else
                {
                    hotKeySecondary.Key = (Keys)secondaryKeyCode;
                    hotKeySecondary.Modifiers = (HotKey.HotKeyModifiers)model.GetSecondaryHotKey().EIHModifiers;
                }
                hotKeySecondary.Register(this);
            }
        }
    }

    /// <summary>
    /// Opening the context menu shows the help topics, with the menu passed as the sender.
    /// </summary>
    private void OnContextMenuOpening(object sender, EventArgs e)
    {
        this.OnHelpRequested(this.contextMenu, e);
    }

    /// <summary>
    /// Clears the tracked view only if that view is the one closing; closing any other view leaves
    /// it set.
    /// </summary>
    private void OnActiveViewClosed(object sender, EventArgs e)
    {
        if (sender == this.activeView)
        {
            this.activeView = null;
        }
    }
}
