/*
 * A dialog for editing one LimitedRiskRecord. LoadRisk copies the record's fields into the
 * controls, and SaveRisk writes the controls back into the same fields. The constructor builds the
 * controls, then stacks the five panels vertically with a Springer. Dispose releases the
 * components container before the base dialog's own cleanup.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

public partial class RiskDetailsForm : DialogFormBase
{
	#region Windows Form Designer generated code

	private System.Windows.Forms.Label _nameLabel;	
	private System.Windows.Forms.TextBox _nameTextBox;
	private System.Windows.Forms.Label _priorityLabel;
	private System.Windows.Forms.TextBox _priorityTextBox;
	private System.Windows.Forms.Panel panel1;

	private System.Windows.Forms.Label label3;
	private MultilineTextEditor mitigationsTextBox;
	private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private UltraButton okButton;
	private UltraButton cancelButton;
	private System.Windows.Forms.Label labelDetection;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Panel panel4;
	private MultilineTextEditor causesTextBox;
	private System.Windows.Forms.Panel panel3;
	private MultilineTextEditor detectabilityTextBox;
	private System.Windows.Forms.Panel panel5;
	private System.Windows.Forms.Label label5;
	private MultilineTextEditor consequencesTextBox;

	private System.ComponentModel.Container components = null;

	private Dalriza.Common.Layout.Springer spring;

	#endregion

	/// <summary>
	/// Initializes a new instance of the <see cref="RiskDetailsForm"/> class.
	/// </summary>
	public RiskDetailsForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Built after InitializeComponent so that the panels and the components container it is
		// given already exist. panel1 is added as fixed, and panels 2 to 5 are all added with the
		// same value 1.
		spring = new Dalriza.Common.Layout.Springer( components );
		spring.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		spring.AddFixedControl( panel1 );
		spring.AddControl( panel2, 1 );
		spring.AddControl( panel3, 1 );
		spring.AddControl( panel4, 1 );
		spring.AddControl( panel5, 1 );
	}

	/// <summary>
	/// Loads the specified on.
	/// </summary>
	/// <param name="on">The on.</param>
	public void LoadRisk( LimitedRiskRecord on )
	{
		// Each field goes to the same control that SaveRisk reads it back from: Description to
		// mitigationsTextBox, Detection to detectabilityTextBox, Prevention to causesTextBox and
		// Mitigation to consequencesTextBox.
		_nameTextBox.Text						= on.Title;
		_priorityTextBox.Text		  = on.PriorityText;

		_severityBox.Load( on.Severity );
		_probabilityBox.Load( on.Probability );

		mitigationsTextBox.Text = on.Description;
		detectabilityTextBox.Text = on.Detection;
		causesTextBox.Text = on.Prevention;
		consequencesTextBox.Text = on.Mitigation;
	}

	/// <summary>
	/// Saves the specified on.
	/// </summary>
	/// <param name="on">The on.</param>
	public void SaveRisk( LimitedRiskRecord on )
	{
		on.Title = _nameTextBox.Text;
		on.PriorityText = _priorityTextBox.Text;
		on.Description = mitigationsTextBox.Text;
		// Severity and Probability are read back as numbers from the boxes they were loaded into.
		on.Severity = _severityBox.GetNumber();
		on.Probability = _probabilityBox.GetNumber();
		on.Detection = detectabilityTextBox.Text;
		on.Prevention = causesTextBox.Text;
		on.Mitigation = consequencesTextBox.Text;
	}

	/// <summary>
	/// Gets the form layout pref path.
	/// </summary>
	/// <value></value>
	protected override string FormLayoutPrefPath
	{
		// The preference path is produced by StringDecoder.Decode on each read rather than held as
		// plain text.
		get { return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒹᓛᓘᓓᓎᓌᓝᒻᓒᓜᓔᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// components starts as null, so it is checked before being disposed.
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}
}
