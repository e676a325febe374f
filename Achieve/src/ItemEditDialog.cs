/*
 * The caller fills the edit controls from a PrincipleRecord with PopulateFields and shows the
 * dialog modally. It then copies the edits back with ApplyToItem. The OK and Cancel buttons set
 * the dialog result, and FormLayoutPrefPath names the key the base class uses for this dialog.
 */
using System.Windows.Forms;

/// <summary>
/// Dialog to view or change title, priority, and description for a record.
/// </summary>
public class ItemEditDialog : DialogFormBase
{
    private Label mobjTitleLabel;
    private Label mobjPriorityLabel;
    private TextBox mobjPriorityEdit;
    private Label mobjDescriptionLabel;
    private MultilineTextEditor mobjDescriptionEdit;
    private Panel mobjDescriptionPanel;

    private Infragistics.Win.Misc.UltraButton mobjOKButton;
    private Infragistics.Win.Misc.UltraButton mobjCancelButton;
    private TextBox mobjTitleEdit;

    private System.ComponentModel.Container components = null;

    public ItemEditDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Copies title, priority text and description into the edit controls; ApplyToItem writes them
    /// back the same way.
    /// </summary>
    public void PopulateFields(PrincipleRecord objRecord)
    {
        mobjTitleEdit.Text = objRecord.Title;
        // Priority stays as text here; this dialog does no parsing or range check on it.
        mobjPriorityEdit.Text = objRecord.PriorityText;
        mobjDescriptionEdit.Text = objRecord.Description;
    }

    /// <summary>
    /// Writes all three fields unconditionally, so the caller should call this only after the
    /// dialog returns OK.
    /// </summary>
    public void ApplyToItem(PrincipleRecord objRecord)
    {
        objRecord.Title = mobjTitleEdit.Text;
        objRecord.PriorityText = mobjPriorityEdit.Text;
        objRecord.Description = mobjDescriptionEdit.Text;
    }

