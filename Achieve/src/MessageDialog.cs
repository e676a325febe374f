/*
 * Shows a fixed-size dialog centred on the screen, with no minimize or maximize buttons, whose
 * only content is a label filling the client area with a fixed message. The constructor builds it
 * through InitializeComponent, and Dispose releases the components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

public class MessageDialog : System.Windows.Forms.Form
{        
    private Label m_label;

    private System.ComponentModel.Container components = null;

    public MessageDialog()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_label = new System.Windows.Forms.Label();
        this.SuspendLayout();

        this.m_label.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_label.Location = new System.Drawing.Point(0, 0);
        this.m_label.Name = "m_label";
        this.m_label.Size = new System.Drawing.Size(290, 37);
        this.m_label.TabIndex = 0;
        this.m_label.Text = "If you are seeing this screen, then you have ended your demo.<<br> To continue using your actual data, shutdown Achieve and<< take the shortcut on your desktop named Achieve.";
        this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(290, 37);
        this.Controls.Add(this.m_label);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TmpForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Congrats on using your evaluation copy of Achieve";
        this.ResumeLayout(false);
    }
    #endregion
}
