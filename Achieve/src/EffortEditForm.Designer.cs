using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// The controls of the effort dialog: the item's title, its effort and cost boxes (expected,
/// actual, left), a description, the completed check box with its date, and OK/Cancel.
/// </summary>
public partial class EffortEditForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.taskTitleLabel = new Label();
        this.taskTitleTextBox = new TextBox();
        this.expectedEffortLabel = new Label();
        this.expectedEffortTextBox = new TextBox();
        this.actualEffortLabel = new Label();
        this.actualEffortTextBox = new TextBox();
        this.effortLeftTextLabel = new Label();
        this.effortLeftTextBox = new TextBox();
        this.effortLeftInputLabel = new Label();
        this.effortLeftInputTextBox = new TextBox();
        this.expectedCostLabel = new Label();
        this.expectedCostBox = new CostBox();
        this.actualCostLabel = new Label();
        this.actualCostBox = new CostBox();
        this.costLeftLabel = new Label();
        this.costLeftBox = new CostBox();
        this.completedLabel = new Label();
        this.completedDatePicker = new DatePicker();
        this.completedCheckEditor = new UltraCheckEditor();
        this.descriptionLabel = new Label();
        this.descriptionTextBox = new TextBox();
        this.okButton = new UltraButton();
        this.cancelButton = new UltraButton();
        this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
        this.SuspendLayout();

        AddRow(this.taskTitleLabel, "Title:", this.taskTitleTextBox, 8, 1);
        this.taskTitleTextBox.ReadOnly = true;
        this.taskTitleTextBox.TabStop = false;
        AddRow(this.expectedEffortLabel, "Expected effort:", this.expectedEffortTextBox, 36, 2);
        AddRow(this.actualEffortLabel, "Actual effort:", this.actualEffortTextBox, 64, 3);
        AddRow(this.effortLeftTextLabel, "Effort left:", this.effortLeftTextBox, 92, 4);
        this.effortLeftTextBox.ReadOnly = true;
        AddRow(this.effortLeftInputLabel, "New effort left:", this.effortLeftInputTextBox, 120, 5);
        AddRow(this.expectedCostLabel, "Expected cost:", this.expectedCostBox, 148, 6);
        AddRow(this.actualCostLabel, "Actual cost:", this.actualCostBox, 176, 7);
        AddRow(this.costLeftLabel, "Cost left:", this.costLeftBox, 204, 8);
        AddRow(this.completedLabel, "Completed on:", this.completedDatePicker, 232, 9);
        // 
        // completedCheckEditor
        // 
        this.completedCheckEditor.Location = new Point(8, 260);
        this.completedCheckEditor.Name = "completedCheckEditor";
        this.completedCheckEditor.Size = new Size(352, 20);
        this.completedCheckEditor.TabIndex = 10;
        this.completedCheckEditor.Text = "&Mark as completed";
        // 
        // descriptionLabel / descriptionTextBox
        // 
        this.descriptionLabel.Location = new Point(8, 284);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new Size(352, 18);
        this.descriptionLabel.Text = "Description:";
        this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.descriptionTextBox.Location = new Point(8, 304);
        this.descriptionTextBox.Multiline = true;
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
        this.descriptionTextBox.Size = new Size(352, 64);
        this.descriptionTextBox.TabIndex = 11;
        // 
        // okButton / cancelButton
        // 
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Location = new Point(204, 380);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(75, 23);
        this.okButton.TabIndex = 12;
        this.okButton.Text = "OK";
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(285, 380);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(75, 23);
        this.cancelButton.TabIndex = 13;
        this.cancelButton.Text = "Cancel";
        // 
        // EffortEditForm
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(368, 412);
        this.Controls.Add(this.completedCheckEditor);
        this.Controls.Add(this.descriptionLabel);
        this.Controls.Add(this.descriptionTextBox);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EffortEditForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Effort and Cost";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void AddRow(Label label, string text, Control box, int top, int tabIndex)
    {
        label.Location = new Point(8, top);
        label.Size = new Size(112, 20);
        label.Text = text;
        label.TextAlign = ContentAlignment.MiddleLeft;
        box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        box.Location = new Point(128, top);
        box.Size = new Size(232, 20);
        box.TabIndex = tabIndex;
        this.Controls.Add(label);
        this.Controls.Add(box);
    }
}
