/*
 * Shows a contact's address records and web site records in two grids, each filtered to the
 * current contact. The form overrides the base form's InitializeControls, LoadData, SaveData,
 * ValidateData and Dispose hooks. LoadData(true) loads detail records into the cloned database
 * connection, registers each table, builds a filtered list from that connection and binds it to a
 * grid. SaveData then writes grid edits back through UpdateData. A Springer stacks the panels
 * vertically.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Dalriza.Common.Layout;
using System.ComponentModel;

public class ContactRecordsForm : ContactForm.ContactFormBase {

	/// <summary>
	/// Constructor
	/// </summary>
	public ContactRecordsForm() : base() {
		this.InitializeComponent();

		// The Springer is built after InitializeComponent because it needs the designer-created
		// panels. topDockArea keeps its size, while rightDockArea and panel1 share the rest
		// equally, each with weight 1.0.
		_layout = new Dalriza.Common.Layout.Springer(_components);
		_layout.Orientation = SpringerOrientation.Vertical;
		_layout.AddFixedControl(topDockArea);
		_layout.AddControl(rightDockArea, 1.0);
		_layout.AddControl(panel1, 1.0);
	}
	/// <summary>
	/// This method will initialize all of the cntrols that are used in this dialog
	/// </summary>
	protected override void InitializeControls() {

		base.InitializeControls();

		// Registered after the base setup so the base form treats both grids as record grids.
		RegisterRecordGrid(_addresses);

		RegisterRecordGrid(_phones);
	}
	/// <summary>
	/// This method loads the data structure and sets up the tables and views to be used
	/// by the dialog.
	/// </summary>
	/// <param name="on">Load flag true means load false means close</param>
	protected override void LoadData(bool on) {

		base.LoadData(on);

		// Runs on both load and close; only the true branch loads and binds data.
		TypedInformationForm();
		if(on) {

			// The records must be in the cloned connection, and its table registered, before the
			// list below is built from that connection.
			ClonedDatabaseConnection().Addresses.LoadRecords(CurrentDocument().GetDatabase().Addresses, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().Addresses);

			_addressList = new AddressList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());

			// Narrows the list to rows whose contact id matches CurrentRecordId().
			_addressList.FilterOnContactId(CurrentRecordId());

			_addresses.SetDataSource(_addressList);

			// Applied after the data source is set; 4020L and 4030L pick separate stored layouts
			// for the two grids.
			_addresses.ApplyGridLayout(CurrentDocument().GetGridLayout(4020L));

			ClonedDatabaseConnection().WebSites.LoadRecords(CurrentDocument().GetDatabase().WebSites, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().WebSites);

			_phoneList = new WebSiteList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());

			_phoneList.FilterOnContactId(CurrentRecordId());

			_phones.SetDataSource(_phoneList);

			_phones.ApplyGridLayout(CurrentDocument().GetGridLayout(4030L));
		}
	}
	/// <summary>
	/// This method will save the data by performing a UpdateData on the record grids.  In
	/// this case the record grids are the address and phone grids.
	/// </summary>
	protected override void SaveData() {

		base.SaveData();

		TypedInformationForm();

		// The address grid is flushed before the web site grid.
		_addresses.UpdateData();
		_phones.UpdateData();
	}
	/// <summary>
	/// This method performs the current record validation test as required by the dialog
	/// framework.
	/// </summary>
	/// <returns>bool</returns>
	protected override bool ValidateData() {
	
		// Adds no checks beyond the base form's.
		if(!base.ValidateData()) return false;
		return true;
	}
	/// <summary>
	/// This method will dispose of the components container.
	/// </summary>
	/// <param name="on"></param>
	protected override void Dispose(Boolean on) {

		// The container is disposed only on an explicit dispose and only if it exists, before base
		// cleanup.
		if(on && _components != null) _components.Dispose();

		base.Dispose(on);
	}
	/***************************************************************************************************
	Forms Designer Code
	Forms Designer Code
	Forms Designer Code
	****************************************************************************************************/
	private void InitializeComponent() {
		this.panel1 = new System.Windows.Forms.Panel();
		this._phones = new RecordGrid();
		this.rightDockArea = new System.Windows.Forms.Panel();
		this._addresses = new RecordGrid();
		this.topDockArea = new System.Windows.Forms.Panel();
		this.labelAddress = new System.Windows.Forms.Label();
		this.labelPhone = new System.Windows.Forms.Label();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this._phones)).BeginInit();
		this.rightDockArea.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this._addresses)).BeginInit();
		this.topDockArea.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this._phones);
		this.panel1.Controls.Add(this.labelPhone);
		this.panel1.Location = new System.Drawing.Point(0, 192);
		this.panel1.Name = StringDecoder.Decode("ᓖᓀᓎᓋᒹᓊᓗᓎᓕ");
		this.panel1.Size = new System.Drawing.Size(680, 120);
		StatusBarHelper.SetStatusBarText(this.panel1, StringDecoder.Decode(""));
		this.panel1.TabIndex = 1;
		// 
		// _phones
		// 
		this._phones.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this._phones.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this._phones.SetHintText(StringDecoder.Decode("ᓀᓎᓋᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓠᓎᓋᒉᓊᓍᓍᓛᓎᓜᓜᒒ"));
		this._phones.Location = new System.Drawing.Point(8, 24);
		this._phones.Name = StringDecoder.Decode("ᓖᓀᓎᓋᒰᓛᓒᓍ");
		this._phones.SetCaption(StringDecoder.Decode("ᓀᓎᓋ"));
		this._phones.SetAllowSort(true);
		this._phones.SetShowRecordNumbers(true);
		this._phones.Size = new System.Drawing.Size(664, 88);
		StatusBarHelper.SetStatusBarText(this._phones, StringDecoder.Decode("ᓀᓎᓋᒉᓊᓍᓍᓛᓎᓜᓜᓎᓜᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this._phones.TabIndex = 1;
		this._phones.Text = StringDecoder.Decode("ᓀᓎᓋ");
		// 
		// rightDockArea
		// 
		this.rightDockArea.Controls.Add(this._addresses);
		this.rightDockArea.Controls.Add(this.labelAddress);
		this.rightDockArea.Location = new System.Drawing.Point(0, 32);
		this.rightDockArea.Name = StringDecoder.Decode("ᓖᒪᓍᓍᓛᓎᓜᓜᒹᓊᓗᓎᓕ");
		this.rightDockArea.Size = new System.Drawing.Size(680, 144);
		StatusBarHelper.SetStatusBarText(this.rightDockArea, StringDecoder.Decode(""));
		this.rightDockArea.TabIndex = 0;
		// 
		// _addresses
		// 
		this._addresses.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this._addresses.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this._addresses.SetHintText(StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜᓎᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓊᓍᓍᓛᓎᓜᓜᒒ"));
		this._addresses.Location = new System.Drawing.Point(8, 24);
		this._addresses.Name = StringDecoder.Decode("ᓖᒪᓍᓍᓛᓎᓜᓜᒰᓛᓒᓍ");
		this._addresses.SetCaption(StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜᓎᓜ"));
		this._addresses.SetAllowSort(true);
		this._addresses.SetShowRecordNumbers(true);
		this._addresses.Size = new System.Drawing.Size(664, 112);
		StatusBarHelper.SetStatusBarText(this._addresses, StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜᓎᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this._addresses.TabIndex = 1;
		this._addresses.Text = StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜᓎᓜ");
		// 
		// topDockArea
		// 
		this.topDockArea.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this.topDockArea.Controls.Add(this.rightDockArea);
		this.topDockArea.Controls.Add(this.panel1);
		this.topDockArea.Location = new System.Drawing.Point(0, 0);
		this.topDockArea.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.topDockArea.Size = new System.Drawing.Size(680, 392);
		StatusBarHelper.SetStatusBarText(this.topDockArea, StringDecoder.Decode(""));
		this.topDockArea.TabIndex = 0;
		// 
		// labelAddress
		// 
		this.labelAddress.Location = new System.Drawing.Point(8, 8);
		this.labelAddress.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.labelAddress.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.labelAddress, StringDecoder.Decode(""));
		this.labelAddress.TabIndex = 0;
		this.labelAddress.Text = StringDecoder.Decode("ᒏᒪᓍᓍᓛᓎᓜᓜᒣ");
		// 
		// labelPhone
		// 
		this.labelPhone.Location = new System.Drawing.Point(8, 8);
		this.labelPhone.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.labelPhone.Size = new System.Drawing.Size(64, 23);
		StatusBarHelper.SetStatusBarText(this.labelPhone, StringDecoder.Decode(""));
		this.labelPhone.TabIndex = 0;
		this.labelPhone.Text = StringDecoder.Decode("ᒏᓀᓎᓋᒉᒾᒻᒵᓜᒣ");
		// 
		// ContactRecordsForm
		// 
		this.Controls.Add(this.topDockArea);
		this.Name = StringDecoder.Decode("ᒬᒲᒪᓍᓍᓛᓎᓜᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(680, 400);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this._phones)).EndInit();
		this.rightDockArea.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this._addresses)).EndInit();
		this.topDockArea.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	private System.Windows.Forms.Panel panel1;
	private RecordGrid _phones;
	private System.Windows.Forms.Panel rightDockArea;
	private RecordGrid _addresses;
	private System.Windows.Forms.Panel topDockArea;
	private System.Windows.Forms.Label labelAddress;
	private System.Windows.Forms.Label labelPhone;
	private System.ComponentModel.Container _components;
	private Dalriza.Common.Layout.Springer _layout;
	private AddressList _addressList;
	private WebSiteList _phoneList;
}
