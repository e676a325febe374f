using System.Windows.Forms;
using Dalriza.Common.Layout;

/// <summary>
/// The controls of the contact's main page: the name and company boxes in a fixed panel on top,
/// then the address grid and the e-mail grid, which share the rest of the height.
/// </summary>
public partial class ContactMainPage
{
    private System.ComponentModel.IContainer components;
    private Springer EntryBlock;
    private Panel HtmlStack;
    private Panel HtmlSpringer;
    private Panel HtmlSpringer2;
    private RecordGrid ReceiptGrid;
    private RecordGrid MeetingGrid;
    private AddressListBase ReceiptTable;
    private ContactEmailTable MeetingTable;
    private Button FocusHolder;
    private Button KeywordsButton;
    private TextBox txPrefix;
    private TextBox FirstNameText;
    private TextBox MiddleNameText;
    private TextBox LastNameText;
    private TextBox SuffixText;
    private TextBox InitialsText;
    private TextBox NicknameText;
    private TextBox CompanyText;
    private TextBox JobTitleText;
    private TextBox ManagerNameText;
    private TextBox AssistantNameText;
    private TextBox HtmlText;
    private TextBox KeywordsText;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.HtmlStack = new Panel();
        this.HtmlSpringer = new Panel();
        this.HtmlSpringer2 = new Panel();
        this.ReceiptGrid = new RecordGrid();
        this.MeetingGrid = new RecordGrid();
        this.FocusHolder = new Button();
        this.KeywordsButton = new Button();
        ((System.ComponentModel.ISupportInitialize)(this.ReceiptGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MeetingGrid)).BeginInit();
        this.HtmlStack.SuspendLayout();
        this.SuspendLayout();
        this.HtmlStack.Location = new System.Drawing.Point(0, 0);
        this.HtmlStack.Name = "HtmlStack";
        this.HtmlStack.Size = new System.Drawing.Size(640, 212);
        this.txPrefix = new TextBox();
        AddField(this.HtmlStack, "Title:", this.txPrefix, 8, 8, 0);
        this.FirstNameText = new TextBox();
        AddField(this.HtmlStack, "First name:", this.FirstNameText, 324, 8, 1);
        this.MiddleNameText = new TextBox();
        AddField(this.HtmlStack, "Middle name:", this.MiddleNameText, 8, 36, 2);
        this.LastNameText = new TextBox();
        AddField(this.HtmlStack, "Last name:", this.LastNameText, 324, 36, 3);
        this.SuffixText = new TextBox();
        AddField(this.HtmlStack, "Suffix:", this.SuffixText, 8, 64, 4);
        this.InitialsText = new TextBox();
        AddField(this.HtmlStack, "Initials:", this.InitialsText, 324, 64, 5);
        this.NicknameText = new TextBox();
        AddField(this.HtmlStack, "Nickname:", this.NicknameText, 8, 92, 6);
        this.CompanyText = new TextBox();
        AddField(this.HtmlStack, "Company:", this.CompanyText, 324, 92, 7);
        this.JobTitleText = new TextBox();
        AddField(this.HtmlStack, "Job title:", this.JobTitleText, 8, 120, 8);
        this.ManagerNameText = new TextBox();
        AddField(this.HtmlStack, "Manager:", this.ManagerNameText, 324, 120, 9);
        this.AssistantNameText = new TextBox();
        AddField(this.HtmlStack, "Assistant:", this.AssistantNameText, 8, 148, 10);
        this.HtmlText = new TextBox();
        AddField(this.HtmlStack, "Group:", this.HtmlText, 324, 148, 11);
        this.KeywordsText = new TextBox();
        AddField(this.HtmlStack, "Keywords:", this.KeywordsText, 8, 176, 12);
        this.KeywordsText.Width -= 28;
        this.KeywordsButton.Location = new System.Drawing.Point(this.KeywordsText.Right + 4, this.KeywordsText.Top);
        this.KeywordsButton.Name = "KeywordsButton";
        this.KeywordsButton.Size = new System.Drawing.Size(24, 20);
        this.KeywordsButton.Text = "...";
        this.KeywordsButton.Click += new System.EventHandler(this.KeywordsText_EditorButtonClick);
        this.HtmlStack.Controls.Add(this.KeywordsButton);
        this.FocusHolder.Location = new System.Drawing.Point(0, 0);
        this.FocusHolder.Name = "FocusHolder";
        this.FocusHolder.Size = new System.Drawing.Size(0, 0);
        this.FocusHolder.TabStop = false;
        this.HtmlStack.Controls.Add(this.FocusHolder);
        this.ReceiptGrid.Dock = DockStyle.Fill;
        this.ReceiptGrid.Name = "ReceiptGrid";
        this.HtmlSpringer.Controls.Add(this.ReceiptGrid);
        this.HtmlSpringer.Location = new System.Drawing.Point(0, 212);
        this.HtmlSpringer.Name = "HtmlSpringer";
        this.HtmlSpringer.Size = new System.Drawing.Size(640, 90);
        this.MeetingGrid.Dock = DockStyle.Fill;
        this.MeetingGrid.Name = "MeetingGrid";
        this.HtmlSpringer2.Controls.Add(this.MeetingGrid);
        this.HtmlSpringer2.Location = new System.Drawing.Point(0, 302);
        this.HtmlSpringer2.Name = "HtmlSpringer2";
        this.HtmlSpringer2.Size = new System.Drawing.Size(640, 90);
        this.Controls.Add(this.HtmlSpringer2);
        this.Controls.Add(this.HtmlSpringer);
        this.Controls.Add(this.HtmlStack);
        this.Name = "ContactMainPage";
        this.Size = new System.Drawing.Size(640, 392);
        ((System.ComponentModel.ISupportInitialize)(this.ReceiptGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MeetingGrid)).EndInit();
        this.HtmlStack.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private static void AddField(Panel panel, string caption, TextBox box, int x, int y, int tabIndex)
    {
        Label label = new Label();
        label.Location = new System.Drawing.Point(x, y);
        label.Size = new System.Drawing.Size(80, 20);
        label.Text = caption;
        label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        box.Location = new System.Drawing.Point(x + 84, y);
        box.Name = caption;
        box.Size = new System.Drawing.Size(220, 20);
        box.TabIndex = tabIndex;
        panel.Controls.Add(label);
        panel.Controls.Add(box);
    }
}
