public partial class OutlookSyncForm : System.Windows.Forms.Form, ISyncContinuation
{
    /// <summary>
    /// The constructor copies the three arguments into fields before any control is changed, so
    /// later handlers and OnLoad can rely on preferences, documentModel and autoSync being set.
    /// </summary>
    public OutlookSyncForm(Dalriza.Achieve.Outlook.OutlookPreferences outlookPreferences, DocumentModel executor, bool autoSync)
    {
        this.InitializeComponent();

        this.preferences = outlookPreferences;
        this.documentModel = executor;
        this.autoSync = autoSync;

        // The check box starts from the stored preference, and OnClosed writes its state back, so
        // the choice persists across form openings.
        this.reminderCheckBox.Checked = outlookPreferences.ReminderToStartOutlook;

        // The logger is bound to the document at construction, before ShowStatus or RunSync can
        // write to it.
        outlookPreferences.Logger.SetDocument(executor);

        // In auto-sync mode every control except Stop is disabled, so the user can only stop the
        // run; the primary sync mode is forced.
        if (autoSync)
        {
            this.primarySyncModeRadioButton.Checked = true;
            
            this.primarySyncModeRadioButton.Enabled = false;
            this.alternateSyncModeRadioButton.Enabled = false;
            this.logCheckBox.Checked = false;
            this.logCheckBox.Enabled = false;
            this.viewLogLinkLabel.Enabled = false;

            this.syncButton.Enabled = false;
            this.optionsButton.Enabled = false;
            this.cancelButton.Enabled = false;
            this.helpButton.Enabled = false;
            this.reminderCheckBox.Enabled = false;

            // In auto-sync mode the Stop button gets its own caption. It stays the one control the
            // user can use, but it still starts disabled from InitializeComponent.
            this.stopButton.Text = StringDecoder.Decode("ᒼᓝᓘᓙ");
            // Mnemonics are turned off so an ampersand in the replaced Stop text is shown as
            // written and not taken as an access key.
            this.stopButton.UseMnemonic = false;
        }
        else
        {
            // A static flag shared by every instance; an auto-sync form checks it and closes
            // rather than syncing while an interactive form is open.
            OutlookSyncForm.interactiveFormOpen = true;

            // The flag is set before the page is opened, so the page appears at most once for as
            // long as that flag stays set.
            if (executor != null && !executor.Settings.OutlookIntroductionShown)
            {
                executor.Settings.OutlookIntroductionShown = true;
                // A page that cannot be opened (no browser) is passed over, as OpenManual does.
                try
                {
                    AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᒸᓞᓝᓕᓘᓘᓔᒼᓢᓗᓌᒘ"));
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// A fixed value of 5, the same in auto-sync and interactive mode.
    /// </summary>
    public int ContinueWithSyncTestFrequency
    {
        get
        {
            return 5;
        }
    }

    /// <summary>
    /// Called by the sync engine during a run; how often is set by ContinueWithSyncTestFrequency.
    /// Pumping messages here lets the Stop click be handled while the sync runs on the UI thread.
    /// </summary>
    public bool ShouldContinueWithSync()
    {
        // DoEvents runs any queued Stop click, and stopButton_Click sets stopRequested, so the
        // check below sees the flag in the same call. For example, a click made while the engine
        // is working is handled here, and this call returns false.
        System.Windows.Forms.Application.DoEvents();

        if (this.stopRequested)
        {
            return false;
        }

        return true;
    }

    public string GetSyncFolderPath()
    {
        // Both folder queries return their empty result when no engine is available, instead of
        // throwing.
        if (!this.EnsureSyncEngine())
        {
            return string.Empty;
        }

        try
        {
            // The using block disposes the session on every path, including the early return of
            // the folder path and an exception.
            using (SyncSession session = this.syncEngine.GetTaskFolder())
            {
                // The session may be null, and so may its folder; either case falls through to the
                // empty-string result.
                if (session != null && session.MAPIFolder != null)
                {
                    return session.MAPIFolder.FolderPath;
                }
            }
        }
        catch (System.Exception exception)
        {
            // The failure is reported, and the method still returns an empty path.
            ModelApplication.GetInstance().ReportException(exception, false);
        }

        return string.Empty;
    }

    public bool IsFolderValid(string path)
    {
        if (!this.EnsureSyncEngine())
        {
            return false;
        }

        // Unlike GetSyncFolderPath, this call has no try block, so an exception from IsTaskFolder
        // reaches the caller.
        return this.syncEngine.IsTaskFolder(path);
    }

    /// <summary>
    /// In interactive mode the load step only cleans up sync records when the
    /// OutlookSyncRecordsChecked setting is false, and it returns before the timer code, so the
    /// timer never runs for an interactive form.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);

        if (!this.autoSync)
        {
            if (!this.documentModel.Settings.OutlookSyncRecordsChecked)
            {
                this.documentModel.CleanUpSyncRecords();
            }

            return;
        }

        // If an interactive form opened first, the auto-sync form closes straight away without
        // starting its timer.
        if (OutlookSyncForm.interactiveFormOpen)
        {
            this.Close();
            return;
        }

        // The sync starts from the timer tick rather than here, so the form can finish loading and
        // minimize before the work begins.
        this.autoSyncTimer.Start();

        // The form minimizes after the timer starts. The Tick handler runs later on the UI thread,
        // after OnLoad returns.
        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
    }

    /// <summary>
    /// F12 is handled here and always consumed, even when the cleanup succeeds and no message is shown.
    /// </summary>
    protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
    {
        if (keyData == System.Windows.Forms.Keys.F12)
        {
            // CleanUpSyncRecords reports success as a bool, and the message appears only when it
            // returns false.
            if (!this.documentModel.CleanUpSyncRecords())
            {
                AppInfo.ShowMessage(StringDecoder.Decode("ᓂᓘᓞᓛᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎᒉᓍᓘᓎᓜᓗᒐᓝᒉᓑᓊᓟᓎᒉᓊᓗᓢᒉᓗᓘᓝᓎᒉᓋᓕᓊᓗᓔᒉᓕᓒᓗᓎᒉᓍᓞᓙᓕᓒᓌᓊᓝᓒᓘᓗᓜᒗᑳᑳᒬᓕᓎᓊᓗᓞᓙᒉᓒᓜᒉᓌᓘᓖᓙᓕᓎᓝᓎ"), StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒉᒼᓢᓗᓌᒉᒷᓘᓝᓎᒉᒭᓞᓙᓕᓒᓌᓊᓝᓒᓘᓗᒉᒬᓕᓎᓊᓗᓞᓙ"));
            }

            return true;
        }

        return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// The status text goes both to the read-only text box and to the log with a fixed prefix.
    /// DoEvents then lets the box repaint and lets a Stop click be handled in the middle of a sync.
    /// </summary>
    protected void ShowStatus(string statusMessage)
    {
        this.statusTextBox.Text = statusMessage;

        this.preferences.Logger.Info(StringDecoder.Decode("ᒼᓝᓊᓝᓞᓜᒣᒉ") + statusMessage);

        System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// The form passes itself as the continuation, so the engine polls ShouldContinueWithSync
    /// during the run. promptForUserResolution is passed by ref, so a value the engine changes
    /// carries into the caller's next RunSync call. syncEngine is expected to be set before this
    /// method is called.
    /// </summary>
    protected bool RunSync(string statusMessage, bool translate, Dalriza.Achieve.Sync.SyncMailItemType mailItemType, ref bool promptForUserResolution)
    {
        try
        {
            this.syncEngine.Synchronize(statusMessage, translate, mailItemType, this.documentModel, this.preferences, ref promptForUserResolution, this);

            // A stop request ends the run with false; an exception is logged and still returns
            // true, so the caller carries on.
            if (this.stopRequested)
            {
                return false;
            }
        }
        catch (System.Exception exception)
        {
            // Any exception, including a stop raised inside the engine, is logged under a fixed
            // message. Control then falls through to return true.
            this.preferences.Logger.LogException(StringDecoder.Decode("ᒹᓛᓘᓌᓎᓜᓜᒉᓒᓖᓙᓘᓛᓝᒉᓎᓖᓊᓒᓕᓜ"), exception);
        }

        return true;
    }

    /// <summary>
    /// Base handling runs first, then the shared flag and the reminder preference are updated.
    /// </summary>
    protected override void OnClosed(System.EventArgs e)
    {
        base.OnClosed(e);

        // Only the interactive form clears the shared flag, so closing an auto-sync form cannot
        // unblock other forms.
        if (!this.autoSync)
        {
            OutlookSyncForm.interactiveFormOpen = false;
        }

        // The reminder choice is saved back on every close, including a Cancel.
        if (this.preferences != null)
        {
            // This runs on every close, so in auto-sync mode the disabled check box writes back
            // the value it was loaded with.
            this.preferences.ReminderToStartOutlook = this.reminderCheckBox.Checked;
        }
    }

    /// <summary>
    /// Disposing components also disposes autoSyncTimer, because the timer was created with that
    /// container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }

            // The engine is nulled after disposal so a second Dispose call does not dispose it
            // again.
            if (this.syncEngine != null)
            {
                this.syncEngine.Dispose();
                this.syncEngine = null;
            }
        }

        base.Dispose(disposing);
    }

    public Dalriza.Achieve.Outlook.OutlookSyncState GetSyncState()
    {
        return this.syncState;
    }

    /// <summary>
    /// True once the options dialog has been accepted during this form's life; nothing in this form
    /// resets it.
    /// </summary>
    public bool HasOptionsChanged()
    {
        return this.optionsChanged;
    }

    /// <summary>
    /// Designer layout. The two radio buttons share the form as parent, so checking one clears the
    /// other. The Stop button starts disabled. AcceptButton makes Enter press Sync, and
    /// CancelButton with DialogResult.Cancel makes Esc close the form. The timer's Interval is
    /// never set, so it keeps the WinForms default of 100 ms.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.statusLabel = new System.Windows.Forms.Label();
        this.statusTextBox = new System.Windows.Forms.TextBox();
        this.syncButton = new Infragistics.Win.Misc.UltraButton();
        this.optionsButton = new Infragistics.Win.Misc.UltraButton();
        this.cancelButton = new Infragistics.Win.Misc.UltraButton();
        this.progressLabel = new System.Windows.Forms.Label();
        this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
        this.stopButton = new Infragistics.Win.Misc.UltraButton();
        this.helpButton = new Infragistics.Win.Misc.UltraButton();
        this.logCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.viewLogLinkLabel = new System.Windows.Forms.LinkLabel();
        this.primarySyncModeRadioButton = new System.Windows.Forms.RadioButton();
        this.alternateSyncModeRadioButton = new System.Windows.Forms.RadioButton();
        this.reminderCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.infoRichTextBox = new System.Windows.Forms.RichTextBox();
        this.autoSyncTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        // 
        // statusLabel
        // 
        this.statusLabel.Location = new System.Drawing.Point(8, 8);
        this.statusLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.statusLabel.Size = new System.Drawing.Size(40, 23);
        this.statusLabel.TabIndex = 4;
        this.statusLabel.Text = StringDecoder.Decode("ᒼᓝᓊᓝᓞᓜᒣ");
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // statusTextBox
        // 
        this.statusTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.statusTextBox.Location = new System.Drawing.Point(64, 8);
        this.statusTextBox.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒮᓍᓒᓝᓘᓛ");
        this.statusTextBox.ReadOnly = true;
        this.statusTextBox.Size = new System.Drawing.Size(312, 20);
        this.statusTextBox.TabIndex = 5;
        this.statusTextBox.TabStop = false;
        this.statusTextBox.Text = StringDecoder.Decode("");
        //
        // syncButton
        //
        this.syncButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.syncButton.Location = new System.Drawing.Point(24, 136);
        this.syncButton.Name = StringDecoder.Decode("ᓖᒼᓢᓗᓌᒷᓘᓠᒫᓞᓝᓝᓘᓗ");
        this.syncButton.TabIndex = 0;
        this.syncButton.Text = StringDecoder.Decode("ᒏᒼᓢᓗᓌᒉᒷᓘᓠ");
        this.syncButton.Click += new System.EventHandler(this.syncButton_Click);
        //
        // optionsButton
        //
        this.optionsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.optionsButton.Location = new System.Drawing.Point(112, 136);
        this.optionsButton.Name = StringDecoder.Decode("ᓖᒼᓎᓝᓝᓒᓗᓐᓜᒫᓞᓝᓝᓘᓗ");
        this.optionsButton.TabIndex = 1;
        this.optionsButton.Text = StringDecoder.Decode("ᒼᒏᓎᓝᓝᓒᓗᓐᓜᒗᒗᒗ");
        this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
        //
        // cancelButton
        //
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(200, 136);
        this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓕᓘᓜᓎᒫᓞᓝᓝᓘᓗ");
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = StringDecoder.Decode("ᒏᒬᓕᓘᓜᓎ");
        //
        // progressLabel
        //
        this.progressLabel.Location = new System.Drawing.Point(8, 40);
        this.progressLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.progressLabel.Size = new System.Drawing.Size(56, 23);
        this.progressLabel.TabIndex = 6;
        this.progressLabel.Text = StringDecoder.Decode("ᒹᓛᓘᓐᓛᓎᓜᓜ");
        this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        // progressBar
        //
        this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.progressBar.Location = new System.Drawing.Point(64, 40);
        this.progressBar.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒫᓊᓛ");
        this.progressBar.Size = new System.Drawing.Size(232, 23);
        this.progressBar.TabIndex = 7;
        this.progressBar.Text = StringDecoder.Decode("ᓄᒯᓘᓛᓖᓊᓝᓝᓎᓍᓆ");
        //
        // stopButton
        //
        this.stopButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.stopButton.Enabled = false;
        this.stopButton.Location = new System.Drawing.Point(304, 40);
        this.stopButton.Name = StringDecoder.Decode("ᓖᒼᓝᓘᓙᒫᓞᓝᓝᓘᓗ");
        this.stopButton.TabIndex = 3;
        this.stopButton.Text = StringDecoder.Decode("ᒼᒏᓝᓘᓙ");
        this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
        //
        // helpButton
        //
        this.helpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.helpButton.Location = new System.Drawing.Point(288, 136);
        this.helpButton.Name = StringDecoder.Decode("ᓖᒱᓎᓕᓙᒫᓞᓝᓝᓘᓗ");
        this.helpButton.TabIndex = 10;
        this.helpButton.Text = StringDecoder.Decode("ᒏᒱᓎᓕᓙ");
        this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
        //
        // logCheckBox
        //
        this.logCheckBox.Location = new System.Drawing.Point(8, 72);
        this.logCheckBox.Name = StringDecoder.Decode("ᓖᒵᓘᓐᒼᓢᓗᓌᒫᓘᓡ");
        this.logCheckBox.TabIndex = 8;
        this.logCheckBox.Text = StringDecoder.Decode("ᒏᒵᓘᓐᒉᒸᓞᓝᓕᓘᓘᓔᒉᒼᓢᓗᓌ");
        this.logCheckBox.UseMnemonics = true;
        //
        // viewLogLinkLabel
        //
        this.viewLogLinkLabel.Location = new System.Drawing.Point(304, 72);
        this.viewLogLinkLabel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓘᓐᒯᓒᓕᓎᒵᓒᓗᓔ");
        this.viewLogLinkLabel.Size = new System.Drawing.Size(72, 23);
        this.viewLogLinkLabel.TabIndex = 9;
        this.viewLogLinkLabel.TabStop = true;
        this.viewLogLinkLabel.Text = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒉᒵᓘᓐᒉᒯᓒᓕᓎ");
        this.viewLogLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.viewLogLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
        this.viewLogLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewLogLinkLabel_LinkClicked);
        //
        // primarySyncModeRadioButton
        //
        this.primarySyncModeRadioButton.Checked = true;
        this.primarySyncModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.primarySyncModeRadioButton.Location = new System.Drawing.Point(8, 104);
        this.primarySyncModeRadioButton.Name = StringDecoder.Decode("ᓖᒺᓞᓒᓌᓔᒽᓊᓜᓔᒼᓢᓗᓌᒻᓊᓍᓒᓘ");
        this.primarySyncModeRadioButton.Size = new System.Drawing.Size(120, 24);
        this.primarySyncModeRadioButton.TabIndex = 11;
        this.primarySyncModeRadioButton.TabStop = true;
        this.primarySyncModeRadioButton.Text = StringDecoder.Decode("ᒏᒺᓞᓒᓌᓔᒉᒼᓢᓗᓌ");
        //
        // alternateSyncModeRadioButton
        //
        this.alternateSyncModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.alternateSyncModeRadioButton.Location = new System.Drawing.Point(144, 104);
        this.alternateSyncModeRadioButton.Name = StringDecoder.Decode("ᓖᒯᓞᓕᓕᒽᓊᓜᓔᒼᓢᓗᓌᒻᓊᓍᓒᓘ");
        this.alternateSyncModeRadioButton.TabIndex = 11;
        this.alternateSyncModeRadioButton.Text = StringDecoder.Decode("ᒏᒯᓞᓕᓕᒉᒼᓢᓗᓌ");
        //
        // reminderCheckBox
        //
        this.reminderCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.reminderCheckBox.Location = new System.Drawing.Point(8, 168);
        this.reminderCheckBox.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓛᓝᒸᓞᓝᓕᓘᓘᓔᒻᓎᓖᓒᓗᓍᓎᓛ");
        this.reminderCheckBox.Size = new System.Drawing.Size(240, 20);
        this.reminderCheckBox.TabIndex = 12;
        this.reminderCheckBox.Text = StringDecoder.Decode("ᒻᓎᓖᓒᓗᓍᒉᓖᓎᒉᓝᓑᓊᓝᒉᒸᓞᓝᓕᓘᓘᓔᒉᓜᓑᓘᓞᓕᓍᒉᓋᓎᒉᓛᓞᓗᓗᓒᓗᓐ");
        this.reminderCheckBox.UseMnemonics = true;
        //
        // infoRichTextBox
        //
        this.infoRichTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.infoRichTextBox.BackColor = System.Drawing.SystemColors.Control;
        this.infoRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.infoRichTextBox.ForeColor = System.Drawing.SystemColors.Control;
        this.infoRichTextBox.Location = new System.Drawing.Point(64, 8);
        this.infoRichTextBox.Name = StringDecoder.Decode("ᓖᒻᒽᒯᒬᓘᓗᓟᓎᓛᓜᓒᓘᓗᒬᓘᓗᓝᓛᓘᓕ");
        this.infoRichTextBox.ReadOnly = true;
        this.infoRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
        this.infoRichTextBox.Size = new System.Drawing.Size(304, 20);
        this.infoRichTextBox.TabIndex = 13;
        this.infoRichTextBox.TabStop = false;
        this.infoRichTextBox.Text = StringDecoder.Decode("");
        //
        // autoSyncTimer
        //
        this.autoSyncTimer.Tick += new System.EventHandler(this.autoSyncTimer_Tick);
        //
        // OutlookSyncForm
        //
        this.AcceptButton = this.syncButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(386, 189);
        this.Controls.Add(this.reminderCheckBox);
        this.Controls.Add(this.primarySyncModeRadioButton);
        this.Controls.Add(this.statusTextBox);
        this.Controls.Add(this.viewLogLinkLabel);
        this.Controls.Add(this.logCheckBox);
        this.Controls.Add(this.helpButton);
        this.Controls.Add(this.stopButton);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.progressLabel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.optionsButton);
        this.Controls.Add(this.syncButton);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.alternateSyncModeRadioButton);
        this.Controls.Add(this.infoRichTextBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗᒭᓒᓊᓕᓘᓐ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒉᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗ");
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.form_HelpRequested);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The Sync button and the auto-sync timer tick both lead to StartSync.
    /// </summary>
    private void syncButton_Click(object obj, System.EventArgs ea)
    {
        this.StartSync();
    }

    /// <summary>
    /// The options dialog receives this form and edits the shared preferences object directly
    /// through LoadSettings and SaveSettings.
    /// </summary>
    private void optionsButton_Click(object obj, System.EventArgs ea)
    {
        using (OutlookTaskSettingsForm outlookPreferencesForm = new OutlookTaskSettingsForm(this))
        {
            outlookPreferencesForm.LoadSettings(this.preferences);

            // Preferences are written back and the document updated only when the options dialog
            // returns OK; optionsChanged stays set for the rest of the form's life.
            if (AppInfo.ShowDialog(outlookPreferencesForm, null) == System.Windows.Forms.DialogResult.OK)
            {
                outlookPreferencesForm.SaveSettings(this.preferences);

                if (outlookPreferencesForm.TaskFolderChanged)
                {
                    // A changed task folder clears the Task sync records.
                    this.documentModel.ClearSyncRecords(Dalriza.Achieve.Sync.SyncItemType.Task);
                }

                if (outlookPreferencesForm.TaskExportChanged)
                {
                    // A changed export setting marks the Task records for cleanup. When both
                    // settings changed, the clear runs before the mark.
                    this.documentModel.MarkSyncRecordsForCleanup(Dalriza.Achieve.Sync.SyncItemType.Task);
                }

                // The document is flagged as modified after any accepted dialog, even when neither
                // flag above was set.
                this.documentModel.SetSettingsModified();

                this.optionsChanged = true;
            }
        }
    }

    private void helpButton_Click(object obj, System.EventArgs ea)
    {
        ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗ"));
    }

    /// <summary>
    /// Pressing F1 raises HelpRequested, which opens the same help topic as the Help button.
    /// </summary>
    private void form_HelpRequested(object obj, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗ"));
    }

    /// <summary>
    /// Nothing happens when there are no preferences, no logger, no log path, or no file on disk at
    /// that path.
    /// </summary>
    private void viewLogLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        if (this.preferences != null && this.preferences.Logger != null)
        {
            string text = this.preferences.Logger.LogFilePath;

            if (text != null && System.IO.File.Exists(text))
            {
                try
                {
                    // Failures to open the log file are ignored, so a broken file association does
                    // not reach the user.
                    System.Diagnostics.Process.Start(text);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// The timer is stopped first so this handler runs only once. Without that, the DoEvents calls
    /// made during StartSync could deliver another Tick and start the sync again.
    /// </summary>
    private void autoSyncTimer_Tick(object sender, System.EventArgs e)
    {
        if (this.autoSyncTimer != null)
        {
            this.autoSyncTimer.Stop();
        }

        // The flag is checked again at tick time, because an interactive form may have opened
        // after this form loaded.
        if (!OutlookSyncForm.interactiveFormOpen)
        {
            this.StartSync();
        }
        else
        {
            this.Close();
        }
    }

    private void stopButton_Click(object sender, System.EventArgs e)
    {
        // This only sets the flag. The run ends when the engine next calls ShouldContinueWithSync,
        // or when RunSync checks the flag after Synchronize returns.
        this.stopRequested = true;
    }

    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.TextBox statusTextBox;
    private Infragistics.Win.Misc.UltraButton syncButton;
    private Infragistics.Win.Misc.UltraButton optionsButton;
    private System.Windows.Forms.Label progressLabel;
    private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
    private Infragistics.Win.Misc.UltraButton stopButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private Infragistics.Win.Misc.UltraButton helpButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor logCheckBox;
    private System.Windows.Forms.LinkLabel viewLogLinkLabel;
    private System.Windows.Forms.RadioButton primarySyncModeRadioButton;
    private System.Windows.Forms.RadioButton alternateSyncModeRadioButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor reminderCheckBox;
    private System.Windows.Forms.RichTextBox infoRichTextBox;
    private System.Windows.Forms.Timer autoSyncTimer;
    private System.ComponentModel.IContainer components;

    private Dalriza.Achieve.Outlook.OutlookSyncState syncState;
    /// <summary>
    /// Created lazily by EnsureSyncEngine and disposed in Dispose; the folder queries return their
    /// empty result when it cannot be obtained.
    /// </summary>
    private SyncEngine syncEngine;
    private Dalriza.Achieve.Outlook.OutlookPreferences preferences;
    private DocumentModel documentModel;
    private bool stopRequested;
    private bool optionsChanged;
    private bool autoSync;

    /// <summary>
    /// The flag is static, so every OutlookSyncForm in the process reads and writes the same value.
    /// Only interactive forms set or clear it.
    /// </summary>
    private static bool interactiveFormOpen;
}
