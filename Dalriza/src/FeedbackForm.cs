/*
 * Feedback dialog that collects a category, a title, a comment, a version-info choice and a reply
 * address. On Send it turns them into a plain-text report for ModelApplication.SendReport.
 * GetFeedbackReport reads the controls created by InitializeComponent, so it only works after
 * construction. btnSend_Click calls it and then closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

public class FeedbackForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.RadioButton radioAbout;
	private System.Windows.Forms.RadioButton radioComment;
	private System.Windows.Forms.RadioButton radioQuestion;
	private System.Windows.Forms.RadioButton radioBug;
	private System.Windows.Forms.RadioButton radioAll;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox txtTitle;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox txtComment;
	private System.Windows.Forms.CheckBox chkAddVersion;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.TextBox txtEmail;
	private Infragistics.Win.Misc.UltraButton btnSend;
	private Infragistics.Win.Misc.UltraButton btnCancel;
	private System.Windows.Forms.Label label4;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public FeedbackForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Writes "Feedback:" and the category, then one line each for title, comment, the checkbox as
	/// true/false and email, each ended by AppInfo.LineSeparator. The first checked button in the
	/// order About, Bug, Comment, Question wins. If none of these is checked, "All" is written.
	/// </summary>
	public virtual string GetFeedbackReport()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("Feedback:");
		if(this.radioAbout.Checked)
		{
			sb.Append("About");
		}
		else if(this.radioBug.Checked)
		{
			sb.Append("Bug");
		}
		else if(this.radioComment.Checked)
		{
			sb.Append("Comment/Suggestion");
		}
		else if(this.radioQuestion.Checked)
		{
			sb.Append("Question");
		}
		else
		{
			sb.Append("All");
		}
		sb.Append(AppInfo.LineSeparator);
		sb.AppendFormat("Title: {0}{1}", this.txtTitle.Text, AppInfo.LineSeparator);
		sb.AppendFormat("Comment: {0}{1}", this.txtComment.Text, AppInfo.LineSeparator);
           sb.AppendFormat("Add Version Info: {0}{1}",  this.chkAddVersion.Checked ? "true" : "false", AppInfo.LineSeparator);
		sb.AppendFormat("Response Email: {0}{1}", this.txtEmail.Text, AppInfo.LineSeparator); 
		return sb.ToString();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Designer layout: Comment starts checked, and the title, comment and email boxes are capped
	/// at 250, 10000 and 100 characters.
	/// </summary>
	private void InitializeComponent()
	{
		this.label1 = new System.Windows.Forms.Label();
		this.radioAbout = new System.Windows.Forms.RadioButton();
		this.radioComment = new System.Windows.Forms.RadioButton();
		this.radioQuestion = new System.Windows.Forms.RadioButton();
		this.radioBug = new System.Windows.Forms.RadioButton();
		this.radioAll = new System.Windows.Forms.RadioButton();
		this.label2 = new System.Windows.Forms.Label();
		this.txtTitle = new System.Windows.Forms.TextBox();
		this.label3 = new System.Windows.Forms.Label();
		this.txtComment = new System.Windows.Forms.TextBox();
		this.chkAddVersion = new System.Windows.Forms.CheckBox();
		this.label5 = new System.Windows.Forms.Label();
		this.txtEmail = new System.Windows.Forms.TextBox();
		this.btnSend = new Infragistics.Win.Misc.UltraButton();
		this.btnCancel = new Infragistics.Win.Misc.UltraButton();
		this.label4 = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(480, 32);
		this.label1.TabIndex = 0;
		this.label1.Text = "Please take this time to communicate with our development team.  If you have some" +
			"thing you would like to add to our program, have a question about our program, " +
			"have a comment about our program, or think you found a bug, please let us know. " +
			"";
		// 
		// radioAbout
		// 
		this.radioAbout.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.radioAbout.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioAbout.Location = new System.Drawing.Point(32, 48);
		this.radioAbout.Name = "radioAbout";
		this.radioAbout.Size = new System.Drawing.Size(64, 24);
		this.radioAbout.TabIndex = 1;
		this.radioAbout.Text = "About";
		// 
		// radioComment
		// 
		this.radioComment.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.radioComment.Checked = true;
		this.radioComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioComment.Location = new System.Drawing.Point(104, 48);
		this.radioComment.Name = "radioComment";
		this.radioComment.Size = new System.Drawing.Size(80, 24);
		this.radioComment.TabIndex = 2;
		this.radioComment.TabStop = true;
		this.radioComment.Text = "Comment";
		// 
		// radioQuestion
		// 
		this.radioQuestion.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.radioQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioQuestion.Location = new System.Drawing.Point(184, 48);
		this.radioQuestion.Name = "radioQuestion";
		this.radioQuestion.Size = new System.Drawing.Size(120, 24);
		this.radioQuestion.TabIndex = 3;
		this.radioQuestion.Text = "Question/Suggestion";
		// 
		// radioBug
		// 
		this.radioBug.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.radioBug.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioBug.Location = new System.Drawing.Point(296, 48);
		this.radioBug.Name = "radioBug";
		this.radioBug.Size = new System.Drawing.Size(80, 24);
		this.radioBug.TabIndex = 4;
		this.radioBug.Text = "Bug Report";
		// 
		// radioAll
		// 
		this.radioAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.radioAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.radioAll.Location = new System.Drawing.Point(376, 48);
		this.radioAll.Name = "radioAll";
		this.radioAll.Size = new System.Drawing.Size(56, 24);
		this.radioAll.TabIndex = 5;
		this.radioAll.Text = "All";
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(8, 80);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(48, 23);
		this.label2.TabIndex = 6;
		this.label2.Text = "Title";
		// 
		// txtTitle
		// 
		this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.txtTitle.Location = new System.Drawing.Point(8, 96);
		this.txtTitle.MaxLength = 250;
		this.txtTitle.Name = "txtTitle";
		this.txtTitle.Size = new System.Drawing.Size(480, 20);
		this.txtTitle.TabIndex = 7;
		this.txtTitle.Text = "";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(8, 128);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(64, 23);
		this.label3.TabIndex = 8;
		this.label3.Text = "Comment";
		// 
		// txtComment
		// 
		this.txtComment.AcceptsReturn = true;
		this.txtComment.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.txtComment.Location = new System.Drawing.Point(8, 144);
		this.txtComment.MaxLength = 10000;
		this.txtComment.Multiline = true;
		this.txtComment.Name = "txtComment";
		this.txtComment.Size = new System.Drawing.Size(480, 96);
		this.txtComment.TabIndex = 9;
		this.txtComment.Text = "";
		// 
		// chkAddVersion
		// 
		this.chkAddVersion.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.chkAddVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkAddVersion.Location = new System.Drawing.Point(8, 248);
		this.chkAddVersion.Name = "chkAddVersion";
		this.chkAddVersion.Size = new System.Drawing.Size(448, 24);
		this.chkAddVersion.TabIndex = 10;
		this.chkAddVersion.Text = "Send my general application information (version, operating system, etc.) with " +
			"this report.";
		// 
		// label5
		// 
		this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.label5.Location = new System.Drawing.Point(8, 272);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(96, 23);
		this.label5.TabIndex = 11;
		this.label5.Text = "Response E-mail:";
		this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtEmail
		// 
		this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.txtEmail.Location = new System.Drawing.Point(88, 272);
		this.txtEmail.MaxLength = 100;
		this.txtEmail.Name = "txtEmail";
		this.txtEmail.Size = new System.Drawing.Size(400, 20);
		this.txtEmail.TabIndex = 12;
		this.txtEmail.Text = "";
		// 
		// btnSend
		// 
		this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnSend.Location = new System.Drawing.Point(144, 328);
		this.btnSend.Name = "btnSend";
		this.btnSend.TabIndex = 14;
		this.btnSend.Text = "Send";
		this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(272, 328);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.TabIndex = 15;
		this.btnCancel.Text = "Cancel";
		// 
		// label4
		// 
		this.label4.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.label4.Location = new System.Drawing.Point(8, 296);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(480, 23);
		this.label4.TabIndex = 13;
		this.label4.Text = "Feedback from users is important.  If you provide a response email we can follow" +
			" up with you if needed regarding your feedback.";
		this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// FeedbackForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(498, 357);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnSend);
		this.Controls.Add(this.txtEmail);
		this.Controls.Add(this.txtComment);
		this.Controls.Add(this.txtTitle);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.chkAddVersion);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.radioAll);
		this.Controls.Add(this.radioBug);
		this.Controls.Add(this.radioQuestion);
		this.Controls.Add(this.radioComment);
		this.Controls.Add(this.radioAbout);
		this.Controls.Add(this.label1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "btnCancel";
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Feedback";
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Shows the wait cursor while sending and restores it in finally, even if SendReport throws.
	/// DialogResult becomes OK only after a send that does not throw.
	/// </summary>
	private void btnSend_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Cursor o = Cursor.Current;
		Cursor.Current = Cursors.WaitCursor;
		try
		{
			string report = this.GetFeedbackReport();
			ModelApplication.GetInstance().SendReport(report);
		}
		finally
		{
			Cursor.Current = o;
		}

		this.DialogResult = System.Windows.Forms.DialogResult.OK;
	}
}
