using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Achieve;
using Dalriza.Achieve.MainForm;
using Dalriza.Achieve.Model;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;

/// <summary>
/// Main application form.
/// </summary>
public partial class AchieveMainForm : DocumentMainForm, ICommandRouter, IViewActivationListener, IViewContainer, ICommandContext, IReminderDisplay, IFindObjectHandler
{
    #region ICommandHandler -----

    public override bool RouteCommand(CommandInfo info, CommandHandleCode cmdAction, 
        object cmdParam)
    {
        // The shared routing helper gets the command first, and the base class sees it only if the
        // helper reports it unhandled, so a command known to both is never handled twice.
        bool cmdHandled = RouteDocumentCommand(info, cmdAction, cmdParam) || CommandRoutingHelper.RouteCommand(
            this, this, model,
            info, cmdAction, 
            cmdParam);

        if (cmdHandled == false)
        {
            cmdHandled = base.RouteCommand(info, cmdAction, cmdParam);
        }

        return cmdHandled;
    }


    /// <summary>
    /// Default Command Context.
    /// </summary>
    [Browsable(false)]
    protected override long DefaultCommandContext
    {
        // Commands that carry no context of their own run against the Main context.
        get { return (long)CommandContexts.Main; }
    }


    #endregion


    #region Member Data --------------

    private System.ComponentModel.IContainer components2;
    private UltraStatusBar statusBar;
    private UltraTabbedMdiManager mdiManager;
    private UltraToolbarsDockArea toolbarDockAreaFirst;
    private UltraToolbarsDockArea toolbarDockAreaSecond;
    private UltraToolbarsDockArea toolbarDockAreaThird;
    private UltraToolbarsDockArea toolbarDockAreaFourth;
    private UltraToolbarsManager toolbarsManager2;
    private ImageList imageList2;
    private ImageList gridNotificationImages;
    private NotifyIcon trayIcon;
    private ContextMenu contextMenu;
    private MenuItem trayMenuItemFirst;
    private MenuItem trayMenuItemSecond;
    private MenuItem trayMenuItemThird;
    private MenuItem trayMenuItemFourth;
    private MenuItem trayMenuItemFifth;
    private UltraDockManager dockManager2;
    private UnpinnedTabArea unpinnedTabAreaFirst;
    private UnpinnedTabArea unpinnedTabAreaSecond;
    private UnpinnedTabArea unpinnedTabAreaThird;
    private UnpinnedTabArea unpinnedTabAreaFourth;
    private AutoHideControl autoHideControl2;
    private ActivationHandler activationHandler;
    private WindowDockingArea windowDockingArea2;
    private DockableWindow dockableWindow2;

    DocumentModel model;
    ModelApplication application;
    bool wasMinimized;
    HotKey hotKeyPrimary;
    HotKey hotKeySecondary;
    bool isShuttingDown;
    private ReminderManager reminderManager;
    FormWindowState lastWindowState = FormWindowState.Maximized;
    FindForm activeView;
    int layoutId;

    private const int WM_QUERYENDSESSION = 0x0011;
    private const int WM_HOTKEY = 0x0312;


    #endregion // Member Data


    #region Constructors and Destructors

    /// <summary>
    /// Public constructor.  The <see cref="DocumentModel"/> is created internally, and command 
    /// routing is set via <see cref="CommonInitialization(DocumentModel)"/>.
    /// </summary>
    public AchieveMainForm()
    {
        CommonInitialization( new DocumentModel() );
    }


    /// <summary>
    /// Creates the form for a model that was instantiated by the caller.
    /// </summary>
    /// <param name="uiModel"></param>
    public AchieveMainForm( DocumentModel uiModel )
    {
        // Only this constructor sets the licensee info; the parameterless one goes straight to the
        // common setup.
        layoutId = 0;
        AppInfo.cyd();
        CommonInitialization( uiModel );
    }


    #endregion // Constructors and Destructors


    #region Public Methods -----------

    
    /// <summary>
    /// Makes sure the form is visible before displaying the given view container.
    /// </summary>
    /// <returns>A <see cref="Form"/> or <c>null</c> if the form stays hidden.</returns>
    public override Form DisplayViewContainer(Object viewContainerId)
    {
        // A hidden form first gets a chance to reappear through MinimizeHandler. If it is still
        // hidden afterwards, null is returned, so every Select and Set helper below quietly does
        // nothing while the form sits in the tray.
        if (!this.Visible)
        {
            MinimizeHandler();
            if (!this.Visible)
            {
                return null;
            }
        }

        return base.DisplayViewContainer(viewContainerId);
    }


