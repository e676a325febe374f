using System.Windows.Forms;

/// <summary>
/// The controls of the wizard's summary page: the result-area combo and its description on top,
/// the grid of the area's wishes below.
/// </summary>
public partial class ResultAreaSummaryPage
{
    private System.ComponentModel.IContainer disposableResource;
    private AutoCompleteCombo resultAreaCombo;
    private TextBox descriptionBox;
    private RecordGrid recordGrid;
    private bool isSyncingSelection;

    private void InitializeComponent()
    {
        this.disposableResource = new System.ComponentModel.Container();
        Label areaLabel = new Label();
        this.resultAreaCombo = new AutoCompleteCombo();
        this.descriptionBox = new TextBox();
        this.recordGrid = new RecordGrid();
        ((System.ComponentModel.ISupportInitialize)(this.recordGrid)).BeginInit();
        this.SuspendLayout();
        areaLabel.Location = new System.Drawing.Point(8, 8);
        areaLabel.Size = new System.Drawing.Size(80, 21);
        areaLabel.Text = "Result area:";
        this.resultAreaCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.resultAreaCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.resultAreaCombo.Location = new System.Drawing.Point(88, 8);
        this.resultAreaCombo.Name = "resultAreaCombo";
        this.resultAreaCombo.Size = new System.Drawing.Size(400, 21);
        this.resultAreaCombo.TabIndex = 0;
        this.resultAreaCombo.SelectionChanged += new System.EventHandler(this.SelectedResultAreaComboChanged);
        this.descriptionBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.descriptionBox.Location = new System.Drawing.Point(8, 36);
        this.descriptionBox.Multiline = true;
        this.descriptionBox.Name = "descriptionBox";
        this.descriptionBox.ReadOnly = true;
        this.descriptionBox.Size = new System.Drawing.Size(480, 48);
        this.descriptionBox.TabIndex = 1;
        this.recordGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.recordGrid.Location = new System.Drawing.Point(8, 92);
        this.recordGrid.Name = "recordGrid";
        this.recordGrid.Size = new System.Drawing.Size(480, 292);
        this.recordGrid.TabIndex = 2;
        this.recordGrid.SetCaption("Wishes");
        this.Controls.Add(this.recordGrid);
        this.Controls.Add(this.descriptionBox);
        this.Controls.Add(this.resultAreaCombo);
        this.Controls.Add(areaLabel);
        this.Name = "ResultAreaSummaryPage";
        this.Size = new System.Drawing.Size(496, 392);
        ((System.ComponentModel.ISupportInitialize)(this.recordGrid)).EndInit();
        this.ResumeLayout(false);
    }
}
