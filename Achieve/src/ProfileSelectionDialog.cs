/*
 * A modal choice form: each of its three action buttons stores a number in selectionOption (1, 2
 * or 3) and closes the form with OK. The third button first runs a nested profile picker and
 * closes the form only if that picker returns OK. A successful pick copies the picker's values
 * into the fields that Key and Label return, and clears the field behind Description.
 * DetailSyncEnabled chooses which help link label is visible, and each help event or link click
 * opens application help.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;

/// <summary>
/// Dialog that lets the user choose how to proceed.
/// </summary>
public partial class ProfileSelectionDialog : Form {
    #region INITIALIZATION
    /// <summary>
    /// Basic constructor.
    /// </summary>
    public ProfileSelectionDialog() {
        // Runs before InitializeComponent, so no control of this form exists yet when it is
        // called.
        DialogHelper.Prepare();
        this.InitializeComponent();
    }

    /// <summary>
    /// Shows the link label that matches the given mode.
    /// </summary>
    /// <param name="on"></param>
    public virtual void DetailSyncEnabled(bool on) {
        // Exactly one of the two labels becomes visible; colorMoneyCalcLabel is hidden in both
        // branches, so this method never shows it.
        if (on) {
            loserRatioPriceModLabel.Visible = true;
            benefitPercentsMoneyCalcLabel.Visible = false;
            colorMoneyCalcLabel.Visible = false;
            this.loserRatioPriceModMode = true;

        } else {
            benefitPercentsMoneyCalcLabel.Visible = true;
            loserRatioPriceModLabel.Visible = false;
            colorMoneyCalcLabel.Visible = false;
            this.loserRatioPriceModMode = false;
        }
    }
    #endregion INITIALIZATION

    #region PROPERTIES
    /// <summary>
    /// Empty until PickProfile succeeds, after which it holds the picker's NewTTypeValue.
    /// </summary>
    public virtual string Key {
        get { return this.newTTypeValue; }
    }

    /// <summary>
    /// Empty until PickProfile succeeds, after which it holds the picker's ObjectType.
    /// </summary>
    public virtual string Label {
        get { return this.createObject; }
    }

    /// <summary>
    /// Starts empty and is set to empty again by every successful PickProfile.
    /// </summary>
    public virtual string Description {
        get { return this.pgValue; }
    }
    #endregion PROPERTIES

    #region PROTECTED METHODS
    /// <summary>
    /// Brings up the new creation dialog and sets new values from it if
    /// the user clicks OK.
    /// </summary>
    protected bool PickProfile(string tType) {
        // The using block disposes the picker whether or not the user confirms, so its values are
        // copied out inside the block.
        using (ProfilePickerDialog dialog = new ProfilePickerDialog()) {
            // A null type leaves the picker's own starting value in place; NewTTButton_Click
            // always passes null.
            if (tType != null) {
                dialog.NewTTypeValue = tType;
            }

            // On any result other than OK no field changes and the method falls through to return
            // false.
            if (dialog.ShowDialog() == DialogResult.OK) {
                this.createObject = dialog.ObjectType;
                this.pgValue = string.Empty;
                this.newTTypeValue = dialog.NewTTypeValue;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A resource release.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// form event
    /// </summary>
    private void NewPCButton_Click(object sender, EventArgs e) {
        // Setting DialogResult on a modal form closes it; selectionOption keeps which button did
        // so, here 2.
        this.selectionOption = 2;

        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// form event
    /// </summary>        
    private void NewTTButton_Click(object sender, EventArgs e) {
        // If the picker is cancelled this form stays open and selectionOption keeps its earlier
        // value.
        if (this.PickProfile(null)) {
            this.selectionOption = 3;

            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// form event
    /// </summary>
    private void RunLastButton_Click(object sender, EventArgs e) {
        this.selectionOption = 1;

        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// form event
    /// </summary>
    private void MainHelp_Click(object sender, HelpEventArgs e) {
        ModelApplication.GetInstance().ShowHelp();
    }

    /// <summary>
    /// form event
    /// </summary>
    private void HelpLink_Click(object sender, EventArgs e) {
        AchieveApplication.GetApplication().ShowApplicationHelp(StringDecoder.Decode("ᓛᓍᓋ"));
    }

    /// <summary>
    /// form event
    /// </summary>
    private void benefitPercentsMoneyCalcLabel_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
        AchieveApplication.GetApplication().ShowApplicationHelp(StringDecoder.Decode("ᓛᓍᓋᓕ"));

        // Help has already been shown above, so the label is told not to open the link itself.
        e.OpenLink = false;
    }

    /// <summary>
    /// form event
    /// </summary>
    private void loserRatioPriceModLabel_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
        AchieveApplication.GetApplication().ShowApplicationHelp(StringDecoder.Decode("ᓛᓍᓠᓕ"));

        e.OpenLink = false;
    }

    /// <summary>
    /// form event
    /// </summary>        
    private void colorMoneyCalcLabel_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
        AchieveApplication.GetApplication().ShowApplicationHelp(StringDecoder.Decode("ᓛᓍᓝᓎᓕ"));

        e.OpenLink = false;
    }
    #endregion PROTECTED METHODS

    #region INSTANCE VARIABLES
    private Button newModuleButton;
    private Button runLastButton;
    private Infragistics.Win.UltraWinEditors.UltraPictureBox hintImage;
    private Button newTemplateButton;
    private Button cancelButton;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel loserRatioPriceModLabel;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel benefitPercentsMoneyCalcLabel;
    private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel colorMoneyCalcLabel;
    private System.Windows.Forms.Label instructionsLabel;
    private System.ComponentModel.Container components = null;
    private bool loserRatioPriceModMode;
    private string newTTypeValue = string.Empty;
    private string createObject = string.Empty;
    private string pgValue = string.Empty;
    /// <summary>
    /// Starts at 1, the same value the run-last button stores.
    /// </summary>
    private int selectionOption = 1;

    #endregion INSTANCE VARIABLES
}
