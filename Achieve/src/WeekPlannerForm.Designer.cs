using System;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;

public partial class WeekPlannerForm
{

	/// <summary>
	/// Opens the weekly planning wizard on a document, for the week that holds today.
	/// </summary>
	public WeekPlannerForm(DocumentModel document)
		: base(document, true)
	{
		InitializeComponent();
		_mIsFirstLoad = true;
		_timeCommitments = new Hashtable();
		_focusAreas = new Hashtable();
		_weekStart = GetWeekStart(DateTime.Today, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
		CommonInitialization();
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		UltraToolbar menuToolbar = new UltraToolbar("MenuToolbar");
		UltraToolbar standardBar = new UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		this._tmgrUltraToolbarsManager = new UltraToolbarsManager(this.components);
		this._ultraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this._utabctrlTabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage0 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this._introductionPage = new DreamGoalNavigator();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage1 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this._focusAreasPage = new ResultAreaEditor();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage2 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this._timeChartPage = new TimeChartPlannerEditor();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage3 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this._commitmentsPage = new ProjectCommitmentPanel();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage4 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this._summaryPage = new TaskResourceForm();
		((System.ComponentModel.ISupportInitialize)(this._tmgrUltraToolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this._utabctrlTabStrip)).BeginInit();
		this._utabctrlTabStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// toolbars
		// 
		this._tmgrUltraToolbarsManager.DockWithinContainer = this;
		this._tmgrUltraToolbarsManager.DockWithinContainerBaseType = typeof(DocumentInformationForm);
		menuToolbar.DockedColumn = 0;
		menuToolbar.DockedRow = 0;
		menuToolbar.IsMainMenuBar = true;
		menuToolbar.Text = "Menu";
		standardBar.DockedColumn = 0;
		standardBar.DockedRow = 1;
		this._tmgrUltraToolbarsManager.Toolbars.AddRange(new UltraToolbar[] { menuToolbar, standardBar });
		// The time chart page's right-click menus (as the week view's), with the tools the wizard carries out.
		PopupMenuTool appointmentMenu = new PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		PopupMenuTool nonAppointmentMenu = new PopupMenuTool(StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		ButtonTool openTool = new ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ"));
		ButtonTool undoTool = new ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		ButtonTool redoTool = new ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		openTool.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒸᓙᓎᓗᒉᒼᓎᓕᓎᓌᓝᓎᓍᒉᒲᓝᓎᓖᒑᓜᒒ");
		undoTool.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒾᓗᓍᓘ");
		redoTool.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒻᓎᓍᓘ");
		appointmentMenu.Tools.AddRange(new ToolBase[] { new ButtonTool(openTool.Key) });
		nonAppointmentMenu.Tools.AddRange(new ToolBase[] { new ButtonTool(undoTool.Key), new ButtonTool(redoTool.Key) });
		this._tmgrUltraToolbarsManager.Tools.AddRange(new ToolBase[] { appointmentMenu, nonAppointmentMenu, openTool, undoTool, redoTool });
		// 
		// status bar
		// 
		this._ultraStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
		this._ultraStatusBar.Name = "statusBar";
		// 
		// pages
		// 
		this._utabctrlTabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Name = "tabStrip";
		tabPage0.Text = "Goals";
		tabPage0.Controls.Add(this._introductionPage);
		this._introductionPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Controls.Add(tabPage0);
		tabPage1.Text = "Focus Areas";
		tabPage1.Controls.Add(this._focusAreasPage);
		this._focusAreasPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Controls.Add(tabPage1);
		tabPage2.Text = "Time Chart";
		tabPage2.Controls.Add(this._timeChartPage);
		this._timeChartPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Controls.Add(tabPage2);
		tabPage3.Text = "Commitments";
		tabPage3.Controls.Add(this._commitmentsPage);
		this._commitmentsPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Controls.Add(tabPage3);
		tabPage4.Text = "Summary";
		tabPage4.Controls.Add(this._summaryPage);
		this._summaryPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._utabctrlTabStrip.Controls.Add(tabPage4);
		// 
		// WeekPlannerForm
		// 
		this.ClientSize = new System.Drawing.Size(680, 500);
		this.Controls.Add(this._utabctrlTabStrip);
		this.Controls.Add(this._ultraStatusBar);
		this.Name = "WeekPlannerForm";
		this.Text = "Weekly Planning";
		((System.ComponentModel.ISupportInitialize)(this._tmgrUltraToolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this._utabctrlTabStrip)).EndInit();
		this._utabctrlTabStrip.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
