using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// The week schedule window's construction and fields (the controls InitializeComponent creates
/// and the view's state).
/// </summary>
public partial class ScheduleView
{
	public ScheduleView(DocumentModel model) : base(model)
	{
		InitializeComponent();
		RegisterToolbarsManager(toolbarsManager);
	}

	private static AttributeCommandRouter Router;

	private System.ComponentModel.Container components;
	private ProjectTreePanel navigatorPane;
	private System.Windows.Forms.ImageList imageList;
	private UltraToolbarsManager toolbarsManager;
	private UltraToolbarsDockArea dockAreaLeft;
	private UltraToolbarsDockArea dockAreaRight;
	private UltraToolbarsDockArea dockAreaTop;
	private UltraToolbarsDockArea dockAreaBottom;
	private System.Windows.Forms.Panel calendarPanel;
	private System.Windows.Forms.Splitter splitter;
	private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti monthView;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
	private System.Windows.Forms.Panel headerPanel;
	private Infragistics.Win.Misc.UltraButton todayButton;
	private Infragistics.Win.Misc.UltraButton openButton;
	private GoalFilteredPrincipleList timeChartCombo;
	private System.Windows.Forms.Label timeChartLabel;
	private Infragistics.Win.Misc.UltraButton newTimeChartButton;
	private UltraDockManager dockManager;
	private UnpinnedTabArea unpinnedTabAreaLeft;
	private UnpinnedTabArea unpinnedTabAreaRight;
	private UnpinnedTabArea unpinnedTabAreaTop;
	private UnpinnedTabArea unpinnedTabAreaBottom;
	private AutoHideControl autoHideControl;
	private DockableWindow dockableWindow;
	private WindowDockingArea windowDockingArea;

	private IView parentView;
	private bool isActivating;
	private bool isDeactivating;
	private bool needsRefresh;
	private bool suppressSelection;
	private bool suppressRefresh;
}
