using System;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.MainForm;
using Dalriza.Command;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;

public partial class AchieveMainForm
{
    /// <summary>
    /// The main menu: each menu lists the commands whose names start with its prefix; a tool's key
    /// is its command's name, so the shortcut router finds the command of every tool.
    /// </summary>
    private static readonly string[][] mainMenus = new string[][] {
        new string[] { "File", "FileNew", "FileOpen", "FileOpenSelectedItems", "FileSave", "FileSaveAs", "FileNewTask", "FileNewProject", "FileNewGoal", "FileNewDream", "FileNewWish",
            "FileNewResultArea", "FileNewAppointment", "FileNewCalendarEvent", "FileNewContact", "FileNewNote",
            "FileNewFileItem", "FileNewResource", "FileNewMetric", "FileViewReport", "FileSetPassword", "FileXMLDump", "FileOpenFromXML", "FilePageSetup", "FilePrintPreview", "FilePrint", "FileExportToExcel", "FileRecentFileList", "FileExit" },
        new string[] { "Edit", "EditUndo", "EditRedo", "EditAdvancedFind" },
        new string[] { "View", "ViewGotoHomeOverview", "ViewGotoResultAreas", "ViewGotoWishList", "ViewGotoGoals",
            "ViewGotoLifePlan", "ViewGotoProjects", "ViewGotoTasks", "ViewGotoMasterOutline", "ViewGotoTaskChooser",
            "ViewGotoWeeklySchedule", "ViewGotoTimeCharts", "ViewGotoContacts", "ViewGotoResources",
            "ViewGotoFileOrganizer", "ViewGotoNotes", "ViewGotoMetrics", "ViewRemindersForm", "ViewNavigateBackward",
            "ViewNavigateForward", "ViewToggleFilterRow", "ViewCustomizeCurrentView", "ViewFilterShortcut1", "ViewFilterShortcut2",
            "ViewFilterShortcut3", "ViewFilterShortcut4", "ViewFilterShortcut5", "ViewFilterShortcut6", "ViewFilterShortcut7",
            "ViewFilterShortcut8", "ViewFilterShortcut9" },
        new string[] { "Tools", "ToolsWeeklyPlanningWizard", "ToolsDailyPlanningWizard", "ToolsProjectCaptureWizard",
            "ToolsNextActionCaptureWizard", "ToolsWishBrainstormingWizard", "ToolsGoalProgress", "ToolsChangeWorkingTime", "ToolsProjectBlockSchedulingOptions",
            "ToolsOutlookSynchronization", "ToolsGoogleCalendarSync", "ToolsMotivationImages", "ToolsThoughtMaster", "ToolsQuickTaskEntry", "ToolsCustomizeKeyboard", "ToolsOptions" },
        new string[] { "Window", "WindowNextTab", "WindowPreviousTab", "WindowLayout1", "WindowLayout2", "WindowLayout3",
            "WindowLayout4" },
        new string[] { "Help", "HelpContents", "HelpGettingStartedGuide", "HelpTrainingCenter", "HelpSendFeedback", "HelpAbout" } };

