/// <summary>
/// Edits one project stakeholder: its title, type, stake and description (opened from the
/// stakeholder grid of the project information form). The goal action dialog's form, with the
/// stake in the purpose field.
/// </summary>
public class StakeholderDialog : GTETaskEditDlg
{
	public StakeholderDialog() : base(typeof(Dalriza.Achieve.PTA.ProjectStakeholderType))
	{
		_lblPurpose.Text = "&Stake:";
		this.Text = "Stakeholder";
	}

	/// <summary>
	/// Copies the stakeholder's fields into the controls.
	/// </summary>
	public void LoadItem(ProjectStakeholder stakeholder)
	{
		_txtTitle.Text = stakeholder.Title;
		_cboType.Value = stakeholder.Type;
		_txtPurpose.Text = stakeholder.Stake;
		_txtDescription.Text = stakeholder.Description;
	}

	/// <summary>
	/// Writes the controls back into the stakeholder; call only after the dialog returns OK.
	/// </summary>
	public void SaveItem(ProjectStakeholder stakeholder)
	{
		stakeholder.Title = _txtTitle.Text;
		if (_cboType.Value is Dalriza.Achieve.PTA.ProjectStakeholderType)
		{
			stakeholder.Type = (Dalriza.Achieve.PTA.ProjectStakeholderType)_cboType.Value;
		}
		stakeholder.Stake = _txtPurpose.Text;
		stakeholder.Description = _txtDescription.Text;
	}

	protected override string FormLayoutPrefPath
	{
		get { return "StakeholderDialog/Layout"; }
	}
}
