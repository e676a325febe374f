using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// The designer half of the notes view's to-do filter dialog: three texts, three check boxes and
/// four yes/no choices, the buttons that reset the texts and fill the names from the keywords,
/// and OK (objProfileButton) and Cancel (objRemoveResultAreaButton).
/// </summary>
public partial class TodoFilterDialog
{
    private void InitializeComponent()
    {
        this.objNamePromptlabel = new Label();
        this.objNamePromptTexBbox = new TextBox();
        this.panelNamePrompt = new Panel();
        this.objNamePromptYesRadio = new RadioButton();
        this.objNamePromptNoRadio = new RadioButton();
        this.objEditDescriptionCheck = new CheckBox();
        this.objLinkedToPromptCheck = new CheckBox();
        this.objEditResultAreaCheck = new CheckBox();
        this.objNameWordingTextBox = new TextBox();
        this.objTransferNamesButton = new UltraButton();
        this.panelDefaultWorkPackages = new Panel();
        this.objDefaultWorkPackagesYesRadio = new RadioButton();
        this.objDefaultWorkPackagesNoRadio = new RadioButton();
        this.objRowLabelTextBox = new TextBox();
        this.objContactsCompatibleLabel = new Label();
        this.panelContacts = new Panel();
        this.objShowContactsYesRadio = new RadioButton();
        this.objShowContactsNoRadio = new RadioButton();
        this.panelDefaultProjects = new Panel();
        this.objDefaultProjectsYesRadio = new RadioButton();
        this.objDefaultProjectsNoRadio = new RadioButton();
        this.objSetWordingToDefault = new UltraButton();
        this.objProfileButton = new UltraButton();
        this.objRemoveResultAreaButton = new UltraButton();
        this.SuspendLayout();
        this.objNamePromptlabel.Location = new Point(8, 11);
        this.objNamePromptlabel.Size = new Size(100, 20);
        this.objNamePromptlabel.Text = "Name prompt:";
        this.objNamePromptTexBbox.Location = new Point(112, 8);
        this.objNamePromptTexBbox.Name = "objNamePromptTexBbox";
        this.objNamePromptTexBbox.Size = new Size(200, 20);
        this.objNamePromptTexBbox.TabIndex = 0;
        AddYesNo(this.panelNamePrompt, this.objNamePromptYesRadio, this.objNamePromptNoRadio, 316, 7, 1);
        this.objEditDescriptionCheck.Location = new Point(112, 34);
        this.objEditDescriptionCheck.Size = new Size(120, 20);
        this.objEditDescriptionCheck.TabIndex = 2;
        this.objEditDescriptionCheck.Text = "Edit description";
        this.objLinkedToPromptCheck.Location = new Point(236, 34);
        this.objLinkedToPromptCheck.Size = new Size(120, 20);
        this.objLinkedToPromptCheck.TabIndex = 3;
        this.objLinkedToPromptCheck.Text = "Linked to prompt";
        this.objEditResultAreaCheck.Location = new Point(360, 34);
        this.objEditResultAreaCheck.Size = new Size(130, 20);
        this.objEditResultAreaCheck.TabIndex = 4;
        this.objEditResultAreaCheck.Text = "Edit result area";
        this.objNameWordingTextBox.Location = new Point(112, 62);
        this.objNameWordingTextBox.Name = "objNameWordingTextBox";
        this.objNameWordingTextBox.Size = new Size(200, 20);
        this.objNameWordingTextBox.TabIndex = 5;
        AddYesNo(this.panelDefaultWorkPackages, this.objDefaultWorkPackagesYesRadio, this.objDefaultWorkPackagesNoRadio, 316, 61, 6);
        this.objTransferNamesButton.Location = new Point(8, 60);
        this.objTransferNamesButton.Size = new Size(100, 23);
        this.objTransferNamesButton.TabIndex = 7;
        this.objTransferNamesButton.Text = "Names...";
        this.objTransferNamesButton.Click += new EventHandler(this.objTransferNamesButton_Click);
        this.objRowLabelTextBox.Location = new Point(112, 90);
        this.objRowLabelTextBox.Name = "objRowLabelTextBox";
        this.objRowLabelTextBox.Size = new Size(200, 20);
        this.objRowLabelTextBox.TabIndex = 8;
        AddYesNo(this.panelContacts, this.objShowContactsYesRadio, this.objShowContactsNoRadio, 316, 89, 9);
        this.objContactsCompatibleLabel.Location = new Point(8, 121);
        this.objContactsCompatibleLabel.Size = new Size(300, 20);
        this.objContactsCompatibleLabel.Text = "Default projects:";
        AddYesNo(this.panelDefaultProjects, this.objDefaultProjectsYesRadio, this.objDefaultProjectsNoRadio, 316, 118, 10);
        this.objSetWordingToDefault.Location = new Point(8, 152);
        this.objSetWordingToDefault.Size = new Size(100, 23);
        this.objSetWordingToDefault.TabIndex = 11;
        this.objSetWordingToDefault.Text = "Clear";
        this.objSetWordingToDefault.Click += new EventHandler(this.objSetWordingToDefault_Click);
        this.objProfileButton.DialogResult = DialogResult.OK;
        this.objProfileButton.Location = new Point(334, 152);
        this.objProfileButton.Size = new Size(75, 23);
        this.objProfileButton.TabIndex = 12;
        this.objProfileButton.Text = "OK";
        this.objRemoveResultAreaButton.DialogResult = DialogResult.Cancel;
        this.objRemoveResultAreaButton.Location = new Point(415, 152);
        this.objRemoveResultAreaButton.Size = new Size(75, 23);
        this.objRemoveResultAreaButton.TabIndex = 13;
        this.objRemoveResultAreaButton.Text = "Cancel";
        this.Controls.AddRange(new Control[] {
            this.objNamePromptlabel, this.objNamePromptTexBbox, this.objEditDescriptionCheck, this.objLinkedToPromptCheck,
            this.objEditResultAreaCheck, this.objNameWordingTextBox, this.objTransferNamesButton, this.objRowLabelTextBox,
            this.objContactsCompatibleLabel, this.objSetWordingToDefault, this.objProfileButton, this.objRemoveResultAreaButton});
        this.AcceptButton = this.objProfileButton;
        this.CancelButton = this.objRemoveResultAreaButton;
        this.ClientSize = new Size(498, 183);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TodoFilterDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "To-do filter";
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Puts a Yes and a No radio button in the panel and the panel on the form.
    /// </summary>
    private void AddYesNo(Panel panel, RadioButton yes, RadioButton no, int x, int y, int tabIndex)
    {
        panel.Location = new Point(x, y);
        panel.Size = new Size(170, 22);
        panel.TabIndex = tabIndex;
        yes.Location = new Point(0, 1);
        yes.Size = new Size(60, 20);
        yes.Text = "Yes";
        yes.Checked = true;
        no.Location = new Point(64, 1);
        no.Size = new Size(60, 20);
        no.Text = "No";
        panel.Controls.Add(yes);
        panel.Controls.Add(no);
        this.Controls.Add(panel);
    }
}
