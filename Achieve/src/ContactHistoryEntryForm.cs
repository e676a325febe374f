/*
 * Builds the detail window for a ContactHistoryEntry record: a main menu toolbar, a status bar,
 * and a tab strip whose single page hosts the ContactHistoryForm panel. The constructor builds the
 * controls, registers ContactHistories as the main table for the record id, turns off database
 * cloning, and only then calls CommonInitialization. Commands go first to the shared commandHost
 * router and then to the base form. The caption combines the panel, the contact name taken from a
 * master ContactForm, and a fixed suffix. Overrides expose the toolbars manager, status bar and
 * tab strip to the base form.
 */
using System;

public partial class ContactHistoryEntryForm : DocumentInformationForm {
    /// <summary>
    /// commandHost gets the first chance at each command; the base form sees it only when
    /// commandHost reports it unhandled.
    /// </summary>
    protected override bool RouteFormCommand(CommandInfo target, Dalriza.Command.CommandHandleCode code, System.Object parameter) {
        bool handled = commandHost.Handle(this, target, code, parameter);
        if (handled == false) {
            return base.RouteFormCommand(target, code, parameter);
        }
        return handled;
    }

    public ContactHistoryEntryForm(DocumentInformationForm parentForm, DocumentModel document, ProjectDataSet dataSet, System.Object recordId, bool isNew) : base(parentForm, document, dataSet, isNew) {
        InitializeComponent();
        // The main record table must be registered before CommonInitialization so the form's setup
        // finds the record identified by recordId.
        RegisterMainRecordTable(dataSet.ContactHistories, recordId);
        RequiresDatabaseClone = false;
        CommonInitialization();
    }

    protected override void InitializeFormControls() {
        // The standard menus are added before the tab is registered and activated.
        AddStandardMenus(true, -1, false);
        // The edit panel is registered as tab 0 and made active before base initialization runs.
        RegisterTab(0, Panel);
        SetActiveTab(Panel);
        base.InitializeFormControls();
    }
    protected override void UpdateCaption() {
        CurrentRecord();
        System.String contactName = string.Empty;
        ContactForm contactForm = this.MasterInformationForm as ContactForm;
        // Only a window opened from a ContactForm adds the contact's name; otherwise contactName
        // stays empty and the title carries just the entry's text and fixed suffix.
        if (contactForm != null) {
            // The contact name is placed between two fixed fragments; without a ContactForm
            // master, no name appears.
            contactName = StringDecoder.Decode("ᒉᓄ") + contactForm.GetContactName() + 
            StringDecoder.Decode("ᓆ");
        }
        System.String currentCaption = CurrentCaption;
        System.String caption = null;
        // The title is rebuilt on every call, but Text is assigned only when it differs from
        // CurrentCaption, so an unchanged title does not reset the window text.
        caption = Panel.DetailSyncEnabled + contactName + StringDecoder.Decode("ᒉᒖᒉᒬᓘᓗᓝᓊᓌᓝᒉᒱᓒᓜᓝᓘᓛᓢ");
        if (currentCaption != caption) {
            this.Text = caption;
        }
        // The base caption update runs after Text has been set.
        base.UpdateCaption();
    }

    /// <summary>
    /// Overridden empty, so this window refreshes no document views.
    /// </summary>
    protected override void UpdateDocumentViews() {}

