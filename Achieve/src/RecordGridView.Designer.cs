using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Dalriza;

partial class RecordGridView
{
	private System.ComponentModel.Container components;
	private System.Windows.Forms.Panel pnFilterControls;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcCanceledCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcCompletedCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor gcCurrentCheckBox;
	private System.Windows.Forms.Label gcLabelNowShowing;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcInactiveCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcNotActiveCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcActiveCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor gcRecoveryCheckBox;
	private RecordGrid rdGrid;
	private Infragistics.Win.UltraWinGrid.UltraDropDown dsDataSource;
	private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource;
	private System.Windows.Forms.ToolTip gcTooltips;
	private System.Windows.Forms.ImageList m_ImageList;
	private Infragistics.Win.UltraWinGrid.UltraGridRow mCurrentRow;

	#region Designer generated code
	private void InitializeComponent()
	{      
		this.components = new System.ComponentModel.Container();

		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Completed", -1);
		Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
		Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PercentComplete");
		Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
		Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PercentComplete");
		
		this.pnFilterControls = new System.Windows.Forms.Panel();
		this.gcCanceledCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.gcCompletedCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.gcCurrentCheckBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.gcLabelNowShowing = new System.Windows.Forms.Label();
		this.gcInactiveCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.gcNotActiveCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.gcActiveCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.gcRecoveryCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.rdGrid = new RecordGrid();
		this.dsDataSource = new Infragistics.Win.UltraWinGrid.UltraDropDown();
		this.ultraDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
		this.gcTooltips = new System.Windows.Forms.ToolTip(this.components);
		this.pnFilterControls.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.gcCurrentCheckBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rdGrid)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dsDataSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).BeginInit();
		this.SuspendLayout();
		// 
		// pnFilterControls
		// 
		this.pnFilterControls.BackColor = System.Drawing.SystemColors.ControlDark;
		this.pnFilterControls.Controls.Add(this.gcCanceledCheckBox);
		this.pnFilterControls.Controls.Add(this.gcCompletedCheckBox);
		this.pnFilterControls.Controls.Add(this.gcCurrentCheckBox);
		this.pnFilterControls.Controls.Add(this.gcLabelNowShowing);
		this.pnFilterControls.Controls.Add(this.gcInactiveCheckBox);
		this.pnFilterControls.Controls.Add(this.gcNotActiveCheckBox);
		this.pnFilterControls.Controls.Add(this.gcActiveCheckBox);
		this.pnFilterControls.Controls.Add(this.gcRecoveryCheckBox);
		this.pnFilterControls.Dock = System.Windows.Forms.DockStyle.Top;
		this.pnFilterControls.Location = new System.Drawing.Point(0, 0);
		this.pnFilterControls.Name = "pnFilterControls";
		this.pnFilterControls.Size = new System.Drawing.Size(840, 32);
		this.pnFilterControls.TabIndex = 1;
		// 
		// gcCanceledCheckBox
		// 
		appearance1.FontData.BoldAsString = "True";
		appearance1.ForeColor = System.Drawing.Color.White;
		this.gcCanceledCheckBox.Appearance = appearance1;
		this.gcCanceledCheckBox.Location = new System.Drawing.Point(320, 8);
		this.gcCanceledCheckBox.Name = "gcCanceledCheckBox";
		this.gcCanceledCheckBox.Size = new System.Drawing.Size(56, 20);
		this.gcCanceledCheckBox.TabIndex = 3;	
		this.gcCanceledCheckBox.Text = "Show";
		this.gcTooltips.SetToolTip(gcCanceledCheckBox, "Select to show the tasks that have been canceled.");
		this.gcCanceledCheckBox.UseMnemonics = true;
		this.gcCanceledCheckBox.CheckedChanged += new System.EventHandler(this.OnCanceledCheckedChanged);
		// 
		// gcCompletedCheckBox
		// 
		appearance2.FontData.BoldAsString = "True";
		appearance2.ForeColor = System.Drawing.Color.White;
		this.gcCompletedCheckBox.Appearance = appearance2;
		this.gcCompletedCheckBox.Checked = true;
		this.gcCompletedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.gcCompletedCheckBox.Location = new System.Drawing.Point(216, 8);
		this.gcCompletedCheckBox.Name = "gcCompletedCheckBox";
		this.gcCompletedCheckBox.Size = new System.Drawing.Size(96, 20);
		this.gcCompletedCheckBox.TabIndex = 2;
		this.gcCompletedCheckBox.Text = "Percentage";
		this.gcTooltips.SetToolTip(gcCompletedCheckBox, "Select to show the tasks that are completed in April-July.");
		this.gcCompletedCheckBox.UseMnemonics = true;
		this.gcCompletedCheckBox.CheckedChanged += new System.EventHandler(this.OnCompletedCheckedChanged);
		// 
		// gcCurrentCheckBox
		// 
		this.gcCurrentCheckBox.AutoSize = true;
		this.gcCurrentCheckBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.gcCurrentCheckBox.Location = new System.Drawing.Point(48, 8);
		this.gcCurrentCheckBox.Name = "gcCurrentCheckBox";
		this.gcCurrentCheckBox.Size = new System.Drawing.Size(160, 21);
		this.gcCurrentCheckBox.TabIndex = 1;
		// 
		// gcLabelNowShowing
		// 
		this.gcLabelNowShowing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
		this.gcLabelNowShowing.ForeColor = System.Drawing.Color.White;
		this.gcLabelNowShowing.Location = new System.Drawing.Point(8, 8);
		this.gcLabelNowShowing.Name = "gcLabelNowShowing";
		this.gcLabelNowShowing.Size = new System.Drawing.Size(48, 23);
		this.gcLabelNowShowing.TabIndex = 0;
		this.gcLabelNowShowing.Text = "Filters:";
		this.gcLabelNowShowing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// gcInactiveCheckBox
		// 
		appearance3.FontData.BoldAsString = "True";
		appearance3.ForeColor = System.Drawing.Color.White;
		this.gcInactiveCheckBox.Appearance = appearance3;
		this.gcInactiveCheckBox.Location = new System.Drawing.Point(456, 8);
		this.gcInactiveCheckBox.Name = "gcInactiveCheckBox";
		this.gcInactiveCheckBox.Size = new System.Drawing.Size(56, 20);
		this.gcInactiveCheckBox.TabIndex = 5;
		this.gcInactiveCheckBox.Text = "Show";
		this.gcTooltips.SetToolTip(gcInactiveCheckBox, "Select to show the tasks that do not have any activity time recorded.");
		this.gcInactiveCheckBox.UseMnemonics = true;
		this.gcInactiveCheckBox.CheckedChanged += new System.EventHandler(this.OnInactiveCheckedChanged);
		// 
		// gcNotActiveCheckBox
		// 
		appearance4.FontData.BoldAsString = "True";
		appearance4.ForeColor = System.Drawing.Color.White;
		this.gcNotActiveCheckBox.Appearance = appearance4;
		this.gcNotActiveCheckBox.Location = new System.Drawing.Point(384, 8);
		this.gcNotActiveCheckBox.Name = "gcNotActiveCheckBox";
		this.gcNotActiveCheckBox.Size = new System.Drawing.Size(64, 20);
		this.gcNotActiveCheckBox.TabIndex = 4;
		this.gcNotActiveCheckBox.Text = "Show";
		this.gcTooltips.SetToolTip(gcNotActiveCheckBox, "Select to show tasks that have not been started but are not canceled.");
		this.gcNotActiveCheckBox.UseMnemonics = true;
		this.gcNotActiveCheckBox.CheckedChanged += new System.EventHandler(this.OnNotActiveCheckedChanged);
		// 
		// gcActiveCheckBox
		// 
		appearance5.FontData.BoldAsString = "True";
		appearance5.ForeColor = System.Drawing.Color.White;
		this.gcActiveCheckBox.Appearance = appearance5;
		this.gcActiveCheckBox.Location = new System.Drawing.Point(520, 8);
		this.gcActiveCheckBox.Name = "gcActiveCheckBox";
		this.gcActiveCheckBox.TabIndex = 6;
		this.gcActiveCheckBox.Text = "Active";
		this.gcTooltips.SetToolTip(gcActiveCheckBox, "Select to show tasks that currently have time recorded against them.");
		this.gcActiveCheckBox.UseMnemonics = true;
		this.gcActiveCheckBox.CheckedChanged += new System.EventHandler(this.OnActiveCheckedChanged);
		// 
		// gcRecoveryCheckBox
		// 
		appearance6.FontData.BoldAsString = "True";
		appearance6.ForeColor = System.Drawing.Color.White;
		this.gcRecoveryCheckBox.Appearance = appearance6;
		this.gcRecoveryCheckBox.Location = new System.Drawing.Point(648, 8);
		this.gcRecoveryCheckBox.Name = "gcRecoveryCheckBox";
		this.gcRecoveryCheckBox.Size = new System.Drawing.Size(72, 20);
		this.gcRecoveryCheckBox.TabIndex = 7;
		this.gcRecoveryCheckBox.Text = "Recoveries";
		this.gcTooltips.SetToolTip(gcRecoveryCheckBox, "Select to view all versions of this view in the current recovery directory.");
		this.gcRecoveryCheckBox.UseMnemonics = true;
		this.gcRecoveryCheckBox.CheckedChanged += new System.EventHandler(this.OnRecoveryCheckedChanged);
		// 
		// rdGrid
		// 
		this.rdGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
        this.rdGrid.SetHeadersShown(true);
		this.rdGrid.Dock = DockStyle.Fill;
        this.rdGrid.SetHintText(null);
		this.rdGrid.Location = new System.Drawing.Point(0, 32);
		this.rdGrid.Name = "rdGrid";
        this.rdGrid.SetCaption(null);
		this.rdGrid.SetAllowSort(true);
		this.rdGrid.ToggleFilterRow(false);
        this.rdGrid.SetAllowExpand( false );
		this.rdGrid.Size = new System.Drawing.Size(840, 200);
		this.rdGrid.SyncWithCurrencyManager = false;
		this.rdGrid.TabIndex = 0;
		this.rdGrid.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.OnGridBeforeRowDeactivate);
		this.rdGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.OnGridInitializeLayout);
		this.rdGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.OnGridClickCellButton);
		this.rdGrid.Click += new System.EventHandler(this.OnGridClick);
		this.rdGrid.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.OnGridBeforeRowActivate);
		// 
		// dsDataSource
		//
		this.dsDataSource.DataSource = this.ultraDataSource;
		// 
		// dsDataSource.DisplayLayout.Band
		//
		ultraGridColumn1.Header.VisiblePosition = 0;
		ultraGridColumn2.Header.VisiblePosition = 1;
		ultraGridBand1.Columns.AddRange(new object[] {
			ultraGridColumn1,
			ultraGridColumn2});
		this.dsDataSource.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
		this.dsDataSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.dsDataSource.Location = new System.Drawing.Point(136, 120);
		this.dsDataSource.MaxDropDownItems = 10;
		this.dsDataSource.Name = "dsDataSource";
		this.dsDataSource.TabIndex = 3;
		this.dsDataSource.Text = "ultraDropDown1";
		this.dsDataSource.Visible = false;
		// 
		// ultraDataSource.Band
		//
		ultraDataSource.Band.Columns.AddRange(new object[] {
			ultraDataColumn1,
			ultraDataColumn2});
		this.ultraDataSource.Rows.AddRange(new object[] {
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "N",
																								 "PercentComplete",
																								 "Name"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "Na",
																								 "PercentComplete",
																								 "NameContains"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "Nam",
																								 "PercentComplete",
																								 "NameText"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "0",
																								 "PercentComplete",
																								 "0%"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "25",
																								 "PercentComplete",
																								 "25%"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "50",
																								 "PercentComplete",
																								 "50%"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "75",
																								 "PercentComplete",
																								 "75%"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 "100",
																								 "PercentComplete",
																								 "100%"}),
						  new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																								 "Name",
																								 StringDecoder.Decode("ᓀ"),
																								 "PercentComplete",
																								 StringDecoder.Decode("ᓀᓊᓒᓝᓒᓗᓐ")})});
		// 
		// RecordGridView
		// 
		this.Controls.Add(this.dsDataSource);
		this.Controls.Add(this.rdGrid);
		this.Controls.Add(this.pnFilterControls);
		this.Name = "RecordGridView";
		this.Size = new System.Drawing.Size(840, 232);
		this.pnFilterControls.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gcCurrentCheckBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rdGrid)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dsDataSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Given a grid, including derived versions, associate the record image with
	/// a grid column 
	/// </summary>
	/// <param name="grid"></param>
	protected override void InitializeGridIconImages(RecordGrid grid)
	{
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (main == null)
		{
			return;
		}
		// Create handle the image list, the grid will interpret the images index to match the image position 
		if (m_ImageList == null && main != null)
		{
			m_ImageList = main.GetEndTime();
		}
		this.ConfigureCompletedColumn( grid );

		// Initialize grid cell notification image
		grid.SetNotificationImage(ProjectEntity.ItemIndexAttachment, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Attachment));
		grid.SetNotificationImage(ProjectEntity.ItemIndexRecurring, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Recurrence));
		grid.SetNotificationImage(ProjectEntity.ItemIndexNotes, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Notes));
		grid.SetNotificationImage(ProjectEntity.ItemIndexPlanned, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Email));

        grid.SetNotificationImage(TaskRecord.RowIconAttachmentKey, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Attachment));
        grid.SetNotificationImage(TaskRecord.RowIconRecurrenceKey, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Recurrence));
        grid.SetNotificationImage(TaskRecord.RowIconNotesKey, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Notes));
        grid.SetNotificationImage(TaskRecord.RowIconEMailKey, main.GetNotificationIcon(Dalriza.Achieve.MainForm.GridCellNotificationImages.Email));
	}

	/// <summary>
	/// Configure the image for the "Completed" column. Use specific
	/// images so that the text can also be centered between the images
	/// </summary>
	private void ConfigureCompletedColumn(RecordGrid grid)
	{
		if (m_ImageList != null)
		{
			Infragistics.Win.UltraWinGrid.UltraGridBand b = grid.DisplayLayout.Bands[0];
			if ((b != null) && (b.Columns.Exists(StringDecoder.Decode("ᒲᓌᓘᓗ"))))
			{
				Infragistics.Win.UltraWinGrid.UltraGridColumn completedColumn = b.Columns[StringDecoder.Decode("ᒲᓌᓘᓗ")];

				Infragistics.Win.ValueList vl = null;
				if (!grid.DisplayLayout.ValueLists.Exists("CompletedValueList"))
				{
					vl= grid.DisplayLayout.ValueLists.Add("CompletedValueList");

					vl.ValueListItems.Add(0, "      Not Started"); // white space to center it
					vl.ValueListItems[0].Appearance.Image = m_ImageList.Images[0];
					vl.ValueListItems[0].Appearance.ForeColor = System.Drawing.Color.White;

					vl.ValueListItems.Add(1, "     Behind");
					vl.ValueListItems[1].Appearance.Image = m_ImageList.Images[1];
					vl.ValueListItems[1].Appearance.ForeColor = System.Drawing.Color.White;

					vl.ValueListItems.Add(2, "      Completed");
					vl.ValueListItems[2].Appearance.Image = m_ImageList.Images[2];
					vl.ValueListItems[2].Appearance.ForeColor = System.Drawing.Color.White;

					vl.ValueListItems.Add(3, "      On Schedule");
					vl.ValueListItems[3].Appearance.Image = m_ImageList.Images[3];
					vl.ValueListItems[3].Appearance.ForeColor = System.Drawing.Color.White;

					vl.ValueListItems.Add(4, "      Blocked");
					vl.ValueListItems[4].Appearance.Image = m_ImageList.Images[4];
					vl.ValueListItems[4].Appearance.ForeColor = System.Drawing.Color.White;
				}
				else
				{
					vl = grid.DisplayLayout.ValueLists["CompletedValueList"];
				}

				if (completedColumn.ValueList != vl)
				{
					completedColumn.ValueList = vl;
					completedColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
				}
			}
		}
	}

	/// <summary>
	/// On initialize we will set the editor for a few columns
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnGridInitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
	{
		RecordGrid grid = (RecordGrid) sender;

		// Set the completed editor dropdown to a list that has images for importance
		if (grid.DisplayLayout.Bands[0].Columns.Exists("ActualCommitmentStatus"))
		{
			grid.DisplayLayout.Bands[0].Columns["ActualCommitmentStatus"].ValueList = this.dsDataSource;
		}

		// initialize the cell appearance for the completed column
		this.ConfigureCompletedColumn( recordGrid );
	}

	private void OnCompletedCheckedChanged(object sender, System.EventArgs e)
	{
		this.ApplyGroupByLayout();
		recordGrid.Focus();
	}

	private void OnCanceledCheckedChanged(object sender, System.EventArgs e)
	{
		this.SetPrimaryFlag(!gcCanceledCheckBox.Checked);
		recordGrid.Focus();
	}

	private void OnInactiveCheckedChanged(object sender, System.EventArgs e)
	{
		this.SetSecondaryFlag(!gcInactiveCheckBox.Checked);
		recordGrid.Focus();
	}

	private void OnOutlineChanged(object sender, OutlineChangedEventArgs e)
	{
		ShowGridHelpTips();
	}

	private void OnNotActiveCheckedChanged(object sender, System.EventArgs e)
	{
		this.SetQuaternaryFlag(!gcNotActiveCheckBox.Checked);
		recordGrid.Focus();
	}

	private void OnActiveCheckedChanged(object sender, System.EventArgs e)
	{
		this.ApplyColumnFilter(gcActiveCheckBox.Checked);
		recordGrid.Focus();
	}

	private void OnGridClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
	{
		if ((e.Cell != null) && (mCurrentRow != null))
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn col = e.Cell.Column;
			if (col != null)
			{
				ColumnSettings propFilter = col.Tag as ColumnSettings;
				if ((propFilter != null) && (propFilter.GetFieldName() == "ExpandCollapseVisible"))
				{
					// For a dependent column, we need to know where the user dragged from and dropped to.
					Infragistics.Win.UltraWinGrid.UltraGridRow prTo = e.Cell.Row;

					if (prTo != null)
					{
						InformationRecord childTask = recordGrid.GetRecord(mCurrentRow) as InformationRecord;
						InformationRecord parentTask = recordGrid.GetRecord( prTo ) as InformationRecord;

						try
						{
							this.LinkPredecessor(childTask, parentTask);
						}
						catch (DataFormatException ex)
						{
							AppInfo.ShowMessage(ex.Message, "Unable to Set the Specified Predecessor",
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						// Refresh the Dependency Column
						e.Cell.Refresh();

						if (childTask != null)
						{
							recordGrid.ScrollToRecord( childTask );

							if (recordGrid.ActiveRow != null)
							{
								recordGrid.ActiveCell = recordGrid.ActiveRow.Cells[col];
							}
						}
					}
				}
			}
		}
	}

	private void OnGridBeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
	{
		mCurrentRow = recordGrid.ActiveRow;
	}

	private void OnGridBeforeRowActivate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
	{
	}

	/// <summary>
	/// When the user mouses down on the grid, we will obtain the active row
	/// in the grid, if it does not already have focus. When the dependency
	/// column is dragged and dropped on a cell, this will be the child task.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnGridClick(object sender, System.EventArgs e)
	{
		mCurrentRow = recordGrid.ActiveRow;
	}

	private void OnRecoveryCheckedChanged(object sender, System.EventArgs e)
	{
		this.SetTertiaryFlag(!gcRecoveryCheckBox.Checked);
		recordGrid.Focus();
	}
}
