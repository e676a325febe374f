/*
 * Modal editor for four fields of an ActivityRecord. CopyTaskToForm fills the controls and
 * CopyFormToTask writes them back. The OK and Cancel buttons only set DialogResult, so nothing
 * reaches the record unless CopyFormToTask is called after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Dialog for editing a task's title, priority text, received flag and description.
/// </summary>
public class TaskDetailsDialog : DialogFormBase
{
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox priorityText;
	private System.Windows.Forms.Label label3;
	private MultilineTextEditor description;
	private System.Windows.Forms.Panel panel1;
	private Infragistics.Win.Misc.UltraButton ok2;
	private Infragistics.Win.Misc.UltraButton cancel;
	private System.Windows.Forms.TextBox title;
	private System.Windows.Forms.CheckBox receivedCheckBox;
	/// <summary>
	/// Stays null unless designer code creates a container, which is why Dispose checks it before
	/// disposing.
	/// </summary>
	private System.ComponentModel.Container components = null;
	public TaskDetailsDialog()
	{
		// Must run before either Copy method, since both dereference the controls it assigns.
		InitializeComponent();
	}

	/// <summary>
	/// CopyTaskToForm and CopyFormToTask must map the same four fields so a round trip leaves the
	/// task unchanged.
	/// </summary>
	public void CopyTaskToForm(ActivityRecord step)
	{
		title.Text = step.Title;
		priorityText.Text = step.PriorityText;
		receivedCheckBox.Checked = step.Received;

		description.Text = step.Description;
	}
	
	/// <summary>
	/// Writes every field back, including unchanged ones; callers should call this only on Ok.
	/// </summary>
	public void CopyFormToTask(ActivityRecord step)
	{
		step.Title = title.Text;
		step.PriorityText = priorityText.Text;
		step.Received = receivedCheckBox.Checked;
		step.Description = description.Text;
	}

	protected override string FormLayoutPrefPath {
		// Decoded again on every read rather than cached.
		get {return StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒰᓘᓊᓕᒫᓎᓗᓎᓏᓒᓝᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
	}

	protected override void Dispose( bool disposing )
	{
		// Child components are released only on an explicit Dispose, not when called from a
		// finalizer.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}


	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.label1 = new System.Windows.Forms.Label();
		this.title = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.priorityText = new System.Windows.Forms.TextBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.description = new MultilineTextEditor();
		this.label3 = new System.Windows.Forms.Label();
		this.ok2 = new Infragistics.Win.Misc.UltraButton();
		this.cancel = new Infragistics.Win.Misc.UltraButton();
		this.receivedCheckBox = new System.Windows.Forms.CheckBox();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.description)).BeginInit();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.label1.Size = new System.Drawing.Size(32, 23);
		this.label1.TabIndex = 0;
		this.label1.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// title
		// 
		this.title.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.title.Location = new System.Drawing.Point(40, 8);
		this.title.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
		this.title.Size = new System.Drawing.Size(248, 20);
		this.title.TabIndex = 1;
		this.title.Text = "";
		// 
		// label2
		// 
		this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.label2.Location = new System.Drawing.Point(296, 8);
		this.label2.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.label2.Size = new System.Drawing.Size(48, 23);
		this.label2.TabIndex = 2;
		this.label2.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓘᓛᓒᓝᓢᒣ");
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// priorityText
		// 
		this.priorityText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.priorityText.Location = new System.Drawing.Point(336, 8);
		this.priorityText.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
		this.priorityText.Size = new System.Drawing.Size(72, 20);
		this.priorityText.TabIndex = 3;
		this.priorityText.Text = "";
		// 
		// panel1
		// 
		this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.panel1.Controls.Add(this.description);
		this.panel1.Controls.Add(this.label3);
		this.panel1.Location = new System.Drawing.Point(0, 32);
		this.panel1.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.panel1.Size = new System.Drawing.Size(504, 192);
		this.panel1.TabIndex = 0;
		// 
		// description
		// 
		this.description.AcceptsReturn = true;
		this.description.AlwaysInEditMode = true;
		this.description.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.description.Location = new System.Drawing.Point(8, 24);
		this.description.Multiline = true;
		this.description.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.description.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.description.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.description.Size = new System.Drawing.Size(488, 160);
		this.description.TabIndex = 1;
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(8, 8);
		this.label3.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.label3.TabIndex = 0;
		this.label3.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		// 
		// ok2
		// 
		this.ok2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.ok2.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.ok2.Location = new System.Drawing.Point(164, 224);
		this.ok2.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.ok2.TabIndex = 6;
		this.ok2.Text = StringDecoder.Decode("ᒏᒸᒴ");
		// 
		// cancel
		// 
		this.cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(268, 224);
		this.cancel.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancel.TabIndex = 7;
		this.cancel.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// receivedCheckBox
		// 
		this.receivedCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.receivedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.receivedCheckBox.Location = new System.Drawing.Point(416, 8);
		this.receivedCheckBox.Name = StringDecoder.Decode("ᓖᒻᓎᓌᓎᓒᓟᓎᓍᒫᓘᓡ");
		this.receivedCheckBox.Size = new System.Drawing.Size(80, 24);
		this.receivedCheckBox.TabIndex = 4;
		this.receivedCheckBox.Text = StringDecoder.Decode("ᒏᒻᓎᓌᓎᓒᓟᓎᓍ");
		// 
		// TaskDetailsDialog
		// 
		this.AcceptButton = this.ok2;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancel;
		this.ClientSize = new System.Drawing.Size(504, 251);
		this.Controls.Add(this.receivedCheckBox);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok2);
		this.Controls.Add(this.priorityText);
		this.Controls.Add(this.title);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.panel1);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(512, 288);
		this.Name = StringDecoder.Decode("ᒰᒲᒫᓎᓗᓎᓏᓒᓝᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒫᓎᓗᓎᓏᓒᓝ");
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.description)).EndInit();
		this.ResumeLayout(false);

	}

}
