/*
 * Hosts the editing window for one task record: tab pages for general, schedule, contacts,
 * attachments and expense details, plus toolbars and a status bar. The constructor filters the
 * detail criteria by the task id, registers the tasks table, asks for a cloned database and runs
 * CommonInitialization, then reads the task's status. Commands reach the form through routes built
 * once per class in the static constructor, with base routing as the fallback. The nested accessor
 * lets a detail page reach its owning form and that form's TaskRecord.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using ActiproSoftware.UIStudio.TabStrip;
using Infragistics.Win.UltraWinStatusBar;

using Dalriza.Command;
using Dalriza.Record;
using Dalriza.Achieve.Model;
using Dalriza.Achieve.PTA;

public class TaskRecordForm : DocumentInformationForm
{
    // ===============================
    #region Required Windows Designer Code and Designer Variables
    
    private System.ComponentModel.IContainer components;
    
    // Designer Controls.
    private UltraToolbarsManager m_appToolbarManager;
    /// <summary>
    /// Docked Fill next to the tab strip, but no controls are ever added to it.
    /// </summary>
    private System.Windows.Forms.Panel workAreaPanel;
    private TaskGeneralPage taskBasicsTemplate;
    private ContactsPage contactsTemplate;
    private TaskSchedulePage scheduleTemplate;
    /// <summary>
    /// Registered as tab 10, not 4, in InitializeFormControls.
    /// </summary>
    private ExpenseEditForm expenseTemplate;
    private UltraToolbarsDockArea m_dockArea_Left;
    private UltraToolbarsDockArea m_dockArea_Right;
    private UltraToolbarsDockArea m_dockArea_Top;
    private UltraToolbarsDockArea m_dockArea_Bottom;
    private UltraStatusBar m_statusBar;
    private TabStrip tabStrip;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage generalTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage scheduleTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage contactsTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage expenseTabPage;
    /// <summary>
    /// Hosts taskAttachmentsUserControl1; ViewAttachments reaches this page through that control.
    /// </summary>
    private TabStripPage tabStripPage1;
    private AttachmentsView taskAttachmentsUserControl1;
    
    /// <summary>
    /// Shared by every instance and built once for the type, with null for the router's other two
    /// arguments.
    /// </summary>
    private static AttributeCommandRouter ms_inheritedFormCommandRoutes;
    /// <summary>
    /// Captured once at the end of the constructor; later changes to the record's status do not
    /// update it.
    /// </summary>
    private object m_currentStatus;
    
    // Creates the Component container for the form
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        
        UltraToolbar appToolbar = new UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
        PopupMenuTool appMenu = new PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        UltraToolbar fieldToolbar = new UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
        ButtonTool nextTool = new ButtonTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒼᓎᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
        UltraToolbar frmToolbar = new UltraToolbar(StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝᒽᓘᓘᓕᓋᓊᓛ"));
        PopupMenuTool toolsTool = new PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        ButtonTool customizeTool = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
        ButtonTool commentTool = new ButtonTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒼᓎᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
        ButtonTool helpTool = new ButtonTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒼᓎᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaskRecordForm));
        ButtonTool printTool = new ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
        VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new VisualStudio2005ToolWindowTabStripRenderer();
        
        this.m_appToolbarManager = new UltraToolbarsManager(this.components);
        this.workAreaPanel = new System.Windows.Forms.Panel();
        this.taskBasicsTemplate = new TaskGeneralPage();
        this.contactsTemplate = new ContactsPage();
        this.scheduleTemplate = new TaskSchedulePage();
        this.expenseTemplate = new ExpenseEditForm();
        this.m_dockArea_Left = new UltraToolbarsDockArea();
        this.m_dockArea_Right = new UltraToolbarsDockArea();
        this.m_dockArea_Top = new UltraToolbarsDockArea();
        this.m_dockArea_Bottom = new UltraToolbarsDockArea();
        this.m_statusBar = new UltraStatusBar();
        this.tabStrip = new TabStrip();
        this.generalTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.scheduleTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.contactsTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.tabStripPage1 = new TabStripPage();
        this.taskAttachmentsUserControl1 = new AttachmentsView();
        this.expenseTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        ((System.ComponentModel.ISupportInitialize)(this.m_appToolbarManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
        this.tabStrip.SuspendLayout();
        this.generalTabPage.SuspendLayout();
        this.scheduleTabPage.SuspendLayout();
        this.contactsTabPage.SuspendLayout();
        this.tabStripPage1.SuspendLayout();
        this.expenseTabPage.SuspendLayout();
        this.SuspendLayout();
        
        // 
        // ToolStrip Manager.
        //
        
        this.m_appToolbarManager.DesignerFlags = 1;
        this.m_appToolbarManager.DockWithinContainer = this;
        this.m_appToolbarManager.DockWithinContainerBaseType = typeof(DocumentInformationForm);
        this.m_appToolbarManager.ShowFullMenusDelay = 500;
        
        // 
        // appToolbar
        // 
        appToolbar.DockedColumn = 0;
        appToolbar.DockedRow = 0;
        appToolbar.IsMainMenuBar = true;
        appToolbar.NonInheritedTools.AddRange(new ToolBase[] {
                                                              appMenu});
        appToolbar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
        
        // 
        // fieldToolbar
        // 
        fieldToolbar.DockedColumn = 0;
        fieldToolbar.DockedRow = 1;
        fieldToolbar.NonInheritedTools.AddRange(new ToolBase[] {
                                                                nextTool});
        fieldToolbar.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒉᒽᓘᓘᓕᓋᓊᓛ");
        
        // 
        // frmToolbar
        // 
        frmToolbar.DockedColumn = 1;
        frmToolbar.DockedRow = 1;
        frmToolbar.Text = StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝᒉᒽᓘᓘᓕᓋᓊᓛ");
        
        m_appToolbarManager.Toolbars.AddRange(new UltraToolbar[] {appToolbar,
                                                                  fieldToolbar,
                                                                  frmToolbar});
        
        // 
        // Record Menu
        //
        toolsTool.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
        toolsTool.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        toolsTool.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒉᒶᓎᓗᓞ");
        toolsTool.Tools.AddRange(new ToolBase[] {
                                                  customizeTool,
                                                  commentTool});
        
        appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
        helpTool.SharedProps.AppearancesSmall.Appearance = appearance1;
        helpTool.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒗᒗᒗ");
        helpTool.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        helpTool.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ");
        helpTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
        
        // 
        // Standard Tools Collection.
        // 
        printTool.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒮᓖᓊᓒᓕᒗᒗᒗ");
        printTool.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        printTool.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒮᓖᓊᓒᓕ");
        m_appToolbarManager.Tools.AddRange(new ToolBase[] {toolsTool,
                                                            helpTool,
                                                            printTool});
        
        //
        // Work area panel.
        //
        this.workAreaPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.workAreaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.workAreaPanel.Location = new System.Drawing.Point(0, 46);
        this.workAreaPanel.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
        this.workAreaPanel.Size = new System.Drawing.Size(888, 581);
        this.workAreaPanel.TabIndex = 0;
        
        
        // 
        // taskBasicsTemplate
        //
        ((DetailRecordController)this.taskBasicsTemplate).DetailSyncEnabled = true;
        this.taskBasicsTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
        this.taskBasicsTemplate.InformationForm = null;
        this.taskBasicsTemplate.Location = new System.Drawing.Point(0, 0);
        this.taskBasicsTemplate.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.taskBasicsTemplate.Size = new System.Drawing.Size(888, 559);
        this.taskBasicsTemplate.TabIndex = 1;
        
        // 
        // contactsTemplate
        // 
        this.contactsTemplate.DetailSyncEnabled = true;
        this.contactsTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
        this.contactsTemplate.InformationForm = null;
        this.contactsTemplate.Location = new System.Drawing.Point(0, 0);
        this.contactsTemplate.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓊᓌᓝᓜᒹᓊᓐᓎ");
        this.contactsTemplate.Size = new System.Drawing.Size(568, 278);
        this.contactsTemplate.TabIndex = 4;
        
        // 
        // scheduleTemplate
        // 
        this.scheduleTemplate.DetailSyncEnabled = true;
        this.scheduleTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
        this.scheduleTemplate.InformationForm = null;
        this.scheduleTemplate.Location = new System.Drawing.Point(0, 0);
        this.scheduleTemplate.Name = StringDecoder.Decode("ᓖᒼᓌᓑᓎᓍᓞᓕᓎᒹᓊᓐᓎ");
        this.scheduleTemplate.Size = new System.Drawing.Size(568, 278);
        this.scheduleTemplate.TabIndex = 2;
        
        // 
        // expenseTemplate
        // 
        this.expenseTemplate.DetailSyncEnabled = true;
        this.expenseTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
        this.expenseTemplate.InformationForm = null;
        this.expenseTemplate.Location = new System.Drawing.Point(0, 0);
        this.expenseTemplate.Name = StringDecoder.Decode("ᓖᒭᓎᓝᓊᓒᓕᓜᒹᓊᓐᓎ");
        this.expenseTemplate.Size = new System.Drawing.Size(568, 278);
        this.expenseTemplate.TabIndex = 3;
        
        //
        // Docking area items.
        // 
        this.m_dockArea_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.m_dockArea_Left.BackColor = System.Drawing.SystemColors.Control;
        this.m_dockArea_Left.DockedPosition = DockedPosition.Left;
        this.m_dockArea_Left.ForeColor = System.Drawing.SystemColors.ControlText;
        this.m_dockArea_Left.Location = new System.Drawing.Point(0, 46);
        this.m_dockArea_Left.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        this.m_dockArea_Left.Size = new System.Drawing.Size(0, 581);
        this.m_dockArea_Left.ToolbarsManager = m_appToolbarManager;
        this.m_dockArea_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.m_dockArea_Right.BackColor = System.Drawing.SystemColors.Control;
        this.m_dockArea_Right.DockedPosition = DockedPosition.Right;
        this.m_dockArea_Right.ForeColor = System.Drawing.SystemColors.ControlText;
        this.m_dockArea_Right.Location = new System.Drawing.Point(888, 46);
        this.m_dockArea_Right.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.m_dockArea_Right.Size = new System.Drawing.Size(0, 581);
        this.m_dockArea_Right.ToolbarsManager = m_appToolbarManager;
        this.m_dockArea_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.m_dockArea_Top.BackColor = System.Drawing.SystemColors.Control;
        this.m_dockArea_Top.DockedPosition = DockedPosition.Top;
        this.m_dockArea_Top.ForeColor = System.Drawing.SystemColors.ControlText;
        this.m_dockArea_Top.Location = new System.Drawing.Point(0, 0);
        this.m_dockArea_Top.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.m_dockArea_Top.Size = new System.Drawing.Size(888, 46);
        this.m_dockArea_Top.ToolbarsManager = m_appToolbarManager;
        this.m_dockArea_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.m_dockArea_Bottom.BackColor = System.Drawing.SystemColors.Control;
        this.m_dockArea_Bottom.DockedPosition = DockedPosition.Bottom;
        this.m_dockArea_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
        this.m_dockArea_Bottom.Location = new System.Drawing.Point(0, 627);
        this.m_dockArea_Bottom.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.m_dockArea_Bottom.Size = new System.Drawing.Size(888, 0);
        this.m_dockArea_Bottom.ToolbarsManager = m_appToolbarManager;
        
        // 
        // Status Bar
        //
        this.m_statusBar.Location = new System.Drawing.Point(0, 627);
        this.m_statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
        this.m_statusBar.Size = new System.Drawing.Size(888, 23);
        this.m_statusBar.TabIndex = 5;
        this.m_statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
        
        // 
        // tabStrip
        // 
        this.tabStrip.AutoSetFocusOnClick = true;
        this.tabStrip.Controls.Add(this.generalTabPage);
        this.tabStrip.Controls.Add(this.scheduleTabPage);
        this.tabStrip.Controls.Add(this.contactsTabPage);
        this.tabStrip.Controls.Add(this.tabStripPage1);
        this.tabStrip.Controls.Add(this.expenseTabPage);
        this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabStrip.Location = new System.Drawing.Point(0, 46);
        this.tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
        this.tabStrip.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
        this.tabStrip.Size = new System.Drawing.Size(888, 581);
        this.tabStrip.TabIndex = 0;
        
        // 
        // generalTabPage
        // 
        this.generalTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.generalTabPage.Controls.Add(this.taskBasicsTemplate);
        this.generalTabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.generalTabPage.Location = new System.Drawing.Point(0, 22);
        this.generalTabPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.generalTabPage.Size = new System.Drawing.Size(888, 559);
        this.generalTabPage.TabIndex = 0;
        this.generalTabPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
        
        // 
        // scheduleTabPage
        // 
        this.scheduleTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.scheduleTabPage.Controls.Add(this.scheduleTemplate);
        this.scheduleTabPage.Key = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒹᓊᓐᓎ");
        this.scheduleTabPage.Location = new System.Drawing.Point(1474, 557);
        this.scheduleTabPage.Name = StringDecoder.Decode("ᓖᒼᓌᓑᓎᓍᓞᓕᓎᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.scheduleTabPage.Size = new System.Drawing.Size(568, 278);
        this.scheduleTabPage.TabIndex = 1;
        this.scheduleTabPage.Text = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎ");
        
        // 
        // contactsTabPage
        // 
        this.contactsTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.contactsTabPage.Controls.Add(this.contactsTemplate);
        this.contactsTabPage.Key = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜᒹᓊᓐᓎ");
        this.contactsTabPage.Location = new System.Drawing.Point(1474, 557);
        this.contactsTabPage.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓊᓌᓝᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.contactsTabPage.Size = new System.Drawing.Size(568, 278);
        this.contactsTabPage.TabIndex = 2;
        this.contactsTabPage.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜ");
        
        // 
        // tabStripPage1
        // 
        this.tabStripPage1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.tabStripPage1.Controls.Add(this.taskAttachmentsUserControl1);
        this.tabStripPage1.Key = StringDecoder.Decode("ᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜᒹᓊᓐᓎ");
        this.tabStripPage1.Location = new System.Drawing.Point(1086, 407);
        this.tabStripPage1.Name = StringDecoder.Decode("ᓖᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.tabStripPage1.Size = new System.Drawing.Size(648, 388);
        this.tabStripPage1.TabIndex = 4;
        this.tabStripPage1.Text = StringDecoder.Decode("ᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ");
        
        // 
        // taskAttachmentsUserControl1
        // 
        this.taskAttachmentsUserControl1.DetailSyncEnabled = true;
        this.taskAttachmentsUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.taskAttachmentsUserControl1.InformationForm = null;
        this.taskAttachmentsUserControl1.Location = new System.Drawing.Point(0, 0);
        this.taskAttachmentsUserControl1.Name = StringDecoder.Decode("ᓖᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜᒹᓊᓐᓎ");
        this.taskAttachmentsUserControl1.Size = new System.Drawing.Size(648, 388);
        this.taskAttachmentsUserControl1.TabIndex = 0;
        
        // 
        // expenseTabPage
        // 
        this.expenseTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.expenseTabPage.Controls.Add(this.expenseTemplate);
        this.expenseTabPage.Key = StringDecoder.Decode("ᒭᓎᓝᓊᓒᓕᓜᒹᓊᓐᓎ");
        this.expenseTabPage.Location = new System.Drawing.Point(1474, 557);
        this.expenseTabPage.Name = StringDecoder.Decode("ᓖᒭᓎᓝᓊᓒᓕᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.expenseTabPage.Size = new System.Drawing.Size(568, 278);
        this.expenseTabPage.TabIndex = 3;
        this.expenseTabPage.Text = StringDecoder.Decode("ᒭᓎᓝᓊᓒᓕᓜ");
        
        // 
        // TaskRecordForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(888, 650);
        this.Controls.Add(this.tabStrip);
        this.Controls.Add(this.workAreaPanel);

        this.Controls.Add(this.m_dockArea_Left);
        this.Controls.Add(this.m_dockArea_Right);
        this.Controls.Add(this.m_dockArea_Top);
        this.Controls.Add(this.m_dockArea_Bottom);
        this.Controls.Add(this.m_statusBar);
        
        this.MinimumSize = new System.Drawing.Size(850, 650);
        this.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.Text = StringDecoder.Decode("ᒽᓊᓜᓔᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        ((System.ComponentModel.ISupportInitialize)(this.m_appToolbarManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
        this.tabStrip.ResumeLayout(false);
        this.generalTabPage.ResumeLayout(false);
        this.scheduleTabPage.ResumeLayout(false);
        this.contactsTabPage.ResumeLayout(false);
        this.tabStripPage1.ResumeLayout(false);
        this.expenseTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
        
    }
    #endregion
    
    // ===============================
    #region Constructor and Destructor
    static TaskRecordForm()
    {
        // Setup inherited shortcut command routes for this class.
        ms_inheritedFormCommandRoutes = new AttributeCommandRouter(typeof(TaskRecordForm), null, null);
    }
    
    /// <summary>
    /// The same id is used twice: as the filter value and as the key of the main table
    /// registration.
    /// </summary>
    public TaskRecordForm(DocumentModel dbConnection, object id, bool isNew) : base(dbConnection, isNew)
    {
        InitializeComponent();
        
        // Runs before the GetDatabase call below reads the tasks table.
        dbConnection.Initialize();
        
        // The filter is built and assigned before CommonInitialization so that step sees the
        // criteria for this id.
        RecordSelectCriteria detailRecordCriteria = new RecordSelectCriteria(true);
        detailRecordCriteria.AddFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, id);
        this.DetailRecordCriteria = detailRecordCriteria;

        // Registers the main table for this id; RequiresDatabaseClone is set after so the form
        // edits a cloned database.
        RegisterMainRecordTable(dbConnection.GetDatabase().Tasks, id);
        this.RequiresDatabaseClone = true;
        
        CommonInitialization();

        // Runs last because it needs the Record that CommonInitialization makes available; the
        // cast to TaskRecord throws if the record is of another type.
        m_currentStatus = TypedInformationForm().Status;
    }
    
    protected override bool RouteFormCommand(CommandInfo command, CommandHandleCode handleCode, object parameter)
    {
        // Routes declared for this class are tried first; the base routing runs only when none of
        // them handled the command.
        bool handled = ms_inheritedFormCommandRoutes.Handle(this, command, handleCode, parameter);
        if (!handled)
        {
            handled = base.RouteFormCommand(command, handleCode, parameter);
        }
        return handled;
    }
    
    /// <summary>
    /// Fixed context id for commands issued from this form.
    /// </summary>
    public override long GetCommandContextId()
    {
        // The enum value is cast to long to match the override's return type.
        return (long)Dalriza.Achieve.CommandContexts.TaskInformation;
    }
    
    /// <summary>
    /// Actions > Set Recurrence: the task's recurrence is edited in the recurrence dialog and saved
    /// with the form.
    /// </summary>
    [Command((long)Dalriza.Achieve.Commands.ActionsSetRecurrence)]
    protected void SetRecurrence(CommandInfo command)
    {
        // SetDirty is called only when SetRecurrence returns true; otherwise the dirty state stays
        // as it was.
        if (TypedInformationForm().SetRecurrence(Document))
            SetDirty(true);
    }

    /// <summary>
    /// Actions > View E-mail: the mail the task was made from, shown as the task list shows it.
    /// </summary>
    [Command((long)Dalriza.Achieve.Commands.TaskActionsViewEmail)]
    protected void ViewEmail(CommandInfo command)
    {
        // The record comes from TypedInformationForm, so this throws if Record is not a
        // TaskRecord.
        GridTaskView.ViewEmail(Document.GetDatabase(), TypedInformationForm().TaskId);
    }

    /// <summary>
    /// Mix-in editor to show the attachments tab page
    /// </summary>
    public override void ViewAttachments()
    {
        // The tab is chosen by its hosted control, not by its registered index.
        this.SetActiveTab(this.taskAttachmentsUserControl1);
    }

    protected override void InitializeFormControls()
    {
        AddStandardMenus(true, -1, true, true, false, true);
        
        // Tab indices 0 to 3 follow the tab strip order; the expense page is registered as 10, so
        // code that looks up tabs by index must use 10 for it.
        RegisterTab(0, this.taskBasicsTemplate);
        RegisterTab(1, this.scheduleTemplate);
        RegisterTab(2, this.contactsTemplate);
        RegisterTab(3, this.taskAttachmentsUserControl1);
        RegisterTab(10, this.expenseTemplate);
        
        // The general page is made active before the base call, so it is the tab shown when the
        // form opens.
        SetActiveTab(this.taskBasicsTemplate);

        // The base call runs after the tabs are registered and the active tab is set, so it sees
        // them.
        base.InitializeFormControls();
    }
            
    protected override void UpdateCaption()
    {
        string currentCaption = this.CurrentCaption;
        string newCaption = null;

        // The caption is the text from the general page followed by a fixed suffix; Text is set
        // only when this differs from the current caption.
        newCaption = taskBasicsTemplate.DetailSyncEnabled() + StringDecoder.Decode("ᒉᒖᒉᒽᓊᓜᓔᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");
        if (currentCaption != newCaption)
        {
            this.Text = newCaption;
        }

        // Runs after Text may have changed, so the base sees the new caption.
        base.UpdateCaption();
    }

    protected override void UpdateDocumentViews()
    {
       // Document can be null, in which case no views are refreshed.
       if (Document != null)
        {
            // Passes a null page with change level Model, so the change is not tied to any one
            // page.
            Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
        }
    
    }


    
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposes the designer container, which owns the toolbars manager.
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }
    public string GetCaption()
    {
        // Returns the same text used at the start of the caption, without the fixed suffix.
        return taskBasicsTemplate.DetailSyncEnabled();
    }
    #endregion
    
    // ====================
    #region Object Properties
    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
    {
        // The base class reaches the designer-created toolbars manager through this override.
        get { return this.m_appToolbarManager; }
    }
    
    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {
        // Exposes the designer-created status bar to the base class.
        get { return m_statusBar; }
    }

    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
    {
        // Exposes the tab strip that holds the five pages.
        get { return tabStrip; }
    }
    
    /// <summary>
    /// Fixed form id for this window type.
    /// </summary>
    protected override int ApplicationFormId
    {
        // Always 120 for this window type.
        get { return 120; }
    }
    
    /// <summary>
    /// Casts Record to TaskRecord; throws if Record holds another type.
    /// </summary>
    protected TaskRecord TypedInformationForm()
    {
        return (TaskRecord)this.Record;
    }
    protected void SetRecord(TaskRecord value)
    {
        // Replaces Record; later TypedInformationForm calls cast this new value.
        this.Record = value;
    }
    public TaskStatus GetTaskStatus()
    {
        // Delegates the value entirely to the general page.
        return taskBasicsTemplate.CurrentRecordId();
    }

    #endregion
    // ===================
    #region Code
    public class OwnerFormAccessor : DetailRecordController
    {
        /// <summary>
        /// Casts the owning form to TaskRecordForm; throws if the controller is hosted by
        /// another form type.
        /// </summary>
        protected TaskRecordForm DetailSyncEnabled()
        {
            return (TaskRecordForm)base.InformationForm;
        }
        protected TaskRecord TypedInformationForm()
        {
            // Two casts in sequence. If InformationForm is null, the first cast yields null and
            // reading Record throws NullReferenceException.
            return (TaskRecord)this.DetailSyncEnabled().Record;
        }
        public OwnerFormAccessor()
        {
        }
    }

  
    #endregion
}
