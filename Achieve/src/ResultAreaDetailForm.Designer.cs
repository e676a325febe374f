using System.Windows.Forms;

/// <summary>
/// The controls of the wizard's details page: the result-area combo and its description on top,
/// the grid of the area's wishes below.
/// </summary>
public partial class ResultAreaDetailForm
{
    private System.ComponentModel.IContainer m_refreshTask;
    private AutoCompleteCombo comboResultArea;
    private TextBox textResultArea;
    private RecordGrid gridRecords;
    private bool m_ignoreComboChangedEvent;

    private void InitializeComponent()
    {
        this.m_refreshTask = new System.ComponentModel.Container();
        Label areaLabel = new Label();
        this.comboResultArea = new AutoCompleteCombo();
        this.textResultArea = new TextBox();
        this.gridRecords = new RecordGrid();
        ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).BeginInit();
        this.SuspendLayout();
        areaLabel.Location = new System.Drawing.Point(8, 8);
        areaLabel.Size = new System.Drawing.Size(80, 21);
        areaLabel.Text = "Result area:";
        this.comboResultArea.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.comboResultArea.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.comboResultArea.Location = new System.Drawing.Point(88, 8);
        this.comboResultArea.Name = "comboResultArea";
        this.comboResultArea.Size = new System.Drawing.Size(400, 21);
        this.comboResultArea.TabIndex = 0;
        this.comboResultArea.SelectionChanged += new System.EventHandler(this.comboResultArea_ValueChanged);
        this.textResultArea.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.textResultArea.Location = new System.Drawing.Point(8, 36);
        this.textResultArea.Multiline = true;
        this.textResultArea.Name = "textResultArea";
        this.textResultArea.ReadOnly = true;
        this.textResultArea.Size = new System.Drawing.Size(480, 48);
        this.textResultArea.TabIndex = 1;
        this.gridRecords.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.gridRecords.Location = new System.Drawing.Point(8, 92);
        this.gridRecords.Name = "gridRecords";
        this.gridRecords.Size = new System.Drawing.Size(480, 292);
        this.gridRecords.TabIndex = 2;
        this.gridRecords.SetCaption("Wishes");
        this.Controls.Add(this.gridRecords);
        this.Controls.Add(this.textResultArea);
        this.Controls.Add(this.comboResultArea);
        this.Controls.Add(areaLabel);
        this.Name = "ResultAreaDetailForm";
        this.Size = new System.Drawing.Size(496, 392);
        ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).EndInit();
        this.ResumeLayout(false);
    }
}
