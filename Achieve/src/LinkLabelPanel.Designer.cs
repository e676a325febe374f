using System;
using System.Drawing;
using System.Windows.Forms;

public class LinkLabelPanel : AppointmentWizardForm.FormAccessor
{
    private System.ComponentModel.IContainer components = null;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel formattedLinkLabel;

    public LinkLabelPanel()
    {
        AppInfo.InitCommonControls();
        InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
	{
		this.formattedLinkLabel = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
		this.SuspendLayout();
		// 
		// formattedLinkLabel
		// 
		this.formattedLinkLabel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
		this.formattedLinkLabel.Location = new System.Drawing.Point(8, 8);
		this.formattedLinkLabel.Name = "ultraFormattedLinkLabel1";
		this.formattedLinkLabel.Size = new System.Drawing.Size(848, 512);
		StatusBarHelper.SetStatusBarText(this.formattedLinkLabel, "");
		this.formattedLinkLabel.TabIndex = 2;
		this.formattedLinkLabel.TabStop = true;
		this.formattedLinkLabel.Value = "<font size=\"4\"><b>Sample Group - Example Agency<br></b></font> <br> <font size=\"2.5\">Overall Pr" +
			"ogress:    <img text=\"Overall Progress\" src=\"BarGraphComplete.gif\" width=100 heig" +
			"ht=17> Part 1 = 5/8<br> COMPLETE?? = <b>NO</b> Project Completion - Need Define" +
			" Activity 4, Validate activity 4, Evaluate and process activity</font$>\r\n\r\n" +
			"<br>\r\n\r\n\r\n\r\n<b><br>\r\nDefine Activity 3 - Make Sure Content of Beacon Finder" +
			" Screen is authored by Example Co\'s Subject matter experts<i><br>\r\nDefine Activity 4 " +
			"- Talk to Appropriate Managers/Directors and have them signoff on Beachfinders " +
			"with Pictures/ other content authored by Example Co\'s Subject matter experts. Show bea" +
			"chfinder page to Jane and .\r\n<br>\r\nValidate Activity 4 - Send the client 4  c" +
			"omplete beachfinders for review.\r\nEvaluate and Process Activity - <br>\r\nActiv" +
			"ity 5 - Find a Solution for a Location-based Coupon for businesses that are loc" +
			"ated near a beach</i> <br>\r\n\r\n<br><br>\r\n\r\nINTERNAL USE ONLY - NOT FOR POSTING" +
			" TO INTERNET: &nbsp;<br>\r\nClient Used Fu(words edited out for security) smile" +
			"s then gave an uncomfortable giggle!<br>\r\nDoesn\'t seem to follow best practice" +
			"s but makes it easy to menu update<br><br>";
		// 
		// InternalHTML
		// 
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.formattedLinkLabel);
		this.Name = "InternalHTML";
		this.Size = new System.Drawing.Size(864, 528);
		StatusBarHelper.SetStatusBarText(this, "");
		this.ResumeLayout(false);

	}
    #endregion

	private void Link_OnClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e)
	{
	
	}
}