    /// <summary>
    /// Key under which the base class keeps this dialog's size and position; changing it loses
    /// saved layouts.
    /// </summary>
    protected override string FormLayoutPrefPath
    {
        get
        {
            return "$PrefPath.Dialog.DetailsDialog";
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Puts the description editor in a panel anchored on all sides, so extra height from resizing
    /// goes to it, while title and priority share the fixed top row.
    /// </summary>
    private void InitializeComponent()
    {
        this.mobjTitleLabel = new System.Windows.Forms.Label();
        this.mobjTitleEdit = new System.Windows.Forms.TextBox();
        this.mobjPriorityLabel = new System.Windows.Forms.Label();
        this.mobjPriorityEdit = new System.Windows.Forms.TextBox();
        this.mobjDescriptionPanel = new System.Windows.Forms.Panel();
        this.mobjDescriptionEdit = new MultilineTextEditor();
        this.mobjDescriptionLabel = new System.Windows.Forms.Label();
        this.mobjOKButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjCancelButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjDescriptionPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mobjDescriptionEdit)).BeginInit();
        this.SuspendLayout();
        // 
        // mobjTitleLabel
        // 
        this.mobjTitleLabel.Location = new System.Drawing.Point(8, 8);
        this.mobjTitleLabel.Name = "mobjTitleLabel";
        this.mobjTitleLabel.Size = new System.Drawing.Size(32, 23);
        this.mobjTitleLabel.TabIndex = 0;
        this.mobjTitleLabel.Text = "Title";
        this.mobjTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // mobjTitleEdit
        // 
        this.mobjTitleEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.mobjTitleEdit.Location = new System.Drawing.Point(40, 8);
        this.mobjTitleEdit.Name = "mobjTitleEdit";
        this.mobjTitleEdit.Size = new System.Drawing.Size(336, 20);
        this.mobjTitleEdit.TabIndex = 1;
        this.mobjTitleEdit.Text = "";
        // 
        // mobjPriorityLabel
        // 
        this.mobjPriorityLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.mobjPriorityLabel.Location = new System.Drawing.Point(384, 8);
        this.mobjPriorityLabel.Name = "mobjPriorityLabel";
        this.mobjPriorityLabel.Size = new System.Drawing.Size(48, 23);
        this.mobjPriorityLabel.TabIndex = 2;
        this.mobjPriorityLabel.Text = "Priority";
        this.mobjPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // mobjPriorityEdit
        // 
        this.mobjPriorityEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.mobjPriorityEdit.Location = new System.Drawing.Point(424, 8);
        this.mobjPriorityEdit.Name = "mobjPriorityEdit";
        this.mobjPriorityEdit.Size = new System.Drawing.Size(72, 20);
        this.mobjPriorityEdit.TabIndex = 3;
        this.mobjPriorityEdit.Text = "";
        // 
        // mobjDescriptionPanel
        // 
        this.mobjDescriptionPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.mobjDescriptionPanel.Controls.Add(this.mobjDescriptionEdit);
        this.mobjDescriptionPanel.Controls.Add(this.mobjDescriptionLabel);
        this.mobjDescriptionPanel.Location = new System.Drawing.Point(0, 32);
        this.mobjDescriptionPanel.Name = "mobjDescriptionPanel";
        this.mobjDescriptionPanel.Size = new System.Drawing.Size(504, 192);
        this.mobjDescriptionPanel.TabIndex = 4;
        // 
        // mobjDescriptionEdit
        // 
        this.mobjDescriptionEdit.AcceptsReturn = true;
		this.mobjDescriptionEdit.AlwaysInEditMode = true;
        this.mobjDescriptionEdit.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.mobjDescriptionEdit.Location = new System.Drawing.Point(8, 24);
        this.mobjDescriptionEdit.Multiline = true;
        this.mobjDescriptionEdit.Name = "mobjDescriptionEdit";
        this.mobjDescriptionEdit.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.mobjDescriptionEdit.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.mobjDescriptionEdit.Size = new System.Drawing.Size(488, 160);
        this.mobjDescriptionEdit.TabIndex = 1;
        // 
        // mobjDescriptionLabel
        // 
        this.mobjDescriptionLabel.Location = new System.Drawing.Point(8, 8);
        this.mobjDescriptionLabel.Name = "mobjDescriptionLabel";
        this.mobjDescriptionLabel.TabIndex = 0;
        this.mobjDescriptionLabel.Text = "Description";
        // 
        // mobjOKButton
        // 
        this.mobjOKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.mobjOKButton.Location = new System.Drawing.Point(164, 224);
        this.mobjOKButton.Name = "mobjOKButton";
        this.mobjOKButton.TabIndex = 5;
        this.mobjOKButton.Text = "OK";
        // 
        // mobjCancelButton
        // 
        this.mobjCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.mobjCancelButton.Location = new System.Drawing.Point(268, 224);
        this.mobjCancelButton.Name = "mobjCancelButton";
        this.mobjCancelButton.TabIndex = 6;
        this.mobjCancelButton.Text = "Cancel";
        // 
        // ItemEditDialog
        // 
        this.AcceptButton = this.mobjOKButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.mobjCancelButton;
        this.ClientSize = new System.Drawing.Size(504, 251);
        this.Controls.Add(this.mobjCancelButton);
        this.Controls.Add(this.mobjOKButton);
        this.Controls.Add(this.mobjPriorityEdit);
        this.Controls.Add(this.mobjTitleEdit);
        this.Controls.Add(this.mobjPriorityLabel);
        this.Controls.Add(this.mobjTitleLabel);
        this.Controls.Add(this.mobjDescriptionPanel);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(512, 288);
        this.Name = "DetailsDialog";
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Dalriza - Details";
        this.mobjDescriptionPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.mobjDescriptionEdit)).EndInit();
        this.ResumeLayout(false);

    }
}
