/*
 * Lists resource records in a grid under a header panel holding a label and a combo box. The
 * constructor builds the controls, applies the grid layout stored under key 150, and binds a
 * ResourceCollectionBase over the document's database as the view's record list. Every command
 * goes through one AttributeCommandRouter that the static constructor builds for the type. A new
 * resource is created by command, the list is refreshed, and the record then opens in a
 * ResourceRecordForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

public class AvailabilityListForm : ChildViewBase
{
	public AvailabilityListForm(DocumentModel document) : base(document)
	{
		InitializeComponent();
		// The grid keeps its column layout in the document, under the resources grid's id.
		detailGrid.ApplyGridLayout(document.GetGridLayout(150L));

		// The collection is kept in a field and also handed to the base as the list the grid
		// shows.
		resourceList = new ResourceCollectionBase(document.GetDatabase(), null);
		SetRecordList(resourceList);
	}

	private static AttributeCommandRouter commandRouter;
	private System.Windows.Forms.Panel headerPanel;
	private RecordGrid detailGrid;
	private ResourceCollectionBase resourceList;
	private System.Windows.Forms.Label titleLabel;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor typeCombo;

	static AvailabilityListForm()
	{
		// Built once per type, before any instance runs, with ChildViewBase.DefaultRoute as its
		// last argument.
		commandRouter = new AttributeCommandRouter(typeof(AvailabilityListForm), null, ChildViewBase.DefaultRoute);
	}

	public override bool RouteCommand(CommandInfo handle, Dalriza.Command.CommandHandleCode route, object param)
	{
		// Every command for this view goes to the shared router, with this instance as the target.
		return commandRouter.Handle(this, handle, route, param);
	}
	
	/// <summary>
	/// Executes the create command first so the resource exists before the list is refreshed. The
	/// new record is then opened in its detail form, flagged as new.
	/// </summary>
	public override void NewItem()
	{
		// The resource is tied to the model's database before the create command receives it.
		Resource resource = new Resource(GetModel().GetDatabase());
		CreateItemCommand command = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒻᓎᓜᓘᓞᓛᓌᓎ"), resource);
		base.ExecuteCommand(command);
		RefreshView();
		OpenRecordForm(resource, true);
	}
	
	protected override void RefreshFilters()
	{
		base.RefreshFilters();
	}
	
	protected override void UpdateDocumentViews(IView entities, Dalriza.Achieve.Model.DocumentChangeLevel changeLevel)
	{
		base.UpdateDocumentViews(entities, changeLevel);
		// GetModel() can be null, so the change is forwarded to it only when present. The base
		// views are updated in either case.
		if (GetModel() != null)
			GetModel().UpdateDocumentViews(entities, changeLevel);
	}
	
	protected override DocumentInformationForm CreateInformationForm(object recordId, DataRecord record, bool newRecord) 
	{
		// recordId must be a boxed Guid, otherwise the cast throws.
		return new ResourceRecordForm(GetModel(), (Guid)recordId, newRecord);
	}
	
	protected override void UpdateVisualStyles()
	{
		base.UpdateVisualStyles();
		// The header panel is styled after the base styles, so the settings' panel style is
		// applied last.
		GetModel().GetSettings().ApplyPanelStyle(headerPanel);
	}
	
	protected override int InformationFormId
	{
		get
		{
			// Same number as the layout key, 150L, used in the constructor.
			return 150;
		}
	}
	
	#region Windows Form Designer generated code
	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.headerPanel = new System.Windows.Forms.Panel();
		this.typeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.titleLabel = new System.Windows.Forms.Label();
		this.detailGrid = new RecordGrid();
		this.headerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.typeCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// headerPanel
		// 
		this.headerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
		this.headerPanel.Controls.Add(this.typeCombo);
		this.headerPanel.Controls.Add(this.titleLabel);
		this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.headerPanel.Location = new System.Drawing.Point(0, 0);
		this.headerPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
		this.headerPanel.Size = new System.Drawing.Size(560, 24);
		this.headerPanel.TabIndex = 0;
		// 
		// typeCombo
		// 
		this.typeCombo.AutoSize = true;
		typeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.typeCombo.Location = new System.Drawing.Point(56, 0);
		this.typeCombo.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
		this.typeCombo.TabIndex = 3;
		// 
		// titleLabel
		// 
		this.titleLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.titleLabel.Location = new System.Drawing.Point(8, 0);
		this.titleLabel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
		this.titleLabel.Size = new System.Drawing.Size(40, 23);
		this.titleLabel.TabIndex = 2;
		this.titleLabel.Text = StringDecoder.Decode("ᒿᓒᓎᓠᒣ");
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// detailGrid
		// 
		this.detailGrid.SetHintText(null);
		this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.detailGrid.Location = new System.Drawing.Point(232, 56);
		this.detailGrid.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᒰᓛᓒᓍ");
		this.detailGrid.SetCaption(null);
		this.detailGrid.SetAllowSort(true);
		this.detailGrid.DisplayLayout.GroupByBox.Hidden = true;
		this.detailGrid.Size = new System.Drawing.Size(320, 120);
		this.detailGrid.SetMultiSelect(true);
		this.detailGrid.TabIndex = 1;
		// 
		// AvailabilityListForm
		// 
		this.Controls.Add(this.detailGrid);
		this.Controls.Add(this.headerPanel);
		this.Name = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒿᓒᓎᓠ");
		this.SetCollectionName(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜ"));
		this.SetItemName(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎ"));
		this.Size = new System.Drawing.Size(560, 240);
		this.headerPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.typeCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
		this.ResumeLayout(false);
	}
	
	#endregion
}
