/*
 * Shows each of the document's result areas as a checked list item and writes the checked areas'
 * record ids back to the task chooser options. LoadSettings must run before SaveSettings, because
 * SaveSettings indexes the list that LoadSettings stores.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Picks the result areas the task chooser keeps to (opened from the task chooser options): the
/// document's result areas with a check box each; the checked ones are the options' context
/// items (their record ids).
/// </summary>
public class ResultAreaFilterDialog : DialogFormBase
{
	private CheckedListBox _lstResultAreas;
	private UltraButton _btnOK;
	private UltraButton _btnCancel;
	private TaskChooserOptions _options;
	/// <summary>
	/// Keeps the areas in list order, so a checked index maps back to its area.
	/// </summary>
	private ArrayList _resultAreas = new ArrayList();

	public ResultAreaFilterDialog()
	{
		this.InitializeComponent();
	}

	public void LoadSettings(long settingsId, DocumentModel document, TaskChooserOptions options)
	{
		_options = options;
		_resultAreas = document.GetDatabase().ResultAreas.SelectBase(null);
		_lstResultAreas.Items.Clear();
		foreach (ResultArea area in _resultAreas)
		{
			// A null OnlyFilteredProjects leaves every box unchecked.
			bool isChecked = options.OnlyFilteredProjects != null && options.OnlyFilteredProjects.Contains(area.RecordId);
			_lstResultAreas.Items.Add(area.Name, isChecked);
		}
	}

	public void SaveSettings()
	{
		// Existing context items are dropped first, so the options end up holding exactly the
		// checked areas.
		_options.ClearContextItems();
		foreach (int index in _lstResultAreas.CheckedIndices)
			_options.AddContextItem(((ResultArea)_resultAreas[index]).RecordId);
	}

	private void InitializeComponent()
	{
		this._lstResultAreas = new CheckedListBox();
		this._btnOK = new UltraButton();
		this._btnCancel = new UltraButton();
		this.SuspendLayout();
		this._lstResultAreas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this._lstResultAreas.CheckOnClick = true;
		this._lstResultAreas.Location = new Point(8, 8);
		this._lstResultAreas.Name = "_lstResultAreas";
		this._lstResultAreas.Size = new Size(264, 184);
		this._lstResultAreas.TabIndex = 0;
		this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this._btnOK.DialogResult = DialogResult.OK;
		this._btnOK.Location = new Point(116, 200);
		this._btnOK.Size = new Size(75, 23);
		this._btnOK.TabIndex = 1;
		this._btnOK.Text = "OK";
		this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this._btnCancel.DialogResult = DialogResult.Cancel;
		this._btnCancel.Location = new Point(197, 200);
		this._btnCancel.Size = new Size(75, 23);
		this._btnCancel.TabIndex = 2;
		this._btnCancel.Text = "Cancel";
		this.AcceptButton = this._btnOK;
		this.CancelButton = this._btnCancel;
		this.ClientSize = new Size(280, 232);
		this.Controls.Add(this._lstResultAreas);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._btnCancel);
		this.MinimizeBox = false;
		this.MaximizeBox = false;
		this.Name = "ResultAreaFilterDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Result Areas";
		this.ResumeLayout(false);
	}
}