    /// <summary>
    /// Sets the layout id, limited to the range 0 to 9.
    /// </summary>
    /// <param name="layoutTypeIndex">The layout id.</param>
    public override void SetLayout(int layoutTypeIndex)
    {
        // Clamps rather than rejects. For example, 12 becomes 9 and -3 becomes 0.
        layoutId = Math.Max(0, Math.Min(layoutTypeIndex, 9));
    }


    /// <summary>
    /// Executes a predefined command.
    /// </summary>
    public void DetailSyncEnabled()
    {
        CommandInfo ci = new CommandInfo( StringDecoder.Decode("ᒷᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝ"), (long)Commands.FileNewProject );
        ExecuteCommand( ci );
    }


    /// <summary>
    /// Passes the given task to the task view, if it can be displayed.
    /// </summary>
    public void SelectTaskInView(ProjectEntity task)
    {
        ToolbarsForm taskForm = DisplayViewContainer((int)DocumentViewContainerId.Tasks) as ToolbarsForm;
        if (taskForm != null)
        {
            taskForm.GetChildView().DisplaySelectedTask(task);
        }
    }


    /// <summary>
    /// Returns the state reported by the week schedule view, or <c>false</c> if it is not displayed.
    /// </summary>
    public bool TypedInformationForm()
    {
        ScheduleView view = DisplayViewContainer((int)DocumentViewContainerId.WeekSchedule) as ScheduleView;
        // Returns false both when the week schedule cannot be shown and when the view itself
        // reports false.
        return (view != null && view.CurrentRecordId());
    }


    /// <summary>
    /// Looks up the item with the given id and selects it in the task view.
    /// </summary>
    /// <param name="itemId">Guid of the item to display.</param>
    public void OpenItemById(Guid itemId)
    {
        // An invalid id still opens the task view, with nothing selected.
        if (DataRecord.IsValidId(itemId))
        {
            SelectTaskInView(GetViewHours().GetDatabase().Projects.FindById(itemId));
            return;
        }

        SelectTaskInView(null);
    }


    /// <summary>
    /// Selects the result area with the given id.
    /// </summary>
    public void SelectResultAreaById(Guid itemId)
    {
        ResultAreasViewForm resultAreaForm = DisplayViewContainer((int)DocumentViewContainerId.ResultAreas) as ResultAreasViewForm;
        if (resultAreaForm != null)
        {
            resultAreaForm.GetChildView().SelectById(itemId);
        }
    }


    /// <summary>
    /// Selects the project with the given id.
    /// </summary>
    public void SelectProjectById(Guid itemId)
    {
        ProjectsViewForm projectForm = DisplayViewContainer((int)DocumentViewContainerId.Projects) as ProjectsViewForm;
        if (projectForm != null)
        {
            projectForm.GetContentView().SelectById(itemId);
        }
    }


    /// <summary>
    /// Selects the task with the given id.
    /// </summary>
    public void SelectTaskById(Guid itemId)
    {
        ToolbarsForm taskForm = DisplayViewContainer((int)DocumentViewContainerId.Tasks) as ToolbarsForm;
        if (taskForm != null)
        {
            taskForm.GetChildView().SelectById(itemId);
        }
    }


    /// <summary>
    /// Shows the given project in the week schedule.
    /// </summary>
    public void SetWeekScheduleItem(ProjectEntity project)
    {
        ScheduleView view = DisplayViewContainer((int)DocumentViewContainerId.WeekSchedule) as ScheduleView;
        if (view != null)
        {
            view.ShowItems(project, null);
        }
    }


    /// <summary>
    /// Shows the given task in the week schedule.
    /// </summary>
    public void SetWeekSchedulePeriod(TaskRecord task)
    {
        ScheduleView view = DisplayViewContainer((int)DocumentViewContainerId.WeekSchedule) as ScheduleView;
        if (view != null)
        {
            view.ShowItems(null, task);
        }
    }


    /// <summary>
    /// The reminders of the document this window shows.
    /// </summary>
    public ReminderManager GetReminderManager()
    {
        return reminderManager;
    }


