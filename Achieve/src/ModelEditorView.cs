/*
 * A home overview window for a document: a fixed panel of section headings and link labels. Each
 * link handler passes either a command or a picked project to the nested Presenter, which acts on
 * the main window. The form is its own IView and its own view container. It guards activation and
 * deactivation against nested calls, and refreshes on activation or on a timer tick only while
 * autoRefreshEnabled is set. Project picks go through TypedInformationForm, which shows a
 * RecordPickerForm over a project list built once per window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

public partial class ModelEditorView : DocumentFormBase, IView
{
	/// <summary>
	/// The home overview of the document; the main window that opens it makes it its child.
	/// </summary>
	public ModelEditorView(DocumentModel document, Form mainForm) : base(document)
	{
		InitializeComponent();
		// The main form is cast with as, so any form that is not an AchieveMainForm leaves the
		// presenter with a null main form. OpenReaderView then does nothing, and RunCommand passes
		// the null on.
		presenter = new Presenter(mainForm as AchieveMainForm, document);
		// The window is its own view: the view in front while the overview is.
		OnClientViewLoaded(this);
	}

	public virtual bool IsViewValid
    {
        get
        {
            // A disposed view is never valid; any other state counts as valid.
            return !IsDisposed;
        }
    }
    public void ActivateView()
    {
        if (!isActivating)
        {
            isActivating = true;

            try
            {
                // The event carries this view as its item, so listeners can tell which view became
                // active. It is raised before any refresh.
                OnViewActivated(new ItemEventArgs(this));

                // Re-entrancy guard: if a handler of the activated event calls ActivateView again,
                // the nested call returns at once instead of raising the event twice.
                if (autoRefreshEnabled)
                {
                    Refresh();
                }
            }
            finally
            {
                // Cleared in finally so an exception from a handler or RefreshView does not leave
                // the view stuck, ignoring every later activation.
                isActivating = false;
            }
        }
    }
    /// <summary>
    /// The interface member returns the typed DocumentModel through the IModel-typed property, so
    /// both views of the model are the same object.
    /// </summary>
    IModel IView.Model
    {
        get { return Model; }
    }
    public DocumentModel Model
    {
        get
        {
            return base.GetModel();
        }
    }
    public void DeactivateView()
    {
        if (!isDeactivating)
        {
            // Same guard as activation; the finally below resets it even when a handler throws.
            isDeactivating = true;

            try
            {
                OnViewDeactivated(new ItemEventArgs(this));
            }
            finally
            {
                isDeactivating = false;
            }
        }
    }

    /// <summary>
    /// Holds whatever a caller assigns and is not read anywhere in this class; it stays null until
    /// set.
    /// </summary>
    public IView ParentView 
    {
        get
        {
            return parentView;
        }
        set
        {
            parentView = value;
        }
    }

    public IViewContainer ViewContainer
    {
        get
        {
            // The setter ignores assigned values, so the container is always this view itself.
            return this;
        }
        set
        {
        }
    }

    /// <summary>
    /// Shows the project picker and returns the chosen project, or null when the user cancels or
    /// the active pane is not a project.
    /// </summary>
    protected ProjectEntity TypedInformationForm()
    {
        // The project list is built on first use and reused for every later pick, so it keeps the
        // data context of the model current at that first call.
        if (modelProvider == null)
        {
            // The second constructor argument is passed as null, as given.
            modelProvider = new ProjectCollection(GetModel().GetDatabase(), null);
        }

        using (RecordPickerForm dlg = new RecordPickerForm())
        {
            // Configure the Dialog
            dlg.SetAllowSubmit(false);
            // Cancel and set-to-default are the only extra actions offered; submit and both office
            // options are switched off.
            dlg.SetAllowCancel(true);
            dlg.SetAllowAwayFromOffice(false);
            dlg.SetAllowOutOfOffice(false);
            dlg.SetAllowSetToDefault(true);

            // Add the project list
            dlg.AddPane(modelProvider, true);

            // Show the Dialog
            if (AppInfo.ShowDialog(dlg, null) == DialogResult.OK)
            {
                // Null when the dialog closes with OK but the active pane is not a ProjectEntity;
                // cancel also yields null below.
                return dlg.GetActivePane() as ProjectEntity;
            }
        }

        return null;
    }

    public override object ModelViewContainerId
    {
        get
        {
            // Fixed identifier this view reports as its container id.
            return (int)DocumentViewContainerId.HomeOverview;
        }
    }

	private System.ComponentModel.IContainer components;
	private IView parentView;
	/// <summary>
	/// True only while the activated event is being raised; the next field does the same for
	/// deactivation.
	/// </summary>
	private bool isActivating;
	private bool isDeactivating;
	/// <summary>
	/// Never set in this class, so it keeps its default of false until something else sets it. It
	/// gates the refresh on activation and on each timer tick.
	/// </summary>
	private bool autoRefreshEnabled;
	/// <summary>
	/// Built on the first pick and then shared by every later pick, from whichever link starts it.
	/// </summary>
	private ProjectCollection modelProvider;
	private Presenter presenter;
	private System.Windows.Forms.Label titleLabel;
	private Infragistics.Win.UltraWinEditors.UltraPictureBox headerPictureBox;
	private System.Windows.Forms.Label introLabel;
	private System.Windows.Forms.LinkLabel primaryLinkLabel;
	private System.Windows.Forms.LinkLabel secondaryLinkLabel;
	private System.Windows.Forms.Label firstSectionLabel;
	private System.Windows.Forms.LinkLabel thirdLinkLabel;
	private System.Windows.Forms.LinkLabel fourthLinkLabel;
	private System.Windows.Forms.LinkLabel fifthLinkLabel;
	private System.Windows.Forms.Label secondSectionLabel;
	private System.Windows.Forms.LinkLabel sixthLinkLabel;
	private System.Windows.Forms.LinkLabel seventhLinkLabel;
	private System.Windows.Forms.Label thirdSectionLabel;
	private System.Windows.Forms.LinkLabel eighthLinkLabel;
	private System.Windows.Forms.LinkLabel ninthLinkLabel;
	private System.Windows.Forms.LinkLabel tenthLinkLabel;
	private System.Windows.Forms.Label fourthSectionLabel;
	private System.Windows.Forms.LinkLabel eleventhLinkLabel;
	private System.Windows.Forms.LinkLabel twelfthLinkLabel;
	private System.Windows.Forms.LinkLabel thirteenthLinkLabel;
	private System.Windows.Forms.Panel contentPanel;
	private System.Windows.Forms.LinkLabel fourteenthLinkLabel;
	private Infragistics.Win.UltraWinEditors.UltraPictureBox backgroundPictureBox;
	private UltraFormattedLinkLabel formattedLinkLabelOne;
	private UltraFormattedLinkLabel formattedLinkLabelTwo;
	private System.Windows.Forms.Panel overlayPanel;
	/// <summary>
	/// Created with the components container, so it is disposed along with that container.
	/// </summary>
	private System.Windows.Forms.Timer refreshTimer;
	private System.Windows.Forms.LinkLabel closeLinkLabel;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelEditorView));
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		this.titleLabel = new System.Windows.Forms.Label();
		this.headerPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
		this.introLabel = new System.Windows.Forms.Label();
		this.primaryLinkLabel = new System.Windows.Forms.LinkLabel();
		this.secondaryLinkLabel = new System.Windows.Forms.LinkLabel();
		this.firstSectionLabel = new System.Windows.Forms.Label();
		this.thirdLinkLabel = new System.Windows.Forms.LinkLabel();
		this.fourthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.fifthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.secondSectionLabel = new System.Windows.Forms.Label();
		this.sixthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.seventhLinkLabel = new System.Windows.Forms.LinkLabel();
		this.thirdSectionLabel = new System.Windows.Forms.Label();
		this.eighthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.ninthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.tenthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.fourthSectionLabel = new System.Windows.Forms.Label();
		this.eleventhLinkLabel = new System.Windows.Forms.LinkLabel();
		this.twelfthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.thirteenthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.contentPanel = new System.Windows.Forms.Panel();
		this.formattedLinkLabelOne = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
		this.formattedLinkLabelTwo = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
		this.fourteenthLinkLabel = new System.Windows.Forms.LinkLabel();
		this.closeLinkLabel = new System.Windows.Forms.LinkLabel();
		this.backgroundPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
		this.overlayPanel = new System.Windows.Forms.Panel();
		this.refreshTimer = new System.Windows.Forms.Timer(this.components);
		this.contentPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// titleLabel
		// 
		this.titleLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓛᓎᓋᓞᓌᓑᓎᓝᒉᒶᒼ"), 13.74545f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.titleLabel.Location = new System.Drawing.Point(247, 8);
		this.titleLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.titleLabel.Size = new System.Drawing.Size(328, 23);
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = StringDecoder.Decode("ᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᒹᓛᓘᓌᓎᓜᓜ");
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// headerPictureBox
		// 
		this.headerPictureBox.BackColor = System.Drawing.SystemColors.Window;
		this.headerPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
		this.headerPictureBox.Image = resources.GetObject(StringDecoder.Decode("ᓖᒾᒹᒹᒹᓒᓌᓝᓞᓛᓎᒗᒲᓖᓊᓐᓎ"));
		this.headerPictureBox.Location = new System.Drawing.Point(9, 40);
		this.headerPictureBox.Name = StringDecoder.Decode("ᓖᒾᒹᒹᒹᓒᓌᓝᓞᓛᓎ");
		this.headerPictureBox.Size = new System.Drawing.Size(804, 120);
		this.headerPictureBox.TabIndex = 1;
		// 
		// introLabel
		// 
		this.introLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.introLabel.Location = new System.Drawing.Point(8, 200);
		this.introLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.introLabel.Size = new System.Drawing.Size(800, 24);
		this.introLabel.TabIndex = 3;
		this.introLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒚᒉᒖᒉᒬᓊᓙᓝᓞᓛᓎᒣᒉᒰᓎᓝᒉᒽᓑᓒᓗᓐᓜᒉᒸᓞᓝᒉᓘᓏᒉᓂᓘᓞᓛᒉᒱᓎᓊᓍᒉᓊᓗᓍᒉᒲᓗᓝᓘᒉᓂᓘᓞᓛᒉᒽᓛᓞᓜᓝᓎᓍᒉᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᒼᓢᓜᓝᓎᓖ");
		// 
		// primaryLinkLabel
		// 
		this.primaryLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.primaryLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.primaryLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.primaryLinkLabel.Location = new System.Drawing.Point(248, 232);
		this.primaryLinkLabel.Name = StringDecoder.Decode("ᓖᒺᒽᒮᒵᓊᓋᓎᓕ");
		this.primaryLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.primaryLinkLabel.TabIndex = 5;
		this.primaryLinkLabel.TabStop = true;
		this.primaryLinkLabel.Text = StringDecoder.Decode("ᒺᓞᓒᓌᓔᒉᒽᓊᓜᓔᒉᒮᓗᓝᓛᓢ");
		this.primaryLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.primaryLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.primaryLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UpdateHours);
		// 
		// secondaryLinkLabel
		// 
		this.secondaryLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.secondaryLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.secondaryLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.secondaryLinkLabel.Location = new System.Drawing.Point(24, 232);
		this.secondaryLinkLabel.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᓜᒬᓊᓙᓝᓞᓛᓎ");
		this.secondaryLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.secondaryLinkLabel.TabIndex = 4;
		this.secondaryLinkLabel.TabStop = true;
		this.secondaryLinkLabel.Text = StringDecoder.Decode("ᒭᓎᓏᓒᓗᓎᒉᒹᓛᓘᓓᓎᓌᓝᓜᒘᒽᓊᓜᓔᓜ");
		this.secondaryLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.secondaryLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.secondaryLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSecondaryLinkClicked);
		// 
		// firstSectionLabel
		// 
		this.firstSectionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.firstSectionLabel.Location = new System.Drawing.Point(8, 272);
		this.firstSectionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.firstSectionLabel.Size = new System.Drawing.Size(808, 24);
		this.firstSectionLabel.TabIndex = 6;
		this.firstSectionLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒛᒉᒖᒉᒸᓛᓐᓊᓗᓒᓣᓎᒣᒉᒸᓛᓐᓊᓗᓒᓣᓎᒉᒹᓛᓘᓓᓎᓌᓝᓜᒉᓊᓗᓍᒉᒽᓊᓜᓔᓜᒉᒲᓗᒉᒪᒉᓀᓊᓢᒉᒽᓑᓊᓝᒉᒶᓊᓔᓎᓜᒉᒼᓎᓗᓜᓎ");
		// 
		// thirdLinkLabel
		// 
		this.thirdLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.thirdLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.thirdLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.thirdLinkLabel.Location = new System.Drawing.Point(192, 304);
		this.thirdLinkLabel.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒽᓊᓜᓔᒸᓛᓐᓊᓗᓒᓣᓎᓛᒵᓊᓋᓎᓕ");
		this.thirdLinkLabel.Size = new System.Drawing.Size(160, 23);
		this.thirdLinkLabel.TabIndex = 8;
		this.thirdLinkLabel.TabStop = true;
		this.thirdLinkLabel.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔᒉᒸᓛᓐᓊᓗᓒᓣᓎᓛ");
		this.thirdLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.thirdLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.thirdLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnThirdLinkClicked);
		// 
		// fourthLinkLabel
		// 
		this.fourthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.fourthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.fourthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.fourthLinkLabel.Location = new System.Drawing.Point(24, 304);
		this.fourthLinkLabel.Name = StringDecoder.Decode("ᓖᒭᓎᓏᓒᓗᓎᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.fourthLinkLabel.Size = new System.Drawing.Size(144, 23);
		this.fourthLinkLabel.TabIndex = 7;
		this.fourthLinkLabel.TabStop = true;
		this.fourthLinkLabel.Text = StringDecoder.Decode("ᒸᓛᓐᓊᓗᓒᓣᓎᒉᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.fourthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.fourthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.fourthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnFourthLinkClicked);
		// 
		// fifthLinkLabel
		// 
		this.fifthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.fifthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.fifthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.fifthLinkLabel.Location = new System.Drawing.Point(632, 304);
		this.fifthLinkLabel.Name = StringDecoder.Decode("ᓖᒭᓎᓏᓒᓗᓎᒬᓘᓗᓝᓎᓡᓝᓜ");
		this.fifthLinkLabel.Size = new System.Drawing.Size(144, 23);
		this.fifthLinkLabel.TabIndex = 11;
		this.fifthLinkLabel.TabStop = true;
		this.fifthLinkLabel.Text = StringDecoder.Decode("ᒭᓎᓏᓒᓗᓎᒉᒬᓘᓗᓝᓎᓡᓝᓜ");
		this.fifthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.fifthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.fifthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditStringList);
		// 
		// secondSectionLabel
		// 
		this.secondSectionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.secondSectionLabel.Location = new System.Drawing.Point(8, 344);
		this.secondSectionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.secondSectionLabel.Size = new System.Drawing.Size(808, 24);
		this.secondSectionLabel.TabIndex = 12;
		this.secondSectionLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒜᒉᒖᒉᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒣᒉᒻᓎᓟᓒᓎᓠᒘᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒉᒹᓛᓘᓓᓎᓌᓝᓜᒉᓊᓗᓍᒉᒽᓊᓜᓔᓜᒉᓝᓘᒉᒯᓘᓌᓞᓜᒉᓘᓗᒉᓀᓑᓊᓝᒉᒶᓊᓝᓝᓎᓛᓜᒉᒶᓘᓜᓝ");
		// 
		// sixthLinkLabel
		// 
		this.sixthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.sixthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.sixthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.sixthLinkLabel.Location = new System.Drawing.Point(24, 368);
		this.sixthLinkLabel.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.sixthLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.sixthLinkLabel.TabIndex = 13;
		this.sixthLinkLabel.TabStop = true;
		this.sixthLinkLabel.Text = StringDecoder.Decode("ᒻᓎᓟᓒᓎᓠᒘᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒉᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.sixthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.sixthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.sixthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSixthLinkClicked);
		// 
		// seventhLinkLabel
		// 
		this.seventhLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.seventhLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.seventhLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.seventhLinkLabel.Location = new System.Drawing.Point(248, 368);
		this.seventhLinkLabel.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒽᓊᓜᓔᓜ");
		this.seventhLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.seventhLinkLabel.TabIndex = 14;
		this.seventhLinkLabel.TabStop = true;
		this.seventhLinkLabel.Text = StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒉᒽᓊᓜᓔᓜ");
		this.seventhLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.seventhLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.seventhLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchReaderView2);
		// 
		// thirdSectionLabel
		// 
		this.thirdSectionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.thirdSectionLabel.Location = new System.Drawing.Point(8, 408);
		this.thirdSectionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.thirdSectionLabel.Size = new System.Drawing.Size(808, 24);
		this.thirdSectionLabel.TabIndex = 16;
		this.thirdSectionLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒝᒉᒖᒉᒹᓕᓊᓗᒣᒉᒹᓕᓊᓗᒉᓂᓘᓞᓛᒉᒭᓊᓢᒉᓊᓗᓍᒉᓀᓎᓎᓔᒉᒯᓘᓛᒉᒶᓊᓡᓒᓖᓞᓖᒉᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᓊᓗᓍᒉᒮᓏᓏᓎᓌᓝᓒᓟᓎᓗᓎᓜᓜ");
		// 
		// eighthLinkLabel
		// 
		this.eighthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.eighthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.eighthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.eighthLinkLabel.Location = new System.Drawing.Point(24, 440);
		this.eighthLinkLabel.Name = StringDecoder.Decode("ᓖᓀᓎᓎᓔᓕᓢᒹᓕᓊᓗᓗᓒᓗᓐᓀᓒᓣᓊᓛᓍ");
		this.eighthLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.eighthLinkLabel.TabIndex = 17;
		this.eighthLinkLabel.TabStop = true;
		this.eighthLinkLabel.Text = StringDecoder.Decode("ᓀᓎᓎᓔᓕᓢᒉᒹᓕᓊᓗᓗᓒᓗᓐᒉᓀᓒᓣᓊᓛᓍ");
		this.eighthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.eighthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.eighthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnEighthLinkClicked);
		// 
		// ninthLinkLabel
		// 
		this.ninthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.ninthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.ninthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.ninthLinkLabel.Location = new System.Drawing.Point(248, 440);
		this.ninthLinkLabel.Name = StringDecoder.Decode("ᓖᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎ");
		this.ninthLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.ninthLinkLabel.TabIndex = 18;
		this.ninthLinkLabel.TabStop = true;
		this.ninthLinkLabel.Text = StringDecoder.Decode("ᓀᓎᓎᓔᓕᓢᒉᒼᓌᓑᓎᓍᓞᓕᓎ");
		this.ninthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.ninthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.ninthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnNinthLinkClicked);
		// 
		// tenthLinkLabel
		// 
		this.tenthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.tenthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.tenthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.tenthLinkLabel.Location = new System.Drawing.Point(472, 440);
		this.tenthLinkLabel.Name = StringDecoder.Decode("ᓖᒸᓞᓝᓕᓒᓗᓎᒹᓕᓊᓗ");
		this.tenthLinkLabel.Size = new System.Drawing.Size(80, 23);
		this.tenthLinkLabel.TabIndex = 19;
		this.tenthLinkLabel.TabStop = true;
		this.tenthLinkLabel.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
		this.tenthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.tenthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.tenthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnTenthLinkClicked);
		// 
		// fourthSectionLabel
		// 
		this.fourthSectionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.fourthSectionLabel.Location = new System.Drawing.Point(8, 480);
		this.fourthSectionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		this.fourthSectionLabel.Size = new System.Drawing.Size(800, 24);
		this.fourthSectionLabel.TabIndex = 20;
		this.fourthSectionLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒞᒉᒖᒉᒭᓘᒣᒉᒽᓊᓔᓎᒉᒪᓌᓝᓒᓘᓗᒉᓊᓗᓍᒉᒰᓎᓝᒉᒽᓑᓒᓗᓐᓜᒉᒭᓘᓗᓎ");
		// 
		// eleventhLinkLabel
		// 
		this.eleventhLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.eleventhLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.eleventhLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.eleventhLinkLabel.Location = new System.Drawing.Point(248, 512);
		this.eleventhLinkLabel.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛ");
		this.eleventhLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.eleventhLinkLabel.TabIndex = 22;
		this.eleventhLinkLabel.TabStop = true;
		this.eleventhLinkLabel.Text = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒬᓑᓘᓘᓜᓎᓛ");
		this.eleventhLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.eleventhLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.eleventhLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnEleventhLinkClicked);
		// 
		// twelfthLinkLabel
		// 
		this.twelfthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.twelfthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.twelfthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.twelfthLinkLabel.Location = new System.Drawing.Point(472, 368);
		this.twelfthLinkLabel.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᒸᓞᓝᓕᓒᓗᓎ");
		this.twelfthLinkLabel.Size = new System.Drawing.Size(80, 23);
		this.twelfthLinkLabel.TabIndex = 15;
		this.twelfthLinkLabel.TabStop = true;
		this.twelfthLinkLabel.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
		this.twelfthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.twelfthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.twelfthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnTwelfthLinkClicked);
		// 
		// thirteenthLinkLabel
		// 
		this.thirteenthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.thirteenthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.thirteenthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.thirteenthLinkLabel.Location = new System.Drawing.Point(472, 512);
		this.thirteenthLinkLabel.Name = StringDecoder.Decode("ᓖᒸᓞᓝᓕᓒᓗᓎᒭᓘ");
		this.thirteenthLinkLabel.Size = new System.Drawing.Size(80, 23);
		this.thirteenthLinkLabel.TabIndex = 23;
		this.thirteenthLinkLabel.TabStop = true;
		this.thirteenthLinkLabel.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
		this.thirteenthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.thirteenthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.thirteenthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnThirteenthLinkClicked);
		// 
		// contentPanel
		// 
		this.contentPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.contentPanel.BackColor = System.Drawing.Color.White;
		this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.contentPanel.Controls.Add(this.introLabel);
		this.contentPanel.Controls.Add(this.titleLabel);
		this.contentPanel.Controls.Add(this.headerPictureBox);
		this.contentPanel.Controls.Add(this.secondaryLinkLabel);
		this.contentPanel.Controls.Add(this.primaryLinkLabel);
		this.contentPanel.Controls.Add(this.firstSectionLabel);
		this.contentPanel.Controls.Add(this.fourthLinkLabel);
		this.contentPanel.Controls.Add(this.thirdLinkLabel);
		this.contentPanel.Controls.Add(this.formattedLinkLabelOne);
		this.contentPanel.Controls.Add(this.formattedLinkLabelTwo);
		this.contentPanel.Controls.Add(this.fifthLinkLabel);
		this.contentPanel.Controls.Add(this.secondSectionLabel);
		this.contentPanel.Controls.Add(this.sixthLinkLabel);
		this.contentPanel.Controls.Add(this.seventhLinkLabel);
		this.contentPanel.Controls.Add(this.twelfthLinkLabel);
		this.contentPanel.Controls.Add(this.thirdSectionLabel);
		this.contentPanel.Controls.Add(this.eighthLinkLabel);
		this.contentPanel.Controls.Add(this.ninthLinkLabel);
		this.contentPanel.Controls.Add(this.tenthLinkLabel);
		this.contentPanel.Controls.Add(this.fourthSectionLabel);
		this.contentPanel.Controls.Add(this.fourteenthLinkLabel);
		this.contentPanel.Controls.Add(this.thirteenthLinkLabel);
		this.contentPanel.Controls.Add(this.eleventhLinkLabel);
		this.contentPanel.Controls.Add(this.closeLinkLabel);
		this.contentPanel.Location = new System.Drawing.Point(8, 8);
		this.contentPanel.Name = StringDecoder.Decode("ᓖᒯᓛᓊᓖᓎᒹᓊᓗᓎᓕ");
		this.contentPanel.Size = new System.Drawing.Size(824, 560);
		this.contentPanel.TabIndex = 0;
		// 
		// formattedLinkLabelOne
		// 
		appearance1.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
		this.formattedLinkLabelOne.Appearance = appearance1;
		this.formattedLinkLabelOne.Location = new System.Drawing.Point(384, 304);
		this.formattedLinkLabelOne.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒽᓊᓜᓔᓜᒵᓊᓋᓎᓕ");
		this.formattedLinkLabelOne.Size = new System.Drawing.Size(104, 23);
		this.formattedLinkLabelOne.TabIndex = 9;
		this.formattedLinkLabelOne.TabStop = true;
		this.formattedLinkLabelOne.Value = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔᓜᒣᒉᒙ");
		// 
		// formattedLinkLabelTwo
		// 
		appearance2.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
		this.formattedLinkLabelTwo.Appearance = appearance2;
		this.formattedLinkLabelTwo.Location = new System.Drawing.Point(520, 304);
		this.formattedLinkLabelTwo.Name = StringDecoder.Decode("ᓖᒸᓝᓑᓎᓛᒲᓗᓋᓘᓡᒵᓊᓋᓎᓕ");
		this.formattedLinkLabelTwo.Size = new System.Drawing.Size(88, 23);
		this.formattedLinkLabelTwo.TabIndex = 10;
		this.formattedLinkLabelTwo.TabStop = true;
		this.formattedLinkLabelTwo.Value = StringDecoder.Decode("ᒸᓝᓑᓎᓛᒉᒲᓗᓋᓘᓡᒣᒉᒙ");
		// 
		// fourteenthLinkLabel
		// 
		this.fourteenthLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.fourteenthLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.fourteenthLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.fourteenthLinkLabel.Location = new System.Drawing.Point(24, 512);
		this.fourteenthLinkLabel.Name = StringDecoder.Decode("ᓖᒭᓘᒼᓙᓎᓌᓒᓏᓒᓌᒹᓛᓘᓓᓎᓌᓝ");
		this.fourteenthLinkLabel.Size = new System.Drawing.Size(200, 23);
		this.fourteenthLinkLabel.TabIndex = 21;
		this.fourteenthLinkLabel.TabStop = true;
		this.fourteenthLinkLabel.Text = StringDecoder.Decode("ᒼᓙᓎᓌᓒᓏᓒᓌᒉᒹᓛᓘᓓᓎᓌᓝ");
		this.fourteenthLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.fourteenthLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.fourteenthLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchReaderView3);
		// 
		// closeLinkLabel
		// 
		this.closeLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
		this.closeLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 7.854546f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.closeLinkLabel.LinkColor = System.Drawing.Color.Blue;
		this.closeLinkLabel.Location = new System.Drawing.Point(744, 0);
		this.closeLinkLabel.Name = StringDecoder.Decode("ᓖᒬᓕᓘᓜᓎᒵᓊᓋᓎᓕ");
		this.closeLinkLabel.Size = new System.Drawing.Size(80, 23);
		this.closeLinkLabel.TabIndex = 29;
		this.closeLinkLabel.TabStop = true;
		this.closeLinkLabel.Text = StringDecoder.Decode("ᒬᓕᓘᓜᓎ");
		this.closeLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.closeLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
		this.closeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CloseView);
		// 
		// backgroundPictureBox
		// 
		appearance3.BackColor = System.Drawing.Color.Gold;
		appearance3.BackColor2 = System.Drawing.Color.White;
		appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
		this.backgroundPictureBox.Appearance = appearance3;
		this.backgroundPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
		this.backgroundPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.backgroundPictureBox.Location = new System.Drawing.Point(0, 0);
		this.backgroundPictureBox.Name = StringDecoder.Decode("ᓖᒫᓊᓌᓔᓐᓛᓘᓞᓗᓍᒹᓒᓌᓝᓞᓛᓎ");
		this.backgroundPictureBox.Size = new System.Drawing.Size(842, 674);
		this.backgroundPictureBox.TabIndex = 40;
		// 
		// overlayPanel
		// 
		this.overlayPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.overlayPanel.BackColor = System.Drawing.Color.Gray;
		this.overlayPanel.Location = new System.Drawing.Point(0, 0);
		this.overlayPanel.Name = StringDecoder.Decode("ᓖᒼᓑᓊᓍᓘᓠᒹᓊᓗᓎᓕ");
		this.overlayPanel.Size = new System.Drawing.Size(840, 575);
		this.overlayPanel.TabIndex = 41;
		// 
		// refreshTimer
		// 
		this.refreshTimer.Interval = 20000;
		this.refreshTimer.Tick += new System.EventHandler(this.OnTimerTick);
		// 
		// ModelEditorView
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.AutoScroll = true;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.ClientSize = new System.Drawing.Size(842, 674);
		this.Controls.Add(this.contentPanel);
		this.Controls.Add(this.overlayPanel);
		this.Controls.Add(this.backgroundPictureBox);
		this.MinimumSize = new System.Drawing.Size(850, 712);
		this.Name = StringDecoder.Decode("ᒱᓘᓖᓎᒭᓊᓜᓑᓋᓘᓊᓛᓍᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
		this.Text = StringDecoder.Decode("ᒸᓟᓎᓛᓟᓒᓎᓠ");
		this.contentPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	private void UpdateHours(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.OpenUpdateHoursView();
	}

	private void LaunchReaderView(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// The picked project may be null when the user cancels, and it is passed on unchanged.
		this.presenter.OpenReaderView(TypedInformationForm());
	}
	
	private void EditStringList(object sender, LinkLabelLinkClickedEventArgs e)
	{
		ArrayList items = new ArrayList();
		// The list is filled from the model into a fresh copy, so nothing reaches the model unless
		// the editor closes with OK.
		GetModel().Names(items);
		using (StringListEditorForm editor = new StringListEditorForm())
		{
			editor.SetItems(items);
			if (AppInfo.ShowDialog(editor, null) == DialogResult.OK)
			{
				// Replaces the whole stored list with the edited items; on cancel the model keeps
				// its previous entries.
				GetModel().SetNames(new ArrayList(editor.Items));
			}
		}
	}

	private void LaunchReaderView2(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Link 7 shows the project picker on every click; the project list behind it is the same
		// one link 14 uses.
		this.presenter.OpenReaderView(TypedInformationForm());
	}

	private void OpenMessageStores(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.OpenMessageStoresView();
	}

	private void OpenWebLink(object sender, LinkLabelLinkClickedEventArgs e)
	{
		AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓝᓛᓊᓒᓗᓒᓗᓐᒘᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒹᓛᓘᓌᓎᓜᓜᒘ"));
	}

	private void LaunchReaderView3(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Link 14 uses the same picker and project list as link 7, so both pass a null project
		// when the pick is cancelled.
		this.presenter.OpenReaderView(TypedInformationForm());
	}
	
	private void OnTimerTick(object sender, System.EventArgs e)
	{
		// The timer fires every 20000 ms (20 seconds), but a tick only refreshes while auto
		// refresh is enabled.
		if (autoRefreshEnabled)
		{
			Refresh();
		}
	}

	private void CloseView(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Closes the overview window itself; the link sits in the panel's top right corner.
		Close();
	}

	// Links whose window the code shows by its title: 9 the week schedule, 11 the task chooser,
	// 10/12/13 the master outline.
	private void OnNinthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoWeeklySchedule);
	}

	private void OnTenthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Links 10, 12 and 13 all route the same master outline command, so changing one handler
		// does not affect the others.
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoMasterOutline);
	}

	private void OnEleventhLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoTaskChooser);
	}

	private void OnTwelfthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoMasterOutline);
	}

	private void OnThirteenthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoMasterOutline);
	}

	// Link 2 (defining projects and their tasks) runs the project capture wizard, link 3 (the new
	// task organizer) the next action capture wizard, links 4 and 6 (organizing, reviewing
	// projects) show the projects, link 8 runs the weekly planning wizard.
	private void OnSecondaryLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ToolsProjectCaptureWizard);
	}

	private void OnThirdLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ToolsNextActionCaptureWizard);
	}

	private void OnFourthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoProjects);
	}

	private void OnSixthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ViewGotoProjects);
	}

	private void OnEighthLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.presenter.RunCommand(Dalriza.Achieve.Commands.ToolsWeeklyPlanningWizard);
	}

	/// <summary>
	/// Runs the overview's links on the main window that opened it.
	/// </summary>
	private class Presenter
	{
		/// <summary>
		/// May be null when the opening form was not an AchieveMainForm; OpenReaderView checks for
		/// that.
		/// </summary>
		private AchieveMainForm mainForm;
		private DocumentModel model;

		public Presenter(AchieveMainForm mainForm, DocumentModel model)
		{
			this.mainForm = mainForm;
			this.model = model;
		}

		public void RunCommand(Dalriza.Achieve.Commands command)
		{
			// The command goes out as both its enum member name and its numeric value. For
			// example, ViewGotoProjects becomes CommandInfo("ViewGotoProjects", its value as a
			// long). The presenter is the sender, with the Execute handle code and a null final
			// argument.
			Dalriza.Achieve.MainForm.CommandRoutingHelper.RouteCommand(this, mainForm, model,
				new CommandInfo(command.ToString(), (long)command), Dalriza.Command.CommandHandleCode.Execute, null);
		}

		/// <summary>
		/// Link 1 opens the quick task entry form, as the main window's hot key does.
		/// </summary>
		public void OpenUpdateHoursView()
		{
			// The same routing path as every other link, so this link behaves exactly like running
			// the command from the main window.
			RunCommand(Dalriza.Achieve.Commands.ToolsQuickTaskEntry);
		}

		/// <summary>
		/// Links 7 and 14 (prioritizing a project's tasks, working on a specific project): the task
		/// view shows the picked project's tasks; a cancelled pick shows nothing.
		/// </summary>
		public void OpenReaderView(ProjectEntity project)
		{
			// Both checks are needed: a cancelled pick gives a null project, and the constructor's
			// cast can give a null main form. Either one makes the call do nothing.
			if (project != null && mainForm != null)
			{
				mainForm.SelectTaskInView(project);
			}
		}

		/// <summary>
		/// What this opened is lost; nothing is run.
		/// </summary>
		public void OpenMessageStoresView()
		{
		}
	}
}
