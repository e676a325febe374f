using System.Windows.Forms;

/// <summary>
/// The controls of the editor panel: the type combo on top, then the Street box, which takes the
/// rest of the page, with the button that opens it in the expanded text window.
/// </summary>
public partial class AddressEditorPanel
{
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor AddressTypeComboBox;
    private TextBox Street;
    private Button NotesButton;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.AddressTypeComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
        this.Street = new TextBox();
        this.NotesButton = new Button();
        this.SuspendLayout();
        this.AddressTypeComboBox.Location = new System.Drawing.Point(8, 8);
        this.AddressTypeComboBox.Name = "AddressTypeComboBox";
        this.AddressTypeComboBox.Size = new System.Drawing.Size(220, 21);
        this.AddressTypeComboBox.TabIndex = 0;
        this.Street.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Street.Location = new System.Drawing.Point(8, 36);
        this.Street.Multiline = true;
        this.Street.Name = "Street";
        this.Street.ScrollBars = ScrollBars.Vertical;
        this.Street.Size = new System.Drawing.Size(596, 352);
        this.Street.TabIndex = 1;
        this.NotesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.NotesButton.Location = new System.Drawing.Point(608, 36);
        this.NotesButton.Name = "NotesButton";
        this.NotesButton.Size = new System.Drawing.Size(24, 20);
        this.NotesButton.TabIndex = 2;
        this.NotesButton.Text = "...";
        this.NotesButton.Click += new System.EventHandler(this.Notes_Press);
        this.Controls.Add(this.AddressTypeComboBox);
        this.Controls.Add(this.Street);
        this.Controls.Add(this.NotesButton);
        this.Name = "AddressEditorPanel";
        this.Size = new System.Drawing.Size(640, 396);
        this.ResumeLayout(false);
    }
}
