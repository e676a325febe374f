using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

/// <summary>
/// The controls of the effort estimate dialog: title, note, the three effort estimates in hours
/// and the include check.
/// </summary>
public partial class EffortEstimateForm
{
	private EffortBox mMinimumEffort;
	private EffortBox mLikelyEffort;
	private EffortBox mMaximumEffort;

	/// <summary>
	/// A text box holding an effort in hours; text that is no number reads as 0.
	/// </summary>
	private class EffortBox : TextBox
	{
		public double GetValue()
		{
			double value;
			return double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0;
		}

		public void SetValue(double value)
		{
			Text = value.ToString(CultureInfo.CurrentCulture);
		}
	}

	private void InitializeComponent()
	{
		this.label1 = new Label();
		this.mTitle = new TextBox();
		this.label2 = new Label();
		this.mDescription = new TextBox();
		this.label3 = new Label();
		this.mMinimumEffort = new EffortBox();
		this.label4 = new Label();
		this.mLikelyEffort = new EffortBox();
		this.label5 = new Label();
		this.mMaximumEffort = new EffortBox();
		this.label6 = new Label();
		this.mIncludeCheck = new UltraCheckEditor();
		this.mOkBT = new UltraButton();
		this.mCancelBT = new UltraButton();
		this.SuspendLayout();

		this.label1.Location = new Point(8, 12);
		this.label1.Size = new Size(96, 16);
		this.label1.Text = "&Title:";
		this.mTitle.Location = new Point(112, 8);
		this.mTitle.Size = new Size(232, 21);
		this.label2.Location = new Point(8, 40);
		this.label2.Size = new Size(96, 16);
		this.label2.Text = "&Note:";
		this.mDescription.Location = new Point(112, 36);
		this.mDescription.Multiline = true;
		this.mDescription.Size = new Size(232, 56);
		this.label3.Location = new Point(8, 104);
		this.label3.Size = new Size(96, 16);
		this.label3.Text = "M&inimum:";
		this.mMinimumEffort.Location = new Point(112, 100);
		this.mMinimumEffort.Size = new Size(80, 21);
		this.label4.Location = new Point(8, 132);
		this.label4.Size = new Size(96, 16);
		this.label4.Text = "&Likely:";
		this.mLikelyEffort.Location = new Point(112, 128);
		this.mLikelyEffort.Size = new Size(80, 21);
		this.label5.Location = new Point(8, 160);
		this.label5.Size = new Size(96, 16);
		this.label5.Text = "M&aximum:";
		this.mMaximumEffort.Location = new Point(112, 156);
		this.mMaximumEffort.Size = new Size(80, 21);
		this.label6.Location = new Point(200, 104);
		this.label6.Size = new Size(144, 16);
		this.label6.Text = "(hours)";
		this.mIncludeCheck.Location = new Point(112, 184);
		this.mIncludeCheck.Size = new Size(232, 20);
		this.mIncludeCheck.Text = "I&nclude";
		this.mOkBT.DialogResult = DialogResult.OK;
		this.mOkBT.Location = new Point(188, 216);
		this.mOkBT.Size = new Size(75, 23);
		this.mOkBT.Text = "OK";
		this.mCancelBT.DialogResult = DialogResult.Cancel;
		this.mCancelBT.Location = new Point(269, 216);
		this.mCancelBT.Size = new Size(75, 23);
		this.mCancelBT.Text = "Cancel";

		this.AcceptButton = this.mOkBT;
		this.CancelButton = this.mCancelBT;
		this.ClientSize = new Size(352, 248);
		this.Controls.AddRange(new Control[] {
			this.label1, this.mTitle, this.label2, this.mDescription,
			this.label3, this.mMinimumEffort, this.label4, this.mLikelyEffort,
			this.label5, this.mMaximumEffort, this.label6, this.mIncludeCheck,
			this.mOkBT, this.mCancelBT });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Effort Estimate";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
