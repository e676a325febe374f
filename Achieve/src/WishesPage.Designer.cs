using System.Collections.Specialized;
using System.Windows.Forms;

/// <summary>
/// The controls of a wish-brainstorming page: the result-area combo and its description on top,
/// the current question, and the grid of the area's wishes of the page's kind below.
/// </summary>
public partial class WishesPage
{
	private System.ComponentModel.IContainer components;
	private AutoCompleteCombo wResultAreaCombo;
	private TextBox wResultAreaDescriptionText;
	private TextBox wQuestionText;
	private RecordGrid wishesGrid;
	// The questions the page asks, one per item; their texts did not come with the source.
	private StringCollection QuestionManager = new StringCollection();

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Label areaLabel = new Label();
		this.wResultAreaCombo = new AutoCompleteCombo();
		this.wResultAreaDescriptionText = new TextBox();
		this.wQuestionText = new TextBox();
		this.wishesGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.wishesGrid)).BeginInit();
		this.SuspendLayout();
		areaLabel.Location = new System.Drawing.Point(8, 8);
		areaLabel.Size = new System.Drawing.Size(80, 21);
		areaLabel.Text = "Result area:";
		this.wResultAreaCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.wResultAreaCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.wResultAreaCombo.Location = new System.Drawing.Point(88, 8);
		this.wResultAreaCombo.Name = "wResultAreaCombo";
		this.wResultAreaCombo.Size = new System.Drawing.Size(400, 21);
		this.wResultAreaCombo.TabIndex = 0;
		this.wResultAreaCombo.SelectionChanged += new System.EventHandler(this.wResultAreaCombo_SelectedIndexChanged);
		this.wResultAreaDescriptionText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.wResultAreaDescriptionText.Location = new System.Drawing.Point(8, 36);
		this.wResultAreaDescriptionText.Multiline = true;
		this.wResultAreaDescriptionText.Name = "wResultAreaDescriptionText";
		this.wResultAreaDescriptionText.ReadOnly = true;
		this.wResultAreaDescriptionText.Size = new System.Drawing.Size(480, 48);
		this.wResultAreaDescriptionText.TabIndex = 1;
		this.wQuestionText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.wQuestionText.Location = new System.Drawing.Point(8, 92);
		this.wQuestionText.Multiline = true;
		this.wQuestionText.Name = "wQuestionText";
		this.wQuestionText.ReadOnly = true;
		this.wQuestionText.Size = new System.Drawing.Size(480, 36);
		this.wQuestionText.TabIndex = 2;
		this.wishesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.wishesGrid.Location = new System.Drawing.Point(8, 136);
		this.wishesGrid.Name = "wishesGrid";
		this.wishesGrid.Size = new System.Drawing.Size(480, 248);
		this.wishesGrid.TabIndex = 3;
		this.wishesGrid.SetCaption("Wishes");
		this.Controls.Add(this.wishesGrid);
		this.Controls.Add(this.wQuestionText);
		this.Controls.Add(this.wResultAreaDescriptionText);
		this.Controls.Add(this.wResultAreaCombo);
		this.Controls.Add(areaLabel);
		this.Name = "WishesPage";
		this.Size = new System.Drawing.Size(496, 392);
		((System.ComponentModel.ISupportInitialize)(this.wishesGrid)).EndInit();
		this.ResumeLayout(false);
	}
}
