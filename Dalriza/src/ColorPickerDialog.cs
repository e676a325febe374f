/*
 * Edits a foreground colour, an optional hatch ("grid") with its background colour and hatch
 * style, and mirrors each edit onto the preview swatch, which callers read back through Preview.
 * Callers seed the controls with SetForeColor, SetPattern or LoadSettings before showing the
 * dialog. After that, each change handler pushes one value into the swatch and repaints it. OK and
 * Cancel close the dialog with the matching DialogResult.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public class ColorPickerDialog : Form
{
	private System.Windows.Forms.Label label1;
	private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpFore;
	private System.Windows.Forms.GroupBox gbMode;
	private System.Windows.Forms.CheckBox chkGrid;
	private System.Windows.Forms.Label label2;
	private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpBack;
	private System.Windows.Forms.Label label3;
	private HatchStyleCombo cboPaint;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Label label4;
	private HatchSwatch picPRW;
	System.ComponentModel.Container components = null;

	public ColorPickerDialog()
	{
		InitializeComponent();

		DialogKeyHelper.Attach(cboPaint);
	}
	public void SetForeColor(Color fore)
	{
		ucpFore.Color = fore;
		picPRW.SetForeColor(fore);
		picPRW.Invalidate();
	}
	/// <summary>
	/// Always switches the hatch on, so a pattern passed in here is visible in the preview straight
	/// away.
	/// </summary>
	public void SetPattern(Color fore, Color back, HatchStyle hStyle)
	{
		ucpFore.Color = fore;
		picPRW.SetForeColor(fore);
		chkGrid.Checked = true;
		picPRW.SetHatched(true);
		ucpBack.Color = back;
		picPRW.SetBackColor(back);
		cboPaint.SelectMatchingItem(hStyle, 0);
		picPRW.SetHatchStyle(hStyle);
		picPRW.Invalidate();

	}
	/// <summary>
	/// After the controls are filled from the given swatch, CopyFrom copies that swatch into the
	/// preview as a whole, so the preview matches the source.
	/// </summary>
	public void LoadSettings(HatchSwatch ctrl)
	{
		ucpFore.Color = ctrl.GetForeColor();
		chkGrid.Checked = ctrl.GetHatched();
		ucpBack.Color = ctrl.GetBackColor();
		cboPaint.SelectMatchingItem(ctrl.GetHatchStyle(), 0);
		picPRW.CopyFrom(ctrl);
		picPRW.Invalidate();
	}
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		base.OnClosing (e);
		// Only a close that goes ahead shuts any open dropdown of the two colour pickers.
		if (!e.Cancel)
		{
			ucpBack.CloseUp();
			ucpFore.CloseUp();
		}
	}
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	/// <summary>
	/// Gives the live preview control itself, so the caller reads the final colours and style from
	/// it after the dialog closes.
	/// </summary>
	public HatchSwatch Preview
	{
		get 
		{
			return picPRW;
		}
	}

	private void InitializeComponent()
	{
		this.label1 = new System.Windows.Forms.Label();
		this.ucpFore = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
		this.gbMode = new System.Windows.Forms.GroupBox();
		this.cboPaint = new HatchStyleCombo();
		this.label4 = new System.Windows.Forms.Label();
		this.ucpBack = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
		this.label2 = new System.Windows.Forms.Label();
		this.chkGrid = new System.Windows.Forms.CheckBox();
		this.cmdOK = new System.Windows.Forms.Button();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.label3 = new System.Windows.Forms.Label();
		this.picPRW = new HatchSwatch();
		this.gbMode.SuspendLayout();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(64, 23);
		this.label1.TabIndex = 0;
		this.label1.Text = "Foreground: ";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// ucpFore
		// 
		this.ucpFore.Location = new System.Drawing.Point(88, 8);
		this.ucpFore.Name = "ucpFore";
		this.ucpFore.Size = new System.Drawing.Size(160, 21);
		this.ucpFore.TabIndex = 1;
		this.ucpFore.Text = "White";
		this.ucpFore.ColorChanged += new EventHandler(this.ucpFore_ColorChanged);
		// 
		// gbMode
		// 
		this.gbMode.Controls.Add(this.cboPaint);
		this.gbMode.Controls.Add(this.label4);
		this.gbMode.Controls.Add(this.ucpBack);
		this.gbMode.Controls.Add(this.label2);
		this.gbMode.Controls.Add(this.chkGrid);
		this.gbMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.gbMode.Location = new System.Drawing.Point(8, 40);
		this.gbMode.Name = "gbMode";
		this.gbMode.Size = new System.Drawing.Size(240, 112);
		this.gbMode.TabIndex = 2;
		this.gbMode.TabStop = false;
		this.gbMode.Text = "Grid Options";
		// 
		// cboPaint
		// 
		this.cboPaint.SetSwatchSize(new System.Drawing.Size(0, 0));
		this.cboPaint.Location = new System.Drawing.Point(80, 80);
		this.cboPaint.Name = "cboPaint";
		this.cboPaint.SetSelectedValue(null);
		this.cboPaint.Size = new System.Drawing.Size(152, 21);
		this.cboPaint.TabIndex = 4;
		this.cboPaint.SelectionChanged += new EventHandler(this.cboPaint_SelectedIndexChanged);
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(16, 80);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(40, 21);
		this.label4.TabIndex = 3;
		this.label4.Text = "Pattern: ";
		this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// ucpBack
		// 
		this.ucpBack.Location = new System.Drawing.Point(80, 48);
		this.ucpBack.Name = "ucpBack";
		this.ucpBack.Size = new System.Drawing.Size(152, 21);
		this.ucpBack.TabIndex = 2;
		this.ucpBack.Text = "White";
		this.ucpBack.ColorChanged += new EventHandler(this.ucpBack_ColorChanged);
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(16, 48);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(64, 23);
		this.label2.TabIndex = 1;
		this.label2.Text = "Background: ";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// chkGrid
		// 
		this.chkGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkGrid.Location = new System.Drawing.Point(16, 16);
		this.chkGrid.Name = "chkGrid";
		this.chkGrid.Size = new System.Drawing.Size(56, 24);
		this.chkGrid.TabIndex = 0;
		this.chkGrid.Text = "Grid";
		this.chkGrid.CheckedChanged += new EventHandler(this.chkGrid_CheckedChanged);
		// 
		// cmdOK
		// 
		this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cmdOK.Location = new System.Drawing.Point(32, 200);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.TabIndex = 3;
		this.cmdOK.Text = "OK";
		// 
		// cmdCancel
		// 
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cmdCancel.Location = new System.Drawing.Point(152, 200);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.TabIndex = 4;
		this.cmdCancel.Text = "Cancel";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(8, 160);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(48, 23);
		this.label3.TabIndex = 5;
		this.label3.Text = "Preview:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// picPRW
		// 
		this.picPRW.SetBorderColor(System.Drawing.Color.Black);
		this.picPRW.SetHatched(false);
		this.picPRW.Location = new System.Drawing.Point(64, 160);
		this.picPRW.Name = "picPRW";
		this.picPRW.Size = new System.Drawing.Size(176, 23);
		this.picPRW.SetHatchStyle(System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal);
		this.picPRW.TabIndex = 6;
		this.picPRW.TabStop = false;
		// 
		// ColorPickerDialog
		// 
		this.AcceptButton = this.cmdOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(258, 229);
		this.Controls.Add(this.picPRW);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdOK);
		this.Controls.Add(this.gbMode);
		this.Controls.Add(this.ucpFore);
		this.Controls.Add(this.label1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PaperSetting";
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Paper Options";
		this.gbMode.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	private void ucpFore_ColorChanged(object sender, EventArgs e)
	{
		picPRW.SetForeColor(ucpFore.Color);
		picPRW.Invalidate();
	}

	private void chkGrid_CheckedChanged(object sender, EventArgs e)
	{
		picPRW.SetHatched(chkGrid.Checked);
		picPRW.Invalidate();
	}

	private void ucpBack_ColorChanged(object sender, EventArgs e)
	{
		picPRW.SetBackColor(ucpBack.Color);
		picPRW.Invalidate();
	}

	private void cboPaint_SelectedIndexChanged(object sender, EventArgs e)
	{
		// The cast requires the combo's selected value to be a boxed HatchStyle.
		picPRW.SetHatchStyle((HatchStyle) cboPaint.SelectedLabelValue);
		picPRW.Invalidate();
	}

}
