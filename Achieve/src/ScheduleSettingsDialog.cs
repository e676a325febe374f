/*
 * Edits three calendar view settings held in a shared DocumentModel: whether weekends show, an
 * assistant user picked from the database's users, and the first day of the work week. The
 * constructor builds the controls, fills the user list, keeps the model and copies its
 * CalendarViewSettings into the controls. Only the OK button's Click handler writes the controls
 * back into the model before the dialog closes. Cancel closes the dialog through its DialogResult
 * alone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// ScheduleSettingsDialog contains the form definition for general options
/// regarding UI and behavior of the calendar.
/// </summary>
public class ScheduleSettingsDialog : System.Windows.Forms.Form
{
	/// <summary>
	/// Mirrors CalendarViewSettings.ShowWeekends: LoadSettings sets it from the model and
	/// SaveSettings copies it back.
	/// </summary>
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_chkShowWeekends;
	private System.Windows.Forms.Label lbl1;
	private System.Windows.Forms.Label lbl2;
	/// <summary>
	/// Holds the database's users, filled in the constructor. LoadSettings selects the one matching
	/// AssistantUserId, and SaveSettings stores the selected value back, so both must use the same
	/// form of id.
	/// </summary>
	private AutoCompleteCombo m_txtAssistantId;
	private System.Windows.Forms.Label lbl3;
	/// <summary>
	/// The seven day options sit directly on the form with no group box, so WinForms treats them as
	/// one radio group and checking one clears the others. SaveSettings relies on at most one of
	/// them being checked.
	/// </summary>
	private System.Windows.Forms.RadioButton m_optWorkSunday;
	private System.Windows.Forms.RadioButton m_optWorkMonday;
	private System.Windows.Forms.RadioButton m_optWorkTuesday;
	private System.Windows.Forms.RadioButton m_optWorkWednesday;
	private System.Windows.Forms.RadioButton m_optWorkThursday;
	private System.Windows.Forms.RadioButton m_optWorkFriday;
	private System.Windows.Forms.RadioButton m_optWorkSaturday;
	private Infragistics.Win.Misc.UltraButton m_btnOk;
	private Infragistics.Win.Misc.UltraButton m_btnCancel;

	/// <summary>Required designer variable.</summary>
	private System.ComponentModel.Container components;
	/// <summary>
	/// The caller's model. This dialog reads and writes its CalendarViewSettings but does not
	/// dispose it.
	/// </summary>
	private DocumentModel m_objCalendarForm;

	/// <summary>
	/// Initializes a new instance of the <see cref="ScheduleSettingsDialog"/> class.
	/// </summary>
	public ScheduleSettingsDialog(DocumentModel objCalendarForm)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// The user list is filled before LoadSettings sets UserId, so the stored assistant can be
		// matched against loaded entries.
		ComboLoader.FillRecords(m_txtAssistantId, objCalendarForm.GetDatabase().Users.SelectBase(null), "ResourceName");

		m_objCalendarForm = objCalendarForm;

		// LoadSettings reads m_objCalendarForm, so it must run after that field is assigned.
		LoadSettings();
	}


	/// <summary>
	/// Loads the settings from the <see cref="DocumentModel"/> and populates
	/// the values of the control.
	/// </summary>
	protected void LoadSettings()
	{
		m_chkShowWeekends.Checked = m_objCalendarForm.CalendarViewSettings.ShowWeekends;
		m_txtAssistantId.SelectMatchingItem(m_objCalendarForm.CalendarViewSettings.AssistantUserId, -1);

		// All seven options are cleared first so that a FirstDayOfWeek outside the switch cases
		// leaves none checked rather than a stale choice.
		m_optWorkMonday.Checked = false;
		m_optWorkTuesday.Checked = false;
		m_optWorkWednesday.Checked = false;
		m_optWorkThursday.Checked = false;
		m_optWorkFriday.Checked = false;
		m_optWorkSaturday.Checked = false;
		m_optWorkSunday.Checked = false;
		// Example: a stored FirstDayOfWeek of Wednesday matches only that case, so after the
		// clearing above m_optWorkWednesday is the single checked option.
		switch (m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek)
		{
			case DayOfWeek.Monday :
				m_optWorkMonday.Checked = true;
				break;
			case DayOfWeek.Tuesday :
				m_optWorkTuesday.Checked = true;
				break;
			case DayOfWeek.Wednesday :
				m_optWorkWednesday.Checked = true;
				break;
			case DayOfWeek.Thursday :
				m_optWorkThursday.Checked = true;
				break;
			case DayOfWeek.Friday :
				m_optWorkFriday.Checked = true;
				break;
			case DayOfWeek.Saturday :
				m_optWorkSaturday.Checked = true;
				break;
			case DayOfWeek.Sunday :
				m_optWorkSunday.Checked = true;
				break;
		}
	}

	/// <summary>
	/// Stores the settings in the <see cref="DocumentModel"/>
	/// </summary>
	protected void SaveSettings()
	{
		// Settings are written straight into the shared model, so they apply only when OK is
		// clicked; Cancel leaves the model untouched.
		m_objCalendarForm.CalendarViewSettings.ShowWeekends = m_chkShowWeekends.Checked;
		m_objCalendarForm.CalendarViewSettings.AssistantUserId = m_txtAssistantId.GetSelectedValue();
		// Sunday is the fallback when no option is checked; the final Sunday branch below only
		// repeats it.
		m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Sunday;
		// The first checked option wins. With Friday checked, the Monday to Thursday tests fail
		// and FirstDayOfWeek becomes Friday, overwriting the Sunday default.
		if (m_optWorkMonday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Monday;
		else if (m_optWorkTuesday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Tuesday;
		else if (m_optWorkWednesday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Wednesday;
		else if (m_optWorkThursday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Thursday;
		else if (m_optWorkFriday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Friday;
		else if (m_optWorkSaturday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Saturday;
		else if (m_optWorkSunday.Checked)
			m_objCalendarForm.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Sunday;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// components is disposed only on an explicit Dispose, not from the finalizer path.
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.m_chkShowWeekends = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.lbl1 = new System.Windows.Forms.Label();
		this.lbl2 = new System.Windows.Forms.Label();
		this.m_txtAssistantId = new AutoCompleteCombo();
		this.lbl3 = new System.Windows.Forms.Label();
		this.m_optWorkSunday = new System.Windows.Forms.RadioButton();
		this.m_optWorkMonday = new System.Windows.Forms.RadioButton();
		this.m_optWorkTuesday = new System.Windows.Forms.RadioButton();
		this.m_optWorkWednesday = new System.Windows.Forms.RadioButton();
		this.m_optWorkThursday = new System.Windows.Forms.RadioButton();
		this.m_optWorkFriday = new System.Windows.Forms.RadioButton();
		this.m_optWorkSaturday = new System.Windows.Forms.RadioButton();
		this.m_btnOk = new Infragistics.Win.Misc.UltraButton();
		this.m_btnCancel = new Infragistics.Win.Misc.UltraButton();
		((System.ComponentModel.ISupportInitialize)(this.m_txtAssistantId)).BeginInit();
		this.SuspendLayout();
		// 
		// m_chkShowWeekends
		// 
		this.m_chkShowWeekends.Location = new System.Drawing.Point(8, 48);
		this.m_chkShowWeekends.Name = "m_chkShowWeekends";
		this.m_chkShowWeekends.Size = new System.Drawing.Size(248, 20);
		this.m_chkShowWeekends.TabIndex = 1;
		this.m_chkShowWeekends.Text = "&Show weekends";
		this.m_chkShowWeekends.UseMnemonics = true;
		// 
		// lbl1
		// 
		this.lbl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.lbl1.Location = new System.Drawing.Point(8, 8);
		this.lbl1.Name = "lbl1";
		this.lbl1.Size = new System.Drawing.Size(440, 32);
		this.lbl1.TabIndex = 0;
		this.lbl1.Text = "Select the first day of a work week, to determine how conflicting appointments w" +
			"ill be handled in the Work Week view.";
		// 
		// lbl2
		// 
		this.lbl2.Location = new System.Drawing.Point(256, 48);
		this.lbl2.Name = "lbl2";
		this.lbl2.Size = new System.Drawing.Size(40, 23);
		this.lbl2.TabIndex = 2;
		this.lbl2.Text = "Admin:";
		this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_txtAssistantId
		// 
		this.m_txtAssistantId.AutoSize = true;
		this.m_txtAssistantId.Location = new System.Drawing.Point(288, 48);
		this.m_txtAssistantId.Name = "m_txtAssistantId";
		this.m_txtAssistantId.Size = new System.Drawing.Size(120, 21);
		this.m_txtAssistantId.TabIndex = 3;
		this.m_txtAssistantId.Text = "XXXXXXXXXXX";
		// 
		// lbl3
		// 
		this.lbl3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.lbl3.Location = new System.Drawing.Point(8, 88);
		this.lbl3.Name = "lbl3";
		this.lbl3.Size = new System.Drawing.Size(440, 23);
		this.lbl3.TabIndex = 4;
		this.lbl3.Text = (@"Show work week on:");
		// 
		// m_optWorkSunday
		// 
		this.m_optWorkSunday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkSunday.Location = new System.Drawing.Point(8, 112);
		this.m_optWorkSunday.Name = "m_optWorkSunday";
		this.m_optWorkSunday.Size = new System.Drawing.Size(72, 24);
		this.m_optWorkSunday.TabIndex = 5;
		this.m_optWorkSunday.Text = "Sunday";
		// 
		// m_optWorkMonday
		// 
		this.m_optWorkMonday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkMonday.Location = new System.Drawing.Point(88, 112);
		this.m_optWorkMonday.Name = "m_optWorkMonday";
		this.m_optWorkMonday.Size = new System.Drawing.Size(72, 24);
		this.m_optWorkMonday.TabIndex = 6;
		this.m_optWorkMonday.Text = "Monday";
		// 
		// m_optWorkTuesday
		// 
		this.m_optWorkTuesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkTuesday.Location = new System.Drawing.Point(168, 112);
		this.m_optWorkTuesday.Name = "m_optWorkTuesday";
		this.m_optWorkTuesday.Size = new System.Drawing.Size(72, 24);
		this.m_optWorkTuesday.TabIndex = 7;
		this.m_optWorkTuesday.Text = "Tuesday";
		// 
		// m_optWorkWednesday
		// 
		this.m_optWorkWednesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkWednesday.Location = new System.Drawing.Point(248, 112);
		this.m_optWorkWednesday.Name = "m_optWorkWednesday";
		this.m_optWorkWednesday.Size = new System.Drawing.Size(88, 24);
		this.m_optWorkWednesday.TabIndex = 8;
		this.m_optWorkWednesday.Text = "Wednesday";
		// 
		// m_optWorkThursday
		// 
		this.m_optWorkThursday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkThursday.Location = new System.Drawing.Point(344, 112);
		this.m_optWorkThursday.Name = "m_optWorkThursday";
		this.m_optWorkThursday.Size = new System.Drawing.Size(88, 24);
		this.m_optWorkThursday.TabIndex = 9;
		this.m_optWorkThursday.Text = "Thursday";
		// 
		// m_optWorkFriday
		// 
		this.m_optWorkFriday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkFriday.Location = new System.Drawing.Point(8, 144);
		this.m_optWorkFriday.Name = "m_optWorkFriday";
		this.m_optWorkFriday.Size = new System.Drawing.Size(72, 24);
		this.m_optWorkFriday.TabIndex = 10;
		this.m_optWorkFriday.Text = "Friday";
		// 
		// m_optWorkSaturday
		// 
		this.m_optWorkSaturday.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.m_optWorkSaturday.Location = new System.Drawing.Point(88, 144);
		this.m_optWorkSaturday.Name = "m_optWorkSaturday";
		this.m_optWorkSaturday.Size = new System.Drawing.Size(72, 24);
		this.m_optWorkSaturday.TabIndex = 11;
		this.m_optWorkSaturday.Text = "Saturday";
		// 
		// m_btnOk
		// 
		this.m_btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		m_btnOk.DialogResult = DialogResult.OK;
		this.m_btnOk.Location = new System.Drawing.Point(144, 176);
		this.m_btnOk.Name = "m_btnOk";
		this.m_btnOk.TabIndex = 12;
		this.m_btnOk.Text = "&OK";
		this.m_btnOk.Click += new System.EventHandler(this.btnOk_Click);
		// 
		// m_btnCancel
		// 
		this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		m_btnCancel.DialogResult = DialogResult.Cancel;
		this.m_btnCancel.Location = new System.Drawing.Point(240, 176);
		this.m_btnCancel.Name = "m_btnCancel";
		this.m_btnCancel.TabIndex = 13;
		this.m_btnCancel.Text = "Cancel";
		// 
		// ScheduleSettingsDialog
		// 
		this.AcceptButton = this.m_btnOk;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.m_btnCancel;
		this.ClientSize = new System.Drawing.Size(458, 205);
		this.Controls.Add(this.m_btnCancel);
		this.Controls.Add(this.m_btnOk);
		this.Controls.Add(this.m_optWorkSunday);
		this.Controls.Add(this.lbl3);
		this.Controls.Add(this.m_txtAssistantId);
		this.Controls.Add(this.lbl2);
		this.Controls.Add(this.lbl1);
		this.Controls.Add(this.m_chkShowWeekends);
		this.Controls.Add(this.m_optWorkMonday);
		this.Controls.Add(this.m_optWorkTuesday);
		this.Controls.Add(this.m_optWorkWednesday);
		this.Controls.Add(this.m_optWorkThursday);
		this.Controls.Add(this.m_optWorkFriday);
		this.Controls.Add(this.m_optWorkSaturday);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AchieveCalendarOptionsDialog";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Calendar Options...";
		((System.ComponentModel.ISupportInitialize)(this.m_txtAssistantId)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Wired to m_btnOk.Click in InitializeComponent. Because m_btnOk is also the AcceptButton,
	/// pressing Enter runs this handler too, so Enter saves just as a click does.
	/// </summary>
	private void btnOk_Click(object sender, EventArgs e)
	{
		// Saving happens before DialogResult is set, since setting it closes the dialog and the
		// caller may read the model right after.
		SaveSettings();
		this.DialogResult = DialogResult.OK;
	}

}
