using System;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;

public partial class ResultAreaForm
{
	private System.ComponentModel.IContainer components;
	private AppointmentWizardStep stepPage;
	private ResultAreaDetailForm detailPage;
	private WishCollectionView wantPage;
	private CandidateWishList candidatePage;
	private PriorityWishList priorityPage;
	private AlternateWishesPage alternatePage;
	private ResultAreaSummaryPage detailPage2;

	/// <summary>
	/// Opens the wish-brainstorming wizard on a document; it works on a copy of the result areas and their wishes.
	/// </summary>
	public ResultAreaForm(DocumentModel document)
		: base(document, true)
	{
		InitializeComponent();
		RequiresDatabaseClone = true;
		CommonInitialization();
	}

	/// <summary>
	/// The wizard's pages in the order it steps through them; it opens on the first.
	/// </summary>
	protected override void InitializeFormControls()
	{
		AddStandardMenus(false, -1, false, true, false, true);
		AddWizardMenu(2, true, true);
		RegisterTab(0L, detailPage);
		RegisterTab(1L, wantPage);
		RegisterTab(2L, candidatePage);
		RegisterTab(3L, priorityPage);
		RegisterTab(4L, alternatePage);
		RegisterTab(5L, detailPage2);
		RegisterTab(6L, stepPage);
		SetActiveTab(detailPage);
		base.InitializeFormControls();
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		UltraToolbar menuToolbar = new UltraToolbar("MenuToolbar");
		this._toolbarsManager = new UltraToolbarsManager(this.components);
		this._statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this._tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage0 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.stepPage = new AppointmentWizardStep();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage1 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.detailPage = new ResultAreaDetailForm();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage2 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.wantPage = new WishCollectionView();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage3 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.candidatePage = new CandidateWishList();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage4 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.priorityPage = new PriorityWishList();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage5 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.alternatePage = new AlternateWishesPage();
		ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPage6 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.detailPage2 = new ResultAreaSummaryPage();
		((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this._tabStrip)).BeginInit();
		this._tabStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// toolbars
		// 
		this._toolbarsManager.DockWithinContainer = this;
		this._toolbarsManager.DockWithinContainerBaseType = typeof(DocumentInformationForm);
		menuToolbar.DockedColumn = 0;
		menuToolbar.DockedRow = 0;
		menuToolbar.IsMainMenuBar = true;
		menuToolbar.Text = "Menu";
		this._toolbarsManager.Toolbars.AddRange(new UltraToolbar[] { menuToolbar });
		// 
		// status bar
		// 
		this._statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
		this._statusBar.Name = "statusBar";
		// 
		// pages
		// 
		this._tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Name = "tabStrip";
		tabPage1.Text = "Details";
		tabPage1.Controls.Add(this.detailPage);
		this.detailPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage1);
		tabPage2.Text = "Want";
		tabPage2.Controls.Add(this.wantPage);
		this.wantPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage2);
		tabPage3.Text = "Candidates";
		tabPage3.Controls.Add(this.candidatePage);
		this.candidatePage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage3);
		tabPage4.Text = "Priorities";
		tabPage4.Controls.Add(this.priorityPage);
		this.priorityPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage4);
		tabPage5.Text = "Alternatives";
		tabPage5.Controls.Add(this.alternatePage);
		this.alternatePage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage5);
		tabPage6.Text = "Summary";
		tabPage6.Controls.Add(this.detailPage2);
		this.detailPage2.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage6);
		// The closing page: another result area (back to the first page) or Finish.
		tabPage0.Text = "Finish";
		tabPage0.Controls.Add(this.stepPage);
		this.stepPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tabStrip.Controls.Add(tabPage0);
		// 
		// ResultAreaForm
		// 
		this.ClientSize = new System.Drawing.Size(680, 500);
		this.Controls.Add(this._tabStrip);
		this.Controls.Add(this._statusBar);
		this.Name = "ResultAreaForm";
		this.Text = "Wish Brainstorming";
		((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this._tabStrip)).EndInit();
		this._tabStrip.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
