/*
 * Edits one ResultArea through the RecordDetailForm load and save cycle. LoadData fills the two
 * editors from the area's ideal outer and inner experience. On a real load it also copies this
 * area's image rows from the document into a cloned connection. SaveData writes the editors back.
 * The Details and Report buttons both work on that cloned connection, keyed by ResultAreaId. A
 * vertical Springer splits the view's height between the outer and inner panels.
 */
using Dalriza.Common.Layout;

/// <summary>
/// Edits one result area's ideal outer and inner experience and offers its images: an organizer
/// window and a slide show.
/// </summary>
public class ExperienceView: RecordDetailForm.OwnerFormInformation
{
	public ExperienceView()
	{
		InitializeComponent();

		// The layout gets components3 as its container, so Dispose releases it together with the
		// view.
		springLayout = new Springer(components3);
		// The Springer sizes the children of this view, stacking them vertically.
		springLayout.ContainerControl = this;
		springLayout.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		// Both panels get the same weight of 1.0, so they share the view's height equally as it
		// resizes.
		springLayout.AddControl(topPanel2, 1.0D);
		springLayout.AddControl(bottomPanel, 1.0D);
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
	}

	protected override void LoadData(bool forReal)
	{
		base.LoadData(forReal);

		// TypedInformationForm is read here as a property, and gives the ResultArea being edited.
		ResultArea obj = TypedInformationForm;

		// Image rows are loaded and registered only on a real load; the two editors are filled
		// on every call.
		if (forReal)
		{
			// Register for grid display
			//
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			// Only images whose owner matches this result area's id are copied into the cloned
			// connection's table.
			criteria.AddFilter(StringDecoder.Decode("ᒸᓠᓗᓎᓛᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, obj.ResultAreaId);

			// Rows are read from the current document's Images table and copied into the cloned
			// connection, where the detail form and the slide show read them.
			ClonedDatabaseConnection().Images.LoadRecords(CurrentDocument().GetDatabase().Images, criteria);
			// Registering the cloned table lets the base class track the rows loaded just above.
			RegisterRecordTable(ClonedDatabaseConnection().Images);
		}

		// The editors are overwritten on every load, including loads that are not real ones.
		outerExperienceEditor.Text = obj.IdealVisionOuterExperience;
		innerExperienceEditor.Text = obj.IdealVisionInnerExperience;
	}

	protected override void SaveData()
	{
		base.SaveData();

		ResultArea obj = TypedInformationForm;

		// Saving writes the editor text straight back onto the result area object; nothing is
		// trimmed or checked first.
		obj.IdealVisionInnerExperience = innerExperienceEditor.Text;
		obj.IdealVisionOuterExperience = outerExperienceEditor.Text;
	}

	protected override bool ValidateData()
	{
		// Validation is only the base's; this view adds no checks of its own.
		if(base.ValidateData() == false)
			return false;

		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// components3 is disposed before base.Dispose runs.
			if (components3 != null)
				components3.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Both panels suspend layout and both editors begin initialization before any property is set;
	/// they resume and end in the same order at the close.
	/// </summary>
	private void InitializeComponent()
	{
		this.topPanel2 = new System.Windows.Forms.Panel();
		this.outerExperienceEditor = new MultilineTextEditor();
		this.outerExperienceLabel = new System.Windows.Forms.Label();
		this.bottomPanel = new System.Windows.Forms.Panel();
		this.innerExperienceEditor = new MultilineTextEditor();
		this.innerExperienceLabel = new System.Windows.Forms.Label();
		this.detailsButton = new Infragistics.Win.Misc.UltraButton();
		this.reportButton = new Infragistics.Win.Misc.UltraButton();

		this.topPanel2.SuspendLayout();
		this.outerExperienceEditor.BeginInit();
		this.bottomPanel.SuspendLayout();
		this.innerExperienceEditor.BeginInit();
		this.SuspendLayout();

		// 
		// topPanel2
		// 
		this.topPanel2.Controls.Add(this.outerExperienceEditor);
		this.topPanel2.Controls.Add(this.outerExperienceLabel);

		this.topPanel2.Location = new System.Drawing.Point(0, 0);
		this.topPanel2.Name = StringDecoder.Decode("ᓖᒸᓞᓝᓎᓛᒿᓒᓜᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.topPanel2.Size = new System.Drawing.Size(464, 152);
		StatusBarHelper.SetStatusBarText(this.topPanel2, StringDecoder.Decode(""));
		this.topPanel2.TabIndex = 0;
		// 
		// outerExperienceEditor
		// 
		this.outerExperienceEditor.AcceptsReturn = true;
		this.outerExperienceEditor.AlwaysInEditMode = true;
		this.outerExperienceEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.outerExperienceEditor.Location = new System.Drawing.Point(8, 32);
		this.outerExperienceEditor.Multiline = true;
		this.outerExperienceEditor.Name = StringDecoder.Decode("ᓖᒲᓍᓎᓊᓕᒸᓞᓝᓎᓛᒿᓒᓜᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.outerExperienceEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.outerExperienceEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.outerExperienceEditor.Size = new System.Drawing.Size(448, 112);
		StatusBarHelper.SetStatusBarText(this.outerExperienceEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓢᓘᓞᓛᒉᓒᓍᓎᓊᓕᒉᓟᓒᓜᓒᓘᓗᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᒉᓏᓛᓘᓖᒉᓝᓑᓎᒉᓙᓎᓛᓜᓙᓎᓌᓝᓒᓟᓎᒉᓘᓏᒉᓢᓘᓞᓛᒉᓘᓞᓝᓎᓛᒉᓎᓡᓙᓎᓛᓒᓎᓗᓌᓎ"));
		this.outerExperienceEditor.TabIndex = 1;

		// 
		// outerExperienceLabel
		// 
		this.outerExperienceLabel.Location = new System.Drawing.Point(8, 8);
		this.outerExperienceLabel.Name = StringDecoder.Decode("ᓖᒲᓍᓎᓊᓕᒸᓞᓝᓎᓛᒿᓒᓜᓒᓘᓗᒵᓊᓋᓎᓕ");
		StatusBarHelper.SetStatusBarText(this.outerExperienceLabel, StringDecoder.Decode(""));
		this.outerExperienceLabel.TabIndex = 0;
		this.outerExperienceLabel.Text = StringDecoder.Decode("ᒲᓍᓎᓊᓕᒉᒏᒸᓞᓝᓎᓛᒉᒿᓒᓜᓒᓘᓗᒣ");
		this.outerExperienceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		// 
		// bottomPanel
		// 
		this.bottomPanel.Controls.Add(this.innerExperienceEditor);
		this.bottomPanel.Controls.Add(this.innerExperienceLabel);
		this.bottomPanel.Controls.Add(this.detailsButton);
		this.bottomPanel.Controls.Add(this.reportButton);

		this.bottomPanel.Location = new System.Drawing.Point(0, 160);
		this.bottomPanel.Name = StringDecoder.Decode("ᓖᒲᓗᓗᓎᓛᒿᓒᓜᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.bottomPanel.Size = new System.Drawing.Size(464, 136);
		StatusBarHelper.SetStatusBarText(this.bottomPanel, StringDecoder.Decode(""));
		this.bottomPanel.TabIndex = 1;
		// 
		// innerExperienceEditor
		// 
		this.innerExperienceEditor.AcceptsReturn = true;
		this.innerExperienceEditor.AlwaysInEditMode = true;
		this.innerExperienceEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.innerExperienceEditor.Location = new System.Drawing.Point(8, 32);
		this.innerExperienceEditor.Multiline = true;
		this.innerExperienceEditor.Name = StringDecoder.Decode("ᓖᒲᓍᓎᓊᓕᒲᓗᓗᓎᓛᒿᓒᓜᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.innerExperienceEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.innerExperienceEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.innerExperienceEditor.Size = new System.Drawing.Size(448, 64);
		StatusBarHelper.SetStatusBarText(this.innerExperienceEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓢᓘᓞᓛᒉᓒᓍᓎᓊᓕᒉᓟᓒᓜᓒᓘᓗᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᒉᓏᓛᓘᓖᒉᓝᓑᓎᒉᓙᓎᓛᓜᓙᓎᓌᓝᓒᓟᓎᒉᓘᓏᒉᓢᓘᓞᓛᒉᓒᓗᓗᓎᓛᒉᓎᓡᓙᓎᓛᓒᓎᓗᓌᓎᒉᒑᓝᓑᓘᓞᓐᓑᓝᓜᒘᓏᓎᓎᓕᓒᓗᓐᓜᒒ"));
		this.innerExperienceEditor.TabIndex = 1;

		// 
		// innerExperienceLabel
		// 
		this.innerExperienceLabel.Location = new System.Drawing.Point(8, 8);
		this.innerExperienceLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.innerExperienceLabel.Size = new System.Drawing.Size(96, 23);
		StatusBarHelper.SetStatusBarText(this.innerExperienceLabel, StringDecoder.Decode(""));
		this.innerExperienceLabel.TabIndex = 0;
		this.innerExperienceLabel.Text = StringDecoder.Decode("ᒲᓍᓎᓊᓕᒉᒏᒲᓗᓗᓎᓛᒉᒿᓒᓜᓒᓘᓗᒣ");
		this.innerExperienceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// detailsButton
		// 
		this.detailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.detailsButton.Location = new System.Drawing.Point(8, 104);
		this.detailsButton.Name = StringDecoder.Decode("ᓖᒲᓖᓊᓐᓎᓜᒫᓞᓝᓝᓘᓗ");
		StatusBarHelper.SetStatusBarText(this.detailsButton, StringDecoder.Decode(""));
		this.detailsButton.TabIndex = 2;
		this.detailsButton.Text = StringDecoder.Decode("ᒲᒏᓖᓊᓐᓎᓜᒗᒗᒗ");
		this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
		// 
		// reportButton
		// 
		this.reportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.reportButton.Location = new System.Drawing.Point(96, 104);
		this.reportButton.Name = StringDecoder.Decode("ᓖᒻᓎᓟᓒᓎᓠᒫᓞᓝᓝᓘᓗ");
		StatusBarHelper.SetStatusBarText(this.reportButton, StringDecoder.Decode(""));
		this.reportButton.TabIndex = 3;
		this.reportButton.Text = StringDecoder.Decode("ᒏᒻᓎᓟᓒᓎᓠᒗᒗᒗ");
		this.reportButton.Click += new System.EventHandler(this.reportButton_Click);

		// 
		// ExperienceView
		// 
		this.Controls.Add(this.topPanel2);
		this.Controls.Add(this.bottomPanel);
		this.Name = StringDecoder.Decode("ᒻᒪᒲᒿᓒᓜᓒᓘᓗᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(464, 320);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));

		this.topPanel2.ResumeLayout(false);
		this.outerExperienceEditor.EndInit();
		this.bottomPanel.ResumeLayout(false);
		this.innerExperienceEditor.EndInit();
		this.ResumeLayout(false);
	}
	#endregion

	#region event callbacks
	/// <summary>
	/// The detail form gets the cloned connection and this area's id, so it sees the images loaded
	/// in LoadData.
	/// </summary>
	void detailsButton_Click(object sender, System.EventArgs e)
	{
		// The detail form is disposed as soon as the modal dialog closes.
		using(DetailForm frm = new DetailForm(ClonedDatabaseConnection(), TypedInformationForm.ResultAreaId))
		{
			AppInfo.ShowDialog(frm, null);
		}
	}

	void reportButton_Click(object sender, System.EventArgs e)
	{
		// Shows the images attached to this result area (slide show), from the cloned connection.
		ImportHelpers.ShowOwnerImages(ClonedDatabaseConnection(), TypedInformationForm.ResultAreaId);
	}
	#endregion

	/// <summary>
	/// springLayout is held in a field for as long as the view exists.
	/// </summary>
	Springer springLayout;
	System.ComponentModel.Container components3;

	System.Windows.Forms.Panel topPanel2;
	MultilineTextEditor outerExperienceEditor;
	System.Windows.Forms.Label outerExperienceLabel;

	System.Windows.Forms.Panel bottomPanel;
	MultilineTextEditor innerExperienceEditor;
	System.Windows.Forms.Label innerExperienceLabel;
	Infragistics.Win.Misc.UltraButton detailsButton;
	Infragistics.Win.Misc.UltraButton reportButton;
}
