/*
 * Provides a find dialog that searches the document's database with a regular expression built
 * from the search box and the option check boxes, and lists each match with its field text.
 * StartSearch builds a RecordSearch with this form as its observer, then asks the database to
 * search. During the search the engine calls NotifyFindMatches and NotifyMatchFound, which pump
 * messages so the Find button (now labelled Stop) or Close can clear isSearching. The value those
 * callbacks return stops the engine. When the search ends, RefreshResults rebuilds the list from
 * the engine's Matches, and selecting a row fills the detail panes. SetSources must supply the
 * document before Find does anything, and the options and recent search texts are restored on load
 * and saved on closing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Infragistics.Shared;

/// <summary>
/// Find Dialog
/// </summary>
public partial class FindForm : System.Windows.Forms.Form, IFindMatchObserver
{
    private System.Windows.Forms.Label label1;
    private AutoCompleteCombo txtSearchText;
    private System.Windows.Forms.CheckBox chkSearchTextBoxes;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox chkCaseSensitive;
    private System.Windows.Forms.CheckBox chkWholeWord;
    private System.Windows.Forms.CheckBox chkRegularExpression;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ListView lvMatches;
    private System.Windows.Forms.Label label4;
    private MultilineTextEditor txtMatchText;
    private Infragistics.Win.Misc.UltraButton cmdFind;
    private Infragistics.Win.Misc.UltraButton cmdClose;
    private System.Windows.Forms.ColumnHeader colField;
    private System.Windows.Forms.ColumnHeader colText;
    private System.Windows.Forms.ColumnHeader colDate;
    private System.Windows.Forms.ColumnHeader colRecord;
    private System.Windows.Forms.CheckBox chkSearchDates;
    private System.Windows.Forms.CheckBox chkSearchStatusTypes;
    private System.Windows.Forms.CheckBox chkSearchPriorityTypes;
    private System.Windows.Forms.CheckBox chkSearchAreaTypes;
    private System.Windows.Forms.CheckBox chkSearchCategories;
    private System.Windows.Forms.CheckBox chkSearchOfficers;
    private System.Windows.Forms.CheckBox chkSearchNoteItems;
    private Infragistics.Win.Misc.UltraButton cmdGoto;
    private System.Windows.Forms.CheckBox chkSearchNotes;
    private System.Windows.Forms.CheckBox chkSearchPast;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.TextBox txtSelection;
    private Infragistics.Win.Misc.UltraButton cmdOpen;
    private System.Windows.Forms.Label label5;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.CheckBox chkSeachSubrecords;
    private System.Windows.Forms.CheckBox chkSearchQuick;

    /// <summary>
    /// This control has the same location and size as txtMatchText and is added to Controls after
    /// it, so it sits beneath it in z-order.
    /// </summary>
    private System.Windows.Forms.RichTextBox txtInfo;

    /// <summary>
    /// These are the status texts shown while searching; StartSearch shows index 0 and
    /// NotifyFindMatches cycles through the rest.
    /// </summary>
    private string[] RESULTS_STRING = { "Finding", "Finding.", "Finding..", "Finding..." };

    // Preference keys of the search history and the search options, kept beside the window layout.
    public const string KEY_FS_RECENT_LIST = "FindSettings/RecentList";
    public const string KEY_FS_SEARCH_FIELDS = "FindSettings/SearchFields";
    public const string KEY_FS_SEARCH_DATES = "FindSettings/SearchDates";
    public const string KEY_FS_SEARCH_NOTES = "FindSettings/SearchNotes";
    public const string KEY_FS_SEARCH_COMPLETED = "FindSettings/SearchCompleted";
    public const string KEY_FS_SEARCH_ARRAIGNMENTS = "FindSettings/SearchArraignments";
    public const string KEY_FS_SEARCH_SUBRECORDS = "FindSettings/SearchSubrecords";
    public const string KEY_FS_SEARCH_MATCH_QUICK = "FindSettings/SearchMatchQuick";
    public const string KEY_FS_SEARCH_STATUSES = "FindSettings/SearchStatuses";
    public const string KEY_FS_SEARCH_PRIORITIES = "FindSettings/SearchPriorities";
    public const string KEY_FS_SEARCH_AREAS = "FindSettings/SearchAreas";
    public const string KEY_FS_SEARCH_OFFICERS = "FindSettings/SearchOfficers";
    public const string KEY_FS_SEARCH_NOTE_ITEMS = "FindSettings/SearchNoteItems";
    public const string KEY_FS_SEARCH_WHOLE_WORD = "FindSettings/SearchWholeWord";
    public const string KEY_FS_SEARCH_REGULAR_EXPRESSIONS = "FindSettings/SearchRegularExpressions";
    public const string KEY_FS_SEARCH_CASE_SENSITIVE = "FindSettings/SearchCaseSensitive";

    /// <summary>
    /// This is null until SetSources runs, and StartSearch returns at once while it is null.
    /// </summary>
    private DocumentModel document;
    /// <summary>
    /// This form is cast to IFindObjectHandler by the Goto and Open actions, which do nothing while
    /// it is null.
    /// </summary>
    private AchieveMainForm mainForm;

    /// <summary>
    /// This flag is true only between StartSearch's setup and HaltSearch. The Stop button and
    /// closing the form clear it, and both engine callbacks return it to say whether to go on.
    /// </summary>
    private bool isSearching;
    /// <summary>
    /// This holds the most recent engine and is kept after the search ends, so RefreshResults can
    /// rebuild the list from its Matches.
    /// </summary>
    private RecordSearch search;

    /// <summary>
    /// These are the designer column widths, captured on the first refresh and restored before each
    /// refit; colsMaxWidth holds the matching upper limits.
    /// </summary>
    private int[] colsWidth;
    private int[] colsMaxWidth;

    /// <summary>
    /// This flag is true while the code itself fills the list, so lvMatches_SelectedIndexChanged
    /// skips UpdateDetails.
    /// </summary>
    private bool syncingSelected;
    /// <summary>
    /// This counts the NotifyFindMatches calls since StartSearch reset it to zero.
    /// </summary>
    private int updateUICount;

    public FindForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Brings the dialog to the front and puts the caret in the search box, so typing can begin at
    /// once.
    /// </summary>
    public void FocusSearchBox()
    {
        Activate();
        txtSearchText.Focus();
    }

    /// <summary>
    /// Called periodically during the search to give us a chance to process events.
    /// </summary>
    public bool NotifyFindMatches()
    {
        // Because the count starts at zero, the first status update happens on the 400th call.
        updateUICount++;

        // Update the UI status every 400 calls
        if (updateUICount % 400 == 0)
        {
            // The status text advances one step every 4000 calls but is only written every 400
            // calls, so at call 4000 the index is (4000/1000/4)%4 = 1 and the label reads
            // "Finding."; it cycles through all four strings every 16000 calls.
            string textStatus = RESULTS_STRING[((updateUICount / 1000 / 4) % 4)];

            lblStatus.Text = textStatus;
            // DoEvents lets the Find button and Close be processed mid-search; either can clear
            // isSearching, which is returned below so the search engine stops.
            System.Windows.Forms.Application.DoEvents();
        }

        // Returning false tells the search engine to stop; this reflects any halt or close handled
        // during DoEvents above.
        return isSearching;
    }

    /// <summary>
    /// Called when a matching value is found to be inserted into our result list
    /// </summary>
    public bool NotifyMatchFound(PatternMatchInfo match)
    {
        // Matches reported after the search was halted or the form closed are dropped, and false
        // tells the engine to stop.
        if (isSearching)
        {
            try
            {
                // Set while adding so that any SelectedIndexChanged raised by the insert or by
                // DoEvents does not refresh the detail panes.
                syncingSelected = true;
                // The four strings fill the columns Field, Text, Date and Record in that order;
                // RefreshResults builds the same row shape.
                ListViewItem newItem = new ListViewItem(new string[] { String.Format("{0} => {1}", match.Context, match.Tag), match.Tag, match.Key, match.Input });
                // The match is kept on the row so UpdateDetails, SelectResult and
                // SelectedFindObject can recover it.
                newItem.Tag = match;
                lvMatches.Items.Add(newItem);
                // Pumping messages here shows each match as it is found, and can re-enter this
                // form's handlers before the search resumes.
                System.Windows.Forms.Application.DoEvents();
            }
            finally
            {
                syncingSelected = false;
            }
        }

        return isSearching;
    }

    /// <summary>
    /// This must be called before searching: without a document Find does nothing, and without a
    /// main form Goto and Open do nothing.
    /// </summary>
    public void SetSources(DocumentModel document, AchieveMainForm mainForm)
    {
        this.document = document;
        this.mainForm = mainForm;
    }

    /// <summary>
    /// Preferences are applied after the base load, so stored layout and check states override the
    /// designer defaults.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);
        LoadPreferences();
    }

    /// <summary>
    /// Builds the pattern from the search text and the three option boxes. For example, plain text
    /// "a.b" with Whole Word checked becomes \ba\.b\b.
    /// </summary>
    protected RecordSearch CreateSearchEngine(string text)
    {
        // Multiline makes ^ and $ match at each line break in multi-line field text, not only at
        // the ends of the input.
        RegexOptions options = RegexOptions.Multiline;
        // When Case Sensitive is unchecked, matching ignores case.
        if (!chkCaseSensitive.Checked)
        {
            options |= RegexOptions.IgnoreCase;
        }

        // if the plain text was requested ...
        if (!chkRegularExpression.Checked)
        {
            // Plain text is escaped so characters such as '.', '*' or '(' match literally; the
            // whole-word wrapping below is applied after escaping so its \b markers stay active.
            text = System.Text.RegularExpressions.Regex.Escape(text);
        }

        // if whole word only was requested then add the \b indicator
        if (chkWholeWord.Checked)
        {
            // Example: "cat" becomes \bcat\b, matching "cat" in "a cat sat" but not in "concat".
            // With a regular expression containing alternation, the \b binds only to the first and
            // last alternatives.
            text = String.Format(@"\b{0}\b", text);
        }

        // An invalid pattern, possible only when Regular Expression is checked, makes this
        // constructor throw ArgumentException.
        RecordSearch worker = new RecordSearch(new System.Text.RegularExpressions.Regex(text, options), this);

        // These box names do not match the engine flags one to one: chkSearchStatusTypes feeds
        // SearchCompleted and chkSearchPast feeds SearchPast.
        worker.SearchQuickFields = this.chkSearchQuick.Checked;
        worker.SearchTextFields = this.chkSearchTextBoxes.Checked;
        worker.SearchDateFields = this.chkSearchDates.Checked;
        worker.SearchNoteFields = this.chkSearchNotes.Checked;
        worker.SearchCompleted = this.chkSearchStatusTypes.Checked;
        worker.SearchPast = this.chkSearchPast.Checked;
        worker.SearchSubrecords = this.chkSeachSubrecords.Checked;

        return worker;
    }

    /// <summary>
    /// Reload the result list from the current search
    /// </summary>
    protected void RefreshResults()
    {
        txtMatchText.Clear();

        lvMatches.BeginUpdate();
        // Suppresses UpdateDetails while the list is rebuilt; the finally block always clears the
        // flag and ends the update even if an item fails to add.
        syncingSelected = true;
        try
        {
            lvMatches.Items.Clear();
            
            // First time in, snap the current dimensions and compute max column width

            bool firstTime = false;
            // colsWidth stays null until the first refresh, so the designer widths are captured
            // once and later refreshes restore them before refitting.
            if (colsWidth == null)
            {
                colsWidth = new int[lvMatches.Columns.Count];
                colsMaxWidth = new int[lvMatches.Columns.Count];
                firstTime = true;
            }

            int index = 0;
            foreach (ColumnHeader column in lvMatches.Columns)
            {
                if (firstTime)
                {
                    colsWidth[index++] = column.Width;
                }
                else
                {
                    column.Width = colsWidth[index++];
                }
            }

            if (firstTime)
            {
                // Upper limits for auto-fit: with the designer widths 200, 100, 100 and 300 the
                // caps are 400, 200, 200 and 2400.
                colsMaxWidth[0] = 2 * colsWidth[0];
                colsMaxWidth[1] = 2 * colsWidth[1];
                colsMaxWidth[2] = 2 * colsWidth[2];
                colsMaxWidth[3] = 8 * colsWidth[3];
            }

            bool hasMatches = false;
            // While no search has run, the list stays empty and the columns keep their restored
            // widths.
            if (search != null)
            {
                // With no matches the columns keep their restored widths rather than shrinking to
                // the empty list.
                hasMatches = search.Matches.Count > 0;
                foreach (PatternMatchInfo match in search.Matches)
                {
                    ListViewItem newItem = new ListViewItem(new string[] { String.Format("{0} => {1}", match.Context, match.Tag), match.Tag, match.Key, match.Input });
                    newItem.Tag = match;
                    lvMatches.Items.Add(newItem);
                }
            }

            // Fit the columns to their contents within the allowed range
            if (hasMatches)
            {
                index = 0;
                foreach (ColumnHeader column in lvMatches.Columns)
                {
                    // Setting Width to -1 sizes the column to its longest item; the next line
                    // reads that width back and clamps it between the original width and the cap,
                    // e.g. a 50-pixel fit in the Field column becomes 200.
                    column.Width = -1;
                    column.Width = Math.Min(Math.Max(column.Width, colsWidth[index]), colsMaxWidth[index]);
                    index++;
                }
            }
        }
        finally
        {
            lvMatches.EndUpdate();
            syncingSelected = false;
        }
    }

    /// <summary>
    /// Selects and focuses a row by position.
    /// </summary>
    protected void SelectResultAt(int responseIndex, bool fMakeVisible)
    {
        // An index at or beyond the item count is ignored without error.
        if (lvMatches.Items.Count > responseIndex)
        {
            lvMatches.Items[responseIndex].Selected = true;
            lvMatches.Items[responseIndex].Focused = true;
            if (fMakeVisible)
            {
                lvMatches.EnsureVisible(responseIndex);
            }
            // This is called directly, so the panes refresh even while syncingSelected suppresses
            // the list's own event.
            UpdateDetails();
        }
    }

    /// <summary>
    /// Fills the Field box and the match text from the selected row, highlights the matched span,
    /// and enables Goto and Open as the match allows. With no row selected, the panes and buttons
    /// keep their previous state.
    /// </summary>
    protected void UpdateDetails()
    {
        if (lvMatches.SelectedItems.Count > 0)
        {
            PatternMatchInfo match = (PatternMatchInfo)lvMatches.SelectedItems[0].Tag;

            txtMatchText.Text = match.Input;
            txtSelection.Text = String.Format("{0} => {1}", match.Context, match.Tag);

            int length = match.Input.Length;
            // Guards against a match index past the end of the input; the selection length is also
            // clipped so it never runs beyond the text, e.g. index 8, length 5 in a 10-character
            // input selects 2 characters.
            if (match.Index < length)
            {
                txtMatchText.SelectionStart = match.Index;
                txtMatchText.SelectionLength = Math.Min(match.Length, length - match.Index);
                txtMatchText.ScrollToCaret();
            }

            // Both buttons end up disabled when neither the data nor the context implements
            // IInformationFormProvider.
            bool displayEnabled = false;
            bool detailsEnabled = false;
            // The matched data decides the Goto and Open buttons when it can; only otherwise is
            // the enclosing context consulted.
            if (match.Data is IInformationFormProvider)
            {
                displayEnabled = ((IInformationFormProvider)match.Data).CanDisplayInMainForm;
                detailsEnabled = ((IInformationFormProvider)match.Data).CanOpenInformationForm;
            }
            else if (match.Context is IInformationFormProvider)
            {
                displayEnabled = ((IInformationFormProvider)match.Context).CanDisplayInMainForm;
                detailsEnabled |= ((IInformationFormProvider)match.Context).CanOpenInformationForm;
            }

            cmdGoto.Enabled = displayEnabled;
            cmdOpen.Enabled = detailsEnabled;
        }
    }

    /// <summary>
    /// Returns false, changing nothing, when the given match is not in the list.
    /// </summary>
    protected bool SelectResult(PatternMatchInfo match)
    {
        foreach (ListViewItem result in lvMatches.Items)
        {
            // Items are compared by reference, so only the same PatternMatchInfo instance is
            // found, not an equal copy.
            if (result.Tag == match)
            {
                SelectResultAt(result.Index, true);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each setting is applied only if its key exists, so a missing key leaves the designer default
    /// in place. The key-to-box pairs must match SavePreferences: SearchCompleted pairs with
    /// chkSearchStatusTypes, SearchArraignments with chkSearchPast and SearchStatuses with
    /// chkSearchCategories.
    /// </summary>
    protected void LoadPreferences()
    {
        Dalriza.Model.Preferences prefs = ModelApplication.GetInstance().Preferences;
        if (prefs.HasProperty(Dalriza.Common.FormLayout.KEY_DEFAULT_FIND_LAYOUT))
        {
            Dalriza.Common.FormLayout layout = (Dalriza.Common.FormLayout)prefs.GetProperty(Dalriza.Common.FormLayout.KEY_DEFAULT_FIND_LAYOUT);
            layout.RestoreLayout(this);
        }
        if (prefs.HasProperty(KEY_FS_RECENT_LIST))
        {
            // The stored list is expected to hold only strings; any other element type makes the
            // foreach cast throw.
            ArrayList items = (ArrayList)prefs.GetProperty(KEY_FS_RECENT_LIST);
            // The combo is cleared first, so loading again replaces the history instead of
            // appending to it.
            txtSearchText.Items.Clear();
            foreach (string item in items)
            {
                txtSearchText.Items.Add(item);
            }
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_FIELDS))
        {
            chkSearchTextBoxes.Checked = prefs.Boolean(KEY_FS_SEARCH_FIELDS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_DATES))
        {
            chkSearchDates.Checked = prefs.Boolean(KEY_FS_SEARCH_DATES);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_NOTES))
        {
            chkSearchNotes.Checked = prefs.Boolean(KEY_FS_SEARCH_NOTES);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_COMPLETED))
        {
            chkSearchStatusTypes.Checked = prefs.Boolean(KEY_FS_SEARCH_COMPLETED);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_ARRAIGNMENTS))
        {
            chkSearchPast.Checked = prefs.Boolean(KEY_FS_SEARCH_ARRAIGNMENTS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_SUBRECORDS))
        {
            chkSeachSubrecords.Checked = prefs.Boolean(KEY_FS_SEARCH_SUBRECORDS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_MATCH_QUICK))
        {
            chkSearchQuick.Checked = prefs.Boolean(KEY_FS_SEARCH_MATCH_QUICK);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_STATUSES))
        {
            chkSearchCategories.Checked = prefs.Boolean(KEY_FS_SEARCH_STATUSES);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_PRIORITIES))
        {
            chkSearchPriorityTypes.Checked = prefs.Boolean(KEY_FS_SEARCH_PRIORITIES);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_AREAS))
        {
            chkSearchAreaTypes.Checked = prefs.Boolean(KEY_FS_SEARCH_AREAS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_OFFICERS))
        {
            chkSearchOfficers.Checked = prefs.Boolean(KEY_FS_SEARCH_OFFICERS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_NOTE_ITEMS))
        {
            chkSearchNoteItems.Checked = prefs.Boolean(KEY_FS_SEARCH_NOTE_ITEMS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_WHOLE_WORD))
        {
            chkWholeWord.Checked = prefs.Boolean(KEY_FS_SEARCH_WHOLE_WORD);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_REGULAR_EXPRESSIONS))
        {
            chkRegularExpression.Checked = prefs.Boolean(KEY_FS_SEARCH_REGULAR_EXPRESSIONS);
        }
        if (prefs.HasProperty(KEY_FS_SEARCH_CASE_SENSITIVE))
        {
            chkCaseSensitive.Checked = prefs.Boolean(KEY_FS_SEARCH_CASE_SENSITIVE);
        }
    }

    /// <summary>
    /// Writes every key unconditionally, using the same key-to-box pairs that LoadPreferences
    /// reads.
    /// </summary>
    protected void SavePreferences()
    {
        // Save window and search settings.
        Dalriza.Model.Preferences prefs = ModelApplication.GetInstance().Preferences;
        Dalriza.Common.FormLayout layout = new Dalriza.Common.FormLayout(0, this, true, true, true);
        prefs.SetProperty(Dalriza.Common.FormLayout.KEY_DEFAULT_FIND_LAYOUT, layout);

        // Only the first 20 history entries are saved, in list order, so the most recent searches
        // are kept.
        ArrayList obj = new ArrayList(Math.Min(this.txtSearchText.Items.Count, 20));
        int count = 0;
        foreach (Infragistics.Win.ValueListItem item in this.txtSearchText.Items)
        {
            // DataValue is stored, which AddToSearchHistory sets to the search text itself.
            obj.Add(item.DataValue);
            if (++count >= 20)
            {
                break;
            }
        }
        prefs.SetProperty(KEY_FS_RECENT_LIST, obj);

        prefs.SetProperty(KEY_FS_SEARCH_FIELDS, chkSearchTextBoxes.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_DATES, chkSearchDates.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_NOTES, chkSearchNotes.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_COMPLETED, chkSearchStatusTypes.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_ARRAIGNMENTS, chkSearchPast.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_SUBRECORDS, chkSeachSubrecords.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_MATCH_QUICK, chkSearchQuick.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_STATUSES, chkSearchCategories.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_PRIORITIES, chkSearchPriorityTypes.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_AREAS, chkSearchAreaTypes.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_OFFICERS, chkSearchOfficers.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_NOTE_ITEMS, chkSearchNoteItems.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_WHOLE_WORD, chkWholeWord.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_REGULAR_EXPRESSIONS, chkRegularExpression.Checked);
        prefs.SetProperty(KEY_FS_SEARCH_CASE_SENSITIVE, chkCaseSensitive.Checked);
    }

    /// <summary>
    /// The base handler runs first, so Closing handlers can cancel; a cancelled close leaves any
    /// search running and saves nothing.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        
        // Allow the close and then save settings when we shutdown.
        if (!e.Cancel)
        {
            // Clearing the flag makes the engine's next callback return false, so a search pumped
            // through DoEvents unwinds after the close.
            isSearching = false;
            SavePreferences();
        }
    }

    /// <summary>
    /// Searches the whole document with the current options; matches are listed as they are found,
    /// and the Find button stops the search meanwhile.
    /// </summary>
    protected void StartSearch()
    {
        // Empty text, or no document, returns without adding a history entry.
        string text = txtSearchText.Text;
        if (text == null || text.Length == 0 || document == null)
        {
            return;
        }
        // The text joins the history before the pattern is compiled, so an invalid pattern is
        // still remembered.
        AddToSearchHistory(text);

        RecordSearch worker;
        try
        {
            worker = CreateSearchEngine(text);
        }
        catch (ArgumentException ex)
        {
            AppInfo.ShowError(ex.Message, this.Text);
            return;
        }

        // The search field is replaced only after the engine builds, so a rejected pattern leaves
        // the previous search in place.
        search = worker;
        isSearching = true;
        updateUICount = 0;
        // The list is cleared so the rows added live by NotifyMatchFound start fresh.
        lvMatches.Items.Clear();
        txtMatchText.Clear();
        // cmdFind_Click reads isSearching, so while this label is shown the same button halts the
        // search.
        cmdFind.Text = "&Stop";
        lblStatus.Text = RESULTS_STRING[0];
        lblStatus.Visible = true;
        try
        {
            // The two database calls always run; the four table searches run only while
            // search.ContinueSearch is true after them.
            ProjectDataSet database = document.GetDatabase();
            database.ContinueSearchOnce(search);
            database.SearchPastAndPending(search);
            if (search.ContinueSearch)
            {
                database.Contacts.Search(search, null);
                database.Notes.Search(search, null);
                database.ResultAreas.Search(search, null);
                database.ResourceCategories.Search(search, null);
            }
        }
        finally
        {
            // Running this in finally resets the button and status even when the search throws.
            HaltSearch();
        }
        // The form can be closed and disposed during DoEvents inside the search, so the rebuild is
        // skipped then.
        if (!IsDisposed)
        {
            RefreshResults();
        }
    }

    /// <summary>
    /// Stops a running search; the matches found so far stay listed.
    /// </summary>
    protected void HaltSearch()
    {
        // Stop only clears the flag; control returns to StartSearch once the engine's next
        // callback returns false. StartSearch's finally then calls this method again, which is
        // harmless.
        isSearching = false;
        if (!IsDisposed)
        {
            cmdFind.Text = "&Find";
            lblStatus.Visible = false;
        }
    }

    /// <summary>
    /// Moves the text to the top of the history, newest first. For example, history [b, a] searched
    /// for "a" becomes [a, b].
    /// </summary>
    protected void AddToSearchHistory(string strSearchText)
    {
        // move the text to the top of the list, keeping the current entry
        string oldValue = txtSearchText.Text;
        // Removing the existing copies first keeps the history free of duplicates, and restoring
        // Text afterwards keeps the inserted item from replacing what is in the box.
        txtSearchText.RemoveMatchingItems(strSearchText);
        txtSearchText.Items.Insert(0, strSearchText, strSearchText);
        txtSearchText.Text = oldValue;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// At most one row can be selected because MultiSelect is false; this is null when none is.
    /// </summary>
    protected PatternMatchInfo SelectedFindObject
    {
        get
        {
            if (lvMatches.SelectedItems.Count > 0)
            {
                return (PatternMatchInfo)lvMatches.SelectedItems[0].Tag;
            }

            return null;
        }
    }

    /// <summary>
    /// Wires the event handlers and sets Find as the Enter button and Close as the Escape button.
    /// It also gives the columns widths of 200, 100, 100 and 300, which RefreshResults captures on
    /// first use.
    /// </summary>
    private void InitializeComponent()
    {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindForm));
        this.label1 = new System.Windows.Forms.Label();
        this.txtSearchText = new AutoCompleteCombo();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.chkSearchTextBoxes = new System.Windows.Forms.CheckBox();
        this.chkSearchDates = new System.Windows.Forms.CheckBox();
        this.chkSearchStatusTypes = new System.Windows.Forms.CheckBox();
        this.chkSearchPriorityTypes = new System.Windows.Forms.CheckBox();
        this.chkSearchCategories = new System.Windows.Forms.CheckBox();
        this.chkSearchOfficers = new System.Windows.Forms.CheckBox();
        this.chkSearchNoteItems = new System.Windows.Forms.CheckBox();
        this.chkSearchPast = new System.Windows.Forms.CheckBox();
        this.chkSearchNotes = new System.Windows.Forms.CheckBox();
        this.chkSeachSubrecords = new System.Windows.Forms.CheckBox();
        this.chkSearchAreaTypes = new System.Windows.Forms.CheckBox();
        this.chkSearchQuick = new System.Windows.Forms.CheckBox();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.chkRegularExpression = new System.Windows.Forms.CheckBox();
        this.chkWholeWord = new System.Windows.Forms.CheckBox();
        this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
        this.label3 = new System.Windows.Forms.Label();
        this.lvMatches = new System.Windows.Forms.ListView();
        this.colField = new System.Windows.Forms.ColumnHeader();
        this.colText = new System.Windows.Forms.ColumnHeader();
        this.colDate = new System.Windows.Forms.ColumnHeader();
        this.colRecord = new System.Windows.Forms.ColumnHeader();
        this.label4 = new System.Windows.Forms.Label();
        this.txtMatchText = new MultilineTextEditor();
        this.cmdFind = new Infragistics.Win.Misc.UltraButton();
        this.cmdClose = new Infragistics.Win.Misc.UltraButton();
        this.cmdGoto = new Infragistics.Win.Misc.UltraButton();
        this.cmdOpen = new Infragistics.Win.Misc.UltraButton();
        this.lblStatus = new System.Windows.Forms.Label();
        this.txtSelection = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.txtInfo = new System.Windows.Forms.RichTextBox();
        ((System.ComponentModel.ISupportInitialize)(this.txtSearchText)).BeginInit();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtMatchText)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(64, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = "&Text to find:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtSearchText
        // 
        this.txtSearchText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
        this.txtSearchText.AutoSize = true;
        this.txtSearchText.Location = new System.Drawing.Point(88, 8);
        this.txtSearchText.MaxDropDownItems = 14;
        this.txtSearchText.Name = "txtSearchText";
        this.txtSearchText.Size = new System.Drawing.Size(624, 21);
        this.txtSearchText.TabIndex = 1;
        this.txtSearchText.ValueChanged += new System.EventHandler(this.txtSearchText_ValueChanged);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.chkSearchTextBoxes);
        this.groupBox1.Controls.Add(this.chkSearchDates);
        this.groupBox1.Controls.Add(this.chkSearchStatusTypes);
        this.groupBox1.Controls.Add(this.chkSearchPriorityTypes);
        this.groupBox1.Controls.Add(this.chkSearchCategories);
        this.groupBox1.Controls.Add(this.chkSearchOfficers);
        this.groupBox1.Controls.Add(this.chkSearchNoteItems);
        this.groupBox1.Controls.Add(this.chkSearchQuick);
        this.groupBox1.Controls.Add(this.chkSearchAreaTypes);
        this.groupBox1.Controls.Add(this.chkSearchPast);
        this.groupBox1.Controls.Add(this.chkSearchNotes);
        this.groupBox1.Controls.Add(this.chkSeachSubrecords);
        this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.groupBox1.Location = new System.Drawing.Point(8, 40);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(704, 80);
        this.groupBox1.TabIndex = 2;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Look for text in...";
        // 
        // chkSearchTextBoxes
        // 
        this.chkSearchTextBoxes.Checked = true;
        this.chkSearchTextBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchTextBoxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchTextBoxes.Location = new System.Drawing.Point(112, 48);
        this.chkSearchTextBoxes.Name = "chkSearchTextBoxes";
        this.chkSearchTextBoxes.Size = new System.Drawing.Size(88, 24);
        this.chkSearchTextBoxes.TabIndex = 7;
        this.chkSearchTextBoxes.Text = "Text Fields";
        this.chkSearchTextBoxes.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchDates
        // 
        this.chkSearchDates.Checked = true;
        this.chkSearchDates.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchDates.Location = new System.Drawing.Point(208, 48);
        this.chkSearchDates.Name = "chkSearchDates";
        this.chkSearchDates.Size = new System.Drawing.Size(88, 24);
        this.chkSearchDates.TabIndex = 8;
        this.chkSearchDates.Text = "Date Fields";
        this.chkSearchDates.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchStatusTypes
        // 
        this.chkSearchStatusTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchStatusTypes.Location = new System.Drawing.Point(520, 16);
        this.chkSearchStatusTypes.Name = "chkSearchStatusTypes";
        this.chkSearchStatusTypes.TabIndex = 5;
        this.chkSearchStatusTypes.Text = "Completed Status";
        this.chkSearchStatusTypes.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchPriorityTypes
        // 
        this.chkSearchPriorityTypes.Checked = true;
        this.chkSearchPriorityTypes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchPriorityTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchPriorityTypes.Location = new System.Drawing.Point(16, 16);
        this.chkSearchPriorityTypes.Name = "chkSearchPriorityTypes";
        this.chkSearchPriorityTypes.Size = new System.Drawing.Size(88, 24);
        this.chkSearchPriorityTypes.TabIndex = 0;
        this.chkSearchPriorityTypes.Text = "Priority Codes";
        this.chkSearchPriorityTypes.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchCategories
        // 
        this.chkSearchCategories.Checked = true;
        this.chkSearchCategories.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchCategories.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchCategories.Location = new System.Drawing.Point(112, 16);
        this.chkSearchCategories.Name = "chkSearchCategories";
        this.chkSearchCategories.Size = new System.Drawing.Size(88, 24);
        this.chkSearchCategories.TabIndex = 1;
        this.chkSearchCategories.Text = "Categories";
        this.chkSearchCategories.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchOfficers
        // 
        this.chkSearchOfficers.Checked = true;
        this.chkSearchOfficers.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchOfficers.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchOfficers.Location = new System.Drawing.Point(208, 16);
        this.chkSearchOfficers.Name = "chkSearchOfficers";
        this.chkSearchOfficers.Size = new System.Drawing.Size(88, 24);
        this.chkSearchOfficers.TabIndex = 2;
        this.chkSearchOfficers.Text = "Officers";
        this.chkSearchOfficers.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchNoteItems
        // 
        this.chkSearchNoteItems.Checked = true;
        this.chkSearchNoteItems.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchNoteItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchNoteItems.Location = new System.Drawing.Point(312, 16);
        this.chkSearchNoteItems.Name = "chkSearchNoteItems";
        this.chkSearchNoteItems.Size = new System.Drawing.Size(88, 24);
        this.chkSearchNoteItems.TabIndex = 3;
        this.chkSearchNoteItems.Text = "Note Items";
        this.chkSearchNoteItems.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchPast
        // 
        this.chkSearchPast.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchPast.Location = new System.Drawing.Point(520, 48);
        this.chkSearchPast.Name = "chkSearchPast";
        this.chkSearchPast.Size = new System.Drawing.Size(88, 24);
        this.chkSearchPast.TabIndex = 11;
        this.chkSearchPast.Text = "Arraignments";
        this.chkSearchPast.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkSearchNotes
        // 
        this.chkSearchNotes.Checked = true;
        this.chkSearchNotes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchNotes.Location = new System.Drawing.Point(312, 48);
        this.chkSearchNotes.Name = "chkSearchNotes";
        this.chkSearchNotes.Size = new System.Drawing.Size(88, 24);
        this.chkSearchNotes.TabIndex = 9;
        this.chkSearchNotes.Text = "Note Fields";
        // 
        // chkSearchQuick
        // 
        this.chkSearchQuick.Checked = true;
        this.chkSearchQuick.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchQuick.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchQuick.Location = new System.Drawing.Point(16, 48);
        this.chkSearchQuick.Name = "chkSearchQuick";
        this.chkSearchQuick.Size = new System.Drawing.Size(88, 24);
        this.chkSearchQuick.TabIndex = 6;
        this.chkSearchQuick.Text = "Quick Match";
        // 
        // chkSearchAreaTypes
        // 
        this.chkSearchAreaTypes.Checked = true;
        this.chkSearchAreaTypes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSearchAreaTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSearchAreaTypes.Location = new System.Drawing.Point(424, 16);
        this.chkSearchAreaTypes.Name = "chkSearchAreaTypes";
        this.chkSearchAreaTypes.Size = new System.Drawing.Size(88, 24);
        this.chkSearchAreaTypes.TabIndex = 4;
        this.chkSearchAreaTypes.Text = "Area Codes";
        // 
        // chkSeachSubrecords
        // 
        this.chkSeachSubrecords.Checked = true;
        this.chkSeachSubrecords.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSeachSubrecords.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkSeachSubrecords.Location = new System.Drawing.Point(424, 48);
        this.chkSeachSubrecords.Name = "chkSeachSubrecords";
        this.chkSeachSubrecords.Size = new System.Drawing.Size(88, 24);
        this.chkSeachSubrecords.TabIndex = 10;
        this.chkSeachSubrecords.Text = "Subrecords";
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.chkRegularExpression);
        this.groupBox2.Controls.Add(this.chkWholeWord);
        this.groupBox2.Controls.Add(this.chkCaseSensitive);
        this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.groupBox2.Location = new System.Drawing.Point(8, 128);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(704, 56);
        this.groupBox2.TabIndex = 3;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Options";
        // 
        // chkRegularExpression
        // 
        this.chkRegularExpression.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkRegularExpression.Location = new System.Drawing.Point(312, 24);
        this.chkRegularExpression.Name = "chkRegularExpression";
        this.chkRegularExpression.Size = new System.Drawing.Size(152, 24);
        this.chkRegularExpression.TabIndex = 2;
        this.chkRegularExpression.Text = "Regular Expression";
        this.chkRegularExpression.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkWholeWord
        // 
        this.chkWholeWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkWholeWord.Location = new System.Drawing.Point(112, 24);
        this.chkWholeWord.Name = "chkWholeWord";
        this.chkWholeWord.Size = new System.Drawing.Size(128, 24);
        this.chkWholeWord.TabIndex = 1;
        this.chkWholeWord.Text = "Whole Word";
        this.chkWholeWord.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // chkCaseSensitive
        // 
        this.chkCaseSensitive.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.chkCaseSensitive.Location = new System.Drawing.Point(16, 24);
        this.chkCaseSensitive.Name = "chkCaseSensitive";
        this.chkCaseSensitive.Size = new System.Drawing.Size(96, 24);
        this.chkCaseSensitive.TabIndex = 0;
        this.chkCaseSensitive.Text = "Case Sensitive";
        this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.FindForm_CheckedChanged);
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(8, 192);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(100, 18);
        this.label3.TabIndex = 4;
        this.label3.Text = "Matching &records:";
        // 
        // lvMatches
        // 
        this.lvMatches.AllowColumnReorder = true;
        this.lvMatches.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        this.lvMatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.colField,
        this.colText,
        this.colDate,
        this.colRecord});
        this.lvMatches.FullRowSelect = true;
        this.lvMatches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lvMatches.HideSelection = false;
        this.lvMatches.Location = new System.Drawing.Point(8, 208);
        this.lvMatches.MultiSelect = false;
        this.lvMatches.Name = "lvMatches";
        this.lvMatches.Size = new System.Drawing.Size(704, 176);
        this.lvMatches.TabIndex = 5;
        this.lvMatches.View = System.Windows.Forms.View.Details;
        this.lvMatches.DoubleClick += new System.EventHandler(this.lvMatches_DoubleClick);
        this.lvMatches.SelectedIndexChanged += new System.EventHandler(this.lvMatches_SelectedIndexChanged);
        // 
        // colField
        // 
        this.colField.Text = "Field";
        this.colField.Width = 200;
        // 
        // colText
        // 
        this.colText.Text = "Text";
        this.colText.Width = 100;
        // 
        // colDate
        // 
        this.colDate.Text = "Date";
        this.colDate.Width = 100;
        // 
        // colRecord
        // 
        this.colRecord.Text = "Record";
        this.colRecord.Width = 300;
        // 
        // label4
        // 
        this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.label4.Location = new System.Drawing.Point(8, 424);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(80, 18);
        this.label4.TabIndex = 8;
        this.label4.Text = "Matching &text:";
        // 
        // txtMatchText
        // 
        this.txtMatchText.AcceptsReturn = true;
        this.txtMatchText.AlwaysInEditMode = true;
        this.txtMatchText.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.txtMatchText.HideSelection = false;
        this.txtMatchText.Location = new System.Drawing.Point(8, 440);
        this.txtMatchText.Multiline = true;
        this.txtMatchText.Name = "txtMatchText";
        this.txtMatchText.ReadOnly = true;
        this.txtMatchText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtMatchText.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.txtMatchText.Size = new System.Drawing.Size(704, 56);
        this.txtMatchText.TabIndex = 9;
        // 
        // cmdFind
        // 
        this.cmdFind.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.cmdFind.AutoRepeat = true;
        this.cmdFind.AutoRepeatDelay = 1000;
        this.cmdFind.AutoRepeatInterval = 1000;
        this.cmdFind.Location = new System.Drawing.Point(16, 504);
        this.cmdFind.Name = "cmdFind";
        this.cmdFind.TabIndex = 10;
        this.cmdFind.Text = "&Find";
        this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
        // 
        // cmdClose
        // 
        this.cmdClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(640, 504);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.TabIndex = 14;
        this.cmdClose.Text = "Close";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        // 
        // cmdGoto
        // 
        this.cmdGoto.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.cmdGoto.Location = new System.Drawing.Point(104, 504);
        this.cmdGoto.Name = "cmdGoto";
        this.cmdGoto.TabIndex = 11;
        this.cmdGoto.Text = "Goto &Record";
        this.cmdGoto.Click += new System.EventHandler(this.cmdGoto_Click);
        // 
        // cmdOpen
        // 
        this.cmdOpen.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.cmdOpen.Location = new System.Drawing.Point(192, 504);
        this.cmdOpen.Name = "cmdOpen";
        this.cmdOpen.Size = new System.Drawing.Size(80, 23);
        this.cmdOpen.TabIndex = 12;
        this.cmdOpen.Text = "Open &Record...";
        this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
        // 
        // lblStatus
        // 
        this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.lblStatus.Location = new System.Drawing.Point(328, 504);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.TabIndex = 13;
        this.lblStatus.Text = "Finding...";
        this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblStatus.Visible = false;
        // 
        // txtSelection
        // 
        this.txtSelection.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.txtSelection.Location = new System.Drawing.Point(48, 392);
        this.txtSelection.Name = "txtSelection";
        this.txtSelection.ReadOnly = true;
        this.txtSelection.Size = new System.Drawing.Size(664, 20);
        this.txtSelection.TabIndex = 7;
        this.txtSelection.TabStop = false;
        this.txtSelection.Text = "";
        // 
        // label5
        // 
        this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.label5.Location = new System.Drawing.Point(8, 392);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(48, 23);
        this.label5.TabIndex = 6;
        this.label5.Text = "&Field:";
        this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtInfo
        // 
        this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.txtInfo.Location = new System.Drawing.Point(8, 440);
        this.txtInfo.Name = "txtInfo";
        this.txtInfo.ReadOnly = true;
        this.txtInfo.Size = new System.Drawing.Size(704, 56);
        this.txtInfo.TabIndex = 15;
        this.txtInfo.TabStop = false;
        this.txtInfo.Text = "";
        // 
        // FindForm
        // 
        this.AcceptButton = this.cmdFind;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(720, 531);
        this.Controls.Add(this.lblStatus);
        this.Controls.Add(this.txtSelection);
        this.Controls.Add(this.txtMatchText);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.cmdGoto);
        this.Controls.Add(this.cmdClose);
        this.Controls.Add(this.cmdFind);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.lvMatches);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.txtSearchText);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.cmdOpen);
        this.Controls.Add(this.txtInfo);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(728, 568);
        this.Name = "IFindForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Find Records Containing Text";
        ((System.ComponentModel.ISupportInitialize)(this.txtSearchText)).EndInit();
        this.groupBox1.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtMatchText)).EndInit();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// During a search this handler runs inside a callback's DoEvents, so HaltSearch runs nested
    /// within StartSearch's call.
    /// </summary>
    private void cmdFind_Click(object sender, System.EventArgs e)
    {
        if (!isSearching)
        {
            StartSearch();
        }
        else
        {
            HaltSearch();
        }
    }

    private void lvMatches_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Selection changes caused by the code itself while the list is filled are ignored here.
        if (syncingSelected)
        {
            return;
        }

        UpdateDetails();
    }

    private void txtSearchText_ValueChanged(object sender, System.EventArgs e)
    {

    }

    private void FindForm_CheckedChanged(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Closing goes through OnClosing, which stops any search and saves the preferences.
    /// </summary>
    private void cmdClose_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Asks the main form to show the selected match's context and data.
    /// </summary>
    private void cmdGoto_Click(object sender, System.EventArgs e)
    {
        PatternMatchInfo match = SelectedFindObject;
        // Nothing happens when no match is selected or SetSources has not supplied the main form;
        // the main form must implement IFindObjectHandler or the cast throws.
        if (match != null && mainForm != null)
        {
            ((IFindObjectHandler)mainForm).SelectFindObject(match.Context, match.Data);
        }
    }

    /// <summary>
    /// Double-clicking a row does the same as Goto Record.
    /// </summary>
    private void lvMatches_DoubleClick(object sender, System.EventArgs e)
    {
        PatternMatchInfo match = SelectedFindObject;
        if (match != null && mainForm != null)
        {
            ((IFindObjectHandler)mainForm).SelectFindObject(match.Context, match.Data);
        }
    }

    /// <summary>
    /// The Open button's enabled state was set by UpdateDetails from the match's
    /// IInformationFormProvider.
    /// </summary>
    private void cmdOpen_Click(object sender, System.EventArgs e)
    {
        PatternMatchInfo match = SelectedFindObject;
        if (match != null && mainForm != null)
        {
            ((IFindObjectHandler)mainForm).OpenFindObject(match.Context, match.Data);
        }
    }
}
