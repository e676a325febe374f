/*
 * Shows the four text fields of a result area (strengths, weaknesses, opportunities and threats)
 * in four multiline editors laid out as a two-by-two grid. InitializeComponent builds the controls
 * with fixed designed sizes. The constructor then gives the two row panels and the four cell
 * panels to three Springer managers, which size them from then on. LoadData copies the four fields
 * of TypedInformationForm into the editors after the base load, and SaveData copies them back
 * after the base save.
 */
using System.ComponentModel;
using Dalriza.Common.Layout;


/// <summary>
/// Interaction between the user and the strengths, weaknesses, opportunities
/// and threats of a result area.
/// </summary>
public class SwotForm
	: RecordDetailForm.OwnerFormInformation
{
#region Construction

	/// <summary>
	/// Class constructor.
	/// </summary>
	public SwotForm()
		// The process of constructing the Control. (InitializeComponent)
	{
		// Components must exist before the three layout managers below are created with them.
		InitializeComponent();

		_layoutManager = new Dalriza.Common.Layout.Springer(components);
		// The outer manager stacks the two row panels vertically in halves, and each inner manager
		// splits its row horizontally.
		_layoutManager.ContainerControl = this;
		_layoutManager.Orientation = SpringerOrientation.Vertical;
		_layoutManager.AddControl(_strengthPanel, 1.0);
		_layoutManager.AddControl(_opportunitiesPanel, 1.0);

		_topLayoutManager = new Dalriza.Common.Layout.Springer(components);
		_topLayoutManager.ContainerControl = _strengthPanel;
		_topLayoutManager.Orientation = SpringerOrientation.Horizontal;
		_topLayoutManager.AddControl(_strengthsLayoutPanel, 1.0);
		_topLayoutManager.AddControl(_weaknessesLayoutPanel, 1.0);

		_bottomLayoutManager = new Dalriza.Common.Layout.Springer(components);
		_bottomLayoutManager.ContainerControl = _opportunitiesPanel;
		_bottomLayoutManager.Orientation = SpringerOrientation.Horizontal;
		_bottomLayoutManager.AddControl(_opportunitiesLayoutPanel, 1.0);
		_bottomLayoutManager.AddControl(_threatsLayoutPanel, 1.0);
	}

#endregion


#region Events

	protected override void InitializeControls()
	{
		// Adds nothing to the base initialization.
		base.InitializeControls();
	}

	/// <summary>
	/// The result area is read on every load, whatever the value of on, so all four boxes always
	/// show its current text.
	/// </summary>
	protected override void LoadData(bool on)
	{
		base.LoadData(on);

		// The same TypedInformationForm object is read here and written in SaveData, so the four
		// property-to-editor pairs must stay matched between the two methods.
		ResultArea risk = TypedInformationForm;
		_strengthsBox.Text = risk.Strengths;
		_weaknessesBox.Text = risk.Weaknesses;
		_opportunitiesBox.Text = risk.Opportunities;
		_threatsBox.Text = risk.Threats;
	}


	/// <summary>
	/// The text is written back after the base save, so the result area holds the box contents once
	/// the save returns.
	/// </summary>
	protected override void SaveData() 
	{
		base.SaveData();

		ResultArea risk = TypedInformationForm;
		risk.Strengths = _strengthsBox.Text;
		risk.Weaknesses = _weaknessesBox.Text;
		risk.Opportunities = _opportunitiesBox.Text;
		risk.Threats = _threatsBox.Text;
	}

	protected override bool ValidateData()
	{
		// No checks are added for the four texts; any new rule belongs after this base check
		// passes.
		if(! base.ValidateData() )
			return false;

		return true;
	}
	
	/// <summary>
	/// Dispose of resources used by this Control.
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose(bool disposing)
	{
		// Dispose if possible.
		if(disposing)
			if (components != null) components.Dispose();
		// Dispose common resources.
		base.Dispose(disposing);
	}
#endregion


#region Controls

	/// <summary>
	/// Every panel suspends layout and every editor calls BeginInit before its properties are set,
	/// and each resumes or calls EndInit at the end. The top row sits at y 0 with height 136 and
	/// the bottom row at y 160 with height 144; 160 plus 144 gives the form height of 304.
	/// </summary>
	private void InitializeComponent()
	{
		_strengthPanel = new System.Windows.Forms.Panel();
		_strengthsLayoutPanel = new System.Windows.Forms.Panel();
		_strengthsBox = new MultilineTextEditor();
		_strengthsLabel = new System.Windows.Forms.Label();
		_weaknessesLayoutPanel = new System.Windows.Forms.Panel();
		_weaknessesLabel = new System.Windows.Forms.Label();
		_weaknessesBox = new MultilineTextEditor();
		_opportunitiesPanel = new System.Windows.Forms.Panel();
		_threatsLayoutPanel = new System.Windows.Forms.Panel();
		_threatsLabel = new System.Windows.Forms.Label();
		_threatsBox = new MultilineTextEditor();
		_opportunitiesLayoutPanel = new System.Windows.Forms.Panel();
		_opportunitiesLabel = new System.Windows.Forms.Label();
		_opportunitiesBox = new MultilineTextEditor();
		_strengthPanel.SuspendLayout();
		_strengthsLayoutPanel.SuspendLayout();
		((ISupportInitialize)_strengthsBox).BeginInit();
		_weaknessesLayoutPanel.SuspendLayout();
		((ISupportInitialize)_weaknessesBox).BeginInit();
		_opportunitiesPanel.SuspendLayout();
		_threatsLayoutPanel.SuspendLayout();
		((ISupportInitialize)_threatsBox).BeginInit();
		_opportunitiesLayoutPanel.SuspendLayout();
		((ISupportInitialize)_opportunitiesBox).BeginInit();
		SuspendLayout();
		//
		// _strengthPanel
		//
		_strengthPanel.Controls.Add(_strengthsLayoutPanel);
		_strengthPanel.Controls.Add(_weaknessesLayoutPanel);
		_strengthPanel.Location = new System.Drawing.Point(0, 0);
		_strengthPanel.Name = StringDecoder.Decode("ᓖᒺᓞᓊᓍᓛᓊᓗᓝᒚᒛᒹᓊᓗᓎᓕ");
		_strengthPanel.Size = new System.Drawing.Size(520, 136);
		StatusBarHelper.SetStatusBarText(_strengthPanel, StringDecoder.Decode(""));
		_strengthPanel.TabIndex = 0;
		//
		// _strengthsLayoutPanel
		//
		_strengthsLayoutPanel.Controls.Add(_strengthsBox);
		_strengthsLayoutPanel.Controls.Add(_strengthsLabel);
		_strengthsLayoutPanel.Location = new System.Drawing.Point(0, 8);
		_strengthsLayoutPanel.Name = StringDecoder.Decode("ᓖᒺᒚᒹᓊᓗᓎᓕ");
		_strengthsLayoutPanel.Size = new System.Drawing.Size(232, 120);
		StatusBarHelper.SetStatusBarText(_strengthsLayoutPanel, StringDecoder.Decode(""));
		_strengthsLayoutPanel.TabIndex = 0;
		//
		// _strengthsBox
		//
		_strengthsBox.AcceptsReturn = true;
		_strengthsBox.AlwaysInEditMode = true;
		_strengthsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_strengthsBox.Location = new System.Drawing.Point(8, 32);
		_strengthsBox.Multiline = true;
		_strengthsBox.Name = StringDecoder.Decode("ᓖᒼᓝᓛᓎᓗᓐᓝᓑᓜᒮᓍᓒᓝᓘᓛ");
		_strengthsBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		_strengthsBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		_strengthsBox.Size = new System.Drawing.Size(216, 80);
		StatusBarHelper.SetStatusBarText(_strengthsBox, StringDecoder.Decode("ᓂᓘᓞᓛᒉᓜᓝᓛᓎᓗᓐᓝᓑᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
		_strengthsBox.TabIndex = 1;
		//
		// _strengthsLabel
		//
		_strengthsLabel.Location = new System.Drawing.Point(8, 8);
		_strengthsLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		_strengthsLabel.Size = new System.Drawing.Size(120, 23);
		StatusBarHelper.SetStatusBarText(_strengthsLabel, StringDecoder.Decode(""));
		_strengthsLabel.TabIndex = 0;
		_strengthsLabel.Text = StringDecoder.Decode("ᒏᒼᓝᓛᓎᓗᓐᓝᓑᓜᒣ");
		_strengthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		// _weaknessesLayoutPanel
		//
		_weaknessesLayoutPanel.Controls.Add(_weaknessesLabel);
		_weaknessesLayoutPanel.Controls.Add(_weaknessesBox);
		_weaknessesLayoutPanel.Location = new System.Drawing.Point(240, 8);
		_weaknessesLayoutPanel.Name = StringDecoder.Decode("ᓖᒺᒛᒹᓊᓗᓎᓕ");
		_weaknessesLayoutPanel.Size = new System.Drawing.Size(264, 120);
		StatusBarHelper.SetStatusBarText(_weaknessesLayoutPanel, StringDecoder.Decode(""));
		_weaknessesLayoutPanel.TabIndex = 1;
		//
		// _weaknessesLabel
		//
		_weaknessesLabel.Location = new System.Drawing.Point(8, 8);
		_weaknessesLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		_weaknessesLabel.Size = new System.Drawing.Size(120, 23);
		StatusBarHelper.SetStatusBarText(_weaknessesLabel, StringDecoder.Decode(""));
		_weaknessesLabel.TabIndex = 0;
		_weaknessesLabel.Text = StringDecoder.Decode("ᒏᓀᓎᓊᓔᓗᓎᓜᓜᓎᓜᒣ");
		_weaknessesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		// _weaknessesBox
		//
		_weaknessesBox.AcceptsReturn = true;
		_weaknessesBox.AlwaysInEditMode = true;
		_weaknessesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_weaknessesBox.Location = new System.Drawing.Point(8, 32);
		_weaknessesBox.Multiline = true;
		_weaknessesBox.Name = StringDecoder.Decode("ᓖᓀᓎᓊᓔᓗᓎᓜᓜᓎᓜᒮᓍᓒᓝᓘᓛ");
		_weaknessesBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		_weaknessesBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		_weaknessesBox.Size = new System.Drawing.Size(248, 80);
		StatusBarHelper.SetStatusBarText(_weaknessesBox, StringDecoder.Decode("ᓂᓘᓞᓛᒉᓠᓎᓊᓔᓗᓎᓜᓜᓎᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
		_weaknessesBox.TabIndex = 1;
		//
		// _opportunitiesPanel
		//
		_opportunitiesPanel.Controls.Add(_threatsLayoutPanel);
		_opportunitiesPanel.Controls.Add(_opportunitiesLayoutPanel);
		_opportunitiesPanel.Location = new System.Drawing.Point(0, 160);
		_opportunitiesPanel.Name = StringDecoder.Decode("ᓖᒺᓞᓊᓍᓛᓊᓗᓝᒜᒝᒹᓊᓗᓎᓕ");
		_opportunitiesPanel.Size = new System.Drawing.Size(520, 144);
		StatusBarHelper.SetStatusBarText(_opportunitiesPanel, StringDecoder.Decode(""));
		_opportunitiesPanel.TabIndex = 1;
		//
		// _threatsLayoutPanel
		//
		_threatsLayoutPanel.Controls.Add(_threatsLabel);
		_threatsLayoutPanel.Controls.Add(_threatsBox);
		_threatsLayoutPanel.Location = new System.Drawing.Point(240, 8);
		_threatsLayoutPanel.Name = StringDecoder.Decode("ᓖᒺᒝᒹᓊᓗᓎᓕ");
		_threatsLayoutPanel.Size = new System.Drawing.Size(264, 128);
		StatusBarHelper.SetStatusBarText(_threatsLayoutPanel, StringDecoder.Decode(""));
		_threatsLayoutPanel.TabIndex = 1;
		//
		// _threatsLabel
		//
		_threatsLabel.Location = new System.Drawing.Point(8, 8);
		_threatsLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		_threatsLabel.Size = new System.Drawing.Size(80, 23);
		StatusBarHelper.SetStatusBarText(_threatsLabel, StringDecoder.Decode(""));
		_threatsLabel.TabIndex = 0;
		_threatsLabel.Text = StringDecoder.Decode("ᒏᒽᓑᓛᓎᓊᓝᓜᒣ");
		_threatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		// _threatsBox
		//
		_threatsBox.AcceptsReturn = true;
		_threatsBox.AlwaysInEditMode = true;
		_threatsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_threatsBox.Location = new System.Drawing.Point(8, 32);
		_threatsBox.Multiline = true;
		_threatsBox.Name = StringDecoder.Decode("ᓖᒽᓑᓛᓎᓊᓝᓜᒮᓍᓒᓝᓘᓛ");
		_threatsBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		_threatsBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		_threatsBox.Size = new System.Drawing.Size(248, 80);
		StatusBarHelper.SetStatusBarText(_threatsBox, StringDecoder.Decode("ᓂᓘᓞᓛᒉᓝᓑᓛᓎᓊᓝᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
		_threatsBox.TabIndex = 1;
		//
		// _opportunitiesLayoutPanel
		//
		_opportunitiesLayoutPanel.Controls.Add(_opportunitiesLabel);
		_opportunitiesLayoutPanel.Controls.Add(_opportunitiesBox);
		_opportunitiesLayoutPanel.Location = new System.Drawing.Point(0, 8);
		_opportunitiesLayoutPanel.Name = StringDecoder.Decode("ᓖᒺᒜᒹᓊᓗᓎᓕ");
		_opportunitiesLayoutPanel.Size = new System.Drawing.Size(232, 128);
		StatusBarHelper.SetStatusBarText(_opportunitiesLayoutPanel, StringDecoder.Decode(""));
		_opportunitiesLayoutPanel.TabIndex = 0;
		//
		// _opportunitiesLabel
		//
		_opportunitiesLabel.Location = new System.Drawing.Point(8, 8);
		_opportunitiesLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		_opportunitiesLabel.Size = new System.Drawing.Size(88, 23);
		StatusBarHelper.SetStatusBarText(_opportunitiesLabel, StringDecoder.Decode(""));
		_opportunitiesLabel.TabIndex = 0;
		_opportunitiesLabel.Text = StringDecoder.Decode("ᒏᒸᓙᓙᓘᓛᓝᓞᓗᓒᓝᓒᓎᓜᒣ");
		_opportunitiesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		// _opportunitiesBox
		//
		_opportunitiesBox.AcceptsReturn = true;
		_opportunitiesBox.AlwaysInEditMode = true;
		_opportunitiesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_opportunitiesBox.Location = new System.Drawing.Point(8, 32);
		_opportunitiesBox.Multiline = true;
		_opportunitiesBox.Name = StringDecoder.Decode("ᓖᒸᓙᓙᓘᓛᓝᓞᓗᓒᓝᓒᓎᓜᒮᓍᓒᓝᓘᓛ");
		_opportunitiesBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		_opportunitiesBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		_opportunitiesBox.Size = new System.Drawing.Size(216, 80);
		StatusBarHelper.SetStatusBarText(_opportunitiesBox, StringDecoder.Decode("ᓂᓘᓞᓛᒉᓘᓙᓙᓘᓛᓝᓞᓗᓒᓝᓒᓎᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
		_opportunitiesBox.TabIndex = 1;
		//
		// SwotForm
		//
		Controls.Add(_strengthPanel);
		Controls.Add(_opportunitiesPanel);
		Name = StringDecoder.Decode("ᒻᒪᒲᒼᓀᒸᒽᒹᓊᓐᓎ");
		Size = new System.Drawing.Size(520, 304);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		_strengthPanel.ResumeLayout(false);
		_strengthsLayoutPanel.ResumeLayout(false);
		((ISupportInitialize)_strengthsBox).EndInit();
		_weaknessesLayoutPanel.ResumeLayout(false);
		((ISupportInitialize)_weaknessesBox).EndInit();
		_opportunitiesPanel.ResumeLayout(false);
		_threatsLayoutPanel.ResumeLayout(false);
		((ISupportInitialize)_threatsBox).EndInit();
		_opportunitiesLayoutPanel.ResumeLayout(false);
		((ISupportInitialize)_opportunitiesBox).EndInit();
		ResumeLayout(false);
	}
#endregion

// Fields.
	private System.Windows.Forms.Panel _strengthPanel;
	private System.Windows.Forms.Panel _strengthsLayoutPanel;
	private System.Windows.Forms.Panel _weaknessesLayoutPanel;
	/// <summary>
	/// Bottom row: it holds the opportunities and threats cells, while _strengthPanel holds
	/// strengths and weaknesses.
	/// </summary>
	private System.Windows.Forms.Panel _opportunitiesPanel;
	private System.Windows.Forms.Panel _opportunitiesLayoutPanel;
	private System.Windows.Forms.Panel _threatsLayoutPanel;
	private System.Windows.Forms.Label _strengthsLabel;
	private System.Windows.Forms.Label _weaknessesLabel;
	private System.Windows.Forms.Label _opportunitiesLabel;
	private System.Windows.Forms.Label _threatsLabel;
	private MultilineTextEditor _strengthsBox;
	private MultilineTextEditor _weaknessesBox;
	private MultilineTextEditor _opportunitiesBox;
	private MultilineTextEditor _threatsBox;
	/// <summary>
	/// Created in InitializeComponent and passed to all three layout managers; Dispose disposes it
	/// only when disposing is true.
	/// </summary>
	private IContainer components = null;
	/// <summary>
	/// Sizes the form's two rows; _topLayoutManager and _bottomLayoutManager size the cells inside
	/// each row.
	/// </summary>
	private Dalriza.Common.Layout.Springer _layoutManager;
	private Dalriza.Common.Layout.Springer _topLayoutManager;
	private Dalriza.Common.Layout.Springer _bottomLayoutManager;
}