    protected override void Dispose(bool disposing) {
        // Components are released only on an explicit dispose, not on the finalizer path.
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager {
        get {
            return UltraToolbarsManager;
        }
    }

    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar {
        get {
            return UltraStatusBar;
        }
    }

    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {
        get {
            return _TabStrip;
        }
    }

    protected override int ApplicationFormId {
        get {
            // Form id 140 identifies this window to the base form.
            return 140;
        }
    }

    protected ContactHistoryEntry CurrentRecord() {
        // Returns null when Record is not a ContactHistoryEntry.
        return Record as ContactHistoryEntry;
    }
    /// <summary>
    /// The main menu bar is the only toolbar; the left and right dock areas start with zero width
    /// and the bottom one with zero height.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
        ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
        this.UltraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
        this.UltraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
        this._Container = new System.Windows.Forms.Panel();
        this.Panel = new ContactHistoryForm();
        this.DockLeftArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this._TabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
        this._EditTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._TabStrip)).BeginInit();
        this._TabStrip.SuspendLayout();
        this._EditTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // UltraStatusBar
        // 
        this.UltraStatusBar.Location = new System.Drawing.Point(0, 372);
        this.UltraStatusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
        this.UltraStatusBar.Size = new System.Drawing.Size(624, 23);
        this.UltraStatusBar.TabIndex = 0;
        this.UltraStatusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
        // 
        // UltraToolbarsManager
        // 
        this.UltraToolbarsManager.DesignerFlags = 1;
        this.UltraToolbarsManager.DockWithinContainer = this;
        this.UltraToolbarsManager.ShowFullMenusDelay = 500;
        toolbar1.DockedColumn = 0;
        toolbar1.DockedRow = 0;
        toolbar1.IsMainMenuBar = true;
        toolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
        this.UltraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            toolbar1});
        // 
        // _Container
        // 
        this._Container.Cursor = System.Windows.Forms.Cursors.Default;
        this._Container.Dock = System.Windows.Forms.DockStyle.Fill;
        this._Container.Location = new System.Drawing.Point(0, 18);
        this._Container.Name = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
        this._Container.Size = new System.Drawing.Size(624, 354);
        this._Container.TabIndex = 1;
        // 
        // Panel
        // 
        ((DetailRecordController)this.Panel).DetailSyncEnabled = true;
        this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Panel.InformationForm = null;
        this.Panel.Location = new System.Drawing.Point(0, 0);
        this.Panel.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.Panel.Size = new System.Drawing.Size(624, 332);
        this.Panel.TabIndex = 1;
        // 
        // DockLeftArea
        // 
        this.DockLeftArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.DockLeftArea.BackColor = System.Drawing.SystemColors.Control;
        this.DockLeftArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.DockLeftArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.DockLeftArea.Location = new System.Drawing.Point(0, 18);
        this.DockLeftArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        this.DockLeftArea.Size = new System.Drawing.Size(0, 354);
        this.DockLeftArea.ToolbarsManager = this.UltraToolbarsManager;
        // 
        // rightDockArea
        // 
        this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDockArea.Location = new System.Drawing.Point(624, 18);
        this.rightDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.rightDockArea.Size = new System.Drawing.Size(0, 354);
        this.rightDockArea.ToolbarsManager = this.UltraToolbarsManager;
        // 
        // topDockArea
        // 
        this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDockArea.Location = new System.Drawing.Point(0, 0);
        this.topDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.topDockArea.Size = new System.Drawing.Size(624, 18);
        this.topDockArea.ToolbarsManager = this.UltraToolbarsManager;
        // 
        // bottomDockArea
        // 
        this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDockArea.Location = new System.Drawing.Point(0, 372);
        this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.bottomDockArea.Size = new System.Drawing.Size(624, 0);
        this.bottomDockArea.ToolbarsManager = this.UltraToolbarsManager;
        // 
        // _TabStrip
        // 
        this._TabStrip.AutoSetFocusOnClick = true;
        this._TabStrip.Controls.Add(this._EditTabPage);
        this._TabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
        this._TabStrip.Location = new System.Drawing.Point(0, 18);
        this._TabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
        this._TabStrip.Renderer = visualStudio2005ToolWindowTabStripRenderer;
        this._TabStrip.Size = new System.Drawing.Size(624, 354);
        this._TabStrip.TabIndex = 6;
        this._TabStrip.Text = StringDecoder.Decode("ᒽᓊᓋᒼᓝᓛᓒᓙ");
        // 
        // _EditTabPage
        // 
        this._EditTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this._EditTabPage.Controls.Add(this.Panel);
        this._EditTabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this._EditTabPage.Location = new System.Drawing.Point(0, 22);
        this._EditTabPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this._EditTabPage.Size = new System.Drawing.Size(624, 332);
        this._EditTabPage.TabIndex = 0;
        this._EditTabPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
        // 
        // ContactHistoryEntryForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(624, 395);
        this.Controls.Add(this._TabStrip);
        this.Controls.Add(this._Container);
        this.Controls.Add(this.DockLeftArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Controls.Add(this.UltraStatusBar);
        this.MinimumSize = new System.Drawing.Size(520, 328);
        this.Name = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒱᓒᓜᓝᓘᓛᓢᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._TabStrip)).EndInit();
        this._TabStrip.ResumeLayout(false);
        this._EditTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// One AttributeCommandRouter is shared by every instance of this form.
    /// </summary>
    static ContactHistoryEntryForm() {
        // Both other arguments are null, so an unhandled command returns false and
        // RouteFormCommand passes it to the base form.
        commandHost = new AttributeCommandRouter(typeof(ContactHistoryEntryForm), null, null);
    }

    public class ChildFormContext : DetailRecordController {
        protected ContactHistoryEntryForm DetailSyncEnabled() {
            // The cast throws if InformationForm is a different form type; a null InformationForm
            // gives null.
            return (ContactHistoryEntryForm)InformationForm;
        }

        protected ContactHistoryEntry TypedInformationForm() {
            // Throws NullReferenceException when InformationForm is null, and an invalid cast when
            // Record is not a ContactHistoryEntry.
            return (ContactHistoryEntry)DetailSyncEnabled().Record;
        }

        public ChildFormContext() {
        }
    }
}
