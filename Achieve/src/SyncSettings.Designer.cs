using System;
using System.Collections.Generic;

using System.Windows.Forms;

public partial class SyncSettings {

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.TextBox tbClientName;
    private Infragistics.Win.Misc.UltraButton btnSync;
    private Infragistics.Win.Misc.UltraButton btnAuthenticate;
    private Infragistics.Win.Misc.UltraExpandableGroupBox grpOptions;
    private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel grpOptionsPanel;
    private System.Windows.Forms.TextBox tbCalendarDescription;
    private System.Windows.Forms.Label lblCalendarDescription;
    private System.Windows.Forms.Label lblCalendarNameCaption;
    private System.Windows.Forms.Label lblCalendarName;
    private System.Windows.Forms.CheckBox chkSyncStatus;
    private System.Windows.Forms.CheckBox chkSyncPriority;
    private Infragistics.Win.Misc.UltraButton btnOk;
    private Infragistics.Win.Misc.UltraButton btnCancel;
    private Infragistics.Win.Misc.UltraButton btnSyncCalendarProperties;
    private System.Windows.Forms.RadioButton rbSyncConflictResolutionAchieve;
    private System.Windows.Forms.Label lblSyncConflicts;
    private System.Windows.Forms.CheckBox chkSyncResources;
    private System.Windows.Forms.RadioButton rbSyncConflictResolutionLatest;
    private System.Windows.Forms.RadioButton rbSyncConflictResolutionGoogle;
    private System.Windows.Forms.CheckBox chkSyncResourcesColor;
    private Infragistics.Win.Misc.UltraButton btnRemoveAuthentication;
    private System.Windows.Forms.CheckBox chkSyncAttendeesAutoCreate;
    private System.Windows.Forms.CheckBox chkSyncAttendees;
    private System.Windows.Forms.CheckBox chkSyncResourceTypes;
    private System.Windows.Forms.TextBox tbCalendarName;
    private System.Windows.Forms.Label lblEndDate;
    private DatePicker dteEndDate;
    private System.Windows.Forms.CheckBox chkSyncUntilDateEnable;
    private System.Windows.Forms.CheckBox chkViewOnlineCalendar;
    private System.Windows.Forms.LinkLabel lblOpenCalendar;
    private System.Windows.Forms.CheckBox chkSyncTaskList;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.lblName = new System.Windows.Forms.Label();
        this.tbClientName = new System.Windows.Forms.TextBox();
        this.btnSync = new Infragistics.Win.Misc.UltraButton();
        this.btnAuthenticate = new Infragistics.Win.Misc.UltraButton();
        this.grpOptions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.grpOptionsPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.lblEndDate = new System.Windows.Forms.Label();
        this.dteEndDate = new DatePicker();
        this.tbCalendarName = new System.Windows.Forms.TextBox();
        this.rbSyncConflictResolutionLatest = new System.Windows.Forms.RadioButton();
        this.rbSyncConflictResolutionGoogle = new System.Windows.Forms.RadioButton();
        this.rbSyncConflictResolutionAchieve = new System.Windows.Forms.RadioButton();
        this.lblSyncConflicts = new System.Windows.Forms.Label();
        this.chkSyncAttendees = new System.Windows.Forms.CheckBox();
        this.chkSyncResources = new System.Windows.Forms.CheckBox();
        this.btnSyncCalendarProperties = new Infragistics.Win.Misc.UltraButton();
        this.chkSyncAttendeesAutoCreate = new System.Windows.Forms.CheckBox();
        this.chkSyncResourcesColor = new System.Windows.Forms.CheckBox();
        this.chkSyncUntilDateEnable = new System.Windows.Forms.CheckBox();
        this.chkSyncTaskList = new System.Windows.Forms.CheckBox();
        this.chkSyncResourceTypes = new System.Windows.Forms.CheckBox();
        this.chkSyncStatus = new System.Windows.Forms.CheckBox();
        this.chkSyncPriority = new System.Windows.Forms.CheckBox();
        this.lblCalendarName = new System.Windows.Forms.Label();
        this.lblCalendarNameCaption = new System.Windows.Forms.Label();
        this.tbCalendarDescription = new System.Windows.Forms.TextBox();
        this.lblCalendarDescription = new System.Windows.Forms.Label();
        this.btnOk = new Infragistics.Win.Misc.UltraButton();
        this.btnCancel = new Infragistics.Win.Misc.UltraButton();
        this.btnRemoveAuthentication = new Infragistics.Win.Misc.UltraButton();
        this.chkViewOnlineCalendar = new System.Windows.Forms.CheckBox();
        this.lblOpenCalendar = new System.Windows.Forms.LinkLabel();
        ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
        this.grpOptions.SuspendLayout();
        this.grpOptionsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dteEndDate)).BeginInit();
        this.SuspendLayout();
        // 
        // lblName
        // 
        this.lblName.AutoSize = true;
        this.lblName.Location = new System.Drawing.Point(13, 13);
        this.lblName.Name = "lblName";
        this.lblName.Size = new System.Drawing.Size(40, 13);
        this.lblName.TabIndex = 6;
        this.lblName.Text = "Name:";
        this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tbClientName
        // 
        this.tbClientName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
        this.tbClientName.Location = new System.Drawing.Point(59, 10);
        this.tbClientName.Name = "tbClientName";
        this.tbClientName.ReadOnly = true;
        this.tbClientName.Size = new System.Drawing.Size(337, 20);
        this.tbClientName.TabIndex = 7;
        // 
        // btnSynchronize
        // 
        this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSync.Enabled = false;
        this.btnSync.Location = new System.Drawing.Point(481, 8);
        this.btnSync.Name = "btnSync";
        this.btnSync.Size = new System.Drawing.Size(75, 23);
        this.btnSync.TabIndex = 1;
        this.btnSync.Text = "&Sync";
        this.btnSync.Click += new System.EventHandler(this.OnSyncClick);
        // 
        // btnAuthenticate
        // 
        this.btnAuthenticate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnAuthenticate.Location = new System.Drawing.Point(400, 8);
        this.btnAuthenticate.Name = "btnAuthenticate";
        this.btnAuthenticate.Size = new System.Drawing.Size(75, 23);
        this.btnAuthenticate.TabIndex = 0;
        this.btnAuthenticate.Text = "Au&thenticate";
        this.btnAuthenticate.Click += new System.EventHandler(this.OnAuthenticateClick);
        // 
        // grpOptions
        // 
        this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.grpOptions.Controls.Add(this.grpOptionsPanel);
        this.grpOptions.ExpandedSize = new System.Drawing.Size(543, 225);
        this.grpOptions.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
        this.grpOptions.Location = new System.Drawing.Point(13, 45);
        this.grpOptions.Name = "grpOptions";
        this.grpOptions.Size = new System.Drawing.Size(543, 225);
        this.grpOptions.TabIndex = 2;
        this.grpOptions.Text = "Options";
        // 
        // Panel
        // 
        this.grpOptionsPanel.Controls.Add(this.lblEndDate);
        this.grpOptionsPanel.Controls.Add(this.dteEndDate);
        this.grpOptionsPanel.Controls.Add(this.tbCalendarName);
        this.grpOptionsPanel.Controls.Add(this.rbSyncConflictResolutionLatest);
        this.grpOptionsPanel.Controls.Add(this.rbSyncConflictResolutionGoogle);
        this.grpOptionsPanel.Controls.Add(this.rbSyncConflictResolutionAchieve);
        this.grpOptionsPanel.Controls.Add(this.lblSyncConflicts);
        this.grpOptionsPanel.Controls.Add(this.chkSyncAttendees);
        this.grpOptionsPanel.Controls.Add(this.chkSyncResources);
        this.grpOptionsPanel.Controls.Add(this.btnSyncCalendarProperties);
        this.grpOptionsPanel.Controls.Add(this.chkSyncAttendeesAutoCreate);
        this.grpOptionsPanel.Controls.Add(this.chkSyncResourcesColor);
        this.grpOptionsPanel.Controls.Add(this.chkSyncUntilDateEnable);
        this.grpOptionsPanel.Controls.Add(this.chkSyncTaskList);
        this.grpOptionsPanel.Controls.Add(this.chkSyncResourceTypes);
        this.grpOptionsPanel.Controls.Add(this.chkSyncStatus);
        this.grpOptionsPanel.Controls.Add(this.chkSyncPriority);
        this.grpOptionsPanel.Controls.Add(this.lblCalendarName);
        this.grpOptionsPanel.Controls.Add(this.lblCalendarNameCaption);
        this.grpOptionsPanel.Controls.Add(this.tbCalendarDescription);
        this.grpOptionsPanel.Controls.Add(this.lblCalendarDescription);
        this.grpOptionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grpOptionsPanel.Location = new System.Drawing.Point(3, 16);
        this.grpOptionsPanel.Name = "grpOptions_Panel";
        this.grpOptionsPanel.Size = new System.Drawing.Size(537, 206);
        this.grpOptionsPanel.TabIndex = 0;
        // 
        // lblEndDate
        // 
        this.lblEndDate.AutoSize = true;
        this.lblEndDate.Location = new System.Drawing.Point(267, 184);
        this.lblEndDate.Name = "lblEndDate";
        this.lblEndDate.Size = new System.Drawing.Size(222, 13);
        this.lblEndDate.TabIndex = 20;
        this.lblEndDate.Text = "(Uncheck the box to synchronize unlimited number of days from\r\n";
        this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // dteEndDate
        // 
        this.dteEndDate.AllowNull = true;
        this.dteEndDate.Location = new System.Drawing.Point(117, 180);
        this.dteEndDate.Name = "dteEndDate";
        this.dteEndDate.NullText = "None";
        this.dteEndDate.Size = new System.Drawing.Size(144, 21);
        this.dteEndDate.TabIndex = 19;
        // 
        // tbCalendarName
        // 
        this.tbCalendarName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
        this.tbCalendarName.Location = new System.Drawing.Point(77, 41);
        this.tbCalendarName.Name = "tbCalendarName";
        this.tbCalendarName.Size = new System.Drawing.Size(303, 20);
        this.tbCalendarName.TabIndex = 4;
        // 
        // rbSyncConflictResolutionLatest
        // 
        this.rbSyncConflictResolutionLatest.AutoSize = true;
        this.rbSyncConflictResolutionLatest.Location = new System.Drawing.Point(340, 157);
        this.rbSyncConflictResolutionLatest.Name = "rbSyncConflictResolutionLatest";
        this.rbSyncConflictResolutionLatest.Size = new System.Drawing.Size(110, 17);
        this.rbSyncConflictResolutionLatest.TabIndex = 17;
        this.rbSyncConflictResolutionLatest.TabStop = true;
        this.rbSyncConflictResolutionLatest.Text = "Use Latest Data";
        this.rbSyncConflictResolutionLatest.UseVisualStyleBackColor = true;
        // 
        // rbSyncConflictResolutionGoogle
        // 
        this.rbSyncConflictResolutionGoogle.AutoSize = true;
        this.rbSyncConflictResolutionGoogle.Location = new System.Drawing.Point(174, 157);
        this.rbSyncConflictResolutionGoogle.Name = "rbSyncConflictResolutionGoogle";
        this.rbSyncConflictResolutionGoogle.Size = new System.Drawing.Size(160, 17);
        this.rbSyncConflictResolutionGoogle.TabIndex = 16;
        this.rbSyncConflictResolutionGoogle.TabStop = true;
        this.rbSyncConflictResolutionGoogle.Text = "Use Google Calendar Data";
        this.rbSyncConflictResolutionGoogle.UseVisualStyleBackColor = true;
        // 
        // rbSyncConflictResolutionAchieve
        // 
        this.rbSyncConflictResolutionAchieve.AutoSize = true;
        this.rbSyncConflictResolutionAchieve.Location = new System.Drawing.Point(7, 157);
        this.rbSyncConflictResolutionAchieve.Name = "rbSyncConflictResolutionAchieve";
        this.rbSyncConflictResolutionAchieve.Size = new System.Drawing.Size(159, 17);
        this.rbSyncConflictResolutionAchieve.TabIndex = 15;
        this.rbSyncConflictResolutionAchieve.TabStop = true;
        this.rbSyncConflictResolutionAchieve.Text = "Use Achieve Planner Data";
        this.rbSyncConflictResolutionAchieve.UseVisualStyleBackColor = true;
        // 
        // lblSyncConflicts
        // 
        this.lblSyncConflicts.AutoSize = true;
        this.lblSyncConflicts.Location = new System.Drawing.Point(4, 140);
        this.lblSyncConflicts.Name = "lblSyncConflicts";
        this.lblSyncConflicts.Size = new System.Drawing.Size(420, 13);
        this.lblSyncConflicts.TabIndex = 14;
        this.lblSyncConflicts.Text = StringDecoder.Decode("ᒲᓏᒉᓌᓘᓗᓏᓕᓒᓌᓝᓒᓗᓐᒉᓌᓑᓊᓗᓐᓎᓜᒉᓒᓗᒉᓋᓘᓝᓑᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒏᒏᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᓊᓛᓎᒉᓏᓘᓞᓗᓍᒕᒉᓛᓎᓜᓘᓕᓟᓎᒉᓋᓢᒣ");
        // 
        // chkSyncAttendees
        // 
        this.chkSyncAttendees.AutoSize = true;
        this.chkSyncAttendees.Location = new System.Drawing.Point(310, 74);
        this.chkSyncAttendees.Name = "chkSyncAttendees";
        this.chkSyncAttendees.Size = new System.Drawing.Size(220, 17);
        this.chkSyncAttendees.TabIndex = 8;
        this.chkSyncAttendees.Text = "Synchronize Attendees Against Google ID";
        this.chkSyncAttendees.UseVisualStyleBackColor = true;
        // 
        // chkSyncResources
        // 
        this.chkSyncResources.AutoSize = true;
        this.chkSyncResources.Location = new System.Drawing.Point(177, 74);
        this.chkSyncResources.Name = "chkSyncResources";
        this.chkSyncResources.Size = new System.Drawing.Size(103, 17);
        this.chkSyncResources.TabIndex = 7;
        this.chkSyncResources.Text = "Synchronize Links";
        this.chkSyncResources.UseVisualStyleBackColor = true;
        // 
        // btnSyncCalendarProperties
        // 
        this.btnSyncCalendarProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSyncCalendarProperties.Location = new System.Drawing.Point(389, 12);
        this.btnSyncCalendarProperties.Name = "btnSyncCalendarProperties";
        this.btnSyncCalendarProperties.Size = new System.Drawing.Size(145, 23);
        this.btnSyncCalendarProperties.TabIndex = 2;
        this.btnSyncCalendarProperties.Text = "Sync &Calendar Properties...";
        this.btnSyncCalendarProperties.Click += new System.EventHandler(this.OnPropertiesClick);
        // 
        // chkSyncAttendeesAutoCreate
        // 
        this.chkSyncAttendeesAutoCreate.AutoSize = true;
        this.chkSyncAttendeesAutoCreate.Location = new System.Drawing.Point(310, 97);
        this.chkSyncAttendeesAutoCreate.Name = "chkSyncAttendeesAutoCreate";
        this.chkSyncAttendeesAutoCreate.Size = new System.Drawing.Size(219, 17);
        this.chkSyncAttendeesAutoCreate.TabIndex = 11;
        this.chkSyncAttendeesAutoCreate.Text = "Auto Create Achieve Contacts for GUID\'s";
        this.chkSyncAttendeesAutoCreate.UseVisualStyleBackColor = true;
        // 
        // chkSyncResourcesColor
        // 
        this.chkSyncResourcesColor.AutoSize = true;
        this.chkSyncResourcesColor.Location = new System.Drawing.Point(177, 97);
        this.chkSyncResourcesColor.Name = "chkSyncResourcesColor";
        this.chkSyncResourcesColor.Size = new System.Drawing.Size(127, 17);
        this.chkSyncResourcesColor.TabIndex = 10;
        this.chkSyncResourcesColor.Text = "Synchronize Link Color";
        this.chkSyncResourcesColor.UseVisualStyleBackColor = true;
        // 
        // chkSyncUntilDateEnable
        // 
        this.chkSyncUntilDateEnable.AutoSize = true;
        this.chkSyncUntilDateEnable.Location = new System.Drawing.Point(7, 180);
        this.chkSyncUntilDateEnable.Name = "chkSyncUntilDateEnable";
        this.chkSyncUntilDateEnable.Size = new System.Drawing.Size(104, 17);
        this.chkSyncUntilDateEnable.TabIndex = 18;
        this.chkSyncUntilDateEnable.Text = "Synchronize Until";
        this.chkSyncUntilDateEnable.UseVisualStyleBackColor = true;
        // 
        // chkSyncTaskList
        // 
        this.chkSyncTaskList.AutoSize = true;
        this.chkSyncTaskList.Location = new System.Drawing.Point(177, 120);
        this.chkSyncTaskList.Name = "chkSyncTaskList";
        this.chkSyncTaskList.Size = new System.Drawing.Size(310, 17);
        this.chkSyncTaskList.TabIndex = 13;
        this.chkSyncTaskList.Text = "Synchronize With Achieve Planner Tasks Into Calendar Tasks"+
            " List";
        this.chkSyncTaskList.UseVisualStyleBackColor = true;
        // 
        // chkSyncResourceTypes
        // 
        this.chkSyncResourceTypes.AutoSize = true;
        this.chkSyncResourceTypes.Location = new System.Drawing.Point(7, 120);
        this.chkSyncResourceTypes.Name = "chkSyncResourceTypes";
        this.chkSyncResourceTypes.Size = new System.Drawing.Size(156, 17);
        this.chkSyncResourceTypes.TabIndex = 12;
        this.chkSyncResourceTypes.Text = "Synchronize Link Descriptions";
        this.chkSyncResourceTypes.UseVisualStyleBackColor = true;
        // 
        // chkSyncStatus
        // 
        this.chkSyncStatus.AutoSize = true;
        this.chkSyncStatus.Location = new System.Drawing.Point(7, 97);
        this.chkSyncStatus.Name = "chkSyncStatus";
        this.chkSyncStatus.Size = new System.Drawing.Size(154, 17);
        this.chkSyncStatus.TabIndex = 9;
        this.chkSyncStatus.Text = "Synchronize Achieve Planner \"STATUS\" Into Calendar \"LOCATION\"";
        this.chkSyncStatus.UseVisualStyleBackColor = true;
        // 
        // chkSyncPriority
        // 
        this.chkSyncPriority.AutoSize = true;
        this.chkSyncPriority.Location = new System.Drawing.Point(7, 74);
        this.chkSyncPriority.Name = "chkSyncPriority";
        this.chkSyncPriority.Size = new System.Drawing.Size(163, 17);
        this.chkSyncPriority.TabIndex = 6;
        this.chkSyncPriority.Text = "Synchronize Achieve Planner \"PRIORITY\" Into Calendar \"PRIORITY\"";
        this.chkSyncPriority.UseVisualStyleBackColor = true;
        // 
        // lblCalendarName
        // 
        this.lblCalendarName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblCalendarName.AutoSize = true;
        this.lblCalendarName.Location = new System.Drawing.Point(386, 43);
        this.lblCalendarName.Name = "lblCalendarName";
        this.lblCalendarName.Size = new System.Drawing.Size(148, 13);
        this.lblCalendarName.TabIndex = 5;
        this.lblCalendarName.Text = "(If \"Calendar Name\" is empty, the name will be \"Achieve Planner\")";
        this.lblCalendarName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label2
        // 
        this.lblCalendarNameCaption.AutoSize = true;
        this.lblCalendarNameCaption.Location = new System.Drawing.Point(4, 47);
        this.lblCalendarNameCaption.Name = "label2";
        this.lblCalendarNameCaption.Size = new System.Drawing.Size(66, 13);
        this.lblCalendarNameCaption.TabIndex = 3;
        this.lblCalendarNameCaption.Text = "Calendar Name:";
        this.lblCalendarNameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tbCalendarDescription
        // 
        this.tbCalendarDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
        this.tbCalendarDescription.Location = new System.Drawing.Point(77, 14);
        this.tbCalendarDescription.Name = "tbCalendarDescription";
        this.tbCalendarDescription.Size = new System.Drawing.Size(303, 20);
        this.tbCalendarDescription.TabIndex = 1;
        // 
        // lblCalendarDescription
        // 
        this.lblCalendarDescription.AutoSize = true;
        this.lblCalendarDescription.Location = new System.Drawing.Point(4, 17);
        this.lblCalendarDescription.Name = "lblCalendarDescription";
        this.lblCalendarDescription.Size = new System.Drawing.Size(67, 13);
        this.lblCalendarDescription.TabIndex = 0;
        this.lblCalendarDescription.Text = "Calendar Title:";
        this.lblCalendarDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(481, 301);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 4;
        this.btnOk.Text = "&Ok";
        this.btnOk.Click += new System.EventHandler(this.OnOkClick);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.Location = new System.Drawing.Point(400, 301);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        // 
        // btnRemoveAuthentication
        // 
        this.btnRemoveAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnRemoveAuthentication.Location = new System.Drawing.Point(13, 301);
        this.btnRemoveAuthentication.Name = "btnRemoveAuthentication";
        this.btnRemoveAuthentication.Size = new System.Drawing.Size(121, 23);
        this.btnRemoveAuthentication.TabIndex = 5;
        this.btnRemoveAuthentication.Text = "&Remove Authentication";
        this.btnRemoveAuthentication.Click += new System.EventHandler(this.OnRemoveAuthenticationClick);
        // 
        // chkViewOnlineCalendar
        // 
        this.chkViewOnlineCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.chkViewOnlineCalendar.AutoSize = true;
        this.chkViewOnlineCalendar.Location = new System.Drawing.Point(16, 278);
        this.chkViewOnlineCalendar.Name = "chkViewOnlineCalendar";
        this.chkViewOnlineCalendar.Size = new System.Drawing.Size(71, 17);
        this.chkViewOnlineCalendar.TabIndex = 17;
        this.chkViewOnlineCalendar.Text = "View Online";
        this.chkViewOnlineCalendar.UseVisualStyleBackColor = true;
        // 
        // lblOpenCalendar
        // 
        this.lblOpenCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.lblOpenCalendar.AutoSize = true;
        this.lblOpenCalendar.Location = new System.Drawing.Point(486, 278);
        this.lblOpenCalendar.Name = "lblOpenCalendar";
        this.lblOpenCalendar.Size = new System.Drawing.Size(70, 13);
        this.lblOpenCalendar.TabIndex = 18;
        this.lblOpenCalendar.TabStop = true;
        this.lblOpenCalendar.Text = "Online Events";
        this.lblOpenCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblOpenCalendar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLogLinkClicked);
        // 
        // SyncSettings
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(568, 336);
        this.Controls.Add(this.lblOpenCalendar);
        this.Controls.Add(this.btnRemoveAuthentication);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.grpOptions);
        this.Controls.Add(this.btnAuthenticate);
        this.Controls.Add(this.btnSync);
        this.Controls.Add(this.tbClientName);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.chkViewOnlineCalendar);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SyncSettings";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Google Calendar Synchronization";
        ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
        this.grpOptions.ResumeLayout(false);
        this.grpOptionsPanel.ResumeLayout(false);
        this.grpOptionsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dteEndDate)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
