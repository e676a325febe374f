/*
 * Provides a search settings dialog whose controls mirror the properties of a SearchCriteria
 * object. LoadSettings copies each value into the controls, and SaveSettings writes the controls
 * back into a caller-supplied object, so a caller loads, shows the form, and saves to keep the
 * edits. Each searched text field is a text box paired with an all-words and an any-word radio
 * button. The clear button empties the text boxes only, and the settings object stays untouched
 * until SaveSettings runs.
 */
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
	/// <summary>
	/// The three check boxes map to SearchTitle, SearchDescription and SearchOtherTextFields, in
	/// that order.
	/// </summary>
	System.Windows.Forms.CheckBox optionCheckBox1;
	System.Windows.Forms.CheckBox optionCheckBox2;
	System.Windows.Forms.CheckBox optionCheckBox3;
	/// <summary>
	/// The field1 to field5 groups map to Locations, Folders, Keywords, Categories and Types, in
	/// that order, each with its matching MatchAll flag.
	/// </summary>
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
	/// <summary>
	/// This radio pair maps to settings.MatchAll rather than to any single field.
	/// </summary>
	System.Windows.Forms.Panel matchPanel;
	System.Windows.Forms.RadioButton matchAllRadioButton;
	System.Windows.Forms.RadioButton matchAnyRadioButton;
	UltraButton okButton;
	UltraButton cancelButton;
	UltraButton clearButton;
	/// <summary>
	/// Disposed in Dispose only when it is non-null.
	/// </summary>
	System.ComponentModel.Container components;
	#endregion Fields
	#region Constructors
	public SettingsForm()
	{
		this.InitializeComponent();
	}
	#endregion Constructors
	#region Public Methods
	/// <summary>
	/// Fills the controls from the specified search settings.
	/// </summary>
	public void LoadSettings(SearchCriteria settings)
	{
		searchForTextBox.Text = settings.SearchFor;
		searchForAllWordsRadioButton.Checked = settings.SearchForAll;
		// The any-word button is always set to the negation of the all-words flag, so the pair
		// shows one state; false checks the any-word button.
		searchForAnyWordRadioButton.Checked = !settings.SearchForAll;
		optionCheckBox1.Checked = settings.SearchTitle;
		optionCheckBox2.Checked = settings.SearchDescription;
		optionCheckBox3.Checked = settings.SearchOtherTextFields;
		field1TextBox.Text = settings.Locations;
		field1AllWordsRadioButton.Checked = settings.LocationsMatchAll;
		field1AnyWordRadioButton.Checked = !settings.LocationsMatchAll;
		field2TextBox.Text = settings.Folders;
		field2AllWordsRadioButton.Checked = settings.FoldersMatchAll;
		field2AnyWordRadioButton.Checked = !settings.FoldersMatchAll;
		field3TextBox.Text = settings.Keywords;
		field3AllWordsRadioButton.Checked = settings.KeywordsMatchAll;
		field3AnyWordRadioButton.Checked = !settings.KeywordsMatchAll;
		field4TextBox.Text = settings.Categories;
		field4AllWordsRadioButton.Checked = settings.CategoriesMatchAll;
		field4AnyWordRadioButton.Checked = !settings.CategoriesMatchAll;
		field5TextBox.Text = settings.Types;
		field5AllWordsRadioButton.Checked = settings.TypesMatchAll;
		field5AnyWordRadioButton.Checked = !settings.TypesMatchAll;
		matchAllRadioButton.Checked = settings.MatchAll;
		matchAnyRadioButton.Checked = !settings.MatchAll;
	}
	/// <summary>
	/// Writes the values of the controls to the specified search settings.
	/// </summary>
	public void SaveSettings(SearchCriteria settings)
	{
		settings.SearchFor = searchForTextBox.Text;
		// Only the all-words buttons are read back, so each any-word choice is stored implicitly
		// as false; for example, checking Any for Folders saves FoldersMatchAll as false.
		settings.SearchForAll = searchForAllWordsRadioButton.Checked;
		settings.SearchTitle = optionCheckBox1.Checked;
		settings.SearchDescription = optionCheckBox2.Checked;
		settings.SearchOtherTextFields = optionCheckBox3.Checked;
		settings.Locations = field1TextBox.Text;
		settings.LocationsMatchAll = field1AllWordsRadioButton.Checked;
		settings.Folders = field2TextBox.Text;
		settings.FoldersMatchAll = field2AllWordsRadioButton.Checked;
		settings.Keywords = field3TextBox.Text;
		settings.KeywordsMatchAll = field3AllWordsRadioButton.Checked;
		settings.Categories = field4TextBox.Text;
		settings.CategoriesMatchAll = field4AllWordsRadioButton.Checked;
		settings.Types = field5TextBox.Text;
		settings.TypesMatchAll = field5AllWordsRadioButton.Checked;
		settings.MatchAll = matchAllRadioButton.Checked;
	}
	#endregion Public Methods
	#region WinForms Designer
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Managed components are released only on an explicit dispose, not when called from
		// finalization, and the base form is disposed either way.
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
		// Only the six text boxes are emptied; the radio buttons and check boxes keep their
		// states, and nothing reaches the settings until SaveSettings is called.
		searchForTextBox.Text = "";
		field1TextBox.Text = "";
		field2TextBox.Text = "";
		field3TextBox.Text = "";
		field4TextBox.Text = "";
		field5TextBox.Text = "";
	}
	#endregion Events
}
