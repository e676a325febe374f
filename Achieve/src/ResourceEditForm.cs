/*
 * Edits one resource record inside the record form framework it inherits from: name, linked
 * contact, overhead, effectiveness, hours for each weekday and a description. LoadData fills the
 * boxes from the typed resource, ValidateData checks name uniqueness and both percentages, and
 * SaveData writes the boxes back, each running the base step first. The seven duration boxes
 * round-trip through TimeDuration text, formatted on load and parsed on save. A button opens the
 * special dates dialog for the resource's calendar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Every handler reads TypedInformationForm as the Resource being edited.
/// </summary>
public class ResourceEditForm : ResourceRecordForm.RecordFormHandle
{
	private System.Windows.Forms.Label ResourceNameLabel;
	private System.Windows.Forms.TextBox ResourceNameBox;
	private System.Windows.Forms.Label ContactLabel;
	/// <summary>
	/// Filled from the contact records on every load, and its selected value is the contact's Guid.
	/// </summary>
	private AutoCompleteCombo ContactPicker;
	private System.Windows.Forms.Label OverheadLabel;
	private System.Windows.Forms.TextBox OverheadBox;
	private System.Windows.Forms.Label EffectivenessLabel;
	private System.Windows.Forms.TextBox EffectivenessBox;
	private System.Windows.Forms.Label DurationOneLabel;
	private System.Windows.Forms.TextBox DurationOneBox;
	private System.Windows.Forms.Label DurationTwoLabel;
	private System.Windows.Forms.TextBox DurationTwoBox;
	private System.Windows.Forms.Label DurationThreeLabel;
	private System.Windows.Forms.TextBox DurationThreeBox;
	private System.Windows.Forms.Label DurationFourLabel;
	private System.Windows.Forms.TextBox DurationFourBox;
	private System.Windows.Forms.Label DurationFiveLabel;
	private System.Windows.Forms.TextBox DurationFiveBox;
	private System.Windows.Forms.Label DurationSixLabel;
	private System.Windows.Forms.TextBox DurationSixBox;
	private System.Windows.Forms.Label DurationSevenLabel;
	private System.Windows.Forms.TextBox DurationSevenBox;
	private System.Windows.Forms.Label DescriptionLabel;
	private MultilineTextEditor DescriptionBox;
	private Infragistics.Win.Misc.UltraButton ActionButton;
	private System.ComponentModel.IContainer components = null;

		#region Windows Forms Designer generated code
		/// <summary>
		/// Only builds the controls; the resource values reach them through LoadData.
		/// </summary>
		public ResourceEditForm() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Adds nothing to the base control setup.
        /// </summary>
        override protected void InitializeControls()
        {
            base.InitializeControls();
        }

        /// <summary>
        /// The resource's values into the boxes; SaveData writes them back.
        /// </summary>
        override protected void LoadData(bool initialLoad)
        {
            // The base load runs before the resource's own fields are copied into the boxes.
            base.LoadData(initialLoad);
            Resource resource = base.TypedInformationForm;
            ResourceNameBox.Text = resource.ResourceName;
            // Clearing first stops a repeated load from appending the contacts a second time.
            ContactPicker.Items.Clear();
            ComboLoader.FillRecords(ContactPicker, MainDatabaseConnection().Contacts.SelectBase(null), "RecordDisplayName");
            // Selects the item whose value matches the resource's ContactId.
            ContactPicker.SelectMatchingItem(resource.ContactId, -1);
            OverheadBox.Text = resource.OverheadText;
            EffectivenessBox.Text = resource.EffectivenessText;
            // Stored hours are wrapped in a TimeDuration and shown with a unit name, and SaveData
            // later parses this text back.
            DurationOneBox.Text = new TimeDuration(resource.WorkHoursMonday).FormatWithUnitNameAuto();
            DurationTwoBox.Text = new TimeDuration(resource.WorkHoursTuesday).FormatWithUnitNameAuto();
            DurationThreeBox.Text = new TimeDuration(resource.WorkHoursWednesday).FormatWithUnitNameAuto();
            DurationFourBox.Text = new TimeDuration(resource.WorkHoursThursday).FormatWithUnitNameAuto();
            DurationFiveBox.Text = new TimeDuration(resource.WorkHoursFriday).FormatWithUnitNameAuto();
            DurationSixBox.Text = new TimeDuration(resource.WorkHoursSaturday).FormatWithUnitNameAuto();
            DurationSevenBox.Text = new TimeDuration(resource.WorkHoursSunday).FormatWithUnitNameAuto();
            DescriptionBox.Text = resource.Description;
        }

        override protected void SaveData()
        {
            base.SaveData();
            // Works on the same Resource that base.TypedInformationForm() returns, after
            // base.SaveData() has already run for this save.
            Resource resource = base.TypedInformationForm;
            resource.ResourceName = ResourceNameBox.Text;
            // ContactId is set only when the picker has a selection; with none, the resource keeps
            // whatever contact it already had.
            if (ContactPicker.HasSelectedItem())
            {
                // The cast needs the selected value to be a boxed Guid, and any other type throws
                // here during save.
                resource.ContactId = (Guid)ContactPicker.GetSelectedValue();
            }
            resource.OverheadText = OverheadBox.Text;
            resource.EffectivenessText = EffectivenessBox.Text;
            // Every weekday shares one units variable, so each parse overwrites it and the units
            // themselves are never stored on the resource.
            Dalriza.TimeDurationUnits returnedUnits;
            // The boxes map to days in a fixed order: One is Monday through Seven is Sunday. Keep
            // the box fields, labels and setters in step.
            resource.SetMondayHours(TimeDuration.Parse(DurationOneBox.Text, out returnedUnits));
            resource.SetTuesdayHours(TimeDuration.Parse(DurationTwoBox.Text, out returnedUnits));
            resource.SetWednesdayHours(TimeDuration.Parse(DurationThreeBox.Text, out returnedUnits));
            resource.SetThursdayHours(TimeDuration.Parse(DurationFourBox.Text, out returnedUnits));
            resource.SetFridayHours(TimeDuration.Parse(DurationFiveBox.Text, out returnedUnits));
            resource.SetSaturdayHours(TimeDuration.Parse(DurationSixBox.Text, out returnedUnits));
            resource.SetSundayHours(TimeDuration.Parse(DurationSevenBox.Text, out returnedUnits));
            resource.Description = DescriptionBox.Text;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: base data, then the unique name, then
        /// overhead, then effectiveness. Only one message shows per attempt.
        /// </summary>
        override protected bool ValidateData()
        {
            // validate base class data
            if (!base.ValidateData())
                return false;

            // if resource definition applied OK, then validate Resource data
            try
            {
					// Resource name must be unique
					base.TypedInformationForm.CheckUniqueResourceName(ResourceNameBox.Text);
			}
			catch (DataFormatException uEx)
			{
				// A failure shows the exception's own message, then focuses and selects the
				// offending box so the user can retype it straight away.
				AppInfo.ShowMessage(uEx.Message, StringDecoder.Decode("ᒮᓛᓛᓘᓛ"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ResourceNameBox.Focus();
				ResourceNameBox.SelectAll();
				return false;
			}

			//Overhead cannot be empty
			try
			{
				// Only overhead and effectiveness are required here; empty weekday hours are
				// handed to TimeDuration.Parse on save.
				PercentConverter.ParsePercent(OverheadBox.Text);
			}
			catch (DataFormatException uEx)
			{
				// This follows the name check's pattern. The parsed percent is discarded because
				// only the exception matters, and SaveData stores the raw text.
				AppInfo.ShowMessage(uEx.Message, StringDecoder.Decode("ᒮᓛᓛᓘᓛ"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				OverheadBox.Focus();
				OverheadBox.SelectAll();
				return false;
			}

			//Effectiveness cannot be empty
			try
			{
				PercentConverter.ParsePercent(EffectivenessBox.Text);
			}
			catch (DataFormatException uEx)
			{
				// Effectiveness is checked only after overhead has parsed, so a bad overhead hides
				// an effectiveness error until the next attempt.
				AppInfo.ShowMessage(uEx.Message, StringDecoder.Decode("ᒮᓛᓛᓘᓛ"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				EffectivenessBox.Focus();
				EffectivenessBox.SelectAll();
				return false;
			}

			// validation succeeded
			return true;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose and only when one exists;
        /// the base dispose runs in every case.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Despite its name, this returns the current resource name text, not a flag.
		/// </summary>
		public string DetailSyncEnabled
		{
			get
			{
				return ResourceNameBox.Text;
			}
		}

		/// <summary>
		/// Controls sit on rows 32 pixels apart from y 8 (8, 40, 72 up to 200), with boxes at x 96
		/// on the left and x 312 on the right. Monday is therefore on the left of row 104, Tuesday
		/// on the right, and Sunday shares row 200 with the button. Description is anchored on all
		/// four sides so it grows with the form. Layout and the two ISupportInitialize controls
		/// stay suspended until every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.ResourceNameLabel = new System.Windows.Forms.Label();
			this.ResourceNameBox = new System.Windows.Forms.TextBox();
			this.ContactLabel = new System.Windows.Forms.Label();
			this.ContactPicker = new AutoCompleteCombo();
			this.OverheadLabel = new System.Windows.Forms.Label();
			this.OverheadBox = new System.Windows.Forms.TextBox();
			this.EffectivenessLabel = new System.Windows.Forms.Label();
			this.EffectivenessBox = new System.Windows.Forms.TextBox();
			this.DurationOneLabel = new System.Windows.Forms.Label();
			this.DurationOneBox = new System.Windows.Forms.TextBox();
			this.DurationTwoLabel = new System.Windows.Forms.Label();
			this.DurationTwoBox = new System.Windows.Forms.TextBox();
			this.DurationThreeLabel = new System.Windows.Forms.Label();
			this.DurationThreeBox = new System.Windows.Forms.TextBox();
			this.DurationFourLabel = new System.Windows.Forms.Label();
			this.DurationFourBox = new System.Windows.Forms.TextBox();
			this.DurationFiveLabel = new System.Windows.Forms.Label();
			this.DurationFiveBox = new System.Windows.Forms.TextBox();
			this.DurationSixLabel = new System.Windows.Forms.Label();
			this.DurationSixBox = new System.Windows.Forms.TextBox();
			this.DurationSevenLabel = new System.Windows.Forms.Label();
			this.DurationSevenBox = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionBox = new MultilineTextEditor();
			this.ActionButton = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ContactPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DescriptionBox)).BeginInit();
			this.SuspendLayout();
			//
			// ResourceNameLabel
			//
			this.ResourceNameLabel.Location = new System.Drawing.Point(8, 8);
			this.ResourceNameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
			this.ResourceNameLabel.Size = new System.Drawing.Size(96, 23);
			StatusBarHelper.SetStatusBarText(this.ResourceNameLabel, StringDecoder.Decode(""));
			this.ResourceNameLabel.TabIndex = 0;
			this.ResourceNameLabel.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᒏᒷᓊᓖᓎᒣ");
			this.ResourceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// ResourceNameBox
			//
			this.ResourceNameBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ResourceNameBox.Location = new System.Drawing.Point(96, 8);
			this.ResourceNameBox.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
			this.ResourceNameBox.Size = new System.Drawing.Size(336, 20);
			StatusBarHelper.SetStatusBarText(this.ResourceNameBox, StringDecoder.Decode("ᒷᓊᓖᓎᒉᓘᓏᒉᓝᓑᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᒑᓜᓑᓘᓞᓕᓍᒉᓋᓎᒉᓞᓗᓒᓚᓞᓎᒒ"));
			this.ResourceNameBox.TabIndex = 1;
			this.ResourceNameBox.Text = StringDecoder.Decode("");
			//
			// ContactLabel
			//
			this.ContactLabel.Location = new System.Drawing.Point(8, 40);
			this.ContactLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
			this.ContactLabel.Size = new System.Drawing.Size(56, 23);
			StatusBarHelper.SetStatusBarText(this.ContactLabel, StringDecoder.Decode(""));
			this.ContactLabel.TabIndex = 2;
			this.ContactLabel.Text = StringDecoder.Decode("ᒏᒬᓘᓗᓝᓊᓌᓝᒣ");
			this.ContactLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// ContactPicker
			//
			this.ContactPicker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ContactPicker.AutoSize = true;
			this.ContactPicker.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.ContactPicker.Location = new System.Drawing.Point(96, 40);
			this.ContactPicker.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓊᓌᓝᒮᓍᓒᓝᓘᓛ");
			this.ContactPicker.Size = new System.Drawing.Size(336, 21);
			StatusBarHelper.SetStatusBarText(this.ContactPicker, StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
			this.ContactPicker.TabIndex = 3;
			//
			// OverheadLabel
			//
			this.OverheadLabel.Location = new System.Drawing.Point(8, 72);
			this.OverheadLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
			this.OverheadLabel.Size = new System.Drawing.Size(64, 23);
			StatusBarHelper.SetStatusBarText(this.OverheadLabel, StringDecoder.Decode("ᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎ"));
			this.OverheadLabel.TabIndex = 4;
			this.OverheadLabel.Text = StringDecoder.Decode("ᒏᒸᓟᓎᓛᓑᓎᓊᓍᒣ");
			this.OverheadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// OverheadBox
			//
			this.OverheadBox.Location = new System.Drawing.Point(96, 72);
			this.OverheadBox.Name = StringDecoder.Decode("ᓖᒸᓟᓎᓛᓑᓎᓊᓍᒮᓍᓒᓝᓘᓛ");
			this.OverheadBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.OverheadBox, StringDecoder.Decode("ᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎᒉᓘᓏᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓞᓗᓊᓟᓊᓒᓕᓊᓋᓕᓎᒉᓏᓘᓛᒉᓠᓘᓛᓔᒉᓍᓞᓎᒉᓝᓘᒉᓘᓟᓎᓛᓑᓎᓊᓍ"));
			this.OverheadBox.TabIndex = 5;
			this.OverheadBox.Text = StringDecoder.Decode("");
			//
			// EffectivenessLabel
			//
			this.EffectivenessLabel.Location = new System.Drawing.Point(224, 72);
			this.EffectivenessLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
			this.EffectivenessLabel.Size = new System.Drawing.Size(80, 23);
			StatusBarHelper.SetStatusBarText(this.EffectivenessLabel, StringDecoder.Decode(""));
			this.EffectivenessLabel.TabIndex = 6;
			this.EffectivenessLabel.Text = StringDecoder.Decode("ᒏᒮᓏᓏᓎᓌᓝᓒᓟᓎᓗᓎᓜᓜᒣ");
			this.EffectivenessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// EffectivenessBox
			//
			this.EffectivenessBox.Location = new System.Drawing.Point(312, 72);
			this.EffectivenessBox.Name = StringDecoder.Decode("ᓖᒮᓏᓏᓎᓌᓝᓒᓟᓎᓗᓎᓜᓜᒮᓍᓒᓝᓘᓛ");
			this.EffectivenessBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.EffectivenessBox, StringDecoder.Decode("ᒮᓏᓏᓎᓌᓝᓒᓟᓎᓗᓎᓜᓜᒉᓘᓏᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓌᓘᓖᓙᓊᓛᓎᓍᒉᓠᓒᓝᓑᒉᓊᓟᓎᓛᓊᓐᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
			this.EffectivenessBox.TabIndex = 7;
			this.EffectivenessBox.Text = StringDecoder.Decode("");
			//
			// DurationOneLabel
			//
			this.DurationOneLabel.Location = new System.Drawing.Point(8, 104);
			this.DurationOneLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
			this.DurationOneLabel.Size = new System.Drawing.Size(72, 23);
			StatusBarHelper.SetStatusBarText(this.DurationOneLabel, StringDecoder.Decode(""));
			this.DurationOneLabel.TabIndex = 8;
			this.DurationOneLabel.Text = StringDecoder.Decode("ᒏᒶᓘᓗᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationOneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationOneBox
			//
			this.DurationOneBox.Location = new System.Drawing.Point(96, 104);
			this.DurationOneBox.Name = StringDecoder.Decode("ᓖᒶᓘᓗᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationOneBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationOneBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒶᓘᓗᓍᓊᓢᓜ"));
			this.DurationOneBox.TabIndex = 9;
			this.DurationOneBox.Text = StringDecoder.Decode("");
			//
			// DurationTwoLabel
			//
			this.DurationTwoLabel.Location = new System.Drawing.Point(224, 104);
			this.DurationTwoLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
			this.DurationTwoLabel.Size = new System.Drawing.Size(80, 23);
			StatusBarHelper.SetStatusBarText(this.DurationTwoLabel, StringDecoder.Decode(""));
			this.DurationTwoLabel.TabIndex = 10;
			this.DurationTwoLabel.Text = StringDecoder.Decode("ᒏᒽᓞᓎᓜᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationTwoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationTwoBox
			//
			this.DurationTwoBox.Location = new System.Drawing.Point(312, 104);
			this.DurationTwoBox.Name = StringDecoder.Decode("ᓖᒽᓞᓎᓜᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationTwoBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationTwoBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒽᓞᓎᓜᓍᓊᓢᓜ"));
			this.DurationTwoBox.TabIndex = 11;
			this.DurationTwoBox.Text = StringDecoder.Decode("");
			//
			// DurationThreeLabel
			//
			this.DurationThreeLabel.Location = new System.Drawing.Point(8, 136);
			this.DurationThreeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒠ");
			this.DurationThreeLabel.Size = new System.Drawing.Size(96, 23);
			StatusBarHelper.SetStatusBarText(this.DurationThreeLabel, StringDecoder.Decode(""));
			this.DurationThreeLabel.TabIndex = 12;
			this.DurationThreeLabel.Text = StringDecoder.Decode("ᒏᓀᓎᓍᓗᓎᓜᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationThreeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationThreeBox
			//
			this.DurationThreeBox.Location = new System.Drawing.Point(96, 136);
			this.DurationThreeBox.Name = StringDecoder.Decode("ᓖᓀᓎᓍᓗᓎᓜᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationThreeBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationThreeBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᓀᓎᓍᓗᓎᓜᓍᓊᓢᓜ"));
			this.DurationThreeBox.TabIndex = 13;
			this.DurationThreeBox.Text = StringDecoder.Decode("");
			//
			// DurationFourLabel
			//
			this.DurationFourLabel.Location = new System.Drawing.Point(224, 136);
			this.DurationFourLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒡ");
			this.DurationFourLabel.Size = new System.Drawing.Size(80, 23);
			StatusBarHelper.SetStatusBarText(this.DurationFourLabel, StringDecoder.Decode(""));
			this.DurationFourLabel.TabIndex = 14;
			this.DurationFourLabel.Text = StringDecoder.Decode("ᒽᒏᓑᓞᓛᓜᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationFourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationFourBox
			//
			this.DurationFourBox.Location = new System.Drawing.Point(312, 136);
			this.DurationFourBox.Name = StringDecoder.Decode("ᓖᒽᓑᓞᓛᓜᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationFourBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationFourBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒽᓑᓞᓛᓜᓍᓊᓢᓜ"));
			this.DurationFourBox.TabIndex = 15;
			this.DurationFourBox.Text = StringDecoder.Decode("");
			//
			// DurationFiveLabel
			//
			this.DurationFiveLabel.Location = new System.Drawing.Point(8, 168);
			this.DurationFiveLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒢ");
			this.DurationFiveLabel.Size = new System.Drawing.Size(72, 23);
			StatusBarHelper.SetStatusBarText(this.DurationFiveLabel, StringDecoder.Decode(""));
			this.DurationFiveLabel.TabIndex = 16;
			this.DurationFiveLabel.Text = StringDecoder.Decode("ᒏᒯᓛᓒᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationFiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationFiveBox
			//
			this.DurationFiveBox.Location = new System.Drawing.Point(96, 168);
			this.DurationFiveBox.Name = StringDecoder.Decode("ᓖᒯᓛᓒᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationFiveBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationFiveBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒯᓛᓒᓍᓊᓢᓜ"));
			this.DurationFiveBox.TabIndex = 17;
			this.DurationFiveBox.Text = StringDecoder.Decode("");
			//
			// DurationSixLabel
			//
			this.DurationSixLabel.Location = new System.Drawing.Point(224, 168);
			this.DurationSixLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚᒙ");
			this.DurationSixLabel.Size = new System.Drawing.Size(80, 23);
			StatusBarHelper.SetStatusBarText(this.DurationSixLabel, StringDecoder.Decode(""));
			this.DurationSixLabel.TabIndex = 18;
			this.DurationSixLabel.Text = StringDecoder.Decode("ᒏᒼᓊᓝᓞᓛᓍᓊᓢᒉᓀᒱᒣ");
			this.DurationSixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationSixBox
			//
			this.DurationSixBox.Location = new System.Drawing.Point(312, 168);
			this.DurationSixBox.Name = StringDecoder.Decode("ᓖᒼᓊᓝᓞᓛᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationSixBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationSixBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒼᓊᓝᓞᓛᓍᓊᓢᓜ"));
			this.DurationSixBox.TabIndex = 19;
			this.DurationSixBox.Text = StringDecoder.Decode("");
			//
			// DurationSevenLabel
			//
			this.DurationSevenLabel.Location = new System.Drawing.Point(8, 200);
			this.DurationSevenLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚᒚ");
			this.DurationSevenLabel.Size = new System.Drawing.Size(72, 23);
			StatusBarHelper.SetStatusBarText(this.DurationSevenLabel, StringDecoder.Decode(""));
			this.DurationSevenLabel.TabIndex = 20;
			this.DurationSevenLabel.Text = StringDecoder.Decode("ᒼᓞᓗᓍᓊᒏᓢᒉᓀᒱᒣ");
			this.DurationSevenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DurationSevenBox
			//
			this.DurationSevenBox.Location = new System.Drawing.Point(96, 200);
			this.DurationSevenBox.Name = StringDecoder.Decode("ᓖᒼᓞᓗᓍᓊᓢᒮᓍᓒᓝᓘᓛ");
			this.DurationSevenBox.Size = new System.Drawing.Size(120, 20);
			StatusBarHelper.SetStatusBarText(this.DurationSevenBox, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᓀᓘᓛᓔᒉᒱᓘᓞᓛᓜᒉᒑᓀᒱᒒᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓘᓗᒉᒼᓞᓗᓍᓊᓢᓜ"));
			this.DurationSevenBox.TabIndex = 21;
			this.DurationSevenBox.Text = StringDecoder.Decode("");
			//
			// DescriptionLabel
			//
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 232);
			this.DescriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚᒛ");
			this.DescriptionLabel.Size = new System.Drawing.Size(72, 23);
			StatusBarHelper.SetStatusBarText(this.DescriptionLabel, StringDecoder.Decode(""));
			this.DescriptionLabel.TabIndex = 23;
			this.DescriptionLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
			//
			// DescriptionBox
			//
			this.DescriptionBox.AcceptsReturn = true;
			this.DescriptionBox.AlwaysInEditMode = true;
			this.DescriptionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.DescriptionBox.Location = new System.Drawing.Point(8, 248);
			this.DescriptionBox.Multiline = true;
			this.DescriptionBox.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
			this.DescriptionBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.DescriptionBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
			this.DescriptionBox.Size = new System.Drawing.Size(424, 128);
			StatusBarHelper.SetStatusBarText(this.DescriptionBox, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒉᓘᓏᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
			this.DescriptionBox.TabIndex = 24;
			//
			// ActionButton
			//
			this.ActionButton.Location = new System.Drawing.Point(312, 200);
			this.ActionButton.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒬᓊᓕᓎᓗᓍᓊᓛᒫᓞᓝᓝᓘᓗ");
			this.ActionButton.Size = new System.Drawing.Size(120, 23);
			StatusBarHelper.SetStatusBarText(this.ActionButton, StringDecoder.Decode("ᒮᓍᓒᓝᒉᓝᓑᓎᒉᓌᓊᓕᓎᓗᓍᓊᓛᒉᒑᓟᓊᓌᓊᓝᓒᓘᓗᒘᓑᓘᓕᓒᓍᓊᓢᓜᒒᒉᓏᓘᓛᒉᓝᓑᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
			this.ActionButton.TabIndex = 22;
			this.ActionButton.Text = StringDecoder.Decode("ᒮᓍᓒᓝᒉᒬᓊᒏᓕᓎᓗᓍᓊᓛᒗᒗᒗ");
			this.ActionButton.Click += new System.EventHandler(this.btnGeneralGetDefaults_Click);
			//
			// ResourceEditForm
			//
			this.Controls.Add(this.ActionButton);
			this.Controls.Add(this.DescriptionBox);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.DurationSevenBox);
			this.Controls.Add(this.DurationSevenLabel);
			this.Controls.Add(this.DurationSixBox);
			this.Controls.Add(this.DurationSixLabel);
			this.Controls.Add(this.DurationFiveBox);
			this.Controls.Add(this.DurationFiveLabel);
			this.Controls.Add(this.DurationFourBox);
			this.Controls.Add(this.DurationFourLabel);
			this.Controls.Add(this.DurationThreeBox);
			this.Controls.Add(this.DurationThreeLabel);
			this.Controls.Add(this.DurationTwoBox);
			this.Controls.Add(this.DurationTwoLabel);
			this.Controls.Add(this.DurationOneBox);
			this.Controls.Add(this.DurationOneLabel);
			this.Controls.Add(this.EffectivenessBox);
			this.Controls.Add(this.EffectivenessLabel);
			this.Controls.Add(this.OverheadBox);
			this.Controls.Add(this.OverheadLabel);
			this.Controls.Add(this.ContactPicker);
			this.Controls.Add(this.ContactLabel);
			this.Controls.Add(this.ResourceNameBox);
			this.Controls.Add(this.ResourceNameLabel);
			this.Name = StringDecoder.Decode("ᒻᒲᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
			this.Size = new System.Drawing.Size(440, 384);
			StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
			((System.ComponentModel.ISupportInitialize)(this.ContactPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DescriptionBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Windows Forms Designer generated code

        /// <summary>
        /// Opens the special dates dialog on the resource's calendar, creating it first if needed.
        /// The dialog's edits are copied back only when it closes with OK.
        /// </summary>
        private void btnGeneralGetDefaults_Click(object sender, System.EventArgs e)
        {
            Resource resource = base.TypedInformationForm;
            // The using block disposes the dialog whatever result it closes with.
            using(SpecialDatesForm dlg = new SpecialDatesForm(this.CurrentDocument()))
            {
                // EnsureCalendar runs before the dialog opens, so the calendar can be created even
                // if the user cancels.
                CalendarRecord calendar = resource.EnsureCalendar();
                // The same calendar object is handed in before showing and is written to on OK.
                dlg.SetCalendar(calendar);
                if (AppInfo.ShowDialog(dlg, null) == System.Windows.Forms.DialogResult.OK)
                    dlg.ApplyBaseCalendar(calendar);
            }
        }
}
