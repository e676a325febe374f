/*
 * Collects one line of text in a fixed-size dialog. PoolName reads and writes the text box
 * directly, so callers set it before showing the form and read it after the form closes. The first
 * button returns DialogResult.OK and is the AcceptButton. The second returns Cancel and is the
 * CancelButton, so Enter and Escape close the dialog with those results.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Prompts for the name of a pool.
/// </summary>
public class PoolNameDialog: System.Windows.Forms.Form
    {
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Its Text is the value that PoolName exposes.
    /// </summary>
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public PoolNameDialog()
        {
        this.InitializeComponent();
        }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
        {
        // components stays null unless it is assigned, so this check keeps Dispose from failing.
        if ( disposing && components != null )
            {
            components.Dispose();
            }
        base.Dispose( disposing );
        }

    public virtual string PoolName
        {
        get
            {
            // No trimming or validation is done, so an empty or whitespace name is returned
            // exactly as typed.
            return this.textBox1.Text;
            }
        set
            {
            this.textBox1.Text = value;
            }
        }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
        {
        this.label1 = new System.Windows.Forms.Label();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.label1.Size = new System.Drawing.Size(48, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = StringDecoder.Decode("ᒷᓊᓖᓎᒣ");
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBox1
        // 
        this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBox1.Location = new System.Drawing.Point(48, 8);
        this.textBox1.Name = StringDecoder.Decode("ᓖᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
        this.textBox1.Size = new System.Drawing.Size(314, 20);
        this.textBox1.TabIndex = 1;
        this.textBox1.Text = "";
        // 
        // button1
        // 
        this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.button1.Location = new System.Drawing.Point(93, 48);
        this.button1.Name = StringDecoder.Decode("ᓖᒸᓔᒫᓞᓝᓝᓘᓗ");
        this.button1.TabIndex = 2;
        this.button1.Text = StringDecoder.Decode("ᒸᒴ");
        // 
        // button2
        // 
        this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.button2.Location = new System.Drawing.Point(205, 48);
        this.button2.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.button2.TabIndex = 3;
        this.button2.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // PoolNameDialog
        // 
        this.AcceptButton = this.button1;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.button2;
        this.ClientSize = new System.Drawing.Size(370, 77);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒷᓊᓖᓎᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᒹᓘᓘᓕ");
        this.ResumeLayout(false);

        }
    #endregion
    }
