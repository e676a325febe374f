/*
 * Shows a form with a name box and two multiline editors. The caller can fill them before showing
 * the form and read them back afterwards through three pass-through properties.
 */
using Infragistics.Win.Misc;

/// <summary>
/// Modal dialog; the caller reads NameText, NotesText and ExtraText after ShowDialog, since OK and
/// Cancel close it only through their DialogResult values.
/// </summary>
public class WishConversionDialog : System.Windows.Forms.Form {
	private System.Windows.Forms.Label headerLabel;
	private System.Windows.Forms.Label nameLabel;
	private System.Windows.Forms.TextBox nameTextBox;
	private System.Windows.Forms.Label notesLabel;
	private MultilineTextEditor notesEditor;
	private System.Windows.Forms.Label extraLabel;
	private MultilineTextEditor extraEditor;
	private UltraButton okButton;
	private UltraButton cancelButton;
	private System.ComponentModel.Container components;

	/// <summary>Constructor</summary>
	public WishConversionDialog() {
		this.InitializeComponent();
	}
	/// <summary>
	/// Disposes the designer component container only when called from Dispose(), not from the
	/// finalizer.
	/// </summary>
	protected override void Dispose(bool on) {
		if (on && components != null) {
			components.Dispose();
		}
		base.Dispose(on);
	}

	/// <summary>
	/// Each property reads and writes its control's Text directly and keeps no copy. A value set
	/// before ShowDialog becomes the field's starting text, and the getter returns whatever the
	/// user left there.
	/// </summary>
	public string NameText {
		get {
			return nameTextBox.Text;
		}
		set {
			nameTextBox.Text = value;
		}
	}
	public string NotesText {
		get {
			return notesEditor.Text;
		}
		set {
			notesEditor.Text = value;
		}
	}
	public string ExtraText {
		get {
			return extraEditor.Text;
		}
		set {
			extraEditor.Text = value;
		}
	}
	/// <summary>
	/// BeginInit/EndInit and Suspend/ResumeLayout bracket all property setup so editors and layout
	/// apply settings once.
	/// </summary>
	private void InitializeComponent() {
		this.headerLabel = new System.Windows.Forms.Label();
		this.nameLabel = new System.Windows.Forms.Label();
		this.nameTextBox = new System.Windows.Forms.TextBox();
		this.notesLabel = new System.Windows.Forms.Label();
		this.notesEditor = new MultilineTextEditor();
		this.extraLabel = new System.Windows.Forms.Label();
		this.extraEditor = new MultilineTextEditor();
		this.okButton = new UltraButton();
		this.cancelButton = new UltraButton();
		((System.ComponentModel.ISupportInitialize)(this.notesEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.extraEditor)).BeginInit();
		this.SuspendLayout();
		// 
		// headerLabel
		// 
		this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.headerLabel.Location = new System.Drawing.Point(8, 8);
		this.headerLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.headerLabel.Size = new System.Drawing.Size(440, 48);
		this.headerLabel.TabIndex = 0;
		this.headerLabel.Text = StringDecoder.Decode("ᒲᓏᒉᓢᓘᓞᓛᒉᓠᓒᓜᓑᒉᓒᓜᒉᓙᓑᓛᓊᓜᓎᓍᒉᓒᓗᒉᓗᓎᓐᓊᓝᓒᓟᓎᒉᓝᓎᓛᓖᓜᒕᒉᓌᓘᓗᓜᓒᓍᓎᓛᒉᓛᓎᓙᓑᓛᓊᓜᓒᓗᓐᒉᓒᓝᒉᓒᓗᒉᓖᓘᓛᓎᒉᓙᓘᓜᓒᓝᓒᓟᓎᒉᓝᓎᓛᓖᓜᒗᒉᒯᓘᓛᒉᓎᓡᓊᓖᓙᓕᓎᒕᒉᓒᓏᒉᓢᓘᓞᒉᓍᓘᓗᒐᓝᒉᓠᓊᓗᓝᒉᓊᓗᒉᒋᓎᓡᓝᓛᓊᒉᒚᒙᒉᓙᓘᓞᓗᓍᓜᒋᒕᒉᓌᓘᓗᓜᓒᓍᓎᓛᒉᓞᓜᓒᓗᓐᒉᒋᒪᓝᓝᓊᓒᓗᓒᓗᓐᒉᓊᒉᓑᓎᓊᓕᓝᓑᓒᓎᓛᒉᓊᓗᓍᒉᓖᓘᓛᓎᒉᓊᓝᓝᓛᓊᓌᓝᓒᓟᓎᒉᓠᓎᓒᓐᓑᓝᒋᒉᓒᓗᓜᓝᓎᓊᓍᒗ");
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(8, 64);
		this.nameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.nameLabel.Size = new System.Drawing.Size(32, 23);
		this.nameLabel.TabIndex = 1;
		this.nameLabel.Text = StringDecoder.Decode("ᒽᓒᓝᓕᓎᒣ");
		this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nameTextBox
		// 
		this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.nameTextBox.Location = new System.Drawing.Point(40, 64);
		this.nameTextBox.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
		this.nameTextBox.Size = new System.Drawing.Size(408, 20);
		this.nameTextBox.TabIndex = 2;
		this.nameTextBox.Text = "";
		// 
		// notesLabel
		// 
		this.notesLabel.Location = new System.Drawing.Point(8, 96);
		this.notesLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.notesLabel.TabIndex = 3;
		this.notesLabel.Text = StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		// 
		// notesEditor
		// 
		this.notesEditor.AcceptsReturn = true;
		this.notesEditor.AlwaysInEditMode = true;
		this.notesEditor.Location = new System.Drawing.Point(8, 112);
		this.notesEditor.Multiline = true;
		this.notesEditor.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.notesEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.notesEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.notesEditor.Size = new System.Drawing.Size(440, 88);
		this.notesEditor.TabIndex = 4;
		// 
		// extraLabel
		// 
		this.extraLabel.Location = new System.Drawing.Point(8, 208);
		this.extraLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.extraLabel.TabIndex = 5;
		this.extraLabel.Text = StringDecoder.Decode("ᒏᒹᓞᓛᓙᓘᓜᓎᒣ");
		// 
		// extraEditor
		// 
		this.extraEditor.AcceptsReturn = true;
		this.extraEditor.AlwaysInEditMode = true;
		this.extraEditor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.extraEditor.Location = new System.Drawing.Point(8, 224);
		this.extraEditor.Multiline = true;
		this.extraEditor.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒮᓍᓒᓝᓘᓛ");
		this.extraEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.extraEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.extraEditor.Size = new System.Drawing.Size(440, 88);
		this.extraEditor.TabIndex = 6;
		// 
		// okButton
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(136, 320);
		this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.TabIndex = 7;
		this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(240, 320);
		this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.TabIndex = 8;
		this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// WishConversionDialog
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(456, 347);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.extraEditor);
		this.Controls.Add(this.extraLabel);
		this.Controls.Add(this.notesEditor);
		this.Controls.Add(this.notesLabel);
		this.Controls.Add(this.nameTextBox);
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.headerLabel);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(464, 384);
		this.Name = StringDecoder.Decode("ᓀᓒᓜᓑᒬᓘᓗᓟᓎᓛᓜᓒᓘᓗᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᓀᓒᓜᓑᒉᒬᓘᓗᓟᓎᓛᓜᓒᓘᓗ");
		((System.ComponentModel.ISupportInitialize)(this.notesEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.extraEditor)).EndInit();
		this.ResumeLayout(false);
	}
}
