/*
 * Provides the shared base for document windows that edit data across tabbed pages, with dirty
 * tracking, undo, keyboard commands and the load and save cycle. Derived forms register pages and
 * tabs with RegisterTab or RegisterPage. OnLoad then calls InitialUpdate, which restores the
 * layout and loads general data before each page's data. Save validates every page, then commits
 * grids, saves pages and general data, and clears the dirty flag. Commands go to the active page
 * first and then to the form. Undoable actions are wrapped per page when there are several tabs,
 * and are collected into open compound actions before they reach the undo manager.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.TabStrip;
using Dalriza;
using Dalriza.Command;
using Dalriza.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

public partial class BaseDocumentForm : Form, ICommandRouter, IChordNotifier, ICommandContext {
    /// <summary>
    /// Backing flag for the dirty state. It changes only through SetDirty, which also refreshes the
    /// caption marker.
    /// </summary>
    private bool dirty;
    /// <summary>
    /// Created in the constructor with this form and held for the form's lifetime.
    /// </summary>
    private FormBoundsTracker boundsSaver;
    private UndoManager undoManager;
    /// <summary>
    /// Stays null unless CommonInitialization finds a StatusBar, so every chord notification checks
    /// it before use.
    /// </summary>
    private StatusBarController statusBarController;

    /// <summary>
    /// True while a load bracket is open. RecordTableRecordChangedHandler checks it so that filling
    /// tables during a load does not mark the form dirty.
    /// </summary>
    protected bool dataUpdating;

    /// <summary>
    /// Set to true only while SavePageData runs. HandleFormInformationChanged ignores change
    /// notices while it is set, so the form's own save does not trigger a reload.
    /// </summary>
    protected bool dataUpdated;

    protected bool informationChangePending;

    /// <summary>
    /// Offers the command to the active page first and falls back to the form's own bindings only
    /// when the page returns false, so a page can override any form-level command.
    /// </summary>
    public virtual bool RouteCommand(CommandInfo commandbar, CommandHandleCode type, Object info) {
        bool retval = this.RoutePageCommand(commandbar, type, info);
        if (!retval) {
            retval = this.RouteFormCommand(commandbar, type, info);
        }
        return retval;
    }

    protected virtual bool RouteFormCommand(CommandInfo commandbar, CommandHandleCode type, Object info) {
        // Form-level handling goes through the class-wide eventBinder, with this form as the
        // target.
        return BaseDocumentForm.eventBinder.Handle(this, commandbar, type, info);
    }

    protected virtual bool RoutePageCommand(CommandInfo commandbar, CommandHandleCode type, Object info) {
        // A page that does not implement ICommandRouter never handles commands, and the form
        // handles them instead.
        IDataForm currentPage = this.ActiveFormPage;
        if ((currentPage != null) && (currentPage is ICommandRouter)) {
            return ((ICommandRouter) (currentPage)).RouteCommand(commandbar, type, info);
        }
        return false;
    }

    public virtual long GetCommandContextId() {
        // Matches the context id that RegisterCommandBindings registers and pushes, which links
        // this form to that set of shortcuts.
        return 4294967316L;
    }

    /// <summary>
    /// Maps a key object to a hint object. Entries are added with Hashtable.Add, so a duplicate or
    /// null key throws.
    /// </summary>
    protected Hashtable changeHints = new Hashtable();

    /// <summary>
    /// Holds controls whose edits should not count as modifications. The value is always true, and
    /// only the key's presence matters.
    /// </summary>
    protected Hashtable nonModifyControls = new Hashtable();

    protected ControlUndoState currentUndoControl;

    protected int changeCounter;

    protected bool suppressHints;

    /// <summary>
    /// Holds the registered pages in registration order. Initialization, loading, validation and
    /// saving all walk this list in that order.
    /// </summary>
    protected ArrayList dataUpdateTargets = new StrictArrayList(typeof(IDataForm));

    /// <summary>
    /// Nesting depth of BeginLoadData calls. dataUpdating is cleared only when this depth returns
    /// to zero.
    /// </summary>
    protected int loadDepth;

    private bool isUndoEnabled = true;

    /// <summary>
    /// Stack of open CompositeAction objects. While it is not empty, new actions go into the top
    /// entry instead of the undo manager.
    /// </summary>
    private Stack compoundActions = new Stack();

    /// <summary>
    /// Grids registered through RegisterRecordGrid, with no duplicates. FlushRecordGrids commits
    /// them before a save.
    /// </summary>
    private ArrayList activeRecords = new ArrayList();

    private bool hintsEnabled = true;

    /// <summary>
    /// Per-key integer store that StoreIntValue writes to. A later value for the same key replaces
    /// the earlier one.
    /// </summary>
    private Hashtable intValues = new Hashtable();

    private bool isChangeTracking = true;

    /// <summary>
    /// Reentrancy guard, so a second change notice that arrives while the reload question is still
    /// open does not show a second dialog.
    /// </summary>
    private bool isHandlingInformationChange;

    private System.Windows.Forms.ImageList imageList;

    private System.Windows.Forms.Control owningControl;

    public BaseDocumentForm() {
        // Runs before the undo manager and bounds tracker are created, so common controls are set
        // up before any control work starts.
        AppInfo.InitCommonControls();
        undoManager = new UndoManager();
        boundsSaver = new FormBoundsTracker(this);
    }

    public virtual void SetDirty(bool dirty) {
        // While IsDataUpdated reports true, a request to mark the form dirty is ignored. Clearing
        // the flag always goes through and refreshes the caption.
        if (dirty && IsDataUpdated()) {
            return;
        }
        this.dirty = dirty;
        UpdateCaption();
    }


    ///<summary>Notify the form that a keyboard chord is being watched for</summary>
    public virtual void NotifyWaitingForChordCompletion(String description, Keys key) {
        // Shows the formatted chord prompt in the status bar while the router waits for the second
        // key. Nothing is shown if the form has no status bar.
        if (statusBarController != null) {
            String message = ShortcutRouter.FormatMessage(description);
            statusBarController.ShowMessage(message, 12000);
        }
    }

    public virtual void NotifyChordCompleted() {
        if (statusBarController != null) {
            // Clears the chord prompt once the second key has matched a command.
            statusBarController.ClearMessage();
        }
    }

    public virtual void NotifyChordNotFound(string parentdescription, string keydescription, Keys parentkey, Keys key) {
        // Reports a chord whose second key matched nothing, using both key descriptions.
        if (statusBarController != null) {
            string message = ShortcutRouter.FormatMessage(parentdescription, keydescription);
            statusBarController.ShowMessage(message, 12000);
        }
    }

    /// <summary>
    /// Sets up the shared shortcut router for information forms. Derived forms choose whether the
    /// text formatting group and the extended action group are included.
    /// </summary>
    public static void RegisterCommandBindings(bool includeTextCommands, bool includeExtendedCommands) {
        // The lock protects only the one-time flag, so exactly one caller does the context and
        // command registration. Every caller then goes on to apply commands and assign keys.
        bool firstRegistration = false;
        System.Type lockType;
        Monitor.Enter(lockType = typeof(BaseDocumentForm));
        try {
            if (!commandsRegistered) {
                firstRegistration = true;
                commandsRegistered = true;
            }
        }
        finally {
            Monitor.Exit(lockType);
        }
        ShortcutRouter router = ShortcutRouter.GetInstance();
        if (firstRegistration) {
            // The context id is the same one that GetCommandContextId returns.
            router.RegisterContext(4294967316L, "Information Form");
            router.AddCommand(StringDecryptor.Decrypt(@"ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒗᒯᓒᓕᓎᒗᒼᓊᓟᓎ"), (long)StandardCommands.IFCommit, StringDecryptor.Decrypt(@"ᒼᓊᓟᓎᒉᓌᓑᓊᓗᓐᓎᓜᒉᓒᓗᒉᓝᓑᓎᒉᓏᓘᓛᓖ"));
            router.AddCommand(StringDecryptor.Decrypt(@"ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒗᒯᓒᓕᓎᒗᒼᓊᓟᓎᒪᓗᓍᒬᓕᓘᓜᓎ"), (long)StandardCommands.IFCommitAndClose, StringDecryptor.Decrypt(@"ᒼᓊᓟᓎᒉᓌᓑᓊᓗᓐᓎᓜᒉᓒᓗᒉᓏᓘᓛᓖᒉᓊᓗᓍᒉᓌᓕᓘᓜᓎᒉᓒᓝ"));
            router.AddCommand(StringDecryptor.Decrypt(@"ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒗᒯᓒᓕᓎᒗᒬᓕᓘᓜᓎ"), (long)StandardCommands.IFClose, StringDecryptor.Decrypt(@"ᒬᓕᓘᓜᓎᒉᓝᓑᓎᒉᓏᓘᓛᓖ"));
            router.AddCommand(StringDecryptor.Decrypt(@"ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒗᒪᓌᓝᓒᓘᓗᓜᒗᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ"), (long)StandardCommands.IFOpenSelectedItems, StringDecryptor.Decrypt(@"ᒸᓙᓎᓗᒉᓜᓎᓕᓎᓌᓝᓎᓍᒉᓒᓝᓎᓖᒑᓜᒒ"));
            // The standard commands the bindings below apply and bind to keys.
            foreach (StandardCommands command in Enum.GetValues(typeof(StandardCommands))) {
                // Skips commands that already exist, such as the four added just above, so no
                // command id is added twice.
                if (router.FindCommand((long)command) == null)
                    router.AddCommand(command.ToString(), (long)command, command.ToString());
            }
        }
        // All apply and assign calls below run between this push of the form's context and the
        // PopContext at the end of the method.
        router.PushContext(4294967316L);
        // Commands are applied only when the router reports a current context. Shortcut assignment
        // below runs in either case.
        if (router.CurrentContext != null) {
            router.ApplyCurrentContext((long)StandardCommands.IFCommit);
            router.ApplyCurrentContext((long)StandardCommands.IFCommitAndClose);
            router.ApplyCurrentContext((long)StandardCommands.IFClose);
            router.ApplyCurrentContext((long)StandardCommands.IFOpenSelectedItems);

            router.ApplyCurrentContext((long)StandardCommands.EditClear);
            router.ApplyCurrentContext((long)StandardCommands.EditCopy);
            router.ApplyCurrentContext((long)StandardCommands.EditCut);
            router.ApplyCurrentContext((long)StandardCommands.EditDelete);
            router.ApplyCurrentContext((long)StandardCommands.EditPaste);
            router.ApplyCurrentContext((long)StandardCommands.EditRedo);
            router.ApplyCurrentContext((long)StandardCommands.EditSelectAll);
            router.ApplyCurrentContext((long)StandardCommands.EditUndo);
            router.ApplyCurrentContext((long)StandardCommands.EditFillDown);

            router.ApplyCurrentContext((long)StandardCommands.HelpHelp);
            router.ApplyCurrentContext((long)StandardCommands.HelpContents);
            router.ApplyCurrentContext((long)StandardCommands.HelpIndex);
            router.ApplyCurrentContext((long)StandardCommands.HelpSearch);
            router.ApplyCurrentContext((long)StandardCommands.HelpAbout);

            // The formatting group is applied only for forms that edit text.
            if (includeTextCommands) {
                router.ApplyCurrentContext((long)StandardCommands.FormatAlignCenter);
                router.ApplyCurrentContext((long)StandardCommands.FormatAlignFull);
                router.ApplyCurrentContext((long)StandardCommands.FormatAlignLeft);
                router.ApplyCurrentContext((long)StandardCommands.FormatAlignRight);
                router.ApplyCurrentContext((long)StandardCommands.FormatBold);
                router.ApplyCurrentContext((long)StandardCommands.FormatBullets);
                router.ApplyCurrentContext((long)StandardCommands.FormatBulletsAndNumbering);
                router.ApplyCurrentContext((long)StandardCommands.FormatDecreaseIndent);
                router.ApplyCurrentContext((long)StandardCommands.FormatFont);
                router.ApplyCurrentContext((long)StandardCommands.FormatIncreaseIndent);
                router.ApplyCurrentContext((long)StandardCommands.FormatItalic);
                router.ApplyCurrentContext((long)StandardCommands.FormatNumbering);
                router.ApplyCurrentContext((long)StandardCommands.FormatParagraph);
                router.ApplyCurrentContext((long)StandardCommands.FormatStrikethrough);
                router.ApplyCurrentContext((long)StandardCommands.FormatUnderline);
            }
            
            // The outline and record actions (indent, move, expand and collapse levels, pickup and
            // drop) are applied only for forms that ask for extended commands.
            if (includeExtendedCommands) {
                router.ApplyCurrentContext((long)StandardCommands.ActionsOutdent);
                router.ApplyCurrentContext((long)StandardCommands.ActionsIndent);
                router.ApplyCurrentContext((long)StandardCommands.ActionsMoveUp);
                router.ApplyCurrentContext((long)StandardCommands.ActionsMoveDown);
                router.ApplyCurrentContext((long)StandardCommands.ActionsInsertBefore);
                router.ApplyCurrentContext((long)StandardCommands.ActionsInsertAsChild);
                router.ApplyCurrentContext((long)StandardCommands.ActionsInsertTopLevel);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandAllGroups);
                router.ApplyCurrentContext((long)StandardCommands.ActionsCollapseAllGroups);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandAllChildren);
                router.ApplyCurrentContext((long)StandardCommands.ActionsCollapse);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRemovePriorityGaps);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandAll);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel1);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel2);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel3);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel4);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel5);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel6);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel7);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel8);
                router.ApplyCurrentContext((long)StandardCommands.ActionsExpandToLevel9);
                router.ApplyCurrentContext((long)StandardCommands.ActionsInsertAfter);
                router.ApplyCurrentContext((long)StandardCommands.ActionsReprioritizeUnique);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRecordPickup);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRecordDropAsChild);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRecordDropAtSameLevel);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRecordDropCopyAsChild);
                router.ApplyCurrentContext((long)StandardCommands.ActionsRecordDropCopyAtSameLevel);
            }
        }
        // Single-stroke shortcuts use AssignShortcut. Two-stroke chords use AssignChordShortcut
        // with a first key and a second key. These chords are what produce the chord notifications
        // above.
        router.AssignShortcut((long)StandardCommands.IFCommit, Keys.S | Keys.Control);
        router.AssignShortcut((long)StandardCommands.IFCommitAndClose, Keys.W | Keys.Shift | Keys.Control);
        router.AssignShortcut((long)StandardCommands.IFClose, Keys.W | Keys.Control);
        router.AssignShortcut((long)StandardCommands.IFOpenSelectedItems, Keys.O | Keys.Control);
        if (includeTextCommands) {
            // Most formatting chords share the same first stroke and differ only in the second
            // key. Two of them differ only by Shift on the second key.
            router.AssignChordShortcut((long)StandardCommands.FormatAlignCenter, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.E);
            router.AssignChordShortcut((long)StandardCommands.FormatAlignLeft, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.L);
            router.AssignChordShortcut((long)StandardCommands.FormatAlignRight, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.R);
            router.AssignShortcut((long)StandardCommands.FormatBold, Keys.B | Keys.Control);
            router.AssignShortcut((long)StandardCommands.FormatItalic, Keys.I | Keys.Control);
            router.AssignShortcut((long)StandardCommands.FormatUnderline, Keys.U | Keys.Control);
            router.AssignChordShortcut((long)StandardCommands.FormatFont, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.F);
            router.AssignChordShortcut((long)StandardCommands.FormatAlignFull, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.J);
            router.AssignChordShortcut((long)StandardCommands.FormatBullets, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.B);
            router.AssignChordShortcut((long)StandardCommands.FormatBulletsAndNumbering, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.B | Keys.Shift);
            router.AssignShortcut((long)StandardCommands.FormatDecreaseIndent, Keys.MButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.F17 | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.FormatIncreaseIndent, Keys.RButton | Keys.MButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.F17 | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignChordShortcut((long)StandardCommands.FormatNumbering, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.N);
            router.AssignChordShortcut((long)StandardCommands.FormatParagraph, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.P);
            router.AssignChordShortcut((long)StandardCommands.FormatStrikethrough, Keys.F | Keys.Shift | Keys.Control | Keys.Alt, Keys.S);
        }
        router.AssignShortcut((long)StandardCommands.EditCopy, Keys.C | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditCut, Keys.X | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditDelete, Keys.D | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditPaste, Keys.V | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditRedo, Keys.Y | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditSelectAll, Keys.A | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditUndo, Keys.Z | Keys.Control);
        router.AssignShortcut((long)StandardCommands.EditFillDown, Keys.D | Keys.Shift | Keys.Control);
        router.AssignShortcut((long)StandardCommands.HelpHelp, Keys.F1);
        router.AssignShortcut((long)StandardCommands.HelpContents, Keys.F1 | Keys.Control | Keys.Alt);
        router.AssignShortcut((long)StandardCommands.HelpIndex, Keys.F2 | Keys.Control | Keys.Alt);
        router.AssignShortcut((long)StandardCommands.HelpSearch, Keys.F3 | Keys.Control | Keys.Alt);

        if (includeExtendedCommands) {
            router.AssignShortcut((long)StandardCommands.ActionsOutdent, Keys.LButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsIndent, Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsMoveUp, Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsMoveDown, Keys.Back | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsExpandAllGroups, Keys.OemCloseBrackets | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsCollapseAllGroups, Keys.OemOpenBrackets | Keys.Shift | Keys.Control | Keys.Alt);
            router.AssignShortcut((long)StandardCommands.ActionsExpandAllChildren, Keys.OemCloseBrackets | Keys.Shift | Keys.Control);
            router.AssignShortcut((long)StandardCommands.ActionsCollapse, Keys.OemOpenBrackets | Keys.Shift | Keys.Control);
            router.AssignShortcut((long)StandardCommands.ActionsExpandAll, Keys.OemCloseBrackets | Keys.Control);
            // Expand-to-level chords share one first stroke, and the digit key picks the level.
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel1, Keys.L | Keys.Shift | Keys.Control, Keys.D1);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel2, Keys.L | Keys.Shift | Keys.Control, Keys.D2);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel3, Keys.L | Keys.Shift | Keys.Control, Keys.D3);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel4, Keys.L | Keys.Shift | Keys.Control, Keys.D4);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel5, Keys.L | Keys.Shift | Keys.Control, Keys.D5);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel6, Keys.L | Keys.Shift | Keys.Control, Keys.D6);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel7, Keys.L | Keys.Shift | Keys.Control, Keys.D7);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel8, Keys.L | Keys.Shift | Keys.Control, Keys.D8);
            router.AssignChordShortcut((long)StandardCommands.ActionsExpandToLevel9, Keys.L | Keys.Shift | Keys.Control, Keys.D9);

            router.AssignShortcut((long)StandardCommands.ActionsRecordPickup, Keys.X | Keys.Shift | Keys.Control);

            // Drop chords share one first stroke. C drops as a child and V drops at the same
            // level, and adding Shift to the second key makes a copy instead.
            router.AssignChordShortcut((long)StandardCommands.ActionsRecordDropAsChild, Keys.V | Keys.Shift | Keys.Control | Keys.Alt, Keys.C);
            router.AssignChordShortcut((long)StandardCommands.ActionsRecordDropAtSameLevel, Keys.V | Keys.Shift | Keys.Control | Keys.Alt, Keys.V);
            router.AssignChordShortcut((long)StandardCommands.ActionsRecordDropCopyAsChild, Keys.V | Keys.Shift | Keys.Control | Keys.Alt, Keys.C | Keys.Shift);
            router.AssignChordShortcut((long)StandardCommands.ActionsRecordDropCopyAtSameLevel, Keys.V | Keys.Shift | Keys.Control | Keys.Alt, Keys.V | Keys.Shift);
            router.AssignChordShortcut((long)StandardCommands.ActionsRemovePriorityGaps, Keys.P | Keys.Control, Keys.G);
            router.AssignChordShortcut((long)StandardCommands.ActionsReprioritizeUnique, Keys.P | Keys.Control, Keys.U);
        }
        // Popped unconditionally, so the push above is always balanced.
        router.PopContext();
    }

    /// <summary>
    /// Returns false when validation fails or when validation itself throws. An exception from
    /// SaveFormData is reported without being rethrown, and the method still returns true after
    /// EndDataUpdate. The wait cursor is always restored.
    /// </summary>
    public virtual bool Save() {
        Cursor.Current = Cursors.WaitCursor;
        try {
            // Validation runs before any data is written, so a failing page blocks the whole save.
            if (ValidateFormData()) {
                BeginDataUpdate();
                try {
                    try {
                        this.SaveFormData();
                    } catch (Exception saveError) {
                        ModelApplication.GetInstance().ReportException(saveError, false);
                    }
                } finally {
                    this.EndDataUpdate();
                }
                return true;
            }
            return false;
        } catch (Exception error) {
            ModelApplication.GetInstance().ReportException(error, false);
            return false;
        } finally {
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Calls may nest. For example, two Begin calls followed by two End calls move loadDepth from 2
    /// to 1 (still loading) and then to 0, which clears dataUpdating.
    /// </summary>
    public virtual void BeginLoadData() {
        this.dataUpdating = true;
        this.loadDepth++;
    }

    public virtual void EndLoadData() {
        // Clamped at zero, so an extra EndLoadData cannot drive the depth negative and leave later
        // loads unbalanced.
        this.loadDepth = Math.Max(0, (this.loadDepth - 1));
        if ((this.loadDepth == 0)) {
            this.dataUpdating = false;
        }
    }

    public virtual void RegisterNonModifyControl(Control ctrl) {
        // Uses the indexer instead of Add, so registering the same control twice is harmless.
        nonModifyControls[ctrl] = true;
    }

    /// <summary>
    /// Selects the first page whose Tag equals the id. The Tag must be a boxed long, as RegisterTab
    /// stores it. A boxed int with the same value does not match, because Equals compares types as
    /// well.
    /// </summary>
    public virtual void SetActiveTab(long tagid) {
        TabStrip tabstrip = this.TabStrip;
        if (tabstrip != null) {
            for (int i = 0; i < tabstrip.Pages.Count; i++) {
                if ((tabstrip.Pages[i].Tag != null) && tabstrip.Pages[i].Tag.Equals(tagid)) {
                    // Skips reassignment when the page is already selected and visible. A selected
                    // page that is hidden is reassigned.
                    if ((tabstrip.SelectedIndex == i) && tabstrip.Pages[i].Visible) {
                        return;
                    }
                    tabstrip.SelectedIndex = i;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Walks up the control's parents until some tab page contains one of them, then selects that
    /// page. If no page contains any of them, the selection is left as it is.
    /// </summary>
    public virtual void SetActiveTab(Control ctrl) {
        TabStrip tabstrip = this.TabStrip;
        if (tabstrip != null) {
            bool found = false;
            for (; (found == false) && (ctrl != null); ctrl = ctrl.Parent) {
                for (int i = 0; i < tabstrip.Pages.Count; i++) {
                    if (tabstrip.Pages[i].Contains(ctrl)) {
                        if (tabstrip.SelectedIndex != i) {
                            tabstrip.SelectedIndex = i;
                        }
                        found = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts only whole numbers inside the inclusive range. For example, with min 1 and max 10,
    /// the text 10 passes while 0, 11 and abc fail. Note that max comes before min in the parameter
    /// list.
    /// </summary>
    public virtual bool ValidateInt32(Control ctrl, TextBoxBase textbox, string name, int max, int min) {
        try {
            int val = int.Parse(textbox.Text);
            // On failure the tab holding ctrl is brought forward, a message is shown, and the text
            // box is focused with its text selected, so the user can retype at once.
            if ((val < min) || (val > max)) {
                if (ctrl != null) {
                    this.SetActiveTab(ctrl);
                }
                AppInfo.ShowMessage((((name + StringDecryptor.Decrypt(@"ᒉᓖᓞᓜᓝᒉᓋᓎᒉᓋᓎᓝᓠᓎᓎᓗᒉ")) + min.ToString()) + StringDecryptor.Decrypt(@"ᒉᓊᓗᓍᒉ")) + max.ToString(), StringDecryptor.Decrypt(@"ᒲᓗᓟᓊᓕᓒᓍᒉᒿᓊᓕᓞᓎ"));
                textbox.Focus();
                textbox.SelectAll();
                return false;
            }
        } catch {
            if (ctrl != null) {
                this.SetActiveTab(ctrl);
            }
            AppInfo.ShowMessage((((name + StringDecryptor.Decrypt(@"ᒉᓖᓞᓜᓝᒉᓋᓎᒉᓋᓎᓝᓠᓎᓎᓗᒉ")) + min.ToString()) + StringDecryptor.Decrypt(@"ᒉᓊᓗᓍᒉ")) + max.ToString(), StringDecryptor.Decrypt(@"ᒲᓗᓟᓊᓕᓒᓍᒉᒿᓊᓕᓞᓎ"));
            textbox.Focus();
            textbox.SelectAll();
            return false;
        }
        return true;
    }

    public virtual void SetCurrentUndoControl(Control ctrl) {
        if (ctrl != null) {
            // Replaces any earlier state with a new ControlUndoState for the given control.
            // Passing null clears it.
            currentUndoControl = new ControlUndoState(ctrl);
        } else {
            currentUndoControl = null;
        }
    }

    public virtual void AddChangeHint(Object object1, Object object2) {
        // Hashtable.Add throws on a key that is already present, so ClearChangeHints must run
        // before the same key is hinted again.
        changeHints.Add(object1, object2);
    }

    public virtual Object GetChangeHint(Object object1) {
        // Returns null for a key that has no hint.
        return changeHints[object1];
    }

    public virtual void ClearChangeHints() {
        changeHints.Clear();
    }

    /// <summary>
    /// A null table is ignored. Each call adds another subscription, so a table registered twice
    /// raises the handler twice. That is harmless here because SetDirty only sets a flag.
    /// </summary>
    public virtual void RegisterRecordTable(IRecordTable table) {
        if (table == null) {
            return;
        }
        table.RecordChanged += new RecordChangeHandler(this.RecordTableRecordChangedHandler);
    }

    public virtual void RecordTableRecordChangedHandler(Object sender, RecordChangeArgs erc) {
        // Nothing and Commit actions are ignored, and so is any change made during a load bracket.
        // Only real edits outside loading mark the form dirty.
        if ((erc.GetAction() != DataRowAction.Nothing) && (erc.GetAction() != DataRowAction.Commit) && !this.dataUpdating) {
            this.SetDirty(true);
        }
    }

    public virtual void RegisterRecordGrid(RecordGrid grid) {
        // Registration with the status text manager happens on every call, before the duplicate
        // check below.
        if (StatusTextManager != null) {
            StatusTextManager.RegisterGrid(grid);
        }
        // A grid registered twice is kept once, so FlushRecordGrids commits each grid a single
        // time and each cell edit becomes one undoable action.
        if (!activeRecords.Contains(grid)) {
            activeRecords.Add(grid);
            grid.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.HandleBeforeCellUpdate);
            grid.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.AfterRowUpdateHandler);
        }
    }

    /// <summary>
    /// A clean form returns true without saving. When bAsk is set and the user cancels the prompt,
    /// the method returns false and nothing is saved. In every other case the result of Save is
    /// returned.
    /// </summary>
    public virtual bool ForceCommit(bool bAsk) {
        if (this.IsDirty) {
            if (bAsk) {
                DialogResult value = AppInfo.ShowMessage(StringDecryptor.Decrypt(@"ᒬᓑᓊᓗᓐᓎᓜᒉᓖᓞᓜᓝᒉᓋᓎᒉᓜᓊᓟᓎᓍᒉᓋᓎᓏᓘᓛᓎᒉᓌᓘᓗᓝᓒᓗᓞᓒᓗᓐ"), StringDecryptor.Decrypt(@"ᒼᓊᓟᓎᒉᒬᓑᓊᓗᓐᓎᓜ"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if ((value == DialogResult.Cancel) || (value == DialogResult.No)) {
                    return false;
                }
            }
            return this.Save();
        }
        return true;
    }

    /// <summary>
    /// Always scopes to the page. EndCompoundAction also uses this method, so a finished compound
    /// is wrapped in the same way.
    /// </summary>
    public void AddAction(IUndoableAction action) {
        this.AddCommandAction(action, true);
    }

    public virtual void AddCommandAction(IUndoableAction action, bool scopeToPage) {
        if (action != null) {
            // With more than one tab page, the action is wrapped in a ControlScopedAction tied to
            // the control it belongs to. A ControlUndoState supplies its own control, and any
            // other action uses the active control.
            if (scopeToPage) {
                TabStrip tabstrip = this.TabStrip;
                if ((tabstrip != null) && (tabstrip.Pages.Count > 1)) {
                    Control ctrl = this.GetActiveControl();
                    if (action is ControlUndoState) {
                        ctrl = ((ControlUndoState) (action)).GetControl();
                    }
                    action = new ControlScopedAction(this, action, ctrl);
                }
            }
            // Goes into the innermost open compound if there is one, otherwise straight to the
            // undo manager.
            if (compoundActions.Count > 0) {
                CompositeAction compound = ((CompositeAction) (this.compoundActions.Peek()));
                compound.AddAction(action);
            } else {
                undoManager.RecordAction(action);
            }
        }
    }

    public void ClearUndoHistory() {
        undoManager.ClearAll();
    }

    /// <summary>
    /// Compounds nest. For example, Begin A, Begin B, an added action, then End and End: the action
    /// goes into B, B is added into A, and A alone is recorded in the undo manager.
    /// </summary>
    public virtual void BeginCompoundAction(string title) {
        IUndoableAction action = new CompositeAction(title);
        compoundActions.Push(action);
    }

    public virtual void EndCompoundAction() {
        // An End call with no open compound is ignored.
        if (compoundActions.Count > 0) {
            CompositeAction action = ((CompositeAction) (compoundActions.Pop()));
            // Routed through AddAction, so the finished compound lands in the enclosing compound
            // or in the undo manager.
            this.AddAction(action);
        }
    }

    public void StoreIntValue(string key, int value) {
        intValues[key] = value;
    }

    public virtual void ViewAttachments() {
    }

    /// <summary>
    /// Nothing in this class calls it, so derived forms must call it after their controls exist.
    /// The status bar controller is created first. Controls are then hooked and toolbars
    /// registered. The status handler is connected only when both a controller and a toolbars
    /// manager exist.
    /// </summary>
    protected virtual void CommonInitialization() {
        if ((this.StatusBar != null)) {
            this.statusBarController = new StatusBarController(this.StatusBar, null);
        }
        this.InitializeFormControls();
        this.RegisterToolbarsManager();
        this.LoadToolbarsManagerPreferences();
        if ((this.statusBarController != null)) {
            if ((this.ToolbarsManager != null)) {
                ShortcutRouter.GetInstance().SetManagerStatusHandler(this.ToolbarsManager, this.statusBarController);
            }
            statusBarController.AttachTo(this);
        }
    }

    /// <summary>
    /// Joins the form's tools to the standard commands their keys name, with this form as their
    /// handler, so a click on a tool runs the command through RouteCommand.
    /// </summary>
    protected virtual void RegisterToolbarsManager() {
        UltraToolbarsManager manager = this.ToolbarsManager;
        if ((manager != null)) {
            ShortcutRouter router = ShortcutRouter.GetInstance();
            router.RegisterManagerWithHandler(manager, this);
            // Passes the tool list that ToolCommandTranslator builds from StandardCommands to the
            // router's per-tool handling for this manager.
            router.ForEachTool(manager, new ToolCommandTranslator(typeof(StandardCommands), false, false).GetTools());
        }
    }

    protected virtual void LoadToolbarsManagerPreferences() {
    }

    protected virtual void SaveToolbarsManagerPreferences() {
    }

    /// <summary>
    /// Called from OnLoad. The layout is restored before any data loads, and a failed load closes
    /// the form.
    /// </summary>
    protected virtual void InitialUpdate() {
        this.InitializeLayout(this.GetFormLayout());
        if (!LoadFormData()) {
            Close();
        }
    }

    protected virtual FormLayout GetFormLayout() {
        return null;
    }

    protected virtual void InitializeLayout(FormLayout layout) {
        if ((layout != null)) {
            layout.RestoreLayout(this);
        }
    }

    protected virtual void SaveFormLayout() {
    }

    /// <summary>
    /// Appends the marker string once when the form is dirty. When the form is clean and the
    /// caption ends with the marker, the last character of the caption is removed.
    /// </summary>
    protected virtual void UpdateCaption() {
        if (this.IsDirty) {
            if (!this.Text.EndsWith(StringDecryptor.Decrypt(@"ᒓ"))) {
                this.Text = (this.Text + StringDecryptor.Decrypt(@"ᒓ"));
            }
        } else if (this.Text.EndsWith(StringDecryptor.Decrypt(@"ᒓ"))) {
            this.Text = this.Text.Substring(0, (this.Text.Length - 1));
        }
    }

    protected virtual void InitializeFormControls() {
        // Pages initialize their own controls first. Editors, grids and undoable controls are then
        // hooked across the whole form's control tree.
        foreach (IDataForm page in dataUpdateTargets) {
            page.InitializeControls();
        }
        this.HookEditors(this);
        this.HookRecordGrids(this);
        this.HookUndoableControls(this);
    }

    protected virtual bool LoadFormData() {
        // General data loads before page data. If it fails, the dirty flag is cleared and false is
        // returned so the caller can close the form.
        if (!this.LoadFormGeneralData()) {
            this.SetDirty(false);
            return false;
        }
        this.LoadPageData();
        // Cleared after loading, so any change seen while filling the pages does not leave the
        // form dirty.
        this.SetDirty(false);
        return true;
    }

    protected virtual bool LoadFormGeneralData() {
        return true;
    }

    protected virtual void LoadPageData() {
        // The load bracket keeps record-table changes from marking the form dirty, and the finally
        // block closes it even if a page throws.
        this.BeginLoadData();
        try {
            foreach (IDataForm page in dataUpdateTargets) {
                page.LoadData(true);
            }
        } finally {
            this.EndLoadData();
        }
    }

    protected virtual void SaveFormData() {
        // Grids commit pending edits first, so the pages save committed values. General data
        // follows, and only then is the dirty flag cleared.
        this.FlushRecordGrids();
        this.SavePageData();
        this.SaveFormGeneralData();
        this.SetDirty(false);
    }

    protected void FlushRecordGrids() {
        foreach (RecordGrid grid in activeRecords) {
            grid.CommitData();
        }
    }

    protected virtual void SaveFormGeneralData() {
    }

    protected virtual void SavePageData() {
        // The previous value is saved and restored rather than reset to false, so a nested call
        // keeps the outer save's state.
        bool previousDataUpdated = this.dataUpdated;
        this.dataUpdated = true;
        try {
            foreach (IDataForm page in dataUpdateTargets) {
                try {
                    page.SaveData();
                } catch (Exception error) {
                    ModelApplication.GetInstance().ReportException(error, false);
                }
            }
        } finally {
            this.dataUpdated = previousDataUpdated;
        }
    }

    protected virtual bool ValidateFormData() {
        // Stops at the first page that fails, so later pages are not validated. With no pages
        // registered, the result is true.
        foreach (IDataForm page in dataUpdateTargets) {
            if (!page.ValidateData()) {
                return false;
            }
        }
        return true;
    }

    protected virtual void PreviousTab(bool wrap) {
        TabStrip tabstrip = this.TabStrip;
        // Tab cycling needs at least two pages. The wrap flag decides whether the selection moves
        // past the ends.
        if ((tabstrip != null) && (tabstrip.Pages.Count > 1)) {
            tabstrip.SelectPrevious(wrap);
        }
    }

    protected virtual void NextTab(bool wrap) {
        TabStrip tabstrip = this.TabStrip;
        if ((tabstrip != null) && (tabstrip.Pages.Count > 1)) {
            tabstrip.SelectNext(wrap);
        }
    }

    /// <summary>
    /// Tags the first page that contains ctrl with the id, boxed as a long so SetActiveTab(long)
    /// can find it. If ctrl is itself a data page, it is also registered.
    /// </summary>
    protected virtual void RegisterTab(long tagid, Control ctrl) {
        TabStrip tabstrip = this.TabStrip;
        if (tabstrip != null) {
            for (int i = 0; i < tabstrip.Pages.Count; i++) {
                if (tabstrip.Pages[i].Contains(ctrl)) {
                    tabstrip.Pages[i].Tag = tagid;
                    break;
                }
            }
        }
        if (ctrl is IDataForm) {
            this.RegisterPage(((IDataForm) (ctrl)));
        }
    }

    /// <summary>
    /// Null is ignored. There is no duplicate check, so a page registered twice is loaded,
    /// validated and saved twice.
    /// </summary>
    protected virtual void RegisterPage(IDataForm page) {
        if (page == null) {
            return;
        }
        // Gives the page a reference back to this form before it joins the update list.
        page.InformationForm = this;
        dataUpdateTargets.Add(page);
    }

    protected virtual void HandleFormInformationChanged() {
        // Notices that arrive during the form's own page save are ignored. A clean form reloads
        // silently and closes if the reload fails.
        if (!dataUpdated) {
            if (!this.IsDirty) {
                if (!LoadFormData()) {
                    Close();
                }
            } else if (!this.isHandlingInformationChange) {
                this.isHandlingInformationChange = true;
                try {
                    // A dirty form asks first. Yes reloads and discards local edits, and No keeps
                    // them. The guard flag is reset in finally, so a later notice can ask again.
                    DialogResult value = MessageBox.Show(StringDecryptor.Decrypt(@"ᒭᓘᓌᓞᓖᓎᓗᓝᒉᓒᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒉᓑᓊᓜᒉᓋᓎᓎᓗᒉᓌᓑᓊᓗᓐᓎᓍᒉᓘᓞᓝᓜᓒᓍᓎᒉᓝᓑᓒᓜᒉᓏᓘᓛᓖᒕᒉᓍᓘᒉᓢᓘᓞᒉᓠᓒᓜᓑᒉᓝᓘᒉᓛᓎᓕᓘᓊᓍᒉᓒᓝᒨᑳᒷᒸᒽᒮᒣᒉᒼᓎᓕᓎᓌᓝᓒᓗᓐᒉᒐᓂᓎᓜᒐᒉᓠᓒᓕᓕᒉᓍᓒᓜᓌᓊᓛᓍᒉᓌᓑᓊᓗᓐᓎᓜᒉᓖᓊᓍᓎᒉᓒᓗᒉᓝᓑᓒᓜᒉᓏᓘᓛᓖᒉᓜᓒᓗᓌᓎᒉᓝᓑᓎᒉᓕᓊᓜᓝᒉᓜᓊᓟᓎᒗ"), StringDecryptor.Decrypt(@"ᒭᓘᓌᓞᓖᓎᓗᓝᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒉᒬᓑᓊᓗᓐᓎᓍ"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    if ((value == DialogResult.Yes) && !LoadFormData()) {
                        Close();
                    }
                } finally {
                    this.isHandlingInformationChange = false;
                }
            }
        }
    }

    protected virtual DialogResult VerifyClose() {
        // Only returns the user's Yes, No or Cancel choice. Saving or closing is left to the
        // caller.
        return AppInfo.ShowMessage(StringDecryptor.Decrypt(@"ᒼᓊᓟᓎᒉᓌᓑᓊᓗᓐᓎᓜᒉᓋᓎᓏᓘᓛᓎᒉᓌᓕᓘᓜᓒᓗᓐᒨ"), StringDecryptor.Decrypt(@"ᒼᓊᓟᓎᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒉᒯᓘᓛᓖᒉᒬᓑᓊᓗᓐᓎᓜ"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        // Skipped in the designer, so no data loads while the form is being edited at design time.
        if (!this.DesignMode) {
            this.InitialUpdate();
        }
    }
}
