namespace Dalriza.Achieve
{
    /// <summary>
    /// Catagories that commands can belong to.
    /// </summary>
    public enum CommandBase : int 
    {
        /// <summary>
        /// Catagory used for commands that operate on the file level. ex. new, open, save, etc..
        /// </summary>
        File        =   0x0001,
        /// <summary>
        /// Catagory used for commands that operate on the edit level. ex. cut, copy, paste, etc..
        /// </summary>
        Edit        =   0x01F4,
        /// <summary>
        /// Catagory used for commands that operate on the view level. ex. week view, fit to window, etc..
        /// </summary>
        View        =   0x03E8,
        /// <summary>
        /// ViewGoto starts at 1250, inside the View range that starts at 1000, so View ids must
        /// stay below 1250.
        /// </summary>
        ViewGoto    =   0x04E2,
        /// <summary>
        /// Catagory used for commands that operate on the project level, applied to the selected projects.
        /// ex. move project, complete project, etc..
        /// </summary>
        ProjectActions  =   0x05DC,
        /// <summary>
        /// Catagory used for commands that operate at a goal level. ex. filter view, etc..
        /// </summary>
        GoalView    =   0x07D0,
        /// <summary>
        /// Catagory used for commands that operate on the application level. ex. tools, metrics, next action, etc..
        /// </summary>
        Tools       =   0x0BB8,
        /// <summary>
        /// Window is 3250, between Tools at 3000 and Help at 3500.
        /// </summary>
        Window      =   0x0CB2,
        /// <summary>
        /// Catagory used for commands that operate on the help level. ex. help, about, etc..
        /// </summary>
        Help        =   0x0DAC,
        /// <summary>
        /// Catagory used for commands that operate on the outlook items level, applied to selected rows. reschedule, insert Indent, etc.
        /// </summary>
        Actions     =   0x0FA0,
        /// <summary>
        /// Catagory used for commands that operate on the tasks level, applied to the selected tasks. ex. complete task(s), record work expense, etc.
        /// </summary>
        TaskActions =   0x0FEB,
        /// <summary>
        /// Catagory used for commands that operate on the outlook items level, applied to the selected wish(es).
        /// </summary>
        WishActions =   0x1036,
        /// <summary>
        /// Catagory used for commands that operate on the contacts level, applied to the selected contact(s). ex. calendar contact's birthday
        /// </summary>
        ContactActions =   0x1081,
        /// <summary>
        /// Catagory used for commands that operate on the metrics level, applied to the selected metric(s). ex. record contribution, viewing graphs
        /// </summary>
        MetricActions   =   0x10CC,   
        /// <summary>
        /// Catagory used for commands that operate on the task choosers level, applied to the selected task(s). ex. record work/expense, complete, view task
        /// </summary>
        TaskChooser     =   0x1117,
        /// <summary>
        /// TaskInformation is 4450. Action categories from Actions (4000) onward are 75 apart, so
        /// each has room for 75 ids.
        /// </summary>
        TaskInformation =   0x1162,
        /// <summary>
        /// OutlineActions is 4525. Its ids run to 0x11BD, which is 17 of the 75.
        /// </summary>
        OutlineActions = 0x11AD,
        /// <summary>
        /// Catagory used for commands that operate on the record level, applied to the selected item(s).
        /// </summary>
        Record      =   0x1388,
        /// <summary>
        /// Catagory used for commands that operate on the record level, applied to the information form.
        /// </summary>
        StandardInformation = 0x2328,
        /// <summary>
        /// Wizard, project, appointment, week view, time chart, planning and goal bases match the
        /// first id of their command groups below.
        /// </summary>
        WizardInformation = 0x251C,
        ProjectInformation = 0x2710,
        AppointmentInformation = 0x3A98,
        WeekView = 0x4E20,
        TimeChartInformation = 0x61A8,
        WeeklyPlanningWizard = 0x7530,
        GoalInformation = 0x9c40
    }

