using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

public partial class DateRangeForm
{
  #region Windows Form Designer generated code

  /// <summary>
  /// The form's toolbars (main menu and standard bar, as the appointment form has), status bar and a
  /// tab strip holding the two pages: the goals of the range (GoalsControl) and the time chart picker
  /// with its calendar (TimeChartPickerControl).
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MenuToolbar");
    Infragistics.Win.UltraWinToolbars.UltraToolbar standardBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
    ActiproSoftware.UIStudio.TabStrip.TabStripPage rangeTab = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
    ActiproSoftware.UIStudio.TabStrip.TabStripPage calendarTab = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
    this._tmgrUltraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
    this._ultraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
    this._utabctrlTabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
    this._rangePage = new GoalsControl();
    this._calendarPage = new TimeChartPickerControl();
    ((System.ComponentModel.ISupportInitialize)(this._tmgrUltraToolbarsManager)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this._utabctrlTabStrip)).BeginInit();
    this._utabctrlTabStrip.SuspendLayout();
    this.SuspendLayout();
    //
    // _tmgrUltraToolbarsManager
    //
    this._tmgrUltraToolbarsManager.DockWithinContainer = this;
    mainMenuBar.DockedColumn = 0;
    mainMenuBar.DockedRow = 0;
    mainMenuBar.IsMainMenuBar = true;
    standardBar.DockedColumn = 0;
    standardBar.DockedRow = 1;
    this._tmgrUltraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { mainMenuBar, standardBar });
    // The calendar page's right-click menus (as the week view's), with the tools the wizard carries out.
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
    // pages
    //
    this._rangePage.Dock = DockStyle.Fill;
    this._calendarPage.Dock = DockStyle.Fill;
    rangeTab.Controls.Add(this._rangePage);
    rangeTab.Key = "rangePage";
    rangeTab.Text = "Goals";
    calendarTab.Controls.Add(this._calendarPage);
    calendarTab.Key = "calendarPage";
    calendarTab.Text = "Time charts";
    //
    // _utabctrlTabStrip
    //
    this._utabctrlTabStrip.Controls.Add(rangeTab);
    this._utabctrlTabStrip.Controls.Add(calendarTab);
    this._utabctrlTabStrip.Dock = DockStyle.Fill;
    this._utabctrlTabStrip.Name = "_utabctrlTabStrip";
    this._utabctrlTabStrip.TabIndex = 0;
    //
    // _ultraStatusBar
    //
    this._ultraStatusBar.Dock = DockStyle.Bottom;
    this._ultraStatusBar.Name = "_ultraStatusBar";
    //
    // DateRangeForm
    //
    this.ClientSize = new System.Drawing.Size(720, 520);
    this.Controls.Add(this._utabctrlTabStrip);
    this.Controls.Add(this._ultraStatusBar);
    this.Name = "DateRangeForm";
    ((System.ComponentModel.ISupportInitialize)(this._tmgrUltraToolbarsManager)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this._utabctrlTabStrip)).EndInit();
    this._utabctrlTabStrip.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  #endregion
}
