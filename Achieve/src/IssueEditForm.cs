/*
 * Dialog that edits the title, priority, description and evidence of a GoalRecordView as plain
 * text. A caller fills it with LoadIssue, shows it, then copies the fields back with SaveIssue; OK
 * and Cancel only set DialogResult, so the form never writes the record by itself. The springer is
 * built after InitializeComponent because it works on the panels that method creates.
 */
using System.Drawing;
using System.Windows.Forms;

public class IssueEditForm : DialogFormBase
{
	private System.Windows.Forms.Label m_lblTitle;
	private System.Windows.Forms.Label m_lblPriority;
	private System.Windows.Forms.TextBox m_txtPriority;
	private System.Windows.Forms.Panel m_panMiddle;
	private System.Windows.Forms.Label m_lblDescription;
	private MultilineTextEditor m_txtDescription;
	private System.Windows.Forms.Panel m_panDescription;
	private System.Windows.Forms.Label m_lblEvidence;
	private Infragistics.Win.Misc.UltraButton m_btnOk;
	private Infragistics.Win.Misc.UltraButton m_btnCancel;
	private System.Windows.Forms.TextBox m_txtTitle;
	private MultilineTextEditor m_txtEvidence;
	private System.Windows.Forms.Panel m_panEvidence;
	private System.ComponentModel.Container components;
	private Dalriza.Common.Layout.Springer m_springer;

	public IssueEditForm()
	{
		// Has to run first so m_panMiddle, m_panDescription and m_panEvidence exist before the
		// springer is given them.
		InitializeComponent();

		// The view is registered with components so it is disposed together with the form.
		m_springer = new Dalriza.Common.Layout.Springer(components);
		// Vertical orientation makes the springer stack its controls top to bottom within the
		// container.
		m_springer.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_springer.ContainerControl = m_panMiddle;
		// Equal weights of 1 split the middle panel's height evenly between description and
		// evidence, one above the other.
		m_springer.AddControl(m_panDescription, 1d);
		m_springer.AddControl(m_panEvidence, 1d);
	}