    /// <summary>
    /// The different areas of the application on which commands can operate.
    /// </summary>
    public enum CommandContexts : long
    {
        /// <summary>
        /// Areas where commands run. Information forms and wizards use multiples of 1000, above the
        /// views.
        /// </summary>
        Main = 1,
        ProjectView = 2,
        TaskView = 3,
        WeekView = 4,
        ResultAreaView = 5,
        WishListView = 6,
        GoalView = 8,
        FileOrganizerView = 9,
		NotesView = 10,
		ContactView = 11,
		MetricsView = 12,
        MasterOutlineView = 13,
        /// <summary>
        /// Set at 100, well above the main views.
        /// </summary>
        WizardInformationForm = 100,
        AppointmentInformation = 1000,
        ProjectInformation = 2000,
        TaskInformation = 3000,
        ResultAreaInformation = 4000,
        WishInformation = 5000,
        TimeChartInformation = 6000,
        WeeklyPlanningWizard = 7000,
        DailyPlanningWizard = 8000,
        GoalInformation = 9000,
        ProjectTaskCaptureWizard = 10000,
		NextActionCaptureWizard = 10100,
        TaskChooser = 11000,
        /// <summary>
        /// 0x100000014 is 4294967316. It does not fit in an int, which is why this enum is long.
        /// </summary>
        StandardInformationForm = 0x100000014
    }

	/// <summary>
	/// Command Ids. Each new command we add needs to have an id. Not really
	/// sure the exact purpose. It allows us to look up a command later and execute it.
	/// </summary>
	public enum Commands : long
	{
		/// <summary>
		/// Command to open the selected item or items.
		/// </summary>
		FileOpenSelectedItems      = 0x0001,

		/// <summary>
		/// Command to open a new appointment form.
		/// </summary>
		FileNewAppointment         = 0x0002,

		/// <summary>
		/// Command to open a new calendar event form.
		/// </summary>
		FileNewCalendarEvent       = 0x0003,

		/// <summary>
		/// Command to view the printable version of the current form in the active tab.
		/// </summary>
		FileViewReport             = 0x0004,
        
		/// <summary>
		/// Command to set the password for all the files in the repository.
		/// </summary>
		FileSetPassword            = 0x0005,
        
		/// <summary>
		/// Command to open a new task form.
		/// </summary>
		FileNewTask                = 0x0006,
        
		/// <summary>
		/// Command to open a new project form.
		/// </summary>
		FileNewProject             = 0x0007,

		/// <summary>
		/// Command to export the current form to excel.
		/// </summary>
		FileExportToExcel          = 0x0008,

		/// <summary>
		/// Ids in this block continue one by one from the File base of 1.
		/// </summary>
		FileNewResultArea          = 0x0009,

		FileNewWish                = 0x000a,

		FileNewDream               = 0x000b,

		FileNewGoal                = 0x000c,

		FileNewFileItem            = 0x000d,

		FileNewResource            = 0x000e,

		FileNewNote                = 0x000f,

		FileNewContact             = 0x0010,

		FileNewItem				   = 0x0011,

		FileRecentFileList         = 0x0012,

		FileNewMetric              = 0x0013,
        
		FileLock			  = 0x0014,

		FileOpenSampleDataFile = 0x0015,

        FileNewProjectFromTemplate = 0x0016,
        
        FileXMLDump = 0x0017,
        
        FileExportBranch = 0x0018,

        FileACXImport = 0x0019,
        
        FileOpenFromXML = 0x001A,

		/// <summary>
		/// Edit commands in this block start at the Edit category base, 500.
		/// </summary>
		EditAdvancedFind           = 0x01F4,
        
