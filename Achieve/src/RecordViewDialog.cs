/*
 * Shows one discussion record in a fixed-size dialog whose boxes are all display-only. The
 * constructor builds the layout first, then copies each record field into its box once. The two
 * Place helpers lay out the single-line rows and the multiline blocks, and the only button closes
 * the dialog.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Read-only viewer of one contact discussion (title, type, context, deadline, resolved flag,
/// description and resolution), opened from a row of the contact form's discussion grid.
/// </summary>
public class RecordViewDialog : DialogFormBase
{
	private Label _lblTitle;
	private TextBox _txtTitle;
	private Label _lblType;
	private TextBox _txtType;
	private Label _lblContext;
	private TextBox _txtContext;
	private Label _lblDeadline;
	private TextBox _txtDeadline;
	private CheckBox _chkResolved;
	private Label _lblDescription;
	private MultilineTextEditor _txtDescription;
	private Label _lblResolution;
	private MultilineTextEditor _txtResolution;
	private UltraButton _btnClose;
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// Values are copied once, so later changes to the record do not reach an open dialog.
	/// </summary>
	public RecordViewDialog(ContactDiscussion record)
	{
		this.InitializeComponent();

		_txtTitle.Text = record.Title;
		_txtType.Text = record.TypeText;
		_txtContext.Text = record.ContextText;
		// With no deadline the box stays blank and the record's Deadline value is not shown.
		_txtDeadline.Text = record.HasDeadline ? record.Deadline.ToShortDateString() : string.Empty;
		_chkResolved.Checked = record.Resolved;
		_txtDescription.Text = record.Description;
		_txtResolution.Text = record.Resolution;
	}

	protected override string FormLayoutPrefPath
	{
		get { return "RecordViewDialog/Layout"; }
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each label sits at x 8 and its box at x 96, 312 wide, so the box ends at 408 and leaves an
	/// 8-pixel margin in the 416-wide client area.
	/// </summary>
	private static void PlaceLine(Label label, Control box, string text, int top)
	{
		label.Location = new System.Drawing.Point(8, top);
		label.Size = new System.Drawing.Size(80, 23);
		label.Text = text;
		label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		box.Location = new System.Drawing.Point(96, top);
		box.Size = new System.Drawing.Size(312, 20);
	}

	/// <summary>
	/// The box sits 24 below its label and is 72 tall. Description at 144 therefore fills 168 to
	/// 240, and Resolution at 244 fills 268 to 340, just above the Close button at 348.
	/// </summary>
	private static void PlaceText(Label label, MultilineTextEditor box, string text, int top)
	{
		label.Location = new System.Drawing.Point(8, top);
		label.Size = new System.Drawing.Size(80, 23);
		label.Text = text;
		box.AcceptsReturn = true;
		box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		box.Location = new System.Drawing.Point(8, top + 24);
		box.Multiline = true;
		box.ReadOnly = true;
		box.ScrollBarVisibility = ScrollBars.Vertical;
		box.Size = new System.Drawing.Size(400, 72);
	}

	/// <summary>
	/// Close is both AcceptButton and CancelButton, so Enter and Esc both close with OK. AutoCheck
	/// off keeps the Resolved box from toggling when clicked.
	/// </summary>
	void InitializeComponent()
	{
		this._lblTitle = new Label();
		this._txtTitle = new TextBox();
		this._lblType = new Label();
		this._txtType = new TextBox();
		this._lblContext = new Label();
		this._txtContext = new TextBox();
		this._lblDeadline = new Label();
		this._txtDeadline = new TextBox();
		this._chkResolved = new CheckBox();
		this._lblDescription = new Label();
		this._txtDescription = new MultilineTextEditor();
		this._lblResolution = new Label();
		this._txtResolution = new MultilineTextEditor();
		this._btnClose = new UltraButton();
		((System.ComponentModel.ISupportInitialize)(this._txtDescription)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this._txtResolution)).BeginInit();
		this.SuspendLayout();
		PlaceLine(this._lblTitle, this._txtTitle, "Title:", 8);
		PlaceLine(this._lblType, this._txtType, "Type:", 36);
		PlaceLine(this._lblContext, this._txtContext, "Context:", 64);
		PlaceLine(this._lblDeadline, this._txtDeadline, "Deadline:", 92);
		this._txtTitle.ReadOnly = true;
		this._txtType.ReadOnly = true;
		this._txtContext.ReadOnly = true;
		this._txtDeadline.ReadOnly = true;
		this._chkResolved.AutoCheck = false;
		this._chkResolved.Location = new System.Drawing.Point(96, 120);
		this._chkResolved.Size = new System.Drawing.Size(160, 20);
		this._chkResolved.Text = "Resolved";
		PlaceText(this._lblDescription, this._txtDescription, "Description:", 144);
		PlaceText(this._lblResolution, this._txtResolution, "Resolution:", 244);
		this._btnClose.Anchor = AnchorStyles.Bottom;
		this._btnClose.DialogResult = DialogResult.OK;
		this._btnClose.Location = new System.Drawing.Point(170, 348);
		this._btnClose.Name = "_btnClose";
		this._btnClose.Text = "Close";
		this.AcceptButton = _btnClose;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = _btnClose;
		this.ClientSize = new System.Drawing.Size(416, 380);
		this.Controls.AddRange(new Control[] { this._btnClose, this._txtResolution, this._lblResolution, this._txtDescription,
			this._lblDescription, this._chkResolved, this._txtDeadline, this._lblDeadline, this._txtContext, this._lblContext,
			this._txtType, this._lblType, this._txtTitle, this._lblTitle });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "RecordViewDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Discussion";
		((System.ComponentModel.ISupportInitialize)(this._txtDescription)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this._txtResolution)).EndInit();
		this.ResumeLayout(false);
	}
}