	private void InitializeComponent()
	{
        this.m_lblTitle = new System.Windows.Forms.Label();
        this.m_txtTitle = new System.Windows.Forms.TextBox();
        this.m_lblPriority = new System.Windows.Forms.Label();
        this.m_txtPriority = new System.Windows.Forms.TextBox();
        this.m_panMiddle = new System.Windows.Forms.Panel();
        this.m_panEvidence = new System.Windows.Forms.Panel();
        this.m_txtEvidence = new MultilineTextEditor();
        this.m_lblEvidence = new System.Windows.Forms.Label();
        this.m_panDescription = new System.Windows.Forms.Panel();
        this.m_txtDescription = new MultilineTextEditor();
        this.m_lblDescription = new System.Windows.Forms.Label();
        this.m_btnOk = new Infragistics.Win.Misc.UltraButton();
        this.m_btnCancel = new Infragistics.Win.Misc.UltraButton();
        this.m_panMiddle.SuspendLayout();
        this.m_panEvidence.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_txtEvidence)).BeginInit();
        this.m_panDescription.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription)).BeginInit();
        this.SuspendLayout();
        // 
        // m_lblTitle
        // 
        this.m_lblTitle.Location = new System.Drawing.Point(8, 8);
        this.m_lblTitle.Name = "m_lblTitle";
        this.m_lblTitle.Size = new System.Drawing.Size(32, 23);
        this.m_lblTitle.TabIndex = 0;
        this.m_lblTitle.Text = "Title:";
        this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_txtTitle
        // 
        this.m_txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.m_txtTitle.Location = new System.Drawing.Point(48, 8);
        this.m_txtTitle.Name = "m_txtTitle";
        this.m_txtTitle.Size = new System.Drawing.Size(328, 20);
        this.m_txtTitle.TabIndex = 1;
        this.m_txtTitle.Text = "";
        // 
        // m_lblPriority
        // 
        this.m_lblPriority.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.m_lblPriority.Location = new System.Drawing.Point(384, 8);
        this.m_lblPriority.Name = "m_lblPriority";
        this.m_lblPriority.Size = new System.Drawing.Size(48, 23);
        this.m_lblPriority.TabIndex = 2;
        this.m_lblPriority.Text = "Priority:";
        this.m_lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_txtPriority
        // 
        this.m_txtPriority.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.m_txtPriority.Location = new System.Drawing.Point(424, 8);
        this.m_txtPriority.Name = "m_txtPriority";
        this.m_txtPriority.Size = new System.Drawing.Size(72, 20);
        this.m_txtPriority.TabIndex = 3;
        this.m_txtPriority.Text = "";
        // 
        // m_panMiddle
        // 
        this.m_panMiddle.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.m_panMiddle.Controls.Add(this.m_panEvidence);
        this.m_panMiddle.Controls.Add(this.m_panDescription);
        this.m_panMiddle.Location = new System.Drawing.Point(0, 32);
        this.m_panMiddle.Name = "m_panMiddle";
        this.m_panMiddle.Size = new System.Drawing.Size(504, 216);
        this.m_panMiddle.TabIndex = 7;
        // 
        // m_panEvidence
        // 
        this.m_panEvidence.Controls.Add(this.m_txtEvidence);
        this.m_panEvidence.Controls.Add(this.m_lblEvidence);
        this.m_panEvidence.Location = new System.Drawing.Point(0, 104);
        this.m_panEvidence.Name = "m_panEvidence";
        this.m_panEvidence.Size = new System.Drawing.Size(504, 64);
        this.m_panEvidence.TabIndex = 1;
        // 
        // m_txtEvidence
        // 
        this.m_txtEvidence.AcceptsReturn = true;
        this.m_txtEvidence.AlwaysInEditMode = true;
        this.m_txtEvidence.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.m_txtEvidence.Location = new System.Drawing.Point(8, 24);
        this.m_txtEvidence.Multiline = true;
        this.m_txtEvidence.Name = "m_txtEvidence";
        this.m_txtEvidence.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.m_txtEvidence.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.m_txtEvidence.Size = new System.Drawing.Size(488, 32);
        this.m_txtEvidence.TabIndex = 1;
        // 
        // m_lblEvidence
        // 
        this.m_lblEvidence.Location = new System.Drawing.Point(8, 8);
        this.m_lblEvidence.Name = "m_lblEvidence";
        this.m_lblEvidence.Size = new System.Drawing.Size(128, 23);
        this.m_lblEvidence.TabIndex = 0;
        this.m_lblEvidence.Text = "Evidence";
        // 
        // m_panDescription
        // 
        this.m_panDescription.Controls.Add(this.m_txtDescription);
        this.m_panDescription.Controls.Add(this.m_lblDescription);
        this.m_panDescription.Location = new System.Drawing.Point(0, 16);
        this.m_panDescription.Name = "m_panDescription";
        this.m_panDescription.Size = new System.Drawing.Size(504, 80);
        this.m_panDescription.TabIndex = 0;
        // 
        // m_txtDescription
        // 
        this.m_txtDescription.AcceptsReturn = true;
        this.m_txtDescription.AlwaysInEditMode = true;
        this.m_txtDescription.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.m_txtDescription.Location = new System.Drawing.Point(8, 24);
        this.m_txtDescription.Multiline = true;
        this.m_txtDescription.Name = "m_txtDescription";
        this.m_txtDescription.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.m_txtDescription.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.m_txtDescription.Size = new System.Drawing.Size(488, 48);
        this.m_txtDescription.TabIndex = 1;
        // 
        // m_lblDescription
        // 
        this.m_lblDescription.Location = new System.Drawing.Point(8, 8);
        this.m_lblDescription.Name = "m_lblDescription";
        this.m_lblDescription.TabIndex = 0;
        this.m_lblDescription.Text = "Description";
        // 
        // m_btnOk
        // 
        this.m_btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.m_btnOk.Location = new System.Drawing.Point(164, 256);
        this.m_btnOk.Name = "m_btnOk";
        this.m_btnOk.TabIndex = 8;
        this.m_btnOk.Text = "&OK";
        // 
        // m_btnCancel
        // 
        this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_btnCancel.Location = new System.Drawing.Point(268, 256);
        this.m_btnCancel.Name = "m_btnCancel";
        this.m_btnCancel.TabIndex = 9;
        this.m_btnCancel.Text = "Cancel";
        // 
        // IssueEditForm
        // 
        this.AcceptButton = this.m_btnOk;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.m_btnCancel;
        this.ClientSize = new System.Drawing.Size(504, 283);
        this.Controls.Add(this.m_btnCancel);
        this.Controls.Add(this.m_btnOk);
        this.Controls.Add(this.m_panMiddle);
        this.Controls.Add(this.m_txtPriority);
        this.Controls.Add(this.m_txtTitle);
        this.Controls.Add(this.m_lblPriority);
        this.Controls.Add(this.m_lblTitle);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(512, 320);
        this.Name = "LawyerServicesReferralsForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Services Referrals";
        this.m_panMiddle.ResumeLayout(false);
        this.m_panEvidence.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_txtEvidence)).EndInit();
        this.m_panDescription.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription)).EndInit();
        this.ResumeLayout(false);

    }

	/// <summary>
	/// Fields are copied as text with no validation; PriorityText is shown and stored as typed.
	/// </summary>
	public void LoadIssue(GoalRecordView objReferral )
	{
		m_txtTitle.Text = objReferral.Title;
		m_txtPriority.Text = objReferral.PriorityText;
		m_txtDescription.Text = objReferral.Description;
		m_txtEvidence.Text = objReferral.Evidence;
	}

	/// <summary>
	/// The record is written unconditionally; the caller decides whether to call this only on an OK
	/// result.
	/// </summary>
	public void SaveIssue(GoalRecordView objReferral)
	{
		objReferral.Title = m_txtTitle.Text;
		objReferral.PriorityText = m_txtPriority.Text;
		objReferral.Description = m_txtDescription.Text;
		objReferral.Evidence = m_txtEvidence.Text;
	}

	protected override string FormLayoutPrefPath
	{
		// Key under which the base form stores this dialog's layout preferences; changing it drops
		// saved layouts.
		get { return "UserPrefs\\Forms Layout\\Achieve\\ServicesOrReferralDetail"; }
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// The owned components are released only on an explicit Dispose, not when called from a
		// finalizer.
		if(disposing && components != null)
		{
			components.Dispose();
		}
		// Base disposal always runs last, after the owned components, whether or not disposing is
		// true.
		base.Dispose(disposing);
	}
}
