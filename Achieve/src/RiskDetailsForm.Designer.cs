using System.Windows.Forms;
using Infragistics.Win.Misc;

public partial class RiskDetailsForm
{
	/// <summary>
	/// A risk rating from 0 to 100 (severity, probability).
	/// </summary>
	private class RatingBox : NumericUpDown
	{
		public RatingBox()
		{
			Minimum = 0;
			Maximum = 100;
		}

		public void Load(int value)
		{
			Value = System.Math.Max(Minimum, System.Math.Min(Maximum, value));
		}

		public int GetNumber()
		{
			return (int)Value;
		}
	}

	private RatingBox _severityBox;
	private RatingBox _probabilityBox;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.panel1 = new Panel();
		this._nameLabel = new Label();
		this._nameTextBox = new TextBox();
		this._priorityLabel = new Label();
		this._priorityTextBox = new TextBox();
		this.label1 = new Label();
		this._severityBox = new RatingBox();
		this.label2 = new Label();
		this._probabilityBox = new RatingBox();
		this.panel2 = new Panel();
		this.label3 = new Label();
		this.mitigationsTextBox = new MultilineTextEditor();
		this.panel3 = new Panel();
		this.labelDetection = new Label();
		this.detectabilityTextBox = new MultilineTextEditor();
		this.panel4 = new Panel();
		this.label4 = new Label();
		this.causesTextBox = new MultilineTextEditor();
		this.panel5 = new Panel();
		this.label5 = new Label();
		this.consequencesTextBox = new MultilineTextEditor();
		this.okButton = new UltraButton();
		this.cancelButton = new UltraButton();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel1: name, priority, severity and probability
		// 
		this.panel1.Controls.Add(this._nameLabel);
		this.panel1.Controls.Add(this._nameTextBox);
		this.panel1.Controls.Add(this._priorityLabel);
		this.panel1.Controls.Add(this._priorityTextBox);
		this.panel1.Controls.Add(this.label1);
		this.panel1.Controls.Add(this._severityBox);
		this.panel1.Controls.Add(this.label2);
		this.panel1.Controls.Add(this._probabilityBox);
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(464, 64);
		this.panel1.TabIndex = 0;
		this._nameLabel.Location = new System.Drawing.Point(8, 8);
		this._nameLabel.Size = new System.Drawing.Size(72, 20);
		this._nameLabel.Text = "&Name:";
		this._nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._nameTextBox.Location = new System.Drawing.Point(88, 8);
		this._nameTextBox.Name = "_nameTextBox";
		this._nameTextBox.Size = new System.Drawing.Size(240, 20);
		this._nameTextBox.TabIndex = 1;
		this._priorityLabel.Location = new System.Drawing.Point(336, 8);
		this._priorityLabel.Size = new System.Drawing.Size(56, 20);
		this._priorityLabel.Text = "&Priority:";
		this._priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._priorityTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this._priorityTextBox.Location = new System.Drawing.Point(400, 8);
		this._priorityTextBox.Name = "_priorityTextBox";
		this._priorityTextBox.Size = new System.Drawing.Size(56, 20);
		this._priorityTextBox.TabIndex = 3;
		this.label1.Location = new System.Drawing.Point(8, 36);
		this.label1.Size = new System.Drawing.Size(72, 20);
		this.label1.Text = "&Severity:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._severityBox.Location = new System.Drawing.Point(88, 36);
		this._severityBox.Name = "_severityBox";
		this._severityBox.Size = new System.Drawing.Size(64, 20);
		this._severityBox.TabIndex = 5;
		this.label2.Location = new System.Drawing.Point(168, 36);
		this.label2.Size = new System.Drawing.Size(72, 20);
		this.label2.Text = "Pro&bability:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._probabilityBox.Location = new System.Drawing.Point(248, 36);
		this._probabilityBox.Name = "_probabilityBox";
		this._probabilityBox.Size = new System.Drawing.Size(64, 20);
		this._probabilityBox.TabIndex = 7;
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.mitigationsTextBox);
		this.panel2.Controls.Add(this.label3);
		this.panel2.Location = new System.Drawing.Point(0, 64);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(464, 72);
		this.panel2.TabIndex = 1;
		this.label3.Location = new System.Drawing.Point(8, 4);
		this.label3.Size = new System.Drawing.Size(120, 16);
		this.label3.Text = "&Description:";
		this.mitigationsTextBox.AcceptsReturn = true;
		this.mitigationsTextBox.AlwaysInEditMode = true;
		this.mitigationsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.mitigationsTextBox.Location = new System.Drawing.Point(8, 22);
		this.mitigationsTextBox.Multiline = true;
		this.mitigationsTextBox.Name = "mitigationsTextBox";
		this.mitigationsTextBox.ScrollBarVisibility = ScrollBars.Vertical;
		this.mitigationsTextBox.Size = new System.Drawing.Size(448, 46);
		this.mitigationsTextBox.TabIndex = 1;
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.detectabilityTextBox);
		this.panel3.Controls.Add(this.labelDetection);
		this.panel3.Location = new System.Drawing.Point(0, 136);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(464, 72);
		this.panel3.TabIndex = 2;
		this.labelDetection.Location = new System.Drawing.Point(8, 4);
		this.labelDetection.Size = new System.Drawing.Size(120, 16);
		this.labelDetection.Text = "De&tection:";
		this.detectabilityTextBox.AcceptsReturn = true;
		this.detectabilityTextBox.AlwaysInEditMode = true;
		this.detectabilityTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.detectabilityTextBox.Location = new System.Drawing.Point(8, 22);
		this.detectabilityTextBox.Multiline = true;
		this.detectabilityTextBox.Name = "detectabilityTextBox";
		this.detectabilityTextBox.ScrollBarVisibility = ScrollBars.Vertical;
		this.detectabilityTextBox.Size = new System.Drawing.Size(448, 46);
		this.detectabilityTextBox.TabIndex = 1;
		// 
		// panel4
		// 
		this.panel4.Controls.Add(this.causesTextBox);
		this.panel4.Controls.Add(this.label4);
		this.panel4.Location = new System.Drawing.Point(0, 208);
		this.panel4.Name = "panel4";
		this.panel4.Size = new System.Drawing.Size(464, 72);
		this.panel4.TabIndex = 3;
		this.label4.Location = new System.Drawing.Point(8, 4);
		this.label4.Size = new System.Drawing.Size(120, 16);
		this.label4.Text = "P&revention:";
		this.causesTextBox.AcceptsReturn = true;
		this.causesTextBox.AlwaysInEditMode = true;
		this.causesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.causesTextBox.Location = new System.Drawing.Point(8, 22);
		this.causesTextBox.Multiline = true;
		this.causesTextBox.Name = "causesTextBox";
		this.causesTextBox.ScrollBarVisibility = ScrollBars.Vertical;
		this.causesTextBox.Size = new System.Drawing.Size(448, 46);
		this.causesTextBox.TabIndex = 1;
		// 
		// panel5
		// 
		this.panel5.Controls.Add(this.consequencesTextBox);
		this.panel5.Controls.Add(this.label5);
		this.panel5.Location = new System.Drawing.Point(0, 280);
		this.panel5.Name = "panel5";
		this.panel5.Size = new System.Drawing.Size(464, 72);
		this.panel5.TabIndex = 4;
		this.label5.Location = new System.Drawing.Point(8, 4);
		this.label5.Size = new System.Drawing.Size(120, 16);
		this.label5.Text = "&Mitigation:";
		this.consequencesTextBox.AcceptsReturn = true;
		this.consequencesTextBox.AlwaysInEditMode = true;
		this.consequencesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.consequencesTextBox.Location = new System.Drawing.Point(8, 22);
		this.consequencesTextBox.Multiline = true;
		this.consequencesTextBox.Name = "consequencesTextBox";
		this.consequencesTextBox.ScrollBarVisibility = ScrollBars.Vertical;
		this.consequencesTextBox.Size = new System.Drawing.Size(448, 46);
		this.consequencesTextBox.TabIndex = 1;
		// 
		// okButton, cancelButton
		// 
		this.okButton.Anchor = AnchorStyles.Bottom;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(144, 360);
		this.okButton.Name = "okButton";
		this.okButton.TabIndex = 5;
		this.okButton.Text = "OK";
		this.cancelButton.Anchor = AnchorStyles.Bottom;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(248, 360);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.TabIndex = 6;
		this.cancelButton.Text = "Cancel";
		// 
		// RiskDetailsForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(464, 392);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.panel5);
		this.Controls.Add(this.panel4);
		this.Controls.Add(this.panel3);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.panel1);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(472, 360);
		this.Name = "RiskDetailsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Risk";
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.ResumeLayout(false);
	}
}