    /// <summary>
    /// Selects the task whose id is given in the task view.
    /// </summary>
    /// <param name="udr">The id of the task.</param>
    public virtual void DisplayReminderTasks(Object udr)
    {
        if (DataRecord.IsValidId(udr))
        {
            // An unknown id leaves the task view untouched and does not open it.
            ProjectEntity task = model.GetDatabase().Projects.FindById(udr);
            if (task != null)
            {
                SelectTaskInView(task);
            }
        }
    }


    /// <summary>
    /// Method for returning a proper notification image for the grid based on the input.
    /// </summary>
    /// <param name="notificationType">Attachment, Recurrence, Notes, Email, Goal, Dream</param>
    public System.Drawing.Image GetNotificationIcon(GridCellNotificationImages notificationType)
    {
        switch (notificationType)
        {
            // The indexes follow the order of the images in gridNotificationImages, so reordering
            // that list changes which icon each cell shows. Any type not listed here gets null.
            case GridCellNotificationImages.Attachment: return gridNotificationImages.Images[0];
            case GridCellNotificationImages.Recurrence: return gridNotificationImages.Images[1];
            case GridCellNotificationImages.Notes: return gridNotificationImages.Images[2];
            case GridCellNotificationImages.Email: return gridNotificationImages.Images[3];
            case GridCellNotificationImages.Goal: return gridNotificationImages.Images[4];
            case GridCellNotificationImages.Dream: return gridNotificationImages.Images[5];
        }
        return null;
    }


