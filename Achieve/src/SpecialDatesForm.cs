/*
 * Edits the special dates of one calendar in a modal form. The list shows the calendar's own dates
 * as editable entries and the dates of its base calendar as locked, read-only entries. SetCalendar
 * fills the base-calendar combo and the entry list. The Add, Edit and Remove buttons change
 * entries only in memory. ApplyBaseCalendar, called by the opener after OK, writes the base
 * calendar choice and the unlocked entries back to the records. Removing an entry only flags it,
 * so it leaves the view but still reaches SaveSpecialDates, which deletes its stored row. Picking
 * another base calendar replaces the locked entries with that calendar's dates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Achieve.CRM;
using Dalriza.Record;
using Infragistics.Win.Misc;

/// <summary>
/// Manages the special dates for the calendar.
/// </summary>
public partial class SpecialDatesForm : Form {
    #region INITIALIZATION
    /// <summary>
    /// Basic constructor.
    /// </summary>
    public SpecialDatesForm(DocumentModel os) {
        // The controls are built before module is stored; InitializeComponent does not read
        // module.
        InitializeComponent();
        this.module = os;
    }

    /// <summary>
    /// Shows the given calendar: the calendars to base it on, its base calendar and its special
    /// dates (the base calendar's ones locked).
    /// </summary>
    public void SetCalendar(CalendarRecord calendar) {
        // The combo is filled first so the base calendar id can be matched against its items on
        // the next line.
        this.LoadCalendars();
        this.baseCalendarEdit.SelectMatchingItem(((CalendarBase)calendar).BaseCalendarId, -1);
        // LoadSpecialDates clears the entry list, so anything a selection change put there during
        // the line above is replaced by the calendar's own dates and its base dates.
        this.LoadSpecialDates(calendar);
    }

    /// <summary>
    /// Tools > Change Working Time: this dialog on the document's base calendar, which is made
    /// on first use.
    /// </summary>
    public static void EditBaseCalendar(DocumentModel document, IWin32Window owner) {
        CalendarRecord calendar = CalendarRecord.GetBaseCalendar(document.GetDatabase());
        using (SpecialDatesForm dialog = new SpecialDatesForm(document)) {
            dialog.SetCalendar(calendar);
            // The using block disposes the dialog either way; the calendar changes only when the
            // user confirms with OK, because otherwise ApplyBaseCalendar is skipped.
            if (AppInfo.ShowDialog(dialog, owner) == DialogResult.OK) {
                dialog.ApplyBaseCalendar(calendar);
            }
        }
    }

    /// <summary>
    /// Gets the calendar information from this dialog and sets it in the
    /// given calendar.
    /// </summary>
    /// <param name="calendar"></param>
    public void ApplyBaseCalendar(CalendarRecord calendar) {
        // With nothing selected in the combo the calendar keeps its current BaseCalendarId; the
        // special dates are saved either way.
        if (this.baseCalendarEdit.HasSelectedItem()) {
            ((CalendarBase)calendar).BaseCalendarId = (Guid)this.baseCalendarEdit.GetSelectedValue();
        }
        this.SaveSpecialDates(calendar);
    }

    /// <summary>
    /// Places the list of available calendars
    /// into the combo box.
    /// </summary>
    protected void LoadCalendars() {
        // While this flag is set, baseCalendarEdit_SelectionChanged returns at once, so filling
        // the combo never rebuilds the locked entries.
        this.fillingInCalendars = true;
        try {
            // Get the calendar information.
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒫᓊᓜᓎᒬᓊᓕᓎᓗᓍᓊᓛ"), RecordFilterOperator.Equal, true);
            criteria.AddSort(new RecordSelectSort(StringDecoder.Decode("ᒷᓊᓖᓎ"), true));
            ArrayList bigList = this.module.GetDatabase().Calendars.SelectBase(criteria);

            // Now shove it into the control.
            this.baseCalendarEdit.Items.Clear();
            ComboLoader.FillRecords(this.baseCalendarEdit, bigList, StringDecoder.Decode("ᒷᓊᓖᓎ"));
        } finally {
            // Cleared in finally so that a failed query or fill does not leave the selection
            // handler disabled for the rest of the form's life.
            this.fillingInCalendars = false;
        }
    }

    /// <summary>
    /// Adds the set of special dates from this calendar to the specific date
    /// array.
    /// </summary>
    protected void LoadSpecialDates(CalendarRecord calendar) {
        this.regularDates.Clear();

        // Load up base calendar stuff first.
        if (calendar.BaseCalendar != null) {
            // Base dates go in first as locked entries; the list was just cleared, so
            // RefreshSpecialDates has nothing to remove here.
            this.RefreshSpecialDates(calendar.BaseCalendar);
        }

        // Add these guys.
        foreach (SpecialDate special in calendar.SpecialDates) {
            // Own dates are added unlocked, so these are the only ones the user can edit and the
            // only ones SaveSpecialDates writes.
            this.regularDates.Add(new SpecialDateEntry(special));
        }

        // Sort by the timed areas.
        this.regularDates.Sort();
        this.RefreshList();
    }
    
    /// <summary>
    /// Replaces the locked dates in the specific date array with the special
    /// dates of the given base calendar.
    /// </summary>
    protected void RefreshSpecialDates(CalendarRecord calendar) {
        // Locked entries are collected first and removed in a second loop, because removing from
        // an ArrayList while foreach walks it makes the enumerator throw.
        ArrayList removedList = new ArrayList();
        foreach (SpecialDateEntry entry in this.regularDates) {
            // Again, don't want to affect the dates you add.
            if (entry.IsLocked) {
                removedList.Add(entry);
            }
        }

        // Only locked entries are dropped; the user's own entries, including those flagged as
        // removed, stay in place.
        foreach (SpecialDateEntry entry in removedList) {
            this.regularDates.Remove(entry);
        }

        SpecialDateEntry nEntry;
        foreach (SpecialDate special in calendar.SpecialDates) {
            nEntry = new SpecialDateEntry(special);
            // Locked so the list shows them read-only and SaveSpecialDates skips them, since they
            // belong to the base calendar.
            nEntry.IsLocked = true;

            // We can actually add to an already existing collection.
            this.regularDates.Add(nEntry);
        }

        // Resort since we added to it.
        this.regularDates.Sort();
    }

    /// <summary>
    /// Gets all the dates in the dialog and places them into the calendar.
    /// </summary>
    protected void SaveSpecialDates(CalendarRecord ical) {
        // Add the new special dates appropriately.
        SpecialDate entryAlreadyThere;
        // Each unlocked entry takes one of three paths. If its Key is a valid id and the entry is
        // flagged removed, the stored row is deleted. If its Key is a valid id and it is not
        // removed, its values are copied onto the record. Otherwise it gets a new SpecialDate on
        // this calendar, or nothing is written if it was removed.
        SpecialDate sp;
        foreach (SpecialDateEntry entry in this.regularDates) {
            // Skip the locked ones.
            if (!entry.IsLocked) {
                if (DataRecord.IsValidId(entry.Key)) {
                    entryAlreadyThere = this.module.GetDatabase().CalendarSpecialDates.FindById(entry.Key);
                    // If the stored record can no longer be found, the entry is skipped without
                    // error.
                    if (entryAlreadyThere != null) {
                        // Mark removed items here.
                        if (entry.IsSelected) {
                            entryAlreadyThere.DataRow.Delete();
                        } else {
                            // Copy the changes over.
                            entry.ApplyTo(entryAlreadyThere);
                        }
                    }
                } else if (!entry.IsSelected) {
                    // A new date.
                    sp = new SpecialDate(this.module.GetDatabase());
                    // The new record is tied to the calendar being saved before its values are
                    // copied in.
                    sp.Calendar = ical;

                    entry.ApplyTo(sp);
                }
            }
        }
    }
    
    /// <summary>
    /// Places the specific dates in an array into the ListView.
    /// </summary>
    protected void RefreshList() {
        // BeginUpdate, with EndUpdate in finally, keeps the ListView from redrawing for each item,
        // and the view is still released if filling throws.
        this.specificDateBox.BeginUpdate();
        try {
            // The selected position is kept, not the entry. With five rows and the last one (index
            // 4) selected, removing one leaves four rows, so index 4 is out of range and nothing
            // is selected. With no selection, index 0 is used, so the first row becomes selected.
            int cindex = 0;
            if (this.specificDateBox.SelectedIndices.Count > 0) {
                cindex = this.specificDateBox.SelectedIndices[0];
            }

            this.specificDateBox.Items.Clear();

            // Enumerate and add them.
            ListViewItem item;
            foreach (SpecialDateEntry entry in this.regularDates) {
                // Only add non-removed ones.
                if (!entry.IsSelected) {
                    item = new ListViewItem(entry.Date);
                    item.SubItems.Add(entry.Description);
                    // Removed entries are skipped. Tag keeps the same object held in regularDates,
                    // so the button handlers work on the list entry itself.
                    item.Tag = entry;
                    this.specificDateBox.Items.Add(item);
                }
            }
            if (this.specificDateBox.Items.Count > cindex) {
                this.specificDateBox.Items[cindex].Selected = true;
                this.specificDateBox.Items[cindex].Focused = true;
            }
        } finally {
            this.specificDateBox.EndUpdate();
        }
    }

    /// <summary>
    /// Resource release.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// UI setup.
    /// </summary>
    private void InitializeComponent() {
        var resources = new System.Resources.ResourceManager(typeof(SpecialDatesForm));
        this.baseCalendarLabel = new System.Windows.Forms.Label();
        this.baseCalendarEdit = new AutoCompleteCombo();
        this.newCalendarButton = new Infragistics.Win.Misc.UltraButton();
        this.repeatableTimeLabel = new System.Windows.Forms.Label();
        this.specificDateBox = new System.Windows.Forms.ListView();
        this.dateHeader = new System.Windows.Forms.ColumnHeader();
        this.descriptionHeader = new System.Windows.Forms.ColumnHeader();
        this.addButton = new Infragistics.Win.Misc.UltraButton();
        this.editButton = new Infragistics.Win.Misc.UltraButton();
        this.removeButton = new Infragistics.Win.Misc.UltraButton();
        this.okButton = new Infragistics.Win.Misc.UltraButton();
        this.cancelButton = new Infragistics.Win.Misc.UltraButton();
        ((System.ComponentModel.ISupportInitialize)(this.baseCalendarEdit)).BeginInit();
        this.SuspendLayout();
        // 
        // baseCalendarLabel
        // 
        this.baseCalendarLabel.Location = new System.Drawing.Point(8, 8);
        this.baseCalendarLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.baseCalendarLabel.Size = new System.Drawing.Size(88, 23);
        this.baseCalendarLabel.TabIndex = 0;
        this.baseCalendarLabel.Text = StringDecoder.Decode("ᒏᒫᓊᓜᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒣ");
        this.baseCalendarLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // baseCalendarEdit
        // 
        this.baseCalendarEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.baseCalendarEdit.AutoSize = true;
        this.baseCalendarEdit.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.baseCalendarEdit.Location = new System.Drawing.Point(88, 8);
        this.baseCalendarEdit.Name = StringDecoder.Decode("ᓖᒫᓊᓜᓎᒬᓊᓕᓎᓗᓍᓊᓛᒮᓍᓒᓝᓘᓛ");
        this.baseCalendarEdit.Size = new System.Drawing.Size(352, 21);
        this.baseCalendarEdit.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
        this.baseCalendarEdit.TabIndex = 1;
        this.baseCalendarEdit.SelectionChanged += new System.EventHandler(this.baseCalendarEdit_SelectionChanged);
        // 
        // newCalendarButton
        // 
        this.newCalendarButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.newCalendarButton.Location = new System.Drawing.Point(448, 8);
        this.newCalendarButton.Name = StringDecoder.Decode("ᓖᒸᓛᓐᓊᓗᓒᓣᓎᓛᒫᓞᓝᓝᓘᓗ");
        this.newCalendarButton.TabIndex = 2;
        this.newCalendarButton.Text = StringDecoder.Decode("ᒮᓍᒏᓒᓝᒗᒗᒗ");
        this.newCalendarButton.Click += new System.EventHandler(this.NewCalendarClick);
        // 
        // repeatableTimeLabel
        // 
        this.repeatableTimeLabel.Location = new System.Drawing.Point(8, 40);
        this.repeatableTimeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.repeatableTimeLabel.TabIndex = 3;
        this.repeatableTimeLabel.Text = StringDecoder.Decode("ᒏᒼᓙᓎᓌᓒᓊᓕᒉᒭᓊᓝᓎᓜᒣ");
        // 
        // specificDateBox
        // 
        this.specificDateBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.specificDateBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.dateHeader,
        this.descriptionHeader});
        this.specificDateBox.FullRowSelect = true;
        this.specificDateBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.specificDateBox.HideSelection = false;
        this.specificDateBox.Location = new System.Drawing.Point(8, 56);
        this.specificDateBox.MultiSelect = false;
        this.specificDateBox.Name = StringDecoder.Decode("ᓖᒼᓙᓎᓌᓒᓊᓕᒭᓊᓝᓎᓜᒵᓒᓜᓝᒿᓒᓎᓠ");
        this.specificDateBox.Size = new System.Drawing.Size(432, 328);
        this.specificDateBox.TabIndex = 4;
        this.specificDateBox.View = System.Windows.Forms.View.Details;
        this.specificDateBox.SelectedIndexChanged += new System.EventHandler(this.specificDateBox_SelectedIndexChanged);
        // 
        // dateHeader
        // 
        this.dateHeader.Text = StringDecoder.Decode("ᒭᓊᓝᓎᒑᓜᒒ");
        this.dateHeader.Width = 177;
        // 
        // descriptionHeader
        // 
        this.descriptionHeader.Text = StringDecoder.Decode("ᒽᓢᓙᓎ");
        this.descriptionHeader.Width = 221;
        // 
        // addButton
        // 
        this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.addButton.Location = new System.Drawing.Point(448, 166);
        this.addButton.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒫᓞᓝᓝᓘᓗ");
        this.addButton.TabIndex = 5;
        this.addButton.Text = StringDecoder.Decode("ᒏᒷᓎᓠᒗᒗᒗ");
        this.addButton.Click += new System.EventHandler(this.AddClick);
        // 
        // editButton
        // 
        this.editButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.editButton.Location = new System.Drawing.Point(448, 206);
        this.editButton.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒫᓞᓝᓝᓘᓗ");
        this.editButton.TabIndex = 6;
        this.editButton.Text = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒗᒗᒗ");
        this.editButton.Click += new System.EventHandler(this.EditClick);
        // 
        // removeButton
        // 
        this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.removeButton.Location = new System.Drawing.Point(448, 246);
        this.removeButton.Name = StringDecoder.Decode("ᓖᒭᓎᓕᓎᓝᓎᒫᓞᓝᓝᓘᓗ");
        this.removeButton.TabIndex = 7;
        this.removeButton.Text = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
        this.removeButton.Click += new System.EventHandler(this.RemoveClick);
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(176, 392);
        this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this.okButton.TabIndex = 8;
        this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(280, 392);
        this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.cancelButton.TabIndex = 9;
        this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // SpecialDatesForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(528, 419);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.specificDateBox);
        this.Controls.Add(this.repeatableTimeLabel);
        this.Controls.Add(this.newCalendarButton);
        this.Controls.Add(this.baseCalendarEdit);
        this.Controls.Add(this.baseCalendarLabel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(400, 400);
        this.Name = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒬᓊᓕᓎᓗᓍᓊᓛᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒬᓊᓕᓎᓗᓍᓊᓛ");
        ((System.ComponentModel.ISupportInitialize)(this.baseCalendarEdit)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion INITIALIZATION

    #region PROTECTED METHODS
    /// <summary>
    /// Form event.
    /// </summary>
    private void baseCalendarEdit_SelectionChanged(object sender, EventArgs e) {
        // Filling the combo in LoadCalendars may raise this event; returning here leaves the entry
        // list untouched during the fill.
        if (this.fillingInCalendars) {
            return;
        }

        // Now we have to select the calendars
        if (this.baseCalendarEdit.HasSelectedItem()) {
            Guid calendarId = (Guid)this.baseCalendarEdit.GetSelectedValue();
            CalendarRecord ical = this.module.GetDatabase().Calendars.FindById(calendarId);
            // An id with no matching calendar leaves the list as it is.
            if (ical != null) {
                // The previous base's locked entries are replaced by the chosen calendar's dates,
                // while the user's own entries are kept.
                this.RefreshSpecialDates(ical);
                this.RefreshList();
            }
        }
    }

    /// <summary>
    /// Form event.
    /// </summary>
    private void AddClick(object sender, EventArgs e) {
        // A new entry starts as a one-day entry for today. It is added only if the editor returns
        // OK; cancelling discards it.
        SpecialDateEntry entry = new SpecialDateEntry();
        using (SpecialDateEditorDialog dateEdit = new SpecialDateEditorDialog()) {
            dateEdit.SetSpecificDateEntry(entry);
            if (AppInfo.ShowDialog(dateEdit, null) == DialogResult.OK) {
                dateEdit.GetSpecificDateEntry(entry);

                this.regularDates.Add(entry);
                // Resorted so the new entry takes its place by date, then the view is rebuilt.
                this.regularDates.Sort();
                this.RefreshList();
            }
        }
    }

    /// <summary>
    /// Form event.
    /// </summary>
    private void specificDateBox_SelectedIndexChanged(object sender,EventArgs e) {
        // Edit and Remove are enabled only for a selected unlocked entry; base-calendar entries
        // and an empty selection disable both.
        if (this.specificDateBox.SelectedIndices.Count > 0) {
            SpecialDateEntry entry = (SpecialDateEntry)this.specificDateBox.Items[this.specificDateBox.SelectedIndices[0]].Tag;
            if (entry.IsLocked) {
                this.editButton.Enabled = false;
                this.removeButton.Enabled = false;
            } else {
                this.editButton.Enabled = true;
                this.removeButton.Enabled = true;
            }
        } else {
            this.editButton.Enabled = false;
            this.removeButton.Enabled = false;
        }
    }

    /// <summary>
    /// Form event.
    /// </summary>
    private void EditClick(object sender, EventArgs e) {
        if (this.specificDateBox.SelectedIndices.Count > 0) {
            SpecialDateEntry entry = (SpecialDateEntry)this.specificDateBox.Items[this.specificDateBox.SelectedIndices[0]].Tag;
            using (SpecialDateEditorDialog dateEdit = new SpecialDateEditorDialog()) {
                dateEdit.SetSpecificDateEntry(entry);
                if (AppInfo.ShowDialog(dateEdit, null) == DialogResult.OK) {
                    // The editor writes into the entry taken from Tag, so the entry in
                    // regularDates changes in place.
                    dateEdit.GetSpecificDateEntry(entry);

                    // The dates may have changed, so the list is resorted before the view is
                    // rebuilt.
                    this.regularDates.Sort();
                    this.RefreshList();
                }
            }
        }
    }

    /// <summary>
    /// Form event.
    /// </summary>
    private void RemoveClick(object sender, EventArgs e) {
        if (this.specificDateBox.SelectedIndices.Count > 0) {
            SpecialDateEntry entry = (SpecialDateEntry)this.specificDateBox.Items[this.specificDateBox.SelectedIndices[0]].Tag;
            // The entry is only flagged and stays in regularDates, so SaveSpecialDates can still
            // delete its stored row; RefreshList hides it.
            entry.IsSelected = true;
            RefreshList();
        }
    }

    /// <summary>
    /// Form event.
    /// </summary>
    private void NewCalendarClick(object sender, EventArgs e) {
        // A new calendar is made and edited in a nested instance of this form. Only on OK are its
        // settings applied, after which its dates replace the locked entries here.
        CalendarRecord ical = new CalendarRecord(this.module.GetDatabase());
        using (SpecialDatesForm dialog = new SpecialDatesForm(this.module)) {
            dialog.SetCalendar(ical);
            if (AppInfo.ShowDialog(dialog, null) == DialogResult.OK) {
                dialog.ApplyBaseCalendar(ical);
                this.RefreshSpecialDates(ical);
                this.RefreshList();
            }
        }
    }
    #endregion PROTECTED METHODS

    #region INSTANCE VARIABLES
    private System.Windows.Forms.Label baseCalendarLabel;
    private AutoCompleteCombo baseCalendarEdit;
    private Infragistics.Win.Misc.UltraButton newCalendarButton;
    private System.Windows.Forms.Label repeatableTimeLabel;
    private System.Windows.Forms.ListView specificDateBox;
    private System.Windows.Forms.ColumnHeader dateHeader;
    private System.Windows.Forms.ColumnHeader descriptionHeader;
    private Infragistics.Win.Misc.UltraButton addButton;
    private Infragistics.Win.Misc.UltraButton editButton;
    private Infragistics.Win.Misc.UltraButton removeButton;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private System.ComponentModel.Container components = null;
    private DocumentModel module;
    /// <summary>
    /// True only while LoadCalendars is filling the combo.
    /// </summary>
    private bool fillingInCalendars;
    /// <summary>
    /// Holds every entry, shown or hidden: locked base-calendar entries, the user's own entries,
    /// and own entries flagged as removed. It is resorted through CompareTo after each change.
    /// </summary>
    private ArrayList regularDates = new ArrayList();

    /// <summary>
    /// An editable special date as shown in the list, sorted by its date
    /// range.
    /// </summary>
    public partial class SpecialDateEntry : System.IComparable {
        /// <summary>
        /// A new date, today, not yet stored.
        /// </summary>
        public SpecialDateEntry() {
            this.startDate = DateTime.Today;
            this.endDate = DateTime.Today;
        }

        /// <summary>
        /// An entry for a stored special date; Key is its id.
        /// </summary>
        public SpecialDateEntry(SpecialDate special) {
            // The stored values are copied once; edits reach the record only through ApplyTo.
            this.id = special.SpecialDateId;
            this.startDate = special.StartDate;
            this.endDate = special.EndDate;
            this.entryType = special.DateType;
            this.workHours = special.WorkHours;
        }

        #region PROPERTIES
        /// <summary>
        /// Figures out how to place them based on start.
        /// </summary>
        public int CompareTo(object other) {
            // Entries are ordered by start date, then by end date. Entries for 3–5 Jan and 3–4 Jan
            // share a start, so 3–4 Jan comes first. This entry is placed before any object that
            // is not a SpecialDateEntry.
            SpecialDateEntry comp = other as SpecialDateEntry;
            if (comp != null) {
                int start = this.startDate.CompareTo(comp.startDate);
                if (start == 0) {
                    return this.endDate.CompareTo(comp.endDate);
                }
                return start;
            }
            return -1;
        }

        /// <summary>
        /// Transfers to a persistent special date.
        /// </summary>
        public void ApplyTo(SpecialDate entry) {
            // Copies dates, type and hours; the id and the locked and removed flags are not
            // written.
            entry.StartDate = this.startDate;
            entry.EndDate = this.endDate;
            entry.DateType = this.entryType;
            entry.WorkHours = this.workHours;
        }

        /// <summary>
        /// Key.
        /// </summary>
        public Guid Key {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        /// <summary>
        /// Starting date.
        /// </summary>
        public DateTime StartDate {
            get {
                return this.startDate;
            }
            set {
                // Moving the start past the end pulls the end along, so 1–3 Mar with the start set
                // to 5 Mar becomes 5–5 Mar.
                this.startDate = value;
                if (this.endDate < this.startDate) {
                    this.endDate = this.startDate;
                }
            }
        }

        /// <summary>
        /// End date. A value before the start swaps the two.
        /// </summary>
        public DateTime EndDate {
            get {
                return this.endDate;
            }
            set {
                // An end before the start swaps the two, so 5–5 Mar with the end set to 2 Mar
                // becomes 2–5 Mar.
                this.endDate = value;
                if (value < this.startDate) {
                    this.endDate = this.startDate;
                    this.startDate = value;
                }
            }
        }

        /// <summary>
        /// Getter/setter for the date type of this entry.
        /// </summary>
        public SpecialDateType DateType {
            get {
                return this.entryType;
            }
            set {
                this.entryType = value;
            }
        }

        /// <summary>
        /// Getter/setter for if this entry comes from the base calendar.
        /// </summary>
        public bool IsLocked {
            get {
                return this.newOne;
            }
            set {
                this.newOne = value;
            }
        }

        /// <summary>
        /// Getter/setter for able hours of this entry.
        /// </summary>
        public int WorkHours {
            get {
                return this.workHours;
            }
            set {
                this.workHours = value;
            }
        }

        /// <summary>
        /// Property to tell if this item is of the non default type.
        /// </summary>
        public bool IsNonDefault {
            get {
                // Only entries of this type get work hours added to their Description.
                return (this.entryType == SpecialDateType.NonDefault);
            }
        }

        /// <summary>
        /// Getter/setter for if this entry has been removed.
        /// </summary>
        public bool IsSelected {
            get {
                // True means removed; RemoveClick sets it, RefreshList hides such entries and
                // SaveSpecialDates deletes their stored rows.
                return this.deleted;
            }
            set {
                this.deleted = value;
            }
        }

        /// <summary>
        /// The range of dates that this entry references.
        /// </summary>
        public string Date {
            get {
                // A one-day entry shows a single short date; otherwise both dates are put into a
                // format string.
                if (this.startDate == this.endDate) {
                    return this.startDate.ToShortDateString();
                }
                return string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), this.startDate.ToShortDateString(), this.endDate.ToShortDateString());
            }
        }

        /// <summary>
        /// The description for the time entry.
        /// </summary>
        public string Description {
            get {
                string more = EnumDescription.GetName(entryType);
                // Hours are added first and the locked wrapper after, so a locked NonDefault entry
                // shows both.
                if (this.IsNonDefault) {
                    more = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒑᓤᒚᓦᒒ"), more, this.WorkHours);
                }
                if (this.IsLocked) {
                    return string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒑᓋᓊᓜᓎᒒ"), more);
                }
                return more;
            }
        }
        #endregion PROPERTIES

        #region INSTANCE VARIABLES
        private DateTime startDate;
        private DateTime endDate;
        private SpecialDateType entryType;
        /// <summary>
        /// True if the entry comes from the base calendar.
        /// </summary>
        private bool newOne;
        private int workHours;
        private bool deleted;

        /// <summary>
        /// Key of the stored special date.
        /// </summary>
        private Guid id;
        #endregion INSTANCE VARIABLES
    }
    #endregion INSTANCE VARIABLES
}
