/*
 * Shows and edits one contact record in a window with five tabs, built on DocumentInformationForm.
 * The constructor builds every control first, then limits detail records to this contact's id,
 * registers the main contact table and asks for a cloned database before CommonInitialization
 * runs. InitializeFormControls maps the five page controls to tab indices 0 to 4, in the same
 * order the tab strip received its pages, and opens the main page. Form commands go first to one
 * static attribute-driven router shared by all instances, and only then to the base form. The
 * nested ContactFormBase lets each page reach the hosting form and its Contact record.
 * ContactDetailForm, the details page, copies contact fields into text boxes, and on its first
 * load pulls the contact's date rows into the cloned database and binds them to a grid. SaveData
 * copies the fields back and commits grid edits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve.Model;
using Dalriza.Common.Layout;
using Dalriza.Command;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using ActiproSoftware.UIStudio.TabStrip;

/// <summary>
/// Window for one contact, parameterised by the document, the contact id and a lock flag that goes
/// straight to the base form.
/// </summary>
public class ContactForm : DocumentInformationForm
{
    /// <summary>
    /// Built once in the static constructor for the ContactForm type and shared by every open
    /// contact window; each routing call passes the current instance so handlers act on the right
    /// form.
    /// </summary>
    private static AttributeCommandRouter commandHost;

    /// <summary>
    /// Owns components that are not child controls, such as the toolbars manager, so that disposing
    /// this container in Dispose also releases them.
    /// </summary>
    private Container ContainerComponent;
    private UltraStatusBar m_statusBar;
    private UltraToolbarsManager m_toolbarsManager;
    private Panel m_contentPanel;
    private ContactMainPage m_mainPage;
    private ContactHistoryPage m_secondGridPage;
    private ContactGridForm m_gridPage;
    private ContactDetailForm m_detailPage;
    private ContactRecordsForm m_recordsPage;
    private UltraToolbarsDockArea leftDockArea;
    private UltraToolbarsDockArea rightDockArea;
    private UltraToolbarsDockArea topDockArea;
    private UltraToolbarsDockArea bottomDockArea;
    private TabStrip m_tabStrip;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage m_mainTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage m_recordsTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage m_detailTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage m_gridTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage m_secondGridTabPage;

    /// <summary>
    /// Gives the shared router the first chance at a command. The base form's routing runs only
    /// when the router reports the command unhandled, so a command the router handles never reaches
    /// the base.
    /// </summary>
    protected override bool RouteFormCommand(CommandInfo command, CommandHandleCode handler, object info)
    {
        bool handled = commandHost.Handle(this, command, handler, info);
        if (!handled)
            handled = base.RouteFormCommand(command, handler, info);
        return handled;
    }

    /// <summary>
    /// InitializeComponents runs first so that every page and tab field exists before the criteria,
    /// table registration and CommonInitialization steps that follow.
    /// </summary>
    public ContactForm(DocumentModel document, object contactId, bool lockAction)
        : base(document, lockAction)
    {
        InitializeComponents();
        // Builds criteria with one equality filter that compares a column with contactId, so
        // detail queries return only rows belonging to this contact.
        RecordSelectCriteria recordSelectCriteria = new RecordSelectCriteria(true);
        recordSelectCriteria.AddFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.EqualTo, contactId);
        this.DetailRecordCriteria = recordSelectCriteria;
        // Registers the document's contacts table, keyed by contactId, as the record this form
        // edits.
        RegisterMainRecordTable(document.GetDatabase().Contacts, contactId);
        // ContactDetailForm reads ClonedDatabaseConnection() when it loads dates, so this form
        // asks for a clone of the database.
        RequiresDatabaseClone = true;

        CommonInitialization();
    }

    /// <summary>
    /// Tab indices 0 to 4 follow the order in which InitializeComponents added the tab pages: main,
    /// records, detail, grid and then the second grid page. The main page is activated before the
    /// base call runs.
    /// </summary>
    protected override void InitializeFormControls()
    {
        AddStandardMenus(true, -1, true, true, false, true);

        RegisterTab(0, m_mainPage);
        RegisterTab(1, m_recordsPage);
        RegisterTab(2, m_detailPage);
        RegisterTab(3, m_gridPage);
        RegisterTab(4, m_secondGridPage);

        SetActiveTab(m_mainPage);
        base.InitializeFormControls();
    }

    /// <summary>
    /// Builds the caption from the main page's full name plus a fixed suffix. Text is reassigned
    /// only when that string differs from CurrentCaption, so an unchanged name causes no redundant
    /// set, and base.UpdateCaption runs in every case.
    /// </summary>
    protected override void UpdateCaption()
    {
        string oldText = this.CurrentCaption;
        string newText = m_mainPage.ContactFullName + StringDecoder.Decode("ᒉᒖᒉᒬᓘᓗᓝᓊᓌᓝᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");
        if (oldText != newText)
        {
            this.Text = newText;
        }
        base.UpdateCaption();
    }

    /// <summary>
    /// Does nothing when no document is attached. Otherwise it asks the document to refresh its
    /// views at the Model change level, passing no source view.
    /// </summary>
    protected override void UpdateDocumentViews()
    {
        if (Document != null)
            Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
    }

    /// <summary>
    /// Releases the component container only on the explicit disposing path. The finaliser path
    /// goes straight to the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (ContainerComponent != null)
                ContainerComponent.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the same full name that UpdateCaption puts in the window title.
    /// </summary>
    public string GetContactName()
    {
        return m_mainPage.ContactFullName;
    }

    protected override UltraToolbarsManager ToolbarsManager
    {
        get
        {
            return m_toolbarsManager;
        }
    }

    protected override UltraStatusBar StatusBar
    {
        get
        {
            return m_statusBar;
        }
    }

    protected override TabStrip TabStrip
    {
        get
        {
            return m_tabStrip;
        }
    }

    /// <summary>
    /// Fixed identifier for this form type, which the base form reads through the override.
    /// </summary>
    protected override int ApplicationFormId
    {
        get
        {
            return 130;
        }
    }

    /// <summary>
    /// Hides the base member of the same name and casts Record to Contact, so a Record of another
    /// type throws InvalidCastException here.
    /// </summary>
    protected new Contact TypedInformationForm()
    {
        return (Contact)this.Record;
    }

    protected void SetRecord(Contact record)
    {
        this.Record = record;
    }

    /// <summary>
    /// Designer-style setup. It creates every control, suspends initialisation and layout, sets
    /// positions and properties, adds the children, and then resumes. The vertical sizes fit
    /// together: a 42-pixel top dock area, a 394-pixel content band from y 42 to 436, and a
    /// 23-pixel status bar ending at the 459-pixel client height. Each tab page is 372 high because
    /// it starts at y 22 inside the 394-pixel tab strip (22 + 372 = 394).
    /// </summary>
    private void InitializeComponents()
    {
        this.ContainerComponent = new Container();
        UltraToolbar mainMenuBar = new UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
        UltraToolbar secondToolbar = new UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
        VisualStudio2005ToolWindowTabStripRenderer tabStripRenderer = new VisualStudio2005ToolWindowTabStripRenderer();
        this.m_statusBar = new UltraStatusBar();
        // Passing the container here ties the manager's lifetime to ContainerComponent, which
        // Dispose releases.
        this.m_toolbarsManager = new UltraToolbarsManager(this.ContainerComponent);
        this.m_contentPanel = new Panel();
        this.m_mainPage = new ContactMainPage();
        this.m_secondGridPage = new ContactHistoryPage();
        this.m_gridPage = new ContactGridForm();
        this.m_detailPage = new ContactDetailForm();
        this.m_recordsPage = new ContactRecordsForm();
        this.leftDockArea = new UltraToolbarsDockArea();
        this.rightDockArea = new UltraToolbarsDockArea();
        this.topDockArea = new UltraToolbarsDockArea();
        this.bottomDockArea = new UltraToolbarsDockArea();
        this.m_tabStrip = new TabStrip();
        this.m_mainTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.m_recordsTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.m_detailTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.m_gridTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.m_secondGridTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        ((ISupportInitialize)this.m_toolbarsManager).BeginInit();
        ((ISupportInitialize)this.m_tabStrip).BeginInit();
        this.m_tabStrip.SuspendLayout();
        this.m_mainTabPage.SuspendLayout();
        this.m_recordsTabPage.SuspendLayout();
        this.m_detailTabPage.SuspendLayout();
        this.m_gridTabPage.SuspendLayout();
        this.m_secondGridTabPage.SuspendLayout();
        this.SuspendLayout();

        this.m_statusBar.Location = new Point(0, 436);
        this.m_statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
        this.m_statusBar.Size = new Size(672, 23);
        this.m_statusBar.TabIndex = 0;
        this.m_statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");

        this.m_toolbarsManager.DesignerFlags = 1;
        this.m_toolbarsManager.DockWithinContainer = this;
        this.m_toolbarsManager.ShowFullMenusDelay = 500;
        // The main menu bar sits in docked row 0 and the second toolbar in row 1, which stacks the
        // two bars one above the other.
        mainMenuBar.DockedColumn = 0;
        mainMenuBar.DockedRow = 0;
        mainMenuBar.IsMainMenuBar = true;
        mainMenuBar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
        secondToolbar.DockedColumn = 0;
        secondToolbar.DockedRow = 1;
        secondToolbar.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ");
        this.m_toolbarsManager.Toolbars.AddRange(new UltraToolbar[] { mainMenuBar, secondToolbar });

        this.m_contentPanel.Cursor = Cursors.Default;
        this.m_contentPanel.Dock = DockStyle.Fill;
        this.m_contentPanel.Location = new Point(0, 42);
        this.m_contentPanel.Name = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
        this.m_contentPanel.Size = new Size(672, 394);
        this.m_contentPanel.TabIndex = 1;

        // Every page is docked to fill its tab page at 672 by 372. InformationForm is null here,
        // and ContactFormBase casts it to reach the form, so it has to be assigned before a page
        // reads its record.
        this.m_mainPage.DetailSyncEnabled = true;
        this.m_mainPage.Dock = DockStyle.Fill;
        this.m_mainPage.InformationForm = null;
        this.m_mainPage.Location = new Point(0, 0);
        this.m_mainPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.m_mainPage.Size = new Size(672, 372);
        this.m_mainPage.TabIndex = 1;

        this.m_secondGridPage.DetailSyncEnabled = true;
        this.m_secondGridPage.Dock = DockStyle.Fill;
        this.m_secondGridPage.InformationForm = null;
        this.m_secondGridPage.Location = new Point(0, 0);
        this.m_secondGridPage.Name = StringDecoder.Decode("ᓖᒱᓒᓜᓝᓘᓛᓢᒹᓊᓐᓎ");
        this.m_secondGridPage.Size = new Size(672, 372);
        this.m_secondGridPage.TabIndex = 5;

        this.m_gridPage.DetailSyncEnabled = true;
        this.m_gridPage.Dock = DockStyle.Fill;
        this.m_gridPage.InformationForm = null;
        this.m_gridPage.Location = new Point(0, 0);
        this.m_gridPage.Name = StringDecoder.Decode("ᓖᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓝᓎᓖᓜᒹᓊᓐᓎ");
        this.m_gridPage.Size = new Size(672, 372);
        this.m_gridPage.TabIndex = 4;

        this.m_detailPage.DetailSyncEnabled = true;
        this.m_detailPage.Dock = DockStyle.Fill;
        this.m_detailPage.InformationForm = null;
        this.m_detailPage.Location = new Point(0, 0);
        this.m_detailPage.Name = StringDecoder.Decode("ᓖᒭᓎᓝᓊᓒᓕᓜᒹᓊᓐᓎ");
        this.m_detailPage.Size = new Size(672, 372);
        this.m_detailPage.TabIndex = 3;

        this.m_recordsPage.DetailSyncEnabled = true;
        this.m_recordsPage.Dock = DockStyle.Fill;
        this.m_recordsPage.InformationForm = null;
        this.m_recordsPage.Location = new Point(0, 0);
        this.m_recordsPage.Name = StringDecoder.Decode("ᓖᒪᓍᓍᓛᓎᓜᓜᒹᓊᓐᓎ");
        this.m_recordsPage.Size = new Size(672, 372);
        this.m_recordsPage.TabIndex = 2;

        // The left and right dock areas are zero pixels wide and the bottom one is zero pixels
        // high. Only the top area has height (42), and all four share the same toolbars manager.
        this.leftDockArea.AccessibleRole = AccessibleRole.Grouping;
        this.leftDockArea.BackColor = SystemColors.Control;
        this.leftDockArea.DockedPosition = DockedPosition.Left;
        this.leftDockArea.ForeColor = SystemColors.ControlText;
        this.leftDockArea.Location = new Point(0, 42);
        this.leftDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        this.leftDockArea.Size = new Size(0, 394);
        this.leftDockArea.ToolbarsManager = this.m_toolbarsManager;

        this.rightDockArea.AccessibleRole = AccessibleRole.Grouping;
        this.rightDockArea.BackColor = SystemColors.Control;
        this.rightDockArea.DockedPosition = DockedPosition.Right;
        this.rightDockArea.ForeColor = SystemColors.ControlText;
        this.rightDockArea.Location = new Point(672, 42);
        this.rightDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.rightDockArea.Size = new Size(0, 394);
        this.rightDockArea.ToolbarsManager = this.m_toolbarsManager;

        this.topDockArea.AccessibleRole = AccessibleRole.Grouping;
        this.topDockArea.BackColor = SystemColors.Control;
        this.topDockArea.DockedPosition = DockedPosition.Top;
        this.topDockArea.ForeColor = SystemColors.ControlText;
        this.topDockArea.Location = new Point(0, 0);
        this.topDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.topDockArea.Size = new Size(672, 42);
        this.topDockArea.ToolbarsManager = this.m_toolbarsManager;

        this.bottomDockArea.AccessibleRole = AccessibleRole.Grouping;
        this.bottomDockArea.BackColor = SystemColors.Control;
        this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
        this.bottomDockArea.ForeColor = SystemColors.ControlText;
        this.bottomDockArea.Location = new Point(0, 436);
        this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.bottomDockArea.Size = new Size(672, 0);
        this.bottomDockArea.ToolbarsManager = this.m_toolbarsManager;

        // The tab pages are added in the same sequence as the RegisterTab indices in
        // InitializeFormControls. Reordering one list without the other would mismatch tabs and
        // pages.
        this.m_tabStrip.AutoSetFocusOnClick = true;
        this.m_tabStrip.Controls.Add(this.m_mainTabPage);
        this.m_tabStrip.Controls.Add(this.m_recordsTabPage);
        this.m_tabStrip.Controls.Add(this.m_detailTabPage);
        this.m_tabStrip.Controls.Add(this.m_gridTabPage);
        this.m_tabStrip.Controls.Add(this.m_secondGridTabPage);
        this.m_tabStrip.Dock = DockStyle.Fill;
        this.m_tabStrip.Location = new Point(0, 42);
        this.m_tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
        this.m_tabStrip.Renderer = tabStripRenderer;
        this.m_tabStrip.Size = new Size(672, 394);
        this.m_tabStrip.TabIndex = 0;
        this.m_tabStrip.Text = StringDecoder.Decode("ᒽᓊᓋᒼᓝᓛᓒᓙ");

        // Each tab page holds exactly one page control and starts at y 22, below the tab headers.
        this.m_mainTabPage.Anchor = AnchorStyles.None;
        this.m_mainTabPage.Controls.Add(this.m_mainPage);
        this.m_mainTabPage.Key = StringDecoder.Decode("ᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_mainTabPage.Location = new Point(0, 22);
        this.m_mainTabPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_mainTabPage.Size = new Size(672, 372);
        this.m_mainTabPage.TabIndex = 0;
        this.m_mainTabPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");

        this.m_recordsTabPage.Anchor = AnchorStyles.None;
        this.m_recordsTabPage.Controls.Add(this.m_recordsPage);
        this.m_recordsTabPage.Key = StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜᒹᓊᓐᓎ");
        this.m_recordsTabPage.Location = new Point(0, 22);
        this.m_recordsTabPage.Name = StringDecoder.Decode("ᓖᒪᓍᓍᓛᓎᓜᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_recordsTabPage.Size = new Size(672, 372);
        this.m_recordsTabPage.TabIndex = 1;
        this.m_recordsTabPage.Text = StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜ");

        this.m_detailTabPage.Anchor = AnchorStyles.None;
        this.m_detailTabPage.Controls.Add(this.m_detailPage);
        this.m_detailTabPage.Key = StringDecoder.Decode("ᒭᓎᓝᓊᓒᓕᓜᒹᓊᓐᓎ");
        this.m_detailTabPage.Location = new Point(0, 22);
        this.m_detailTabPage.Name = StringDecoder.Decode("ᓖᒭᓎᓝᓊᓒᓕᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_detailTabPage.Size = new Size(672, 372);
        this.m_detailTabPage.TabIndex = 2;
        this.m_detailTabPage.Text = StringDecoder.Decode("ᒭᓎᓝᓊᓒᓕᓜ");

        this.m_gridTabPage.Anchor = AnchorStyles.None;
        this.m_gridTabPage.Controls.Add(this.m_gridPage);
        this.m_gridTabPage.Key = StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓝᓎᓖᓜᒹᓊᓐᓎ");
        this.m_gridTabPage.Location = new Point(0, 22);
        this.m_gridTabPage.Name = StringDecoder.Decode("ᓖᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓝᓎᓖᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_gridTabPage.Size = new Size(672, 372);
        this.m_gridTabPage.TabIndex = 3;
        this.m_gridTabPage.Text = StringDecoder.Decode("ᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒉᒲᓝᓎᓖᓜ");

        this.m_secondGridTabPage.Anchor = AnchorStyles.None;
        this.m_secondGridTabPage.Controls.Add(this.m_secondGridPage);
        this.m_secondGridTabPage.Key = StringDecoder.Decode("ᒱᓒᓜᓝᓘᓛᓢᒹᓊᓐᓎ");
        this.m_secondGridTabPage.Location = new Point(0, 22);
        this.m_secondGridTabPage.Name = StringDecoder.Decode("ᓖᒱᓒᓜᓝᓘᓛᓢᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.m_secondGridTabPage.Size = new Size(672, 372);
        this.m_secondGridTabPage.TabIndex = 4;
        this.m_secondGridTabPage.Text = StringDecoder.Decode("ᒱᓒᓜᓝᓘᓛᓢ");

        // The client size of 672 by 459 matches the layout sums above. The minimum size keeps the
        // window from shrinking below 680 by 496, and the form opens maximised.
        this.AutoScaleBaseSize = new Size(5, 13);
        this.ClientSize = new Size(672, 459);
        this.Controls.Add(this.m_tabStrip);
        this.Controls.Add(this.m_contentPanel);
        this.Controls.Add(this.leftDockArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Controls.Add(this.m_statusBar);
        this.MinimumSize = new Size(680, 496);
        this.Name = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.WindowState = FormWindowState.Maximized;
        ((ISupportInitialize)this.m_toolbarsManager).EndInit();
        ((ISupportInitialize)this.m_tabStrip).EndInit();
        this.m_tabStrip.ResumeLayout(false);
        this.m_mainTabPage.ResumeLayout(false);
        this.m_recordsTabPage.ResumeLayout(false);
        this.m_detailTabPage.ResumeLayout(false);
        this.m_gridTabPage.ResumeLayout(false);
        this.m_secondGridTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Runs once, before the first ContactForm is created or any static member is used, so
    /// commandHost is never null inside RouteFormCommand.
    /// </summary>
    static ContactForm()
    {
        commandHost = new AttributeCommandRouter(typeof(ContactForm), null, null);
    }

    /// <summary>
    /// Base class for the pages hosted in a ContactForm. DetailSyncEnabled() casts the page's
    /// InformationForm to ContactForm, and TypedInformationForm reads that form's Record as a
    /// Contact, so a page hosted by any other form type fails the cast.
    /// </summary>
    public class ContactFormBase : DetailRecordController
    {
        protected new ContactForm DetailSyncEnabled()
        {
            return (ContactForm)InformationForm;
        }

        protected new Contact TypedInformationForm()
        {
            return (Contact)this.DetailSyncEnabled().Record;
        }
    }
}

public partial class ContactDetailForm : ContactForm.ContactFormBase
{
    /// <summary>
    /// Vertical layout helper that splits the page height among the three panels.
    /// </summary>
    private Dalriza.Common.Layout.Springer m_layout;
    /// <summary>
    /// The contact's date rows, created on the first load and bound to m_historyGrid.
    /// </summary>
    private ContactDateList m_historyTable;

    /// <summary>
    /// InitializeControl must run first because it creates components, which the layout helper
    /// receives, and the three panels it arranges. The header keeps a fixed height, while the
    /// fields and grid panels each get weight 1.0 and share the rest equally: 372 - 120 = 252,
    /// giving 126 pixels each, which matches their designer sizes.
    /// </summary>
    public ContactDetailForm()
    {
        InitializeControl();

        m_layout = new Dalriza.Common.Layout.Springer(components);
        m_layout.Orientation = SpringerOrientation.Vertical;
        m_layout.ContainerControl = this;
        m_layout.AddFixedControl(m_headerPanel);
        m_layout.AddControl(m_fieldsPanel, 1.0);
        m_layout.AddControl(m_gridPanel, 1.0);
    }
    /// <summary>
    /// Registers the date grid only after the base has set up its own controls.
    /// </summary>
    protected override void InitializeControls()
    {
        base.InitializeControls();
        RegisterRecordGrid(m_historyGrid);
    }
    /// <summary>
    /// The base load runs first so the record is ready before its fields are copied into the text
    /// boxes, and notes are loaded as RTF. These fields refresh on every load. The date list is
    /// built only when initialLoad is true: matching rows are copied from the document's database
    /// into the cloned connection, that table is registered, and a list filtered to the current
    /// record id is bound to the grid with a stored grid layout.
    /// </summary>
    protected override void LoadData(bool initialLoad)
    {
        base.LoadData(initialLoad);

        Contact record = this.TypedInformationForm();

        m_customerIdTextBox.Text = record.CustomerId;
        m_languageTextBox.Text = record.Language;
        m_hobbiesTextBox.Text = record.Hobbies;
        m_referredByTextBox.Text = record.ReferredBy;
        m_spouseTextBox.Text = record.Spouse;
        m_childrenTextBox.Text = record.Children;
        m_departmentTextBox.Text = record.Department;
        m_professionTextBox.Text = record.Profession;
        m_notesEditor.SetRtfText(record.Notes);

        if (initialLoad)
        {
            ClonedDatabaseConnection().ContactDates.LoadRecords(CurrentDocument().GetDatabase().ContactDates, DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().ContactDates);
            m_historyTable = new ContactDateList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            m_historyTable.FilterOnContactId(CurrentRecordId());
            m_historyGrid.SetDataSource(m_historyTable);
            m_historyGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(4040L));
        }
    }
    /// <summary>
    /// Mirrors LoadData in reverse. After the base save, each text box is written back to the same
    /// Contact property it was loaded from, and notes are stored as RTF. UpdateData then commits
    /// any pending grid edits to the date rows.
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        Contact record = this.TypedInformationForm();
        record.CustomerId = m_customerIdTextBox.Text;
        record.Language = m_languageTextBox.Text;
        record.Hobbies = m_hobbiesTextBox.Text;
        record.ReferredBy = m_referredByTextBox.Text;
        record.Spouse = m_spouseTextBox.Text;
        record.Children = m_childrenTextBox.Text;
        record.Department = m_departmentTextBox.Text;
        record.Profession = m_professionTextBox.Text;
        record.Notes = m_notesEditor.GetRtfText();
        m_historyGrid.UpdateData();
    }

    /// <summary>
    /// Adds no checks of its own and passes on the base result, so it returns false only when base
    /// validation fails.
    /// </summary>
    protected override bool ValidateData()
    {
        if (!base.ValidateData())
            return false;
        return true;
    }

    /// <summary>
    /// Disposing components also releases the layout helper, since it was created on that
    /// container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }
}

/// <summary>
/// Designer half of the contact's details page: the personal and business fields in a fixed
/// header, the notes below it and the contact's dates grid at the bottom.
/// </summary>
public partial class ContactDetailForm
{
    /// <summary>
    /// Created in InitializeControl, then handed to the layout helper in the constructor and
    /// disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Panel m_headerPanel;
    private Panel m_fieldsPanel;
    private Panel m_gridPanel;
    private TextBox m_customerIdTextBox;
    private TextBox m_languageTextBox;
    private TextBox m_hobbiesTextBox;
    private TextBox m_referredByTextBox;
    private TextBox m_spouseTextBox;
    private TextBox m_childrenTextBox;
    private TextBox m_departmentTextBox;
    private TextBox m_professionTextBox;
    private RichNotesEditor m_notesEditor;
    private RecordGrid m_historyGrid;

    /// <summary>
    /// Builds a 640 by 120 header holding eight label and text box pairs in two columns (x 8 and x
    /// 324) and four rows 28 pixels apart (y 8, 36, 64, 92), with tab indices 0 to 7. The notes
    /// editor (tab 8) fills the panel at y 120, and the grid (tab 9) fills the panel at y 246. Both
    /// panels are 126 high, so 246 + 126 = 372, the page height. Each text box is created before
    /// AddField, which positions and adds it.
    /// </summary>
    private void InitializeControl()
    {
        this.components = new Container();
        this.m_headerPanel = new Panel();
        this.m_fieldsPanel = new Panel();
        this.m_gridPanel = new Panel();
        this.m_notesEditor = new RichNotesEditor();
        this.m_historyGrid = new RecordGrid();
        ((ISupportInitialize)(this.m_historyGrid)).BeginInit();
        this.m_headerPanel.SuspendLayout();
        this.m_fieldsPanel.SuspendLayout();
        this.m_gridPanel.SuspendLayout();
        this.SuspendLayout();
        this.m_headerPanel.Location = new Point(0, 0);
        this.m_headerPanel.Name = "m_headerPanel";
        this.m_headerPanel.Size = new Size(640, 120);
        this.m_customerIdTextBox = new TextBox();
        AddField(this.m_headerPanel, "Customer ID:", this.m_customerIdTextBox, 8, 8, 0);
        this.m_languageTextBox = new TextBox();
        AddField(this.m_headerPanel, "Language:", this.m_languageTextBox, 324, 8, 1);
        this.m_departmentTextBox = new TextBox();
        AddField(this.m_headerPanel, "Department:", this.m_departmentTextBox, 8, 36, 2);
        this.m_professionTextBox = new TextBox();
        AddField(this.m_headerPanel, "Profession:", this.m_professionTextBox, 324, 36, 3);
        this.m_spouseTextBox = new TextBox();
        AddField(this.m_headerPanel, "Spouse:", this.m_spouseTextBox, 8, 64, 4);
        this.m_childrenTextBox = new TextBox();
        AddField(this.m_headerPanel, "Children:", this.m_childrenTextBox, 324, 64, 5);
        this.m_hobbiesTextBox = new TextBox();
        AddField(this.m_headerPanel, "Hobbies:", this.m_hobbiesTextBox, 8, 92, 6);
        this.m_referredByTextBox = new TextBox();
        AddField(this.m_headerPanel, "Referred by:", this.m_referredByTextBox, 324, 92, 7);
        this.m_notesEditor.Dock = DockStyle.Fill;
        this.m_notesEditor.Name = "m_notesEditor";
        this.m_notesEditor.TabIndex = 8;
        this.m_fieldsPanel.Controls.Add(this.m_notesEditor);
        this.m_fieldsPanel.Location = new Point(0, 120);
        this.m_fieldsPanel.Name = "m_fieldsPanel";
        this.m_fieldsPanel.Size = new Size(640, 126);
        this.m_historyGrid.Dock = DockStyle.Fill;
        this.m_historyGrid.Name = "m_historyGrid";
        // The date grid shows row numbers and lets users delete rows. Deletions reach the data
        // when SaveData calls UpdateData.
        this.m_historyGrid.SetShowRecordNumbers(true);
        this.m_historyGrid.SetAllowDelete(true);
        this.m_historyGrid.TabIndex = 9;
        this.m_gridPanel.Controls.Add(this.m_historyGrid);
        this.m_gridPanel.Location = new Point(0, 246);
        this.m_gridPanel.Name = "m_gridPanel";
        this.m_gridPanel.Size = new Size(640, 126);
        this.Controls.Add(this.m_gridPanel);
        this.Controls.Add(this.m_fieldsPanel);
        this.Controls.Add(this.m_headerPanel);
        this.Name = "ContactDetailForm";
        this.Size = new Size(640, 372);
        ((ISupportInitialize)(this.m_historyGrid)).EndInit();
        this.m_headerPanel.ResumeLayout(false);
        this.m_fieldsPanel.ResumeLayout(false);
        this.m_gridPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Places a fixed 80 by 20 label at (x, y) and a 220 by 20 box 84 pixels to its right, then
    /// adds both to the panel. For the right column, x = 324 puts the box at 408 to 628, inside the
    /// 640-pixel panel. The caption text also becomes the box's Name.
    /// </summary>
    private static void AddField(Panel panel, string caption, TextBox box, int x, int y, int tabIndex)
    {
        Label label = new Label();
        label.Location = new Point(x, y);
        label.Size = new Size(80, 20);
        label.Text = caption;
        label.TextAlign = ContentAlignment.MiddleLeft;
        box.Location = new Point(x + 84, y);
        box.Name = caption;
        box.Size = new Size(220, 20);
        box.TabIndex = tabIndex;
        panel.Controls.Add(label);
        panel.Controls.Add(box);
    }
}
