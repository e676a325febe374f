/*
 * A dialog for editing a ProjectObjective's title, priority text, description, criteria and
 * stakeholders. LoadScope copies the object's values into the controls, and SaveScope copies the
 * edited text back into the object passed in; the caller chooses when to call each one, for
 * example after checking the DialogResult that the OK or Cancel button sets. The constructor
 * builds the controls first and then attaches a Springer that splits the vertical space among the
 * three multiline areas.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

public class ScopeDetailsForm : DialogFormBase
{
	#region Windows Form Designer generated code

	private System.Windows.Forms.Label _nameLabel;	
	private System.Windows.Forms.TextBox _nameTextBox;

	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Panel panel2;
	private MultilineTextEditor detectDescTextBox;
	private UltraButton okButton;
	private UltraButton cancelButton;
	private System.Windows.Forms.Panel panelMitigation;
	private System.Windows.Forms.Panel panelTitle;
	private System.Windows.Forms.Label label1;
	private MultilineTextEditor descTextBox;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Panel panel3;
	private MultilineTextEditor mitigationDescTextBox;
	private System.Windows.Forms.TextBox _priorityTextBox;
	private System.Windows.Forms.Label _priorityLabel;

	private System.ComponentModel.Container components = null;

	private Dalriza.Common.Layout.Springer spring;

	#endregion

	/// <summary>
	/// Initializes a new instance of the <see cref="ScopeDetailsForm"/> class.
	/// </summary>
	public ScopeDetailsForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Only the three inner panels are weighted, equally at 1. panelMitigation is just the top
		// margin and stretches through its own anchors.
		spring = new Dalriza.Common.Layout.Springer( components );
		// The panels are added in their top-to-bottom order: panelTitle at y 16, panel3 at 104 and
		// panel2 at 176.
		spring.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		spring.AddFixedControl( panelMitigation );
		spring.AddControl( panelTitle, 1 );
		spring.AddControl( panel3, 1 );
		spring.AddControl( panel2, 1 );
	}

	/// <summary>
	/// Loads the specified on.
	/// </summary>
	/// <param name="on">The on.</param>
	public void LoadScope(ProjectObjective on)
	{
		// Description, criteria and stakeholders go to the desc, mitigationDesc and detectDesc
		// boxes in that order. SaveScope must keep the same pairing.
		_nameTextBox.Text		  = on.Title;
		// PriorityText is copied as it is, with no parsing.
		_priorityTextBox.Text		= on.PriorityText;
		descTextBox.Text		  = on.Description;
		mitigationDescTextBox.Text= on.Criteria;
        detectDescTextBox.Text    = on.Stakeholders;
	}

	/// <summary>
	/// Saves the specified on.
	/// </summary>
	/// <param name="on">The on.</param>
	public void SaveScope(ProjectObjective on)
	{
		// Nothing is validated here, so an empty box writes an empty string into the object.
		on.Title			= _nameTextBox.Text;
        // Priority is saved as free text, so any string the user typed is kept unchanged.
        on.PriorityText		= this._priorityTextBox.Text;
        on.Description		= this.descTextBox.Text;
        on.Criteria	        = this.mitigationDescTextBox.Text;
		on.Stakeholders     = detectDescTextBox.Text;
	}

	/// <summary>
	/// Gets the form layout pref path.
	/// </summary>
	/// <value></value>
	protected override string FormLayoutPrefPath
	{
		// The string is decoded again on every read, because the result is not cached.
		get { return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒹᓛᓘᓓᓎᓌᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// The spring belongs to components, so it is released here along with them.
		if( disposing && components != null )
		{
			components.Dispose();
		}
		// The base class is disposed after components, so its cleanup runs last whatever the value
		// of disposing.
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Layout is suspended at the start and resumed at the end so that all positions apply
	/// together, and each editor's BeginInit is paired with an EndInit.
	/// </summary>
	private void InitializeComponent()
	{
		this._nameLabel = new System.Windows.Forms.Label();
		this._nameTextBox = new System.Windows.Forms.TextBox();
		this._priorityLabel = new System.Windows.Forms.Label();
		this._priorityTextBox = new System.Windows.Forms.TextBox();
		this.panelMitigation = new System.Windows.Forms.Panel();
		this.panel2 = new System.Windows.Forms.Panel();
		this.detectDescTextBox = new MultilineTextEditor();
		this.label3 = new System.Windows.Forms.Label();
		this.panel3 = new System.Windows.Forms.Panel();
		this.mitigationDescTextBox = new MultilineTextEditor();
		this.label1 = new System.Windows.Forms.Label();
		this.panelTitle = new System.Windows.Forms.Panel();
		this.descTextBox = new MultilineTextEditor();
		this.label2 = new System.Windows.Forms.Label();
		this.okButton = new UltraButton();
		this.cancelButton = new UltraButton();
		this.panelMitigation.SuspendLayout();
		this.panel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.detectDescTextBox)).BeginInit();
		this.panel3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.mitigationDescTextBox)).BeginInit();
		this.panelTitle.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.descTextBox)).BeginInit();
		this.SuspendLayout();
		// 
		// _nameLabel
		// 
		this._nameLabel.Location = new System.Drawing.Point(8, 8);
		this._nameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this._nameLabel.Size = new System.Drawing.Size(32, 23);
		this._nameLabel.TabIndex = 0;
		this._nameLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
		this._nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _nameTextBox
		// 
		this._nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this._nameTextBox.Location = new System.Drawing.Point(40, 8);
		this._nameTextBox.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
		this._nameTextBox.Size = new System.Drawing.Size(264, 20);
		this._nameTextBox.TabIndex = 1;
		this._nameTextBox.Text = "";
		// 
		// _priorityLabel
		// 
		this._priorityLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this._priorityLabel.Location = new System.Drawing.Point(312, 8);
		this._priorityLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this._priorityLabel.Size = new System.Drawing.Size(48, 23);
		this._priorityLabel.TabIndex = 2;
		this._priorityLabel.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓘᓛᓒᓝᓢᒣ");
		this._priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _priorityTextBox
		// 
		this._priorityTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this._priorityTextBox.Location = new System.Drawing.Point(352, 8);
		this._priorityTextBox.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
		this._priorityTextBox.Size = new System.Drawing.Size(72, 20);
		this._priorityTextBox.TabIndex = 3;
		this._priorityTextBox.Text = "";
		// 
		// panelMitigation
		// 
		this.panelMitigation.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.panelMitigation.Controls.Add(this.panel2);
		this.panelMitigation.Controls.Add(this.panel3);
		this.panelMitigation.Controls.Add(this.panelTitle);
		this.panelMitigation.Location = new System.Drawing.Point(0, 40);
		this.panelMitigation.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.panelMitigation.Size = new System.Drawing.Size(432, 280);
		this.panelMitigation.TabIndex = 4;
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.detectDescTextBox);
		this.panel2.Controls.Add(this.label3);
		this.panel2.Location = new System.Drawing.Point(0, 176);
		this.panel2.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒹᓊᓗᓎᓕ");
		this.panel2.Size = new System.Drawing.Size(432, 88);
		this.panel2.TabIndex = 2;
		// 
		// detectDescTextBox
		// 
		this.detectDescTextBox.AcceptsReturn = true;
		this.detectDescTextBox.AlwaysInEditMode = true;
		this.detectDescTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.detectDescTextBox.Location = new System.Drawing.Point(8, 24);
		this.detectDescTextBox.Multiline = true;
		this.detectDescTextBox.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒮᓍᓒᓝᓘᓛ");
		this.detectDescTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.detectDescTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.detectDescTextBox.Size = new System.Drawing.Size(416, 56);
		this.detectDescTextBox.TabIndex = 1;
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(8, 8);
		this.label3.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.label3.TabIndex = 0;
		this.label3.Text = StringDecoder.Decode("ᒏᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒣ");
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.mitigationDescTextBox);
		this.panel3.Controls.Add(this.label1);
		this.panel3.Location = new System.Drawing.Point(0, 104);
		this.panel3.Name = StringDecoder.Decode("ᓖᒬᓛᓒᓝᓎᓛᓒᓊᒹᓊᓗᓎᓕ");
		this.panel3.Size = new System.Drawing.Size(432, 64);
		this.panel3.TabIndex = 1;
		// 
		// mitigationDescTextBox
		// 
		this.mitigationDescTextBox.AcceptsReturn = true;
		this.mitigationDescTextBox.AlwaysInEditMode = true;
		this.mitigationDescTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.mitigationDescTextBox.Location = new System.Drawing.Point(8, 24);
		this.mitigationDescTextBox.Multiline = true;
		this.mitigationDescTextBox.Name = StringDecoder.Decode("ᓖᒬᓛᓒᓝᓎᓛᓒᓊᒮᓍᓒᓝᓘᓛ");
		this.mitigationDescTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.mitigationDescTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.mitigationDescTextBox.Size = new System.Drawing.Size(416, 32);
		this.mitigationDescTextBox.TabIndex = 1;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.label1.Size = new System.Drawing.Size(48, 23);
		this.label1.TabIndex = 0;
		this.label1.Text = StringDecoder.Decode("ᒏᒬᓛᓒᓝᓎᓛᓒᓊᒣ");
		// 
		// panelTitle
		// 
		this.panelTitle.Controls.Add(this.descTextBox);
		this.panelTitle.Controls.Add(this.label2);
		this.panelTitle.Location = new System.Drawing.Point(0, 16);
		this.panelTitle.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.panelTitle.Size = new System.Drawing.Size(432, 80);
		this.panelTitle.TabIndex = 0;
		// 
		// descTextBox
		// 
		this.descTextBox.AcceptsReturn = true;
		this.descTextBox.AlwaysInEditMode = true;
		this.descTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.descTextBox.Location = new System.Drawing.Point(8, 24);
		this.descTextBox.Multiline = true;
		this.descTextBox.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.descTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.descTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.descTextBox.Size = new System.Drawing.Size(416, 48);
		this.descTextBox.TabIndex = 1;
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(8, 8);
		this.label2.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.label2.TabIndex = 0;
		this.label2.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		// 
		// okButton
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(128, 328);
		this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.TabIndex = 5;
		this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(232, 328);
		this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.TabIndex = 6;
		this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// ScopeDetailsForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(432, 355);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.panelMitigation);
		this.Controls.Add(this._priorityTextBox);
		this.Controls.Add(this._nameTextBox);
		this.Controls.Add(this._priorityLabel);
		this.Controls.Add(this._nameLabel);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(440, 392);
		this.Name = StringDecoder.Decode("ᒹᒲᒸᓋᓓᓎᓌᓝᓒᓟᓎᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒸᓋᓓᓎᓌᓝᓒᓟᓎ");
		this.panelMitigation.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.detectDescTextBox)).EndInit();
		this.panel3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.mitigationDescTextBox)).EndInit();
		this.panelTitle.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.descTextBox)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