		/// <summary>
		/// Ids from here to 0x0419 use the View base of 1000 and must stay below the ViewGoto base
		/// of 1250.
		/// </summary>
		ViewPicker                 = 0x03E8,
		ViewSelectSpecificView     = 0x03E9,
		View1Day                   = 0x03EA,
		View3Days                  = 0x03EB,
		View5Days                  = 0x03EC,
		View7Days                  = 0x03ED,
		View10Days                 = 0x03EE,
		ViewGoToToday              = 0x03EF,
		ViewGoToDate               = 0x03F0,
		ViewWorkweekMode           = 0x03F1,
		ViewMonthCalendars         = 0x03F2,
		ViewRemindersForm          = 0x03F3,
		ViewTaskActiveTasks        = 0x03F4,
		ViewTaskScheduleTasks      = 0x03F5,
		ViewTaskEstimateTasks      = 0x03F6,
		ViewTaskBudgetTasks        = 0x03F7,
		ViewTaskCompletedTasks     = 0x03F8,
		ViewTaskAllTasks           = 0x03F9,
		View20Days                 = 0x03FA,
        ViewFitToWindow             = 0x03FB,
        ViewTaskActiveTaskDetails  = 0x03FC,
        ViewTaskActiveTaskScheduleDetails = 0x03FD,
		ViewProjectActiveProjects  = 0x03FE,
		ViewProjectActiveProjectPlace = 0x03FF,
		ViewProjectActiveProjectDescription = 0x0400,
		ViewProjectActiveProjectSchedule = 0x0401,
		ViewProjectActiveProjectDelegation = 0x0402,
		ViewProjectCompletedProjects = 0x0403,
		ViewProjectAllProjects     = 0x0404,
		ViewCustomizeCurrentView = 0x0405,
		ViewProjectExplorer      = 0x0406,
		ViewZoomIn               = 0x0407,
		ViewZoomOut              = 0x0408,
		ViewClearZoom            = 0x0409,
		ViewToggleFilterRow      = 0x040a,
		ViewNextActionsOnly      = 0x040b,
		ViewZoomToItem      = 0x040c,
		ViewViewsAndFilters = 0x040d,
		ViewFilterShortcut1 = 0x040e,
		ViewFilterShortcut2 = 0x040f,
		ViewFilterShortcut3 = 0x0410,
		ViewFilterShortcut4 = 0x0411,
		ViewFilterShortcut5 = 0x0412,
		ViewFilterShortcut6 = 0x0413,
		ViewFilterShortcut7 = 0x0414,
		ViewFilterShortcut8 = 0x0415,
		ViewFilterShortcut9 = 0x0416,
		ViewViewsAndFiltersFavorites = 0x0417,
		ViewClearCustomSort = 0x0418,
		ViewHideViewsAndFiltersPanel = 0x0419,

		/// <summary>
		/// Starts at the ViewGoto base. 0x04E4 is left unused.
		/// </summary>
		ViewGotoResultAreas     = 0x04E2,
		ViewGotoWishList		= 0x04E3,
		ViewGotoGoals			= 0x04E5,
		ViewGotoProjects        = 0x04E6,
		ViewGotoTasks			= 0x04E7,
		ViewGotoWeeklySchedule  = 0x04E8,
		ViewGotoTimeCharts		= 0x04E9,
		ViewGotoContacts		= 0x04EA,
		ViewGotoResources       = 0x04EB,
		ViewGotoFileOrganizer	= 0x04EC,
		ViewGotoNotes			= 0x04ED,
		ViewGotoMetrics			= 0x04EE,
		ViewGotoTaskChooser     = 0x04EF,
		ViewGotoMasterOutline     = 0x04F0,
		ViewGotoLifePlan     = 0x04F1,
		ViewGotoHomeOverview     = 0x04F2,

		/// <summary>
		/// Tools ids start at the Tools category base, 3000.
		/// </summary>
		ToolsWishBrainstormingWizard    = 0x0BB8,
		ToolsWeeklyPlanningWizard       = 0x0BB9,
		ToolsDailyPlanningWizard        = 0x0BBA,
		ToolsOutlookSynchronization     = 0x0BBB,
		ToolsProjectCaptureWizard       = 0x0BBC,
		ToolsGettingStartedWizard       = 0x0BBD,
		ToolsChangeWorkingTime          = 0x0BBE,
		ToolsProjectBlockSchedulingOptions = 0x0BBF,
		ToolsOptions                    = 0x0BC0,
		ToolsActiveSync                 = 0x0BC1,
		ToolsGoalProgress               = 0x0BC2,
		ToolsThoughtMaster              = 0x0BC3,
		ToolsMotivationImages           = 0x0BC4,
		ToolsNewTaskOrganizer           = 0x0BC5,
		ToolsNextActionCaptureWizard    = 0x0BC6,
		ToolsRenameContexts				= 0x0BC7,
		ToolsQuickTaskEntry				= 0x0BC8,
		ToolsGoogleCalendarSync		= 0x0BC9,
        
