using System.Drawing;
using System.Windows.Forms;

public partial class ImportOptionsForm
{
	private System.Windows.Forms.NumericUpDown m_FolderCountEditor;

	private void InitializeComponent()
	{
		this.label1 = new System.Windows.Forms.Label();
		this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_AreaCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_GoalsCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_ProjectsCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_FolderCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_FolderLabel = new System.Windows.Forms.Label();
		this.m_FolderText = new System.Windows.Forms.TextBox();
		this.m_FolderBrowse = new Infragistics.Win.Misc.UltraButton();
		this.m_FolderRandomCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_FolderCountEditor = new System.Windows.Forms.NumericUpDown();
		this.m_okButton = new Infragistics.Win.Misc.UltraButton();
		this.m_cancelButton = new Infragistics.Win.Misc.UltraButton();
		((System.ComponentModel.ISupportInitialize)(this.m_FolderCountEditor)).BeginInit();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new Point(12, 12);
		this.label1.Size = new Size(336, 20);
		this.label1.Text = "Show the images of:";
		// 
		// ultraCheckEditor1
		// 
		this.ultraCheckEditor1.Location = new Point(12, 36);
		this.ultraCheckEditor1.Size = new Size(336, 20);
		this.ultraCheckEditor1.Text = "Use the defaults";
		this.ultraCheckEditor1.CheckedChanged += new System.EventHandler(this.ultraCheckEditor1_CheckedChanged);
		// 
		// m_AreaCheck
		// 
		this.m_AreaCheck.Location = new Point(28, 60);
		this.m_AreaCheck.Size = new Size(320, 20);
		this.m_AreaCheck.Text = "Result areas";
		// 
		// m_GoalsCheck
		// 
		this.m_GoalsCheck.Location = new Point(28, 84);
		this.m_GoalsCheck.Size = new Size(320, 20);
		this.m_GoalsCheck.Text = "Current goals";
		// 
		// m_ProjectsCheck
		// 
		this.m_ProjectsCheck.Location = new Point(28, 108);
		this.m_ProjectsCheck.Size = new Size(320, 20);
		this.m_ProjectsCheck.Text = "Achieved goals";
		// 
		// m_FolderCheck
		// 
		this.m_FolderCheck.Location = new Point(28, 132);
		this.m_FolderCheck.Size = new Size(320, 20);
		this.m_FolderCheck.Text = "The files of a folder";
		// 
		// m_FolderLabel
		// 
		this.m_FolderLabel.Location = new Point(44, 158);
		this.m_FolderLabel.Size = new Size(48, 20);
		this.m_FolderLabel.Text = "Folder:";
		// 
		// m_FolderText
		// 
		this.m_FolderText.Location = new Point(96, 156);
		this.m_FolderText.Size = new Size(212, 20);
		// 
		// m_FolderBrowse
		// 
		this.m_FolderBrowse.Location = new Point(314, 155);
		this.m_FolderBrowse.Size = new Size(34, 22);
		this.m_FolderBrowse.Text = "...";
		this.m_FolderBrowse.Click += new System.EventHandler(this.m_FolderBrowse_Click);
		// 
		// m_FolderRandomCheck
		// 
		this.m_FolderRandomCheck.Location = new Point(44, 184);
		this.m_FolderRandomCheck.Size = new Size(180, 20);
		this.m_FolderRandomCheck.Text = "Pick at random, this many:";
		// 
		// m_FolderCountEditor
		// 
		this.m_FolderCountEditor.Location = new Point(228, 184);
		this.m_FolderCountEditor.Minimum = 1;
		this.m_FolderCountEditor.Maximum = 1000;
		this.m_FolderCountEditor.Size = new Size(60, 20);
		this.m_FolderCountEditor.Value = 10;
		// 
		// m_okButton
		// 
		this.m_okButton.Location = new Point(192, 220);
		this.m_okButton.Size = new Size(75, 23);
		this.m_okButton.Text = "OK";
		this.m_okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// m_cancelButton
		// 
		this.m_cancelButton.DialogResult = DialogResult.Cancel;
		this.m_cancelButton.Location = new Point(273, 220);
		this.m_cancelButton.Size = new Size(75, 23);
		this.m_cancelButton.Text = "Cancel";
		// 
		// ImportOptionsForm
		// 
		this.AcceptButton = this.m_okButton;
		this.CancelButton = this.m_cancelButton;
		this.ClientSize = new Size(360, 256);
		this.Controls.AddRange(new Control[] { this.label1, this.ultraCheckEditor1, this.m_AreaCheck, this.m_GoalsCheck, this.m_ProjectsCheck,
			this.m_FolderCheck, this.m_FolderLabel, this.m_FolderText, this.m_FolderBrowse, this.m_FolderRandomCheck, this.m_FolderCountEditor,
			this.m_okButton, this.m_cancelButton });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Motivation Images";
		((System.ComponentModel.ISupportInitialize)(this.m_FolderCountEditor)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
