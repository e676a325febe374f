/*
 * Hosts a calendar (_calnProjects) under a strip holding a time chart picker, and lets the user
 * choose which time chart _gsttimsTimesheetGridDataManager shows in it. LoadData builds the
 * appointment and area-option lists on the first load and initializes the data manager with them
 * and the host form's start date. Later loads only ask the data manager to update. Each load then
 * refills the picker and redraws the calendar. The picker's list is created on first use and
 * refills the picker whenever it changes, while suppressEvents keeps that refill from switching
 * the active chart.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinEditors;

using Infragistics.Win.UltraWinGrid;

public partial class TimeChartPickerControl : DateRangeView
{
    /// <summary>
    /// One static router is shared by every instance. RouteCommand offers each command to it before
    /// the base class.
    /// </summary>
    private static readonly AttributeCommandRouter CommandRouter = new AttributeCommandRouter(typeof(TimeChartPickerControl), null, null);

    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Panel rightDockArea;
    private System.Windows.Forms.Label timeChartLabel;
    private AutoCompleteCombo timeChartCombo;
    private System.Windows.Forms.ImageList imageList;
    private System.ComponentModel.IContainer components;
    private Dalriza.Common.Layout.Springer layoutManager;
    private TimeChartListBase ListSource;
    private AppointmentList TimeChartData;
    private TimeChartAreaRecordList TimeChartOptions;
    private bool suppressEvents;

    #region RouteCommand
    /// <summary>Overridden to provide additional routing of commands.</summary>
    public override bool RouteCommand(CommandInfo source, Dalriza.Command.CommandHandleCode handleCode, object commandData)
    {
        // The attribute router gets the first chance at the command. The base view routes it only
        // when the router reports it unhandled, and the result tells the caller whether anyone
        // handled it.
        bool routingDone = CommandRouter.Handle(this, source, handleCode, commandData);

        if (!routingDone)
            routingDone = base.RouteCommand(source, handleCode, commandData);

        return routingDone;
    }
    #endregion

    public TimeChartPickerControl()
	{
		InitializeComponent();

		// Customize the control's behavior
		layoutManager = new Dalriza.Common.Layout.Springer(components);
		layoutManager.ContainerControl = this.rightDockArea;
		layoutManager.Orientation = Dalriza.Common.Layout.SpringerOrientation.Horizontal;
		layoutManager.AddControl(this.timeChartLabel, 4d);
		layoutManager.AddControl(this.timeChartCombo, 1d);

        ScheduleView.LoadIcons(this.imageList, _gsttimsTimesheetGridDataManager);

		// BringToFront puts the calendar on top of the z-order, so it is docked last and Fill
		// takes only the space the top-docked picker strip leaves.
		_calnProjects.Parent = this.contentPanel;
		_calnProjects.BringToFront();
		_calnProjects.Dock = DockStyle.Fill;
		_calnProjects.TabIndex = 0;
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
	}

	protected override void LoadData(bool bHardInitialize)
	{
		base.LoadData(bHardInitialize);

        // The host form obtained here supplies the start date passed to the data manager on the
        // first load.
        DateRangeForm dpPage = base.DetailSyncEnabled;

        // A null TimeChartData marks the first load, whether hard or soft. From then on the lists
        // are kept and only UpdateData is called.
        if (TimeChartData == null)
		{
			TimeChartData = new AppointmentList(this.MainDatabaseConnection(), null);

            TimeChartOptions = new TimeChartAreaRecordList(this.MainDatabaseConnection(), null);

            _gsttimsTimesheetGridDataManager.Initialize(this.CurrentDocument(), TimeChartData, TimeChartOptions, dpPage.GetStartDate());
		}
		else
		{
			_gsttimsTimesheetGridDataManager.UpdateData();
		}
        // The picker is refilled only after the data manager has its data, so reselecting a chart
        // acts on loaded data.
        LoadTimeChartPicker();
        // The calendar rereads its items, which it took before the source had its document.
        _calnProjects.RefreshDisplay(true);
    }

	protected override void SaveData()
	{
		base.SaveData();
	}

	protected override bool ValidateData()
	{
		if (!base.ValidateData())
			return false;

		return true;
	}

	protected override void Dispose( bool disposing )
	{
        if (disposing)
		{
			// Unhooking ListChanged stops the list from calling back into a disposed control, and
			// clearing the field lets a later LoadTimeChartPicker build a new list.
			if (ListSource != null)
			{
				ListSource.ListChanged -= this.ListSource_ListChanged;
				ListSource = null;
			}
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        this.titleLabel = new System.Windows.Forms.Label();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.rightDockArea = new System.Windows.Forms.Panel();
        this.timeChartCombo = new AutoCompleteCombo();
        this.timeChartLabel = new System.Windows.Forms.Label();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.contentPanel.SuspendLayout();
        this.rightDockArea.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.timeChartCombo)).BeginInit();
        this.SuspendLayout();
        // 
        // _calnProjects
        // 
        this._calnProjects.Name = StringDecoder.Decode("ᓖᓀᓎᓎᓔᒿᓒᓎᓠ");
        StatusBarHelper.SetStatusBarText(this._calnProjects, StringDecoder.Decode(""));
        // 
        // titleLabel
        // 
        this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.titleLabel.Location = new System.Drawing.Point(8, 8);
        this.titleLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.titleLabel.Size = new System.Drawing.Size(544, 32);
        StatusBarHelper.SetStatusBarText(this.titleLabel, StringDecoder.Decode(""));
        this.titleLabel.TabIndex = 0;
        this.titleLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒛᒉᒖᒉᒻᓎᓟᓒᓎᓠᒉᓢᓘᓞᓛᒉᓜᓌᓑᓎᓍᓞᓕᓎᒉᓊᓗᓍᒉᓛᓎᓜᓌᓑᓎᓍᓞᓕᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᓜᒉᓊᓜᒉᓗᓎᓌᓎᓜᓜᓊᓛᓢᒗᒉᒽᓑᓎᓗᒉᓏᓘᓌᓞᓜᒉᓘᓗᒉᓝᓘᓍᓊᓢᒗᒉᒷᓘᓝᓒᓌᓎᒉᓢᓘᓞᓛᒉᒶᒿᒹᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᓜᒗᒉᒿᓒᓜᓞᓊᓕᓒᓣᓎᒉᓢᓘᓞᓛᓜᓎᓕᓏᒉᓠᓘᓛᓔᓒᓗᓐᒉᓝᓑᓛᓘᓞᓐᓑᒉᓝᓑᓎᒉᓍᓊᓢᒉᓒᓗᒉᓊᒉᓑᓒᓐᓑᓕᓢᒉᓙᓛᓘᓍᓞᓌᓝᓒᓟᓎᒉᓜᓝᓊᓝᓎᒗ");
        // 
        // contentPanel
        // 
        this.contentPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.contentPanel.Controls.Add(this.rightDockArea);
        this.contentPanel.Location = new System.Drawing.Point(0, 40);
        this.contentPanel.Name = StringDecoder.Decode("ᓖᒬᓊᓕᓎᓗᓍᓊᓛᒹᓊᓗᓎᓕ");
        this.contentPanel.Size = new System.Drawing.Size(560, 232);
        StatusBarHelper.SetStatusBarText(this.contentPanel, StringDecoder.Decode(""));
        this.contentPanel.TabIndex = 1;
        // 
        // rightDockArea
        // 
        this.rightDockArea.BackColor = System.Drawing.SystemColors.ControlDark;
        this.rightDockArea.Controls.Add(this.timeChartCombo);
        this.rightDockArea.Controls.Add(this.timeChartLabel);
        this.rightDockArea.Dock = System.Windows.Forms.DockStyle.Top;
        this.rightDockArea.Location = new System.Drawing.Point(0, 0);
        this.rightDockArea.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒫᓊᓛᒹᓊᓗᓎᓕ");
        this.rightDockArea.Size = new System.Drawing.Size(560, 28);
        StatusBarHelper.SetStatusBarText(this.rightDockArea, StringDecoder.Decode(""));
        this.rightDockArea.TabIndex = 0;
        // 
        // timeChartCombo
        // 
        this.timeChartCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.timeChartCombo.Location = new System.Drawing.Point(80, 8);
        this.timeChartCombo.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒹᓒᓌᓔᓎᓛ");
        this.timeChartCombo.Size = new System.Drawing.Size(128, 21);
        StatusBarHelper.SetStatusBarText(this.timeChartCombo, StringDecoder.Decode(""));
        this.timeChartCombo.TabIndex = 1;
        this.timeChartCombo.SelectionChanged += new System.EventHandler(this.timeChartCombo_SelectionChanged);
        // 
        // timeChartLabel
        // 
        this.timeChartLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.timeChartLabel.ForeColor = System.Drawing.Color.White;
        this.timeChartLabel.Location = new System.Drawing.Point(8, 8);
        this.timeChartLabel.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒵᓊᓋᓎᓕ");
        this.timeChartLabel.Size = new System.Drawing.Size(80, 20);
        StatusBarHelper.SetStatusBarText(this.timeChartLabel, StringDecoder.Decode(""));
        this.timeChartLabel.TabIndex = 0;
        this.timeChartLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒣ");
        this.timeChartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // imageList
        // 
        this.imageList.ImageSize = new System.Drawing.Size(16, 16);
        StatusBarHelper.SetStatusBarText(this.imageList, StringDecoder.Decode(""));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // TimeChartPickerControl
        // 
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.titleLabel);
        this.Name = StringDecoder.Decode("ᒭᒹᓃᒻᓎᓟᓒᓎᓠᒼᓌᓑᓎᓍᓞᓕᓎᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(560, 272);
        StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
        this.contentPanel.ResumeLayout(false);
        this.rightDockArea.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.timeChartCombo)).EndInit();
        this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Any change to the chart list rebuilds the whole picker and reselects the host form's chart.
	/// </summary>
	private void ListSource_ListChanged(object sender, ListChangedEventArgs e)
	{
		this.LoadTimeChartPicker();
	}

	/// <summary>
	/// Fills the picker from the document's time charts (the list is made on first use and refills
	/// the picker whenever it changes) and reselects the chart the host form holds.
	/// </summary>
	private void LoadTimeChartPicker()
	{
		if (ListSource == null)
		{
			ListSource = new TimeChartListBase(this.MainDatabaseConnection(), null);
			ListSource.ListChanged += this.ListSource_ListChanged;
		}
		// SelectionChanged events raised while the items are cleared and re-added are ignored. The
		// finally block restores handling even if enumerating the list throws.
		suppressEvents = true;
		try
		{
			timeChartCombo.Items.Clear();
			foreach (TimeChart chart in ListSource)
			{
				timeChartCombo.Items.Add(chart.TimeChartId, chart.Name);
			}
		}
		finally
		{
			suppressEvents = false;
		}
		// Selection happens after suppressEvents is cleared. If it raises SelectionChanged, the
		// handler pushes the chart to the data manager and the calendar.
		timeChartCombo.SelectMatchingItem(base.DetailSyncEnabled.GetSelectedObject(), 0);
	}

    private void timeChartCombo_SelectionChanged(object sender, EventArgs e)
    {
        // Selection changes caused by a refill must not change the active chart.
        if (suppressEvents)
            return;

        // The selected value is the one stored with the item, which LoadTimeChartPicker sets to
        // the chart's TimeChartId. The calendar then redraws with the new chart.
        this._gsttimsTimesheetGridDataManager.SetActiveTimeChart(timeChartCombo.GetSelectedValue());
        this._calnProjects.RefreshDisplay(true);
    }
}