		/// <summary>
		/// Starts at the Actions base, 4000. 0x0FA1 is left unused.
		/// </summary>
		ActionsReschedule                   = 0x0FA0,
		ActionsSetRecurrence                = 0x0FA2,
		ActionsSkipRecurrence               = 0x0FA3,
		ActionsScheduleBlock                = 0x0FA4,
		ActionsViewInOutline                = 0x0FA5,
		ActionsSetContext                   = 0x0FA6,
		ActionsLinkTasks                    = 0x0FA7,
		ActionsDefer						= 0x0FA8, 

		/// <summary>
		/// Task action ids start at the TaskActions base, 4075.
		/// </summary>
		TaskActionsOpenProject				= 0x0FEB,
		TaskActionsRecordWorkExpenses       = 0x0FEC,
		TaskActionsCompleteTask             = 0x0FED,
		TaskActionsMoveToProject            = 0x0FEE,
		TaskActionsEstimation               = 0x0FEF,
		TaskActionsConvertToProject         = 0x0FF0,
		TaskActionsGroup					= 0x0FF1,
		TaskActionsViewEmail				= 0x0FF2,
		TaskActionsChangeProject			= 0x0FF3,
		TaskActionsViewAttachments          = 0x0FF4,
		TaskActionsViewProject          = 0x0FF5,

		WishActionsConvertToDream           =   0x1036,
		WishActionsConvertToGoal            =   0x1037,

		ContactActionsScheduleAppointment = 0x1081,

		MetricActionsAddTrackingEntry = 0x10CC,
		MetricActionsChangeOwner = 0x10CD, 
		MetricActionsViewPerformanceGraph = 0x10CE,

		/// <summary>
		/// Project action ids start at the ProjectActions base, 1500.
		/// </summary>
		ProjectActionsCompleteProject       = 0x05DC,
		ProjectActionsViewTasks             = 0x05DD,
		ProjectActionsConvertToTask         = 0x05DE,
		ProjectActionsViewEmail         = 0x05DF,
		ProjectActionsMoveProject         = 0x05E0,
		ProjectActionsViewAttachments         = 0x05E1,

		OutlineActionsComplete				= 0x11AD,
		OutlineActionsViewItem				= 0x11AE,
		OutlineActionsConvertToProject		= 0x11AF,
		OutlineActionsConvertToTask			= 0x11B0,
		OutlineActionsViewEmail				= 0x11B1,
		OutlineActionsViewAttachments		= 0x11B2,
		OutlineActionsRecordWorkExpenses	= 0x11B3,
		OutlineActionsConvertToGoal			= 0x11B4,
		OutlineActionsViewTasks				= 0x11B5,
		OutlineCreateResultArea				= 0x11B6,
		OutlineCreateProject				= 0x11B7,
		OutlineCreateTask					= 0x11B8,
		OutlineViewCommandsPane				= 0x11B9,
		OutlineDeleteRow					= 0x11BA,
		OutlineCreateProjectFromTemplate	= 0x11BB,
		OutlineScheduleBlock				= 0x11BC,
		OutlineActionsMoveItem				= 0x11BD,

		/// <summary>
		/// Task chooser ids start at the TaskChooser base, 4375.
		/// </summary>
		TaskChooserRecordWorkExpenses       = 0x1117,
		TaskChooserComplete                 = 0x1118,
		TaskChooserViewTasks                = 0x1119,
		TaskChooserZoomToBranch             = 0x111A,

		/// <summary>
		/// 0x2710 is the ProjectInformation base, 10000.
		/// </summary>
		PIChangeTab                         = 0x2710,
		PISwitchToGoalForm					= 0x2711,

		/// <summary>
		/// Ids from here to 0x3aa1 share the AppointmentInformation base, 15000.
		/// </summary>
		AIAppointmentRecurrence             = 0x3A98,
		AppointmentIsMVP                    = 0x3A99,
		AppointmentShowTimeAsFree			= 0x3A9A,
		AppointmentShowTimeAsBusy			= 0x3A9B,
		AppointmentShowTimeAsTentative		= 0x3a9c,
		AppointmentShowTimeAsOutOfOffice	= 0x3a9d,
		AppointmentDelete					= 0x3a9e,
		AppointmentLabelNone				= 0x3a9F,
		AppointmentLabelEdit				= 0x3aa0,
		AppointmentLabelCustom				= 0x3aa1,