    /// <summary>
    /// Creates the window's controls: the tabbed MDI area, the menu bar, the status bar, the dock
    /// areas, the grid notification images and the tray icon with its menu.
    /// </summary>
    private void InitializeComponent()
    {
        this.components2 = new System.ComponentModel.Container();
        this.statusBar = new UltraStatusBar();
        this.mdiManager = new UltraTabbedMdiManager(this.components2);
        this.toolbarsManager2 = new UltraToolbarsManager(this.components2);
        this.toolbarDockAreaFirst = new UltraToolbarsDockArea();
        this.toolbarDockAreaSecond = new UltraToolbarsDockArea();
        this.toolbarDockAreaThird = new UltraToolbarsDockArea();
        this.toolbarDockAreaFourth = new UltraToolbarsDockArea();
        this.imageList2 = new ImageList(this.components2);
        this.gridNotificationImages = new ImageList(this.components2);
        this.trayIcon = new NotifyIcon(this.components2);
        this.contextMenu = new ContextMenu();
        this.trayMenuItemFirst = new MenuItem();
        this.trayMenuItemSecond = new MenuItem();
        this.trayMenuItemThird = new MenuItem();
        this.trayMenuItemFourth = new MenuItem();
        this.trayMenuItemFifth = new MenuItem();
        this.dockManager2 = new UltraDockManager(this.components2);
        this.unpinnedTabAreaFirst = new UnpinnedTabArea();
        this.unpinnedTabAreaSecond = new UnpinnedTabArea();
        this.unpinnedTabAreaThird = new UnpinnedTabArea();
        this.unpinnedTabAreaFourth = new UnpinnedTabArea();
        this.autoHideControl2 = new AutoHideControl();
        this.windowDockingArea2 = new WindowDockingArea();
        this.dockableWindow2 = new DockableWindow();
        this.activationHandler = new ActivationHandler();
        ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager2)).BeginInit();
        this.SuspendLayout();

        this.IsMdiContainer = true;
        this.mdiManager.MdiParent = this;

        this.toolbarsManager2.DockWithinContainer = this;
        UltraToolbar menuBar = new UltraToolbar("MainMenuBar");
        menuBar.IsMainMenuBar = true;
        menuBar.Text = "Main Menu";
        this.toolbarsManager2.Toolbars.AddRange(new UltraToolbar[] { menuBar });
        foreach (string[] menu in mainMenus)
        {
            PopupMenuTool popup = new PopupMenuTool(menu[0] + "Menu");
            popup.SharedProps.Caption = "&" + menu[0];
            this.toolbarsManager2.Tools.Add(popup);
            for (int i = 1; i < menu.Length; i++)
            {
                // The recent files are a list of their own in the File menu.
                ToolBase tool = menu[i] == "FileRecentFileList" ? (ToolBase)new ListTool(menu[i]) : new ButtonTool(menu[i]);
                tool.SharedProps.Caption = GetMenuCaption(menu[0], menu[i]);
                this.toolbarsManager2.Tools.Add(tool);
                popup.Tools.AddTool(menu[i]);
            }
            menuBar.Tools.AddTool(popup.Key);
        }

        this.toolbarDockAreaFirst.DockedPosition = DockedPosition.Left;
        this.toolbarDockAreaFirst.ToolbarsManager = this.toolbarsManager2;
        this.toolbarDockAreaSecond.DockedPosition = DockedPosition.Right;
        this.toolbarDockAreaSecond.ToolbarsManager = this.toolbarsManager2;
        this.toolbarDockAreaThird.DockedPosition = DockedPosition.Top;
        this.toolbarDockAreaThird.ToolbarsManager = this.toolbarsManager2;
        this.toolbarDockAreaFourth.DockedPosition = DockedPosition.Bottom;
        this.toolbarDockAreaFourth.ToolbarsManager = this.toolbarsManager2;

        // One image a notification type, in the order of GridCellNotificationImages.
        this.gridNotificationImages.ImageSize = new Size(16, 16);
        foreach (GridCellNotificationImages type in Enum.GetValues(typeof(GridCellNotificationImages)))
        {
            this.gridNotificationImages.Images.Add(type.ToString(), new Bitmap(16, 16));
        }

        this.dockManager2.HostControl = this;

        this.trayMenuItemFirst.Text = "&Open";
        this.trayMenuItemFirst.Click += new EventHandler(this.OnTrayOpen);
        this.trayMenuItemSecond.Text = "&Help";
        this.trayMenuItemSecond.Click += new EventHandler(this.OnHelpRequested);
        this.trayMenuItemThird.Text = "&Reset Windows";
        this.trayMenuItemThird.Click += new EventHandler(this.OnWindowsReset);
        this.trayMenuItemFourth.Text = "-";
        this.trayMenuItemFifth.Text = "E&xit";
        this.trayMenuItemFifth.Click += new EventHandler(this.OnExitRequested);
        this.contextMenu.MenuItems.AddRange(new MenuItem[] {
            this.trayMenuItemFirst, this.trayMenuItemSecond, this.trayMenuItemThird,
            this.trayMenuItemFourth, this.trayMenuItemFifth });
        this.trayIcon.ContextMenu = this.contextMenu;
        // The tray shows a notify icon only when it has an icon: the window's own.
        this.trayIcon.Icon = this.Icon;
        this.trayIcon.DoubleClick += new EventHandler(this.OnTrayOpen);
        this.trayIcon.Visible = false;

        this.ClientSize = new Size(1000, 700);
        this.Controls.Add(this.toolbarDockAreaFirst);
        this.Controls.Add(this.toolbarDockAreaSecond);
        this.Controls.Add(this.toolbarDockAreaThird);
        this.Controls.Add(this.toolbarDockAreaFourth);
        this.Controls.Add(this.statusBar);
        this.Name = "AchieveMainForm";
        ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager2)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The caption of a menu's command: the words of its name after the menu's prefix, e.g.
    /// "Master Outline" for ViewGotoMasterOutline; a run of capitals or of digits stays one word
    /// ("XML Dump", "Layout 2").
    /// </summary>
    private static string GetMenuCaption(string menu, string commandName)
    {
        string name = commandName.Substring(menu.Length);
        if (name.StartsWith("Goto"))
            name = name.Substring(4);
        System.Text.StringBuilder caption = new System.Text.StringBuilder();
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            bool wordStart = i > 0 && (char.IsDigit(c) ? !char.IsDigit(name[i - 1])
                : char.IsUpper(c) && (!char.IsUpper(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))));
            if (wordStart)
                caption.Append(' ');
            caption.Append(c);
        }
        return caption.ToString();
    }

    /// <summary>
    /// Makes the program's commands and the command contexts of the views (children of the main
    /// window's context) known to the shortcut router and joins the menu tools to them, with this
    /// window as their handler.
    /// </summary>
    private void RegisterCommands()
    {
        ShortcutRouter router = ShortcutRouter.GetInstance();
        foreach (Commands command in Enum.GetValues(typeof(Commands)))
        {
            string name = command.ToString();
            if (router.FindCommand((long)command) == null)
                router.AddCommand(name, (long)command, GetMenuCaption(string.Empty, name));
        }
        if (router.GetContext((long)CommandContexts.Main) == null)
            router.RegisterContext((long)CommandContexts.Main, CommandContexts.Main.ToString());
        if (router.GetContext((long)CommandContexts.StandardInformationForm) == null)
            router.RegisterContext((long)CommandContexts.StandardInformationForm, CommandContexts.StandardInformationForm.ToString());
        foreach (CommandContexts context in Enum.GetValues(typeof(CommandContexts)))
        {
            // The information forms and wizards (100 and 1000 to 10100) lie within the standard
            // information form's context, so its shortcuts (save, close ...) reach them.
            bool informationForm = context >= CommandContexts.WizardInformationForm && context <= CommandContexts.NextActionCaptureWizard;
            if (router.GetContext((long)context) == null)
                router.RegisterChildContext((long)context, context.ToString(), (long)(informationForm ? CommandContexts.StandardInformationForm : CommandContexts.Main));
        }
        // Undo and Redo of the document's history, in the main window and its views.
        router.AssignShortcutContext((long)Commands.EditUndo, Keys.Control | Keys.Z, (long)CommandContexts.Main);
        router.AssignShortcutContext((long)Commands.EditRedo, Keys.Control | Keys.Y, (long)CommandContexts.Main);
        // The shortcuts of the active scheme are bound to the commands now known.
        router.Initialize(false);
        RegisterToolbarCommands(this.toolbarsManager2);
    }

    private void OnTrayOpen(object sender, EventArgs e)
    {
        MinimizeHandler();
    }

    /// <summary>
    /// Brings the window back from the tray in the state it had before it was hidden.
    /// </summary>
    public void MinimizeHandler()
    {
        Show();
        if (WindowState == FormWindowState.Minimized)
            WindowState = lastWindowState;
        trayIcon.Visible = false;
        Activate();
    }

    /// <summary>
    /// The quick-entry hot key: the window comes up with the quick task entry form.
    /// </summary>
    private void QuickentryHandler()
    {
        MinimizeHandler();
        CommandRoutingHelper.RouteCommand(this, this, model,
            new CommandInfo(Commands.ToolsQuickTaskEntry.ToString(), (long)Commands.ToolsQuickTaskEntry),
            CommandHandleCode.Execute, null);
    }

    internal void ShowHelpTopics()
    {
        application.ShowApplicationHelp(null);
    }

    protected static void UnregisterForm(AchieveMainForm form)
    {
        if (formList != null)
            formList.Remove(form);
    }
}
