/*
 * Dialog that shows and collects an effort estimate: a title, a description, minimum, likely and
 * maximum effort values, and an include check box. Callers fill it through the Set methods, show
 * it, then read the results back through the getters. The getters read the controls directly, so
 * they return whatever the user typed, with no separate save step.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

public partial class EffortEstimateForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox mTitle;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox mDescription;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label5;
	private UltraCheckEditor mIncludeCheck;
	private UltraButton mOkBT;
	private UltraButton mCancelBT;
	private System.Windows.Forms.Label label6;
	private System.ComponentModel.Container components;

	public EffortEstimateForm()
	{
		InitializeComponent();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	public string Title
	{
		// Returns the live text box contents rather than a copy taken when SetTitle ran, so edits
		// made in the dialog are seen; Note reads mDescription the same way.
		get { return mTitle.Text; }
	}

	public void SetTitle(string pTitle)
	{
		mTitle.Text = pTitle;
	}

	public string Note
	{
		get { return mDescription.Text; }
	}

	public void SetDescription(string pDescription)
	{
		mDescription.Text = pDescription;
	}

	public double GetMinimumEffort()
	{
		return mMinimumEffort.GetValue();
	}

	public void SetMinimumEffort(double pEffort)
	{
		mMinimumEffort.SetValue(pEffort);
	}

	public double GetLikelyEffort()
	{
		return mLikelyEffort.GetValue();
	}

	public void SetLikelyEffort(double pEffort)
	{
		mLikelyEffort.SetValue(pEffort);
	}

	public double GetMaximumEffort()
	{
		return mMaximumEffort.GetValue();
	}

	public void SetMaximumEffort(double pEffort)
	{
		mMaximumEffort.SetValue(pEffort);
	}

	/// <summary>
	/// CheckState can be Indeterminate as well as Checked or Unchecked, so the include box carries
	/// three states through this getter and its setter.
	/// </summary>
	public CheckState GetCheckState()
	{
		return mIncludeCheck.CheckState;
	}

	public void SetCheckState(CheckState pState)
	{
		mIncludeCheck.CheckState = pState;
	}
}