		/// <summary>
		/// Week view ids start at the WeekView base, 20000.
		/// </summary>
		WVTimeScale5Min                     = 0x4E20,
		WVTimeScale6Min                     = 0x4E21,
		WVTimeScale10Min                    = 0x4E22,
		WVTimeScale15Min                    = 0x4E23,
		WVTimeScale30Min                    = 0x4E24,
		WVTimeScale60Min                    = 0x4E25,
		WVSetAppointmentProject             = 0x4E26,
		WVViewAppointmentTasks              = 0x4E27,
		/// <summary>
		/// The appointment completion ids sit in the week view range.
		/// </summary>
		AppointmentCompletionUnspecified    = 0x4E28,
		AppointmentCompleted                = 0x4E29,
		AppointmentNotCompleted             = 0x4E2A,
		AppointmentDeleteRange				= 0x4E2B,

		TMINewTimeChartArea                 = 0x61A8,
		TMIOpenTimeChartArea                = 0x61A9,

		/// <summary>
		/// Wizard ids start at the WizardInformation base, 9500.
		/// </summary>
		WizardInformationNextPage           = 0x251C,
		WizardInformationPreviousPage       = 0x251D,
		WizardInformationNextItem           = 0x251E,
		WizardInformationPreviousItem       = 0x251F,
		WizardInformationNextSubItem        = 0x2520,
		WizardInformationPreviousSubItem    = 0x2521,

		/// <summary>
		/// These share the WeeklyPlanningWizard base, 30000, not the Actions base.
		/// </summary>
		ActionsNewProjectBlock              = 0x7530,
		ActionsIncreaseProjectBlockSize     = 0x7531,
		ActionsDecreaseProjectBlockSize     = 0x7532,

		/// <summary>
		/// GoalInformation base plus one, 40001.
		/// </summary>
		GIFSwitchToProjectForm				= 0x9c41,
        
		/// <summary>
		/// Window ids start at the Window category base, 3250.
		/// </summary>
		WindowNextPane                  = 0x0CB2, // next pane in navigation bar
		WindowNextTab                   = 0x0CB3, // tabbed doc
		WindowPreviousTab               = 0x0CB4, // tabbed doc
		WindowLayout1                   = 0x0CB5, // layout 1
		WindowLayout2                   = 0x0CB6, // layout 2
		WindowLayout3                   = 0x0CB7, // layout 3
		WindowLayout4                   = 0x0CB8, // layout 4
		WindowToggleMaximize            = 0x0CB9, // change window state

		/// <summary>
		/// Help ids start at the Help base, 3500. 0x0db1 is left unused.
		/// </summary>
		HelpSendFeedback							= 0x0DAC,
		HelpShowHelpTips							= 0x0DAD,
		HelpWelcome									= 0x0DAE,
		HelpBuyItNow									= 0x0daf,
		HelpTellAFriend							= 0x0db0,
		HelpTrainingCenter							= 0x0db2,
		HelpGettingStartedGuide						= 0x0db3,
		HelpKeyboardReference						= 0x0db4,
		HelpCheckForUpdates							= 0x0db5,


		/// <summary>
		/// Ids from here on set bit 32, so they never clash with the 32-bit ids above. FileSave is
		/// 4294967296 + 3 = 4294967299.
		/// </summary>
		FileNew				   = (0x0001L << 32) + 0x0000L,
		FileOpen               = (0x0001L << 32) + 0x0001L,
		FileClose              = (0x0001L << 32) + 0x0002,
		FileSave               = (0x0001L << 32) + 0x0003,
		FileSaveAs             = (0x0001L << 32) + 0x0004,
		FileExit               = (0x0001L << 32) + 0x0008,
		FilePrint              = (0x0001L << 32) + 0x0007,
		FilePrintPreview       = (0x0001L << 32) + 0x0006,
		FilePageSetup          = (0x0001L << 32) + 0x0005,

