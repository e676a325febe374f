/*
 * Edits one goal action in a modal dialog. The constructor fills the type drop-down from an enum,
 * LoadFromTaskWrapper copies a record's four fields into the controls, and after an OK result
 * UpdateToTaskWrapper copies them back. OK and Cancel close the dialog through their DialogResult
 * values.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// Edits one action of a goal's strategy: its title, type, purpose and description (opened from
/// the action grid of the goal's strategy page).
/// </summary>
public class GTETaskEditDlg : DialogFormBase
{
	private Label _lblTitle;
	protected TextBox _txtTitle;
	private Label _lblType;
	protected UltraComboEditor _cboType;
	protected Label _lblPurpose;
	protected TextBox _txtPurpose;
	private Label _lblDescription;
	protected MultilineTextEditor _txtDescription;
	private UltraButton _btnOK;
	private UltraButton _btnCancel;
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// The default type list comes from GoalActionType; subclasses pass another enum through the
	/// protected constructor.
	/// </summary>
	public GTETaskEditDlg() : this(typeof(Dalriza.Achieve.DGP.GoalActionType))
	{
	}

	/// <summary>
	/// The same dialog with <paramref name="typeEnum"/>'s values in the type list (StakeholderDialog).
	/// </summary>
	protected GTETaskEditDlg(System.Type typeEnum)
	{
		this.InitializeComponent();
		// Filling must follow InitializeComponent, because the combo does not exist before it.
		ComboLoader.FillEnum(_cboType, typeEnum);
	}

	/// <summary>
	/// Copies the action's fields into the controls.
	/// </summary>
	public void LoadFromTaskWrapper(GoalActionRecord action)
	{
		_txtTitle.Text = action.Title;
		_cboType.Value = action.Type;
		_txtPurpose.Text = action.Purpose;
		_txtDescription.Text = action.Description;
	}

	/// <summary>
	/// Writes the controls back into the action; call only after the dialog returns OK.
	/// </summary>
	public void UpdateToTaskWrapper(GoalActionRecord action)
	{
		action.Title = _txtTitle.Text;
		// The type test skips the assignment when nothing is selected or the value is not a
		// GoalActionType, as when a subclass filled the list from another enum, so the record
		// keeps its old type.
		if (_cboType.Value is Dalriza.Achieve.DGP.GoalActionType)
		{
			action.Type = (Dalriza.Achieve.DGP.GoalActionType)_cboType.Value;
		}
		action.Purpose = _txtPurpose.Text;
		action.Description = _txtDescription.Text;
	}

	protected override string FormLayoutPrefPath
	{
		get { return "GTETaskEditDlg/Layout"; }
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

	void InitializeComponent()
	{
		this._lblTitle = new Label();
		this._txtTitle = new TextBox();
		this._lblType = new Label();
		this._cboType = new UltraComboEditor();
		this._lblPurpose = new Label();
		this._txtPurpose = new TextBox();
		this._lblDescription = new Label();
		this._txtDescription = new MultilineTextEditor();
		this._btnOK = new UltraButton();
		this._btnCancel = new UltraButton();
		((System.ComponentModel.ISupportInitialize)(this._cboType)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this._txtDescription)).BeginInit();
		this.SuspendLayout();
		this._lblTitle.Location = new System.Drawing.Point(8, 8);
		this._lblTitle.Size = new System.Drawing.Size(80, 23);
		this._lblTitle.Text = "&Title:";
		this._lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._txtTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._txtTitle.Location = new System.Drawing.Point(96, 8);
		this._txtTitle.Name = "_txtTitle";
		this._txtTitle.Size = new System.Drawing.Size(312, 20);
		this._txtTitle.TabIndex = 1;
		this._lblType.Location = new System.Drawing.Point(8, 36);
		this._lblType.Size = new System.Drawing.Size(80, 23);
		this._lblType.Text = "T&ype:";
		this._lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._cboType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this._cboType.Location = new System.Drawing.Point(96, 36);
		this._cboType.Name = "_cboType";
		this._cboType.Size = new System.Drawing.Size(160, 21);
		this._cboType.TabIndex = 3;
		this._lblPurpose.Location = new System.Drawing.Point(8, 64);
		this._lblPurpose.Size = new System.Drawing.Size(80, 23);
		this._lblPurpose.Text = "&Purpose:";
		this._lblPurpose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._txtPurpose.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._txtPurpose.Location = new System.Drawing.Point(96, 64);
		this._txtPurpose.Name = "_txtPurpose";
		this._txtPurpose.Size = new System.Drawing.Size(312, 20);
		this._txtPurpose.TabIndex = 5;
		this._lblDescription.Location = new System.Drawing.Point(8, 92);
		this._lblDescription.Size = new System.Drawing.Size(80, 23);
		this._lblDescription.Text = "&Description:";
		this._txtDescription.AcceptsReturn = true;
		this._txtDescription.AlwaysInEditMode = true;
		this._txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this._txtDescription.Location = new System.Drawing.Point(8, 116);
		this._txtDescription.Multiline = true;
		this._txtDescription.Name = "_txtDescription";
		this._txtDescription.ScrollBarVisibility = ScrollBars.Vertical;
		this._txtDescription.Size = new System.Drawing.Size(400, 88);
		this._txtDescription.TabIndex = 7;
		this._btnOK.Anchor = AnchorStyles.Bottom;
		this._btnOK.DialogResult = DialogResult.OK;
		this._btnOK.Location = new System.Drawing.Point(120, 216);
		this._btnOK.Name = "_btnOK";
		this._btnOK.TabIndex = 8;
		this._btnOK.Text = "OK";
		this._btnCancel.Anchor = AnchorStyles.Bottom;
		this._btnCancel.DialogResult = DialogResult.Cancel;
		this._btnCancel.Location = new System.Drawing.Point(224, 216);
		this._btnCancel.Name = "_btnCancel";
		this._btnCancel.TabIndex = 9;
		this._btnCancel.Text = "Cancel";
		this.AcceptButton = _btnOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = _btnCancel;
		this.ClientSize = new System.Drawing.Size(416, 248);
		this.Controls.Add(this._btnCancel);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._txtDescription);
		this.Controls.Add(this._lblDescription);
		this.Controls.Add(this._txtPurpose);
		this.Controls.Add(this._lblPurpose);
		this.Controls.Add(this._cboType);
		this.Controls.Add(this._lblType);
		this.Controls.Add(this._txtTitle);
		this.Controls.Add(this._lblTitle);
		this.MinimizeBox = false;
		this.MaximizeBox = false;
		this.MinimumSize = new System.Drawing.Size(424, 280);
		this.Name = "GTETaskEditDlg";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Goal Action";
		((System.ComponentModel.ISupportInitialize)(this._cboType)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this._txtDescription)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