    /// <summary>
    /// Selects the given item in the master outline.
    /// </summary>
    /// <param name="item">The item to select.</param>
    public void SetOutlineSelection( DataRecord item )
    {
        MainWindow outlineDialog = DisplayViewContainer((int)DocumentViewContainerId.MasterOutline) as
            MainWindow;
        if (outlineDialog != null)
        {
            outlineDialog.View.SelectById( item.RecordId );
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="cancel"></param>
    public override void Close(bool cancel)
    {
        // A true value marks this close as a real shutdown, so OnClosing lets it go through
        // instead of hiding the form to the tray.
        isShuttingDown = cancel;
        base.Close (cancel);
    }


    /// <summary>
    /// Shows the notification icon and hides the form.
    /// </summary>
    public void CurrentRecordId()
    {
        // The tray icon is shown before the form hides, so the user always has a way back to the
        // window.
        trayIcon.Visible = true;
        Hide();
    }


    /// <summary>
    /// Handles the second global hotkey.
    /// </summary>
    public void MainDatabaseConnection()
    {
        // If the model is initialized it is restored first. The state is then read again, and only
        // a model that is still not initialized gets initialized and has the second hotkey
        // registered again.
        if (GetViewHours() != null)
        {
            if (GetViewHours().IsInitialized())
            {
                GetViewHours().RestoreDefaultManagers();
            }
            if (!GetViewHours().IsInitialized())
            {
                GetViewHours().Initialize();
                if (hotKeySecondary != null)
                {
                    hotKeySecondary.Register(this);
                }
            }
        }
    }


    #endregion // Public Methods


    #region Protected Methods --------

    /// <summary>
    /// OnViewActivated Implementation.
    /// </summary>
    /// <param name="viewBase"></param>
    protected override void ViewActivationProcessing(IView viewBase)
    {
        base.ViewActivationProcessing(viewBase);
        activationHandler.ViewActivationProcessing(viewBase as IRecordViewSelector);
    }


    /// <summary>
    /// Static method for registering one form in the list of open forms.
    /// </summary>
    /// <param name="form">Form to be registered</param>
    protected static void RegisterOpenForm(AchieveMainForm form)
    {
        // The Contains check keeps a form from being listed twice when it is registered more than
        // once.
        if (!formList.Contains(form))
            formList.Add(form);
    }

    
    /// <summary>
    /// Given a command, delegates the command reference to <see cref="ViewFactory"/> for translation to a command Id.
    /// </summary>
    /// <param name="command">An enumeration of commands.</param>
    /// <returns>A command ID string.</returns>
    protected string GetCommandCaption(Dalriza.Achieve.Commands command)
    {
        return ViewFactory.CommandIdString(command);
    }


    /// <summary>
    /// Called once to do all common one-time member and resource assignment and
    /// initialization.
    /// </summary>
    /// <param name="uiModel"></param>
    protected virtual void CommonInitialization(DocumentModel uiModel)
    {
        // The designer controls have to exist before the status bar, commands and toolbar captions
        // below can use them.
        InitializeComponent();

        base.SetStatusBar(statusBar);
        RegisterCommands();
        model = uiModel;
        SetUiModel(uiModel);
        application = ModelApplication.GetInstance();

        // The placeholder in the caption and customizer caption is swapped for the model's goal
        // word. A toolbar without this tool is left alone.
        if (toolbarsManager2.Tools.Exists(this.GetCommandCaption(Commands.FileNewDream)))
        {
            ToolBase tool = toolbarsManager2.Tools[this.GetCommandCaption(Commands.FileNewDream)];
            tool.SharedProps.Caption =
                tool.SharedProps.Caption.Replace(StringDecoder.Decode("ᒭᓛᓎᓊᓖ"), uiModel.GetGoalWord());
            tool.SharedProps.CustomizerCaption =
                tool.SharedProps.CustomizerCaption.Replace(StringDecoder.Decode("ᒭᓛᓎᓊᓖ"), uiModel.GetGoalWord());
        }

        AchieveApplication settings = AchieveApplication.GetApplication();
        base.SetProductTitle(settings.ProductTitle);
        
        // Load main form layout
        base.LoadFormLayoutOperation(settings.GetLayoutFileName());
        ApplyHighlightColor();
        ShortcutRouter.GetInstance().SetStatusEnabled(false);

        application.AddChangedHandler(new EventHandler(CloseMismatchedWindows));
        UpdateCommandStates();
        // The model is started before its settings changed handler is attached and before the
        // managers take its look.
        uiModel.Start();
        reminderManager = new ReminderManager(uiModel);
        reminderManager.RefreshReminders();
        uiModel.GetSettings().AddChangedListener(new EventHandler(OnSettingsChanged));
        ApplySyncOptions();
        CurrentDocument();
        uiModel.AddHotKeyChangedHandler(new EventHandler(RefreshHotKeys));
        RegisterOpenForm(this);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="value"></param>
    protected override void SetVisibleCore(bool value)
    {
        base.SetVisibleCore(value);
        if (value)
        {
            if (activeOnShow != null)
            {
                activeOnShow.Activate();
                activeOnShow = null;
            }
            // The default managers are shown over the active MDI child only for the default model,
            // and not in embedded mode.
            if (GetViewHours().IsDefaultModel && GetViewHours().IsInEmbeddedMode() == false)
            {
                GetViewHours().DisplayDefaultManagersOnParent( this.ActiveMdiChild);
            }

            // The about form opens every time the form becomes visible while this setting returns
            // true.
            if (AchieveApplication.GetApplication().CurrentDocument)
            {
                AboutBox ws = new AboutBox();
                ws.Show();
                ws.Activate();
            }
        }
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // A user close while a model is loaded hides the form to the tray and cancels the close.
        // The flag is reset in every case, so a shutdown request covers just one close attempt.
        if (!isShuttingDown && model != null && model.IsLoaded)
        {
            CurrentRecordId();
            e.Cancel = true;
        }
        isShuttingDown = false;
        base.OnClosing(e);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);

        // Minimizing records that fact and hides the default managers that belong to this form.
        if (WindowState == FormWindowState.Minimized) 
        {
            wasMinimized = true;
            if (GetViewHours() != null && GetViewHours().UsesDefaultManagers())
            {
                GetViewHours().HideDefaultManagersOnParent();
            }
        }
        else
        {
            // This keeps the last window state that was not minimized.
            lastWindowState = WindowState;
            if (wasMinimized && GetViewHours() != null && GetViewHours().IsInitialized())
            {
                // On restore from minimized with an initialized model, the form stays hidden while
                // the managers are restored. It becomes visible again only if
                // RestoreDefaultManagers returns true. The flag is cleared first, so a failed
                // restore is not tried again on the next resize.
                Visible = false;
                wasMinimized = false;
                if (GetViewHours().RestoreDefaultManagers() == true)
                {
                    Visible = true;
                }
            }
            else
            {
                wasMinimized = false;
            }
        }
    }


    /// <summary>
    /// Based on the given id and the application settings, creates the view container form.</summary>
    /// <param name="viewContainerId"><see cref="DocumentViewContainerId"> DocumentViewContainerId </see></param>
    /// <param name="active">Whether the container is restricted by the application designability</param>
    /// <param name="boundToPrincipal">Not used</param>
    /// <returns>A <see cref="Form"/> or null</returns>
    protected override Form CreateViewContainerForm(
         Object viewContainerId, bool active, bool boundToPrincipal)
    {
        // We only wish to allow certain forms to be active as document-based MDI children.
        if (active)
        {
            // Designability 0 allows every container, and so does any value other than 1, 2 or 3.
            // Those three values each allow only the ids listed under them. The check applies only
            // when active is true.
            bool allowContainer = true; 
            int design = GetViewHours().GetApplicationDesignability();
            if (design != 0)
            {
                allowContainer = false;
                if (design == 1)
                {
                    switch ((DocumentViewContainerId)viewContainerId)
                    {
                        case DocumentViewContainerId.WeekSchedule:
                        case DocumentViewContainerId.TaskChooser:
                        case DocumentViewContainerId.MasterOutline:
                        case DocumentViewContainerId.HomeOverview:
                            {
                                allowContainer = true;
                            } break;
                        default: break;
                    }
                }
                else if (design == 2)
                {
                    switch ((DocumentViewContainerId)viewContainerId)
                    {
                        case DocumentViewContainerId.Projects:
                        case DocumentViewContainerId.Tasks:
                        case DocumentViewContainerId.WeekSchedule:
                        case DocumentViewContainerId.HomeOverview:
                            {
                                allowContainer = true;
                            } break;
                        default: break;
                    }
                }
                else if (design == 3)
                {
                    switch ((DocumentViewContainerId)viewContainerId)
                    {
                        case DocumentViewContainerId.WeekSchedule:
                        case DocumentViewContainerId.MasterOutline:
                        case DocumentViewContainerId.HomeOverview:
                            {
                                allowContainer = true;
                            } break;
                        default: break;
                    }
                }
                else
                {
                    allowContainer = true;
                }
                if (allowContainer == false)
                {
                    // A blocked container yields null, just as an unknown id does.
                    return null; // abort all containers that are not operational in the current mode.
                }
            }
        }


        // Which views can be created depends on these three settings, as the switch below shows.
        AchieveApplication uiSettings = AchieveApplication.GetApplication();
        bool boundToParent    = uiSettings.AllowsTaskCommands;
        bool separateInMemory = uiSettings.AllowsContactCommands;
        bool separateAsFile   = uiSettings.AllowsNoteCommands;
   
        Form viewForm = null;
        bool viewActive = false;

        // Selects the operation to perform based on the given id and the flag setting.
        if (viewContainerId is int)
        {
            // Only int ids produce a form, and each is read as a DocumentViewContainerId. Any
            // other id type returns null.
            switch ((DocumentViewContainerId)viewContainerId)
            {
                case DocumentViewContainerId.WeekSchedule :
                    if (boundToParent)
                    {
                        viewForm = new ScheduleView(model);
                    } break;
                case DocumentViewContainerId.Projects :
                    if (boundToParent)
                    {
                        viewForm = new ProjectsViewForm(model, viewActive);
                    } break;
                case DocumentViewContainerId.Tasks :
                    if (boundToParent)
                    {
                        viewForm = new ToolbarsForm(model, viewActive);
                    } break;
                case DocumentViewContainerId.ResultAreas :
                    if (separateInMemory || separateAsFile)
                    {
                        viewForm = new ResultAreasViewForm(model, viewActive);
                    } break;
                case DocumentViewContainerId.WishList :
                    if (separateAsFile)
                    {
                        viewForm = new ToolbarsHostForm(model, viewActive);
                    }
                    else
                    {
                        // When its setting is off, this view is not created and
                        // ConfirmResetSettings runs instead. The same holds for Goals, Metrics and
                        // LifePlan.
                        AchieveApplication.ConfirmResetSettings();
                    } break;
                case DocumentViewContainerId.Goals:
                    if (separateAsFile)
                    {
                        viewForm = new ToolbarHostView(GetViewHours(), viewActive);
                    }
                    else
                    {
                        AchieveApplication.ConfirmResetSettings();
                    } break;
                case DocumentViewContainerId.Contacts:
                    if (separateInMemory)
                    {
                        viewForm = new ProjectMenuForm(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.Resources :
                    if (separateInMemory)
                    {
                        viewForm = new ResourcesView(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.TimeCharts :
                    if (boundToParent)
                    {
                        viewForm = new TimeChartsView(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.FileOrganizer :
                    if (separateInMemory)
                    {
                        viewForm = new FileOrganizerView(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.Notes :
                    if (separateInMemory || separateAsFile)
                    {
                        viewForm = new NotesViewForm(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.Metrics: 
                    if (separateAsFile)
                    {
                        viewForm = new ToolbarHostForm(GetViewHours(), viewActive);
                    }
                    else
                    {
                        AchieveApplication.ConfirmResetSettings();
                    } break;
                case DocumentViewContainerId.TaskChooser:
                    if (separateInMemory)
                    {
                        viewForm = new TaskChooserViewForm(GetViewHours(), viewActive);
                    }
                    break;
                case DocumentViewContainerId.MasterOutline:
                    if (separateInMemory)
                    {
                        viewForm = new MainWindow(GetViewHours(), viewActive);
                    } break;
                case DocumentViewContainerId.LifePlan:
                    if (separateAsFile)
                    {
                        viewForm = new DocumentToolbarForm(GetViewHours(), viewActive);
                    }
                    else
                    {
                        AchieveApplication.ConfirmResetSettings();
                    } break;
                case DocumentViewContainerId.HomeOverview:
                    // The home overview is created whatever the settings are, and it gets this
                    // form rather than an active flag.
                    viewForm = new ModelEditorView(GetViewHours(), this);
                    break;
                default: break; // no other view container forms
            }
        }
        if (viewForm != null)
            ApplyViewOptions(viewForm);
        return viewForm;
    }


    /// <summary>
    /// Performs the default initial child document view creation and activation.
    /// </summary>
    protected override void CreateDefaultChildLayout()
    {
        Form newlyActive = null;
        Form form = null;

        // The home overview is opened first, and is never the one made active.
        form = base.OpenViewContainer((int)DocumentViewContainerId.HomeOverview, false);
        if (form != null)
        {
            form.Show();
        }

        // The master outline is remembered as the form to activate. This is done after all the
        // other containers have been shown, so it ends up on top even though others open after it.
        form = base.OpenViewContainer((int)DocumentViewContainerId.MasterOutline, false);
        if (form != null)
        {
            form.Show(); // because it starts invisible.
            newlyActive = form; // record this as preferred for subsequent activation.
        }

        form = base.OpenViewContainer((int)DocumentViewContainerId.Projects, false);
        if (form != null)
        {
            form.Show();
        }

        form = base.OpenViewContainer((int)DocumentViewContainerId.Tasks, false);
        if (form != null)
        {
            form.Show();
        }

        form = base.OpenViewContainer((int)DocumentViewContainerId.WeekSchedule, false);
        if (form != null)
        {
            form.Show();
        }

        // Final activation processing; before the window is shown the activation does not hold,
        // so it is made again once the window is visible.
        if (newlyActive != null)
        {
            newlyActive.Activate();
            if (ActiveMdiChild != newlyActive)
                activeOnShow = newlyActive;
        }
    }

    private Form activeOnShow;


    /// <summary>
    /// Here we verify that singleton services are released safely.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // The hotkeys are destroyed together with this form, and the static change handler of the
        // application is detached, so a disposed form gets no further callbacks.
        if (disposing)
        {
            if (model != null)
            {
                model.GetSettings().RemoveChangedListener(new EventHandler(OnSettingsChanged));
                model.RemoveHotKeyChangedHandler(new EventHandler(RefreshHotKeys));
            }
            model = null;
            if (autoSyncTimer != null)
                autoSyncTimer.Dispose();
            if (reminderManager != null)
            {
                reminderManager.Dispose();
                reminderManager = null;
            }

            if (components2 != null)
            {
                components2.Dispose();
            }
            if (hotKeyPrimary != null)
            {
                hotKeyPrimary.Unregister(this);
                hotKeyPrimary = null;
            }
            if (hotKeySecondary != null)
            {
                hotKeySecondary.Unregister(this);
                hotKeySecondary = null;
            }
            if (application != null)
            {
                application.RemoveChangedHandler(new EventHandler(CloseMismatchedWindows));
                application = null;
            }
        }
        base.Dispose (disposing);

        // Unregistering runs after base disposal and happens even when disposing is false.
        UnregisterForm(this);
    }


    /// <summary>
    /// Adds the registration information to the form title when enabled.
    /// </summary>
    protected void ApplyHighlightColor()
    {
        if (application.IsTitleInfoEnabled())
        {
            // The registration info is added to the title only when title info is enabled.
            base.SetTitleSuffix(StringDecoder.Decode("ᒉᓄ") + AchieveApplication.GetApplication().TypedInformationForm + StringDecoder.Decode("ᓆ"));
        }
    }


    /// <summary>
    /// Gives the toolbars manager and the tabbed MDI manager the document's look.
    /// </summary>
    protected void CurrentDocument()
    {
        // The toolbars manager always takes the look. The tabbed MDI manager takes it only if one
        // exists.
        GetViewHours().GetSettings().ApplyToolbarStyle(toolbarsManager2);
        if (TabbedMdiManager != null)
        {
            GetViewHours().GetSettings().ApplyTabbedMdiStyle(TabbedMdiManager);
        }
    }

    
    #region Global Hotkey Code
    /// <summary>
    /// Handles WndProc for this form.  This implementation is overridden to handle the 
    /// registered hotkeys.
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
        // Windows asks this before logoff or shutdown. Setting the flag before base processing
        // lets the close that follows really end the form instead of hiding it to the tray.
        if (m.Msg == WM_QUERYENDSESSION)
        {
            isShuttingDown = true;
        }

        base.WndProc(ref m);

        // Hotkeys are handled after base processing, and WParam is compared with each hotkey's
        // ViewKey. The primary hotkey is checked first, so if both report the same value only
        // quick entry runs.
        if (m.Msg == WM_HOTKEY)
        {
            int WParam = m.WParam.ToInt32();
            if ((hotKeyPrimary != null) && hotKeyPrimary.ID == WParam)
            {
                QuickentryHandler();
            }
            else if ((hotKeySecondary != null) && hotKeySecondary.ID == WParam)
            {
                MainDatabaseConnection();
            }
        }
    }


    /// <summary>
    /// Sets the text in the NotifyIcon based on the form's text.
    /// </summary>
    /// <param name="e"></param>

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        string s = this.Text;
        if (s != null)
        {
            try
            {
                // Long titles are cut to 55 characters plus a suffix, because NotifyIcon.Text
                // throws if it is longer than 63 characters. Any exception is swallowed, so a
                // title change never fails because of the tray text.
                if (s.Length > 55)
                {
                    trayIcon.Text = s.Substring(0, 55) + StringDecoder.Decode("ᒗᒗᒗ");
                }
                else
                {
                    trayIcon.Text = this.Text;
                }
            }
            catch (Exception)
            {
            }
        }
    }


    /// <summary>
    /// Registers the global hotkeys with the values from the model.
    /// </summary>
    protected void GetPageSettings()
    {
        if (model != null)
        {
            // A key code of 0 means no hotkey is registered for that slot.
            int quickEntryHotkeyCode = model.GetHotKeyCode();
            if (quickEntryHotkeyCode != 0)
            {
                // The HotKey is built only once, so the id counter goes up only when one is
                // created. A later call reuses the existing instance with the key and modifiers it
                // was built with, and only calls HandleHotKey again.
                if (hotKeyPrimary == null)
                {
                    hotKeyPrimary = new HotKey(primaryHotKeyId,
                        (Keys) quickEntryHotkeyCode, (HotKey.HotKeyModifiers) model.GetHotKeyModifiers());
                    primaryHotKeyId++;
                }
                hotKeyPrimary.Register(this);
            }

            // update hotkey2 with the values from the model
            int hotkeyValue2 = model.GetSecondaryHotKey().EIHKeyCode;
            if (hotkeyValue2 != 0)
            {
                if (hotKeySecondary == null)
                {
                    hotKeySecondary = new HotKey(secondaryHotKeyId,
                        (Keys)hotkeyValue2, (HotKey.HotKeyModifiers)model.GetSecondaryHotKey().EIHModifiers);
                    secondaryHotKeyId++;
                }
                hotKeySecondary.Register(this);
            }
        }
    }


    #endregion


    /// <summary>
    /// Activates the open form with the matching layout, or opens a new one.
    /// </summary>
    /// <param name="layout">The layout index.</param>
    protected internal void SetViewHours(int layout)
    {
        // Layout forms are found by 10 plus the layout, so layout 3 looks for id 13. The first
        // match is activated; if none is found, a new main form opens with that layout.
        int layoutFormId = 10 + layout;
        foreach (AchieveMainForm form in formList)
        {
            if (form.LayoutFormId == layoutFormId)
            {
                // A layout window closed to the tray comes back from it first.
                form.MinimizeHandler();
                form.Activate();
                return;
            }
        }
        ModelApplication.GetInstance().OpenMainForm(GetViewHours(), null, layout);
    }


    #endregion // Protected Methods
}