		/// <summary>
		/// Edit ids add 10000 above bit 32. EditUndo is 4294977296.
		/// </summary>
		EditUndo               = (0x0001L << 32) + 0x2710 + 0x0000,
		EditRedo               = (0x0001L << 32) + 0x2710 + 0x0001,
		EditCut                = (0x0001L << 32) + 0x2710 + 0x0002,
		EditCopy               = (0x0001L << 32) + 0x2710 + 0x0003,
		EditPaste              = (0x0001L << 32) + 0x2710 + 0x0004,
		EditClear              = (0x0001L << 32) + 0x2710 + 0x0005,
		EditDelete			   = (0x0001L << 32) + 0x2710 + 0x0006,
		EditSelectAll          = (0x0001L << 32) + 0x2710 + 0x000A,
		EditFindInItem         = (0x0001L << 32) + 0x2710 + 0x0007,
		EditFindNext           = (0x0001L << 32) + 0x2710 + 0x0008,
		EditFillDown           = (0x0001L << 32) + 0x2710 + 0x0009,

		/// <summary>
		/// Forward is base + 1 and backward is base + 0.
		/// </summary>
		ViewNavigateForward    = (0x0001L << 32) + 0x4E20 + 0x0001,
		ViewNavigateBackward   = (0x0001L << 32) + 0x4E20 + 0x0000,

		/// <summary>
		/// Format ids add 30000 above bit 32. The last digit order does not follow member order.
		/// </summary>
		FormatFont             = (0x0001L << 32) + 0x7530 + 0x0000,
		FormatParagraph        = (0x0001L << 32) + 0x7530 + 0x0001,
		FormatBulletsAndNumbering = (0x0001L << 32) + 0x7530 + 0x000E,
		FormatBold             = (0x0001L << 32) + 0x7530 + 0x0002,
		FormatUnderline        = (0x0001L << 32) + 0x7530 + 0x0003,
		FormatItalic           = (0x0001L << 32) + 0x7530 + 0x0004,
		FormatStrikethrough    = (0x0001L << 32) + 0x7530 + 0x0005,
		FormatAlignLeft        = (0x0001L << 32) + 0x7530 + 0x0006,
		FormatAlignCenter      = (0x0001L << 32) + 0x7530 + 0x0007,
		FormatAlignRight       = (0x0001L << 32) + 0x7530 + 0x0008,
		FormatAlignFull        = (0x0001L << 32) + 0x7530 + 0x0009,
		FormatBullets          = (0x0001L << 32) + 0x7530 + 0x000A,
		FormatNumbering        = (0x0001L << 32) + 0x7530 + 0x000B,
		FormatIncreaseIndent   = (0x0001L << 32) + 0x7530 + 0x000D,
		FormatDecreaseIndent   = (0x0001L << 32) + 0x7530 + 0x001E,
		FormatColorSelector    = (0x0001L << 32) + 0x7530 + 0x000C,
		FormatFontSelector     = (0x0001L << 32) + 0x7530 + 0x000F,
		FormatFontSizeEditor   = (0x0001L << 32) + 0x7530 + 0x0010,

		/// <summary>
		/// Outline action ids add 80000 (0x13880) above bit 32. ActionsOutdent is 4295047297.
		/// Offset 0 is left unused.
		/// </summary>
		ActionsOutdent		= (0x0001L << 32) + 0x13880 + 0x0001,
		ActionsIndent		= (0x0001L << 32) + 0x13880 + 0x001B,
		ActionsMoveUp		= (0x0001L << 32) + 0x13880 + 0x001C,
		ActionsMoveDown		= (0x0001L << 32) + 0x13880 + 0x001D,
		ActionsInsertBefore	= (0x0001L << 32) + 0x13880 + 0x0002,
		ActionsInsertAsChild = (0x0001L << 32) + 0x13880 + 0x0003,
		ActionsInsertTopLevel = (0x0001L << 32) + 0x13880 + 0x0004,
		ActionsExpandAllGroups = (0x0001L << 32) + 0x13880 + 0x0005,
		ActionsCollapseAllGroups = (0x0001L << 32) + 0x13880 + 0x0006,
		ActionsExpandAllChildren = (0x0001L << 32) + 0x13880 + 0x0007,
		ActionsCollapse = (0x0001L << 32) + 0x13880 + 0x0008,
        ActionsExpand = (0x0001L << 32) + 0x13880 + 0x001E,
		ActionsRemovePriorityGaps = (0x0001L << 32) + 0x13880 + 0x0009,		
        

