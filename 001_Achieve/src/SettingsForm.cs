using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;

public partial class SettingsForm : System.Windows.Forms.Form
{
	#region Fields
	System.Windows.Forms.Label searchForLabel;
	System.Windows.Forms.TextBox searchForTextBox;
	System.Windows.Forms.RadioButton searchForAllWordsRadioButton;
	System.Windows.Forms.RadioButton searchForAnyWordRadioButton;
	System.Windows.Forms.CheckBox optionCheckBox1;
	System.Windows.Forms.CheckBox optionCheckBox2;
	System.Windows.Forms.CheckBox optionCheckBox3;
	System.Windows.Forms.Label field1Label;
	System.Windows.Forms.TextBox field1TextBox;
	System.Windows.Forms.Panel searchForPanel;
	System.Windows.Forms.Panel field1Panel;
	System.Windows.Forms.RadioButton field1AllWordsRadioButton;
	System.Windows.Forms.RadioButton field1AnyWordRadioButton;
	System.Windows.Forms.Label field2Label;
	System.Windows.Forms.TextBox field2TextBox;
	System.Windows.Forms.Panel field2Panel;
	System.Windows.Forms.RadioButton field2AllWordsRadioButton;
	System.Windows.Forms.RadioButton field2AnyWordRadioButton;
	System.Windows.Forms.Label field3Label;
	System.Windows.Forms.TextBox field3TextBox;
	System.Windows.Forms.Panel field3Panel;
	System.Windows.Forms.RadioButton field3AllWordsRadioButton;
	System.Windows.Forms.RadioButton field3AnyWordRadioButton;
	System.Windows.Forms.Label field4Label;
	System.Windows.Forms.TextBox field4TextBox;
	System.Windows.Forms.Panel field4Panel;
	System.Windows.Forms.RadioButton field4AllWordsRadioButton;
	System.Windows.Forms.RadioButton field4AnyWordRadioButton;
	System.Windows.Forms.Label field5Label;
	System.Windows.Forms.TextBox field5TextBox;
	System.Windows.Forms.Panel field5Panel;
	System.Windows.Forms.RadioButton field5AllWordsRadioButton;
	System.Windows.Forms.RadioButton field5AnyWordRadioButton;
	System.Windows.Forms.Panel matchPanel;
	System.Windows.Forms.RadioButton matchAllRadioButton;
	System.Windows.Forms.RadioButton matchAnyRadioButton;
	UltraButton okButton;
	UltraButton cancelButton;
	UltraButton clearButton;
	System.ComponentModel.Container components;
	#endregion Fields
	#region Constructors
	public SettingsForm()
	{
		// Builds the controls; it must run before LoadSettings or SaveSettings touch them.
		this.a();
	}
	#endregion Constructors
	#region Public Methods
	/// <summary>
	/// Fills the controls from the specified search settings.
	/// </summary>
	public void LoadSettings(SearchCriteria settings)
	{
		// LoadSettings and SaveSettings call different accessor names for the same control, so a
		// change to one side must be matched on the other to keep the round trip intact.
		searchForTextBox.Text = settings.SearchFor;
		// Each all-words and any-word pair is set from one value, so exactly one of the two is
		// checked.
		searchForAllWordsRadioButton.Checked = settings.f();
		searchForAnyWordRadioButton.Checked = !settings.f();
		optionCheckBox1.Checked = settings.c();
		optionCheckBox2.Checked = settings.d();
		optionCheckBox3.Checked = settings.e();
		field1TextBox.Text = settings.f();
		field1AllWordsRadioButton.Checked = settings.k();
		field1AnyWordRadioButton.Checked = !settings.k();
		field2TextBox.Text = settings.b();
		field2AllWordsRadioButton.Checked = settings.g();
		field2AnyWordRadioButton.Checked = !settings.g();
		field3TextBox.Text = settings.c();
		field3AllWordsRadioButton.Checked = settings.h();
		field3AnyWordRadioButton.Checked = !settings.h();
		field4TextBox.Text = settings.d();
		field4AllWordsRadioButton.Checked = settings.i();
		field4AnyWordRadioButton.Checked = !settings.i();
		field5TextBox.Text = settings.e();
		field5AllWordsRadioButton.Checked = settings.j();
		field5AnyWordRadioButton.Checked = !settings.j();
		matchAllRadioButton.Checked = settings.b();
		matchAnyRadioButton.Checked = !settings.b();
	}
	/// <summary>
	/// Writes the values of the controls to the specified search settings.
	/// </summary>
	public void SaveSettings(SearchCriteria settings)
	{
		// Only the All-words button of each pair is written; the Any-word state is taken as its
		// opposite.
		settings.b(searchForTextBox.Text);
		settings.e(searchForAllWordsRadioButton.Checked);
		settings.b(optionCheckBox1.Checked);
		settings.c(optionCheckBox2.Checked);
		settings.d(optionCheckBox3.Checked);
		settings.g(field1TextBox.Text);
		settings.j(field1AllWordsRadioButton.Checked);
		settings.c(field2TextBox.Text);
		settings.f(field2AllWordsRadioButton.Checked);
		settings.d(field3TextBox.Text);
		settings.g(field3AllWordsRadioButton.Checked);
		settings.e(field4TextBox.Text);
		settings.h(field4AllWordsRadioButton.Checked);
		settings.f(field5TextBox.Text);
		settings.i(field5AllWordsRadioButton.Checked);
		// The match-all choice is stored as one flag; match-any is its negation.
		settings.a(matchAllRadioButton.Checked);
	}
	#endregion Public Methods
	#region WinForms Designer
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// The components container is created only when the designer adds components, so it can be
		// null here.
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion WinForms Designer
	#region Events
	private void OkButtonClick(object sender, EventArgs e)
	{
	}
	private void ClearButtonClick(object sender, EventArgs e)
	{
		// Only the text boxes are cleared; radio buttons and option check boxes keep their current
		// state.
		searchForTextBox.Text = "";
		field1TextBox.Text = "";
		field2TextBox.Text = "";
		field3TextBox.Text = "";
		field4TextBox.Text = "";
		field5TextBox.Text = "";
	}
	#endregion Events
}
