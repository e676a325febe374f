/*
 * Shows an error-report dialog. The constructor fills the placeholder tokens in the label texts
 * and shows the innermost exception's message. It then builds the report text once, through a
 * virtual hook that by default calls ErrorHandler.BuildErrorReport. The user can open that report
 * in a ReportDialog through the link label and can type comments and a contact e-mail. The send
 * button passes the report and a message formatted from those inputs to
 * ModelApplication.Instance.SendReport. The other button closes with Cancel and also serves as the
 * form's CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;


using TXTextControl;

public class ExceptionDialog : Form
{
	#region [Declare variable and chache variable]
	private Label headerLabel;
	private Label tellLabel;
	private Label reportInfoLabel;
	private LinkLabel viewReportLinkLabel;
	private Label doingLabel;
	private TextBox commentsTextBox;
	private UltraButton sendButton;
	private UltraButton dontSendButton;
	private Label connectionLabel;
	private Container components;
	private Label restartLabel, emailLabel;
	private TextBox emailTextBox;
	private TextBox errorDescriptionTextBox;
	private int errorCode;
	private Exception exception;
	private string reportText;
	private string applicationName = string.Empty;
	private string companyName = string.Empty;
	#endregion

	#region [ExceptionDialog]
	/// <summary>
	/// The constructor order matters: controls first, then fields, then label text, and the report
	/// last.
	/// </summary>
	public ExceptionDialog(int errorCode, Exception exception, string context, string applicationName, string companyName)
	{
		// This must run before the replacements below, because they read and rewrite the label
		// text set at design time; otherwise the labels would still be null.
		this.InitializeComponent();
		this.errorCode = errorCode;
		this.exception = exception;
		this.applicationName = applicationName;
		this.companyName = companyName;
		// Each label's design-time text carries two placeholder tokens, replaced here with the
		// company and application names passed in.
		this.headerLabel.Text = this.headerLabel.Text.Replace(StringDecryptor.Decrypt("ᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈ"), this.companyName).Replace(StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈ"), this.applicationName);
		this.restartLabel.Text = this.restartLabel.Text.Replace(StringDecryptor.Decrypt("ᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈ"), this.companyName).Replace(StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈ"), this.applicationName);
		this.tellLabel.Text = this.tellLabel.Text.Replace(StringDecryptor.Decrypt("ᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈ"), this.companyName).Replace(StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈ"), this.applicationName);
		this.reportInfoLabel.Text = this.reportInfoLabel.Text.Replace(StringDecryptor.Decrypt("ᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈ"), this.companyName).Replace(StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈ"), this.applicationName);
		this.viewReportLinkLabel.Text = this.viewReportLinkLabel.Text.Replace(StringDecryptor.Decrypt("ᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈ"), this.companyName).Replace(StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈ"), this.applicationName);
		if (exception != null)
		{
			// Walk to the innermost exception, since outer wrappers usually carry generic
			// messages; the loop body is intentionally empty.
			Exception innermost = exception;
			for (; innermost.InnerException != null; innermost = innermost.InnerException)
			{
			}
			// For example, if A wraps B and B wraps C, the loop stops at C and the box shows C's
			// message.
			this.errorDescriptionTextBox.Text = innermost.Message;
		}
		else
		{
			// With no exception supplied, the description box still shows fixed placeholder text
			// rather than staying blank.
			this.errorDescriptionTextBox.Text = StringDecryptor.Decrypt("ᒷᓘᒉᓍᓎᓝᓊᓒᓕᓜᒗ");
		}
		// The report is built once, here, after the fields are set; later edits to comments or
		// e-mail do not alter it, they are sent alongside it.
		this.reportText = this.CreateExceptionReport(errorCode, exception, context);
	}
	#endregion

	#region [CreateExceptionReport]
	/// <summary>
	/// Override to change report contents; called from the constructor, so overrides run before
	/// derived fields are initialized.
	/// </summary>
	protected virtual string CreateExceptionReport(int errorCode, Exception exception, string context)
	{
		// This reads the applicationName field, so it relies on the constructor setting that field
		// before making this call.
		return ErrorHandler.BuildErrorReport(applicationName, errorCode, exception, context);
	}
	#endregion

	#region [Dispose]
	protected override void Dispose(bool disposing)
	{
		// The container is released only on an explicit Dispose, not from a finalizer.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region [GetReportText]
	public string GetReportText()
	{
		// Returns the text fixed in the constructor; edits made in the dialog never change it.
		return this.reportText;
	}
	#endregion

	#region [GetComments]
	public string GetComments()
	{
		// Reads the control on each call, so the result is whatever the user has typed up to that
		// moment.
		return this.commentsTextBox.Text;
	}
	#endregion

	#region [GetContactEmail]
	public string GetContactEmail()
	{
		return this.emailTextBox.Text;
	}
	#endregion

	#region [IsDetailsVisible]
	/// <summary>
	/// "Details" visibility is tied only to the restart label.
	/// </summary>
	public bool IsDetailsVisible()
	{
		return this.restartLabel.Visible;
	}
	#endregion

	#region [SetDetailsVisible]
	public void SetDetailsVisible(bool visible)
	{
		// Controls use fixed positions, so hiding this label leaves an empty band rather than
		// moving the other controls.
		this.restartLabel.Visible = visible;
	}
	#endregion

	#region [InitializeComponent]
	/// <summary>
	/// Every control is placed at an absolute position in a 450 by 517 client area. TabIndex values
	/// start focus in the comments box (0), then go to the e-mail box (2) and the send button (4).
	/// </summary>
	private void InitializeComponent()
	{
		this.headerLabel = new Label();
		this.restartLabel = new Label();
		this.tellLabel = new Label();
		this.reportInfoLabel = new Label();
		this.viewReportLinkLabel = new LinkLabel();
		this.doingLabel = new Label();
		this.commentsTextBox = new TextBox();
		this.sendButton = new UltraButton();
		this.dontSendButton = new UltraButton();
		this.connectionLabel = new Label();
		this.emailLabel = new Label();
		this.emailTextBox = new TextBox();
		this.errorDescriptionTextBox = new TextBox();
		this.SuspendLayout();
		this.headerLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.headerLabel.Location = new System.Drawing.Point(8, 8);
		this.headerLabel.Name = StringDecryptor.Decrypt("ᓖᒯᓒᓛᓜᓝᒵᓊᓋᓎᓕ");
		this.headerLabel.Size = new System.Drawing.Size(440, 32);
		this.headerLabel.TabIndex = 6;
		this.headerLabel.Text = StringDecryptor.Decrypt("ᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈᒉᓑᓊᓜᒉᓎᓗᓌᓘᓞᓗᓝᓎᓛᓎᓍᒉᓝᓑᓎᒉᓏᓘᓕᓕᓘᓠᓒᓗᓐᒉᓙᓛᓘᓋᓕᓎᓖᒗᒉᓀᓎᒉᓊᓛᓎᒉᓟᓎᓛᓢᒉᓜᓘᓛᓛᓢᒉᓏᓘᓛᒉᓊᓗᓢᒉᓒᓗᓌᓘᓗᓟᓎᓗᓒᓎᓗᓌᓎᒉᓝᓑᓒᓜᒉᓖᓊᓢᒉᓌᓊᓞᓜᓎᒗ");
		this.restartLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.restartLabel.Location = new System.Drawing.Point(8, 104);
		this.restartLabel.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓜᓝᓊᓛᓝᒻᓎᓚᓞᓎᓜᓝᒵᓊᓋᓎᓕ");
		this.restartLabel.Size = new System.Drawing.Size(440, 40);
		this.restartLabel.TabIndex = 8;
		this.restartLabel.Text = StringDecryptor.Decrypt("ᒪᓕᓝᓑᓘᓞᓐᓑᒉᓝᓑᓎᒉᓊᓙᓙᓕᓒᓌᓊᓝᓒᓘᓗᒉᓖᓊᓢᒉᓜᓝᓒᓕᓕᒉᓏᓞᓗᓌᓝᓒᓘᓗᒉᓙᓛᓘᓙᓎᓛᓕᓢᒉᓊᓏᓝᓎᓛᒉᓝᓑᓒᓜᒉᓎᓟᓎᓗᓝᒕᒉᓒᓝᒉᓖᓊᓢᒉᓋᓎᒉᓞᓗᓜᓝᓊᓋᓕᓎᒉᓊᓗᓍᒉᓌᓊᓞᓜᓎᒉᓏᓞᓛᓝᓑᓎᓛᒉᓙᓛᓘᓋᓕᓎᓖᓜᒗᒉᓀᓎᒉᓛᓎᓌᓘᓖᓖᓎᓗᓍᒉᓢᓘᓞᒉᓜᓊᓟᓎᒉᓊᓕᓕᒉᓢᓘᓞᓛᒉᓠᓘᓛᓔᒉᓊᓗᓍᒉᓛᓎᓜᓝᓊᓛᓝᒉᓝᓑᓎᒉᓊᓙᓙᓕᓒᓌᓊᓝᓒᓘᓗᒗᒉ");
		this.tellLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.tellLabel.Font = new System.Drawing.Font(StringDecryptor.Decrypt("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.tellLabel.Location = new System.Drawing.Point(8, 152);
		this.tellLabel.Name = StringDecryptor.Decrypt("ᓖᒽᓑᓒᓛᓍᒵᓊᓋᓎᓕ");
		this.tellLabel.Size = new System.Drawing.Size(440, 23);
		this.tellLabel.TabIndex = 9;
		this.tellLabel.Text = StringDecryptor.Decrypt("ᒹᓕᓎᓊᓜᓎᒉᓝᓎᓕᓕᒉᓈᓈᒬᒸᒶᒹᒪᒷᓂᓈᒷᒪᒶᒮᓈᓈᒉᓊᓋᓘᓞᓝᒉᓝᓑᓒᓜᒉᓙᓛᓘᓋᓕᓎᓖᒗ");
		this.tellLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.reportInfoLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.reportInfoLabel.Location = new System.Drawing.Point(8, 184);
		this.reportInfoLabel.Name = StringDecryptor.Decrypt("ᓖᒯᓘᓞᓛᓝᓑᒵᓊᓋᓎᓕ");
		this.reportInfoLabel.Size = new System.Drawing.Size(440, (72));
		this.reportInfoLabel.TabIndex = 10;
		this.reportInfoLabel.Text = StringDecryptor.Decrypt("ᓀᓎᒉᓑᓊᓟᓎᒉᓌᓛᓎᓊᓝᓎᓍᒉᓊᓗᒉᓎᓛᓛᓘᓛᒉᓛᓎᓙᓘᓛᓝᒉᓝᓑᓊᓝᒉᓢᓘᓞᒉᓌᓊᓗᒉᓜᓎᓗᓍᒉᓝᓘᒉᓞᓜᒉᓝᓘᒉᓑᓎᓕᓙᒉᓞᓜᒉᓒᓖᓙᓛᓘᓟᓎᒉᓈᓈᒪᒹᒹᒷᒪᒶᒮᓈᓈᒉᓊᓗᓍᒉᓊᓟᓘᓒᓍᒉᓝᓑᓒᓜᒉᓝᓢᓙᓎᒉᓘᓏᒉᓙᓛᓘᓋᓕᓎᓖᒉᓒᓗᒉᓏᓞᓝᓞᓛᓎᒉᓛᓎᓕᓎᓊᓜᓎᓜᒗᒉᓀᓎᒉᓠᓒᓕᓕᒉᓝᓛᓎᓊᓝᒉᓝᓑᓒᓜᒉᓛᓎᓙᓘᓛᓝᒉᓊᓜᒉᓌᓘᓗᓏᓒᓍᓎᓗᓝᓒᓊᓕᒉᓊᓗᓍᒉᓊᓗᓘᓗᓢᓖᓘᓞᓜᒗᒉᒲᓝᒉᓠᓒᓕᓕᒉᓗᓘᓝᒉᓌᓘᓗᓝᓊᓒᓗᒉᓊᓗᓢᒉᓙᓎᓛᓜᓘᓗᓊᓕᒉᓒᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒉᓘᓝᓑᓎᓛᒉᓝᓑᓊᓗᒉᓠᓑᓊᓝᒉᓢᓘᓞᒉᓙᓛᓘᓟᓒᓍᓎᒉᓋᓎᓕᓘᓠᒗ");
		this.viewReportLinkLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.viewReportLinkLabel.LinkArea = new LinkArea(51, 10);
		this.viewReportLinkLabel.Location = new System.Drawing.Point(8, 264);
		this.viewReportLinkLabel.Name = StringDecryptor.Decrypt("ᓖᒯᓒᓏᓝᓑᒵᓊᓋᓎᓕ");
		this.viewReportLinkLabel.Size = new System.Drawing.Size(440, 23);
		this.viewReportLinkLabel.TabIndex = 11;
		this.viewReportLinkLabel.TabStop = true;
		this.viewReportLinkLabel.Text = StringDecryptor.Decrypt("ᒽᓘᒉᓜᓎᓎᒉᓠᓑᓊᓝᒉᓝᓑᓒᓜᒉᓎᓛᓛᓘᓛᒉᓛᓎᓙᓘᓛᓝᒉᓠᓒᓕᓕᒉᓌᓘᓗᓝᓊᓒᓗᒕᒉᓙᓕᓎᓊᓜᓎᒉᓌᓕᓒᓌᓔᒉᓑᓎᓛᓎᒗ");
		this.viewReportLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.viewReportLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnViewReportLinkClicked);
		this.doingLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.doingLabel.Location = new System.Drawing.Point(8, 288);
		this.doingLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒚ");
		this.doingLabel.Size = new System.Drawing.Size(440, 23);
		this.doingLabel.TabIndex = 12;
		this.doingLabel.Text = StringDecryptor.Decrypt("ᒏᓀᓑᓊᓝᒉᓠᓎᓛᓎᒉᓢᓘᓞᒉᓍᓘᓒᓗᓐᒉᓠᓑᓎᓗᒉᓝᓑᓎᒉᓙᓛᓘᓋᓕᓎᓖᒉᓘᓌᓌᓞᓛᓛᓎᓍᒨᒉᒑᒸᓙᓝᓒᓘᓗᓊᓕᒒ");
		this.doingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.commentsTextBox.AcceptsReturn = true;
		this.commentsTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.commentsTextBox.Location = new System.Drawing.Point(8, 312);
		this.commentsTextBox.MaxLength = 10000;
		this.commentsTextBox.Multiline = true;
		this.commentsTextBox.Name = StringDecryptor.Decrypt("ᓖᒬᓘᓖᓖᓎᓗᓝᓜᒮᓍᓒᓝᓘᓛ");
		this.commentsTextBox.Size = new System.Drawing.Size(432, 80);
		this.commentsTextBox.TabIndex = 0;
		this.commentsTextBox.Text = StringDecryptor.Decrypt("");
		this.sendButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.sendButton.Location = new System.Drawing.Point(280, (488));
		this.sendButton.Name = StringDecryptor.Decrypt("ᓖᒼᓎᓗᓍᒫᓞᓝᓝᓘᓗ");
		this.sendButton.TabIndex = 4;
		this.sendButton.Text = StringDecryptor.Decrypt("ᒏᒼᓎᓗᓍ");
		this.sendButton.Click += new EventHandler(this.OnSendButtonClick);
		this.dontSendButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.dontSendButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.dontSendButton.Location = new System.Drawing.Point(368, (488));
		this.dontSendButton.Name = StringDecryptor.Decrypt("ᓖᒭᓘᓗᓝᒼᓎᓗᓍᒫᓞᓝᓝᓘᓗ");
		this.dontSendButton.TabIndex = 5;
		this.dontSendButton.Text = StringDecryptor.Decrypt("ᒏᒭᓘᓗᒐᓝᒉᒼᓎᓗᓍ");
		this.connectionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.connectionLabel.Location = new System.Drawing.Point(8, (448));
		this.connectionLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒛ");
		this.connectionLabel.Size = new System.Drawing.Size(432, 32);
		this.connectionLabel.TabIndex = 3;
		this.connectionLabel.Text = StringDecryptor.Decrypt("ᒹᓕᓎᓊᓜᓎᒉᓖᓊᓔᓎᒉᓜᓞᓛᓎᒉᓢᓘᓞᒉᓊᓛᓎᒉᓌᓘᓗᓗᓎᓌᓝᓎᓍᒉᓝᓘᒉᓝᓑᓎᒉᒲᓗᓝᓎᓛᓗᓎᓝᒉᓋᓎᓏᓘᓛᓎᒉᓜᓎᓗᓍᓒᓗᓐᒗ");
		this.emailLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.emailLabel.Location = new System.Drawing.Point(8, (400));
		this.emailLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒜ");
		this.emailLabel.Size = new System.Drawing.Size(432, 32);
		this.emailLabel.TabIndex = 1;
		this.emailLabel.Text = StringDecryptor.Decrypt("ᒲᓏᒉᓢᓘᓞᒉᓠᓘᓞᓕᓍᒉᓕᓒᓔᓎᒉᓊᒉᓛᓎᓜᓙᓘᓗᓜᓎᒉᓛᓎᓐᓊᓛᓍᓒᓗᓐᒉᓝᓑᓒᓜᒉᓖᓊᓝᓝᓎᓛᒕᒉᓙᓕᓎᓊᓜᓎᒉᓙᓛᓘᓟᓒᓍᓎᒉᓢᓘᓞᓛᒉᓎᓖᓊᓒᓕᒉᓊᓍᓍᓛᓎᓜᓜᒣ");
		this.emailTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.emailTextBox.Location = new System.Drawing.Point(8, (416));
		this.emailTextBox.Name = StringDecryptor.Decrypt("ᓖᒮᓖᓊᓒᓕᒮᓍᓒᓝᓘᓛ");
		this.emailTextBox.Size = new System.Drawing.Size(432, 20);
		this.emailTextBox.TabIndex = 2;
		this.emailTextBox.Text = StringDecryptor.Decrypt("");
		this.errorDescriptionTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.errorDescriptionTextBox.Location = new System.Drawing.Point(8, 40);
		this.errorDescriptionTextBox.Multiline = true;
		this.errorDescriptionTextBox.Name = StringDecryptor.Decrypt("ᓖᒮᓛᓛᓘᓛᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒫᓘᓡ");
		this.errorDescriptionTextBox.ReadOnly = true;
		this.errorDescriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.errorDescriptionTextBox.Size = new System.Drawing.Size(432, 56);
		this.errorDescriptionTextBox.TabIndex = 7;
		this.errorDescriptionTextBox.Text = StringDecryptor.Decrypt("");
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.dontSendButton;
		this.ClientSize = new System.Drawing.Size(450, (517));
		this.ControlBox = false;
		this.Controls.Add(this.errorDescriptionTextBox);
		this.Controls.Add(this.emailTextBox);
		this.Controls.Add(this.commentsTextBox);
		this.Controls.Add(this.emailLabel);
		this.Controls.Add(this.connectionLabel);
		this.Controls.Add(this.dontSendButton);
		this.Controls.Add(this.sendButton);
		this.Controls.Add(this.doingLabel);
		this.Controls.Add(this.viewReportLinkLabel);
		this.Controls.Add(this.reportInfoLabel);
		this.Controls.Add(this.tellLabel);
		this.Controls.Add(this.restartLabel);
		this.Controls.Add(this.headerLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecryptor.Decrypt("ᒮᓡᓌᓎᓙᓝᓒᓘᓗᒻᓎᓙᓘᓛᓝᒭᓒᓊᓕᓘᓐ");
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringDecryptor.Decrypt("ᒹᓛᓘᓋᓕᓎᓖᒉᒻᓎᓙᓘᓛᓝ");
		this.ResumeLayout(false);
	}
	#endregion

	#region [OnViewReportLinkClicked]
	private void OnViewReportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// The report viewer is modal and disposed on close.
		using (ReportDialog reportDialog = new ReportDialog())
		{
			// Passes the same text that a send would transmit, so the user sees exactly what is
			// reported.
			reportDialog.SetReportText(this.reportText);
			reportDialog.ShowDialog();
		}
	}
	#endregion

	#region [OnSendButtonClick]
	private void OnSendButtonClick(object sender, EventArgs e)
	{
		// Restore the prior cursor in finally so a failed send does not leave the wait cursor
		// showing.
		Cursor previousCursor = Cursor.Current;
		Cursor.Current = Cursors.WaitCursor;
		try
		{
			// Combines the contact e-mail, AppInfo.LineSeparator and the comments, in the argument
			// order the format string expects.
			string message = string.Format(StringDecryptor.Decrypt("ᒮᓖᓊᓒᓕᒣᓤᒙᓦᓤᒚᓦᒬᓘᓖᓖᓎᓗᓝᓜᒣᓤᒛᓦ"), this.GetContactEmail(), AppInfo.LineSeparator, this.GetComments());
	        // Any exception thrown here passes through the finally block and out of the handler.
	        ModelApplication.Instance.SendReport(this.GetReportText(), message);
		}
		finally
		{
			Cursor.Current = previousCursor;
		}
		// Set explicitly so the dialog closes with OK even though the button's DialogResult
		// already says so; an exception from sending skips this and propagates.
		this.DialogResult = System.Windows.Forms.DialogResult.OK;
	    
	}
	#endregion
}