		/// <summary>
		/// Levels 1 to 9 take offsets 0x0B to 0x13 in order.
		/// </summary>
		ActionsExpandAll = (0x0001L << 32) + 0x13880 + 0x000A,
		ActionsExpandToLevel1 = (0x0001L << 32) + 0x13880 + 0x000B,
		ActionsExpandToLevel2 = (0x0001L << 32) + 0x13880 + 0x000C,
		ActionsExpandToLevel3 = (0x0001L << 32) + 0x13880 + 0x000D,
		ActionsExpandToLevel4 = (0x0001L << 32) + 0x13880 + 0x000E,
		ActionsExpandToLevel5 = (0x0001L << 32) + 0x13880 + 0x000F,
		ActionsExpandToLevel6 = (0x0001L << 32) + 0x13880 + 0x0010,
		ActionsExpandToLevel7 = (0x0001L << 32) + 0x13880 + 0x0011,
		ActionsExpandToLevel8 = (0x0001L << 32) + 0x13880 + 0x0012,
		ActionsExpandToLevel9 = (0x0001L << 32) + 0x13880 + 0x0013,
		ActionsInsertAfter = (0x0001L << 32) + 0x13880 + 0x0014,

		ActionsReprioritizeUnique = (0x0001L << 32) + 0x13880 + 0x0015,

		ActionsRecordPickup		= (0x0001L << 32) + 0x13880 + 0x0016,

		ActionsRecordDropAsChild = (0x0001L << 32) + 0x13880 + 0x0017,

		ActionsRecordDropAtSameLevel = (0x0001L << 32) + 0x13880 + 0x0018,

		ActionsRecordDropCopyAsChild = (0x0001L << 32) + 0x13880 + 0x0019,

		ActionsRecordDropCopyAtSameLevel = (0x0001L << 32) + 0x13880 + 0x001A,

		/// <summary>
		/// Information form ids add 40000 above bit 32. Offset 3 is left unused.
		/// </summary>
		IFCommit               = (0x0001L << 32) + 0x9C40 + 0x0000,

		IFCommitAndClose       = (0x0001L << 32) + 0x9C40 + 0x0001,

		IFClose                = (0x0001L << 32) + 0x9C40 + 0x0002,

		IFOpenSelectedItems    = (0x0001L << 32) + 0x9C40 + 0x0004,

		// Window menu
		WindowNewApplicationWindow	=	( 0x0001L << 32 ) + 0xEA60 + 0x0000,
		/// <summary>
		/// Window menu ids add 60000 above bit 32.
		/// </summary>
		WindowNewWindow				=	( 0x0001L << 32 ) + 0xEA60 + 0x0001,
		WindowMDIWindowList			=	( 0x0001L << 32 ) + 0xEA60 + 0x0002,
		// Tools menu
		ToolsCustomizeKeyboard		=	( 0x0001L << 32 ) + 0x15F90 + 0x0002,
		// Help menu
		HelpHelp					=	( 0x0001L << 32 ) + 0xC350 + 0x0000,
		/// <summary>
		/// Help menu ids add 50000 above bit 32.
		/// </summary>
		HelpContents				=	( 0x0001L << 32 ) + 0xC350 + 0x0001,
		HelpIndex					=	( 0x0001L << 32 ) + 0xC350 + 0x0002,
		HelpSearch					=	( 0x0001L << 32 ) + 0xC350 + 0x0003,
		HelpAbout					=	( 0x0001L << 32 ) + 0xC350 + 0x0004,
		HelpRegistration			=	( 0x0001L << 32 ) + 0xC350 + 0x0005

	}

	/// <summary>
	/// Defines the level of change a command can cause in a context
	/// in which it is executed. 
	/// It used to decide on updates required to other
	/// contexts and information therein.
	/// </summary>
	public enum CommandActionLevels
	{
		/// <summary>
		/// No changes to the application model.
		/// </summary>
		NonUpdateRecordChange = 0,

		/// <summary>
		/// A change to to information, such as database records are the applucaiton model.
		/// </summary>
		UpdateRecordChange = 10,

		/// <summary>
		/// A change to the application model itself.
		/// </summary>
		MajorModelChange = 100
	}
}
