/*
 * A document view that lists metrics in a grid on the top pane and charts the active row's metric
 * in the bottom pane, under a strip of check boxes. Activating a grid row pushes its metric into
 * the chart. One check groups the grid by owner, one shows the group-by box, and one hides or
 * shows the chart pane. The split is kept as a fraction of the view height in splitterPosition: it
 * is updated when the splitter moves, reapplied on resize and load, and saved with the pane check
 * into the view's preferences. The action handlers create metrics and tracking entries, change
 * owners and open the graph dialog, recording edits for Undo through the model.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Dalriza.Command;
using Dalriza.Achieve.Model;

public partial class AppointmentView : ChildViewBase
{
	/// <summary>
	/// The record list is built over the document's database after InitializeComponent, so the grid
	/// and other controls exist before SetRecordList attaches it.
	/// </summary>
	public AppointmentView(DocumentModel document) : base(document)
	{
		InitializeComponent();

		resultList = new MetricCollectionBase(document.GetDatabase(), null);
		SetRecordList(resultList);
	}

	private System.Windows.Forms.Panel panel1;
	private RecordGrid grdItems;
	private System.Windows.Forms.Label lblFilter;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor cboFilter;
	private MetricCollectionBase resultList;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFilter;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowGroupBy;
	private MetricChart sampleSchedule;
	private System.Windows.Forms.Panel pnlSplitTop;
	private System.Windows.Forms.Panel frmSplitBottom;
	private System.Windows.Forms.Splitter splitter1;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDraggableAppointments;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Mirrors chkFilter.Checked; UpdateScheduleView reads it to decide whether the grid is grouped
	/// by OwnerText.
	/// </summary>
	private bool filterChecked;
	/// <summary>
	/// Fraction of the view height given to the top pane. ApplySplitRatio keeps it between 0.1 and
	/// 0.9, so the starting value of 0 becomes 0.1 the first time the ratio is applied.
	/// </summary>
	private double splitterPosition;

	/// <summary>
	/// One router is shared by every instance, with ChildViewBase.DefaultRoute as its third
	/// argument; the view is passed in on each Handle call.
	/// </summary>
	protected static AttributeCommandRouter router = new AttributeCommandRouter(typeof(AppointmentView), null, ChildViewBase.DefaultRoute);
	/// <summary>
	/// All commands for this view go through the shared static router.
	/// </summary>
	public override bool RouteCommand(CommandInfo cmd, CommandHandleCode handleCode, object data) {
		return router.Handle(this, cmd, handleCode, data);
	}

	public override long GetCommandContextId() {
		return (long)Dalriza.Achieve.CommandContexts.MetricsView;
	}

    public override void NewItem() {
        // The first selected item is read but not passed on to the new item.
        System.Collections.ArrayList items = GetSelectedRecords();
        MetricRecord existingItem = null;
        if(items.Count > 0) { 
            existingItem = (MetricRecord)items[0];
        }		
					
		// The new metric is added through ExecuteCommand with a CreateItemCommand so that Undo can
		// remove it. The structural refresh runs before its form opens, since the set of rows has
		// changed.
		MetricRecord item = new MetricRecord(GetModel().GetDatabase());
		CreateItemCommand uCom = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒶᓎᓝᓛᓒᓌ"), item);
		ExecuteCommand(uCom);					
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
		OpenRecordForm(item, true);
    }

	/// <summary>
	/// The first selected metric, null when none is selected.
	/// </summary>
	protected MetricRecord SelectedMetric() {
		// Only the first selected record counts; if that record is not a metric, the result is
		// also null.
		ArrayList items = GetSelectedRecords();
		return items.Count > 0 ? items[0] as MetricRecord : null;
	}

	/// <summary>
	/// Actions > Add Tracking Entry: the tracking entry dialog suggests the metric's target for the
	/// day; on OK the entry (date, type, target amount and value) joins the metric's entries, kept for
	/// Undo.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.MetricActionsAddTrackingEntry)]
	protected void OnAddTrackingEntry(CommandInfo command) {
		// Nothing happens when no metric is selected.
		MetricRecord metric = SelectedMetric();
		if(metric == null)
			return;
		using(MetricTargetDialog dialog = new MetricTargetDialog()) {
			// The entries are passed in a new ArrayList, so changes to that list inside the dialog
			// do not reach the collection the metric returned.
			dialog.Populate(metric.OwnerText, metric.MetricId, DateTime.Now, metric.Type, metric.Title,
				metric.HasObjectiveTarget, metric.ObjectiveTarget, metric.ObjectiveAutoTarget, metric.ObjectiveStartDate, metric.ObjectiveTargetDate, metric.ObjectiveStartValue,
				metric.ContributionTargetType, metric.DefaultContributionTarget, metric.DefaultCTMonday, metric.DefaultCTTuesday, metric.DefaultCTWednesday,
				metric.DefaultCTThursday, metric.DefaultCTFriday, metric.DefaultCTSaturday, metric.DefaultCTSunday,
				metric.AutoCTIncreaseType, metric.AutoCTIncreaseAmount, metric.AutoCTIncreaseFrom, metric.AutoCTIncreaseMin, metric.AutoCTIncreaseMax,
				new ArrayList(metric.GetEntries()));
			// Any result other than OK leaves the data untouched.
			if(AppInfo.ShowDialog(dialog, GetMainForm()) != DialogResult.OK)
				return;
			MetricTrackingEntryRecord entry = new MetricTrackingEntryRecord(GetModel().GetDatabase());
			entry.MetricId = metric.MetricId;
			entry.EntryDateTime = dialog.TrackingDate();
			entry.Type = dialog.TrackingEntryType();
			entry.Target = dialog.PrimaryResult();
			entry.Value = dialog.SecondaryResult();
			// The entry is linked by MetricId and added through ExecuteCommand so Undo can remove
			// it. The database-level refresh then updates every view of the document.
			ExecuteCommand(new CreateItemCommand("New Tracking Entry", entry));
			UpdateDocumentViews(this, DocumentChangeLevel.Database);
		}
	}

	/// <summary>
	/// Actions > Change Owner: the selected metrics go to the goal or dream picked, kept for Undo.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.MetricActionsChangeOwner)]
	protected void OnChangeOwner(CommandInfo command) {
		ArrayList items = GetSelectedRecords();
		Guid ownerId;
		// Stops when nothing is selected or when SelectOwner returns false, in which case no edit
		// is made.
		if(items.Count == 0 || !MetricRecord.SelectOwner(GetModel(), out ownerId))
			return;
		// Each metric's change is added to one composite action, so a single Undo reverts the
		// owner change for the whole selection.
		CompositeAction action = new CompositeAction("Change Owner");
		foreach(object item in items) {
			// Selected records that are not metrics are skipped.
			MetricRecord metric = item as MetricRecord;
			if(metric == null)
				continue;
			// The finally block makes EndEdit run even if setting OwnerId throws, and the undo
			// action is taken only after the edit is closed.
			metric.BeginEdit();
			try {
				metric.OwnerId = ownerId;
			} finally {
				metric.EndEdit();
			}
			action.AddAction(metric.CreateUndoAction(false));
		}
		// RecordAction only records the composite, because the edits are already applied; it is
		// not executed again.
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Actions > View Performance Graph: the selected metric's chart in the performance window.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.MetricActionsViewPerformanceGraph)]
	protected void OnViewPerformanceGraph(CommandInfo command) {
		MetricRecord metric = SelectedMetric();
		if(metric == null)
			return;
		// The using block disposes the dialog once it closes.
		using(AppointmentDialog dialog = new AppointmentDialog(metric)) {
			AppInfo.ShowDialog(dialog, GetMainForm());
		}
	}

    protected override void OnResize(System.EventArgs e)
    {
        base.OnResize(e);
        // Reapplying the stored ratio on every resize keeps the grid pane proportional to the view
        // height.
        ApplySplitRatio();
    }

    public override void OnViewContainerDataLoaded(bool isModelInitializing) {
        base.OnViewContainerDataLoaded(isModelInitializing);		                          
		
        // Saved layout is restored only after model initialisation has finished.
        if(isModelInitializing == false) {
		
			// Restore saved layout information	
			Dalriza.Model.Preferences props = GetFilterState();
			// Both keys are optional. A missing key leaves splitterPosition or the check as it
			// was. Setting the check raises its CheckedChanged handler, which shows or hides the
			// chart pane.
			if(props != null) {
				if(props.HasProperty(StringDecoder.Decode("ᒼᓙᓕᓒᓝᓝᓎᓛᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎ"))) {
					splitterPosition = props.Double(StringDecoder.Decode("ᒼᓙᓕᓒᓝᓝᓎᓛᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎ"));
				}
				if(props.HasProperty(StringDecoder.Decode("ᒼᓑᓘᓠᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎ"))) {
					chkDraggableAppointments.Checked = props.Boolean(StringDecoder.Decode("ᒼᓑᓘᓠᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎ"));
				}
			}

            // Applied even when nothing was saved, so the clamped default ratio still sets the
            // pane heights.
            ApplySplitRatio();
        }
		
    }

	protected void SetDetailVisible(bool show) {
        // Docking order matters: the top pane is set to Top before the splitter and bottom pane
        // appear, and set to Fill only after they are hidden, so it fills the space they leave.
        if(show) {						
            pnlSplitTop.Dock = DockStyle.Top;				
          	splitter1.Visible = true;				
            frmSplitBottom.Visible = true;
        } else {
			splitter1.Visible = false;						
			frmSplitBottom.Visible = false;
			pnlSplitTop.Dock = DockStyle.Fill;
		}
	}
	
	protected override void ModelUpdated(DocumentChangeLevel dcl)
	{
		base.ModelUpdated (dcl);
		// The chart is reloaded on every model update so it tracks the data in the grid.
		sampleSchedule.ReloadChart();
	}

	protected override void SaveViewDataToDocument() {
		base.SaveViewDataToDocument ();
		// The same two keys that OnViewContainerDataLoaded restores; nothing is saved when there
		// is no preferences object.
		Dalriza.Model.Preferences props = GetFilterState();
		if(props != null) {
			props.SetProperty(StringDecoder.Decode("ᒼᓑᓘᓠᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎ"), chkDraggableAppointments.Checked, true);
			props.SetProperty(StringDecoder.Decode("ᒼᓙᓕᓒᓝᓝᓎᓛᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎ"), splitterPosition, true);
		}
	}

	protected override void UpdateDocumentViews(IView refObj, DocumentChangeLevel level) {
		// Refreshes through the base, then asks the model to refresh all of its views with the
		// same refObj and level; the model step is skipped when there is no model.
		base.UpdateDocumentViews (refObj, level);
		if(GetModel() != null) {
			GetModel().UpdateDocumentViews(refObj, level);
		}
	}

    protected void UpdateSplitRatio()
    {
        // The height guard avoids dividing by zero before the view has been laid out.
        if(Height > 0)
        {
            // Stored as a fraction of the view height, e.g. a 120 pixel split in a 488 pixel view
            // gives about 0.246.
            splitterPosition = splitter1.SplitPosition / (double)Height;
        }
    }
    protected void ApplySplitRatio()
    {
        // The ratio is clamped to 0.1 to 0.9 so neither pane can collapse, e.g. 0.246 of 488 gives
        // a 120 pixel top pane, and a saved 0.95 becomes 0.9.
        splitterPosition = Math.Max(.1, Math.Min(.9, splitterPosition));
        // The cast truncates, so 0.5 of a 489 pixel view gives 244. The panel height and the
        // splitter position both take that value, so they stay in agreement.
        int ph = (int)(Height * splitterPosition);
        pnlSplitTop.Height = ph;
        splitter1.SplitPosition = ph;
    }

	protected override void NextPane() {
		// Focus toggles between the grid and the chart.
		if(grdItems.ContainsFocus)
		{
			sampleSchedule.Focus();
		}
		else 
			grdItems.Focus();
	}

	/// <summary>
	/// The handle is unboxed to a Guid, so a handle of any other type throws InvalidCastException.
	/// </summary>
	protected override DocumentInformationForm CreateInformationForm(object handle, DataRecord parent, bool allowEditing) {
		return new AppointmentInfoForm(GetModel(), (Guid)handle, allowEditing);
	}

	protected override void UpdateVisualStyles() {
		base.UpdateVisualStyles ();
		// After the base styling, the document settings style the strip of filter controls.
		GetModel().GetSettings().ApplyPanelStyle(panel1);
	}

    protected override void RowCellAppearanceHandler(object senders, RecordGrid.RecordInsertEventArgs e)
    {
        base.RowCellAppearanceHandler(senders, e);
        // Rows whose record is not a MetricRecord keep only the base appearance; otherwise
        // GetScheduleColor maps the metric's ScheduleStatus to the cell's fore colour.
        MetricRecord item = e.Position as MetricRecord;
        // Colour is applied only when the row has that cell and the base view allows it.
        if(item != null && e.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")) && AllowColorInRowCellAppearance)
        {
            e.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")].Appearance.ForeColor = MetricRecord.GetScheduleColor(item.ScheduleStatus, GetModel());
        }
    }

	protected override void ReapplyMasters() {
		// Once the base has reapplied its layout, the owner grouping and list refresh are redone
		// so the grouping state still matches filterChecked.
		base.ReapplyMasters ();
		UpdateScheduleView();
	}

	protected override int InformationFormId {
		get {
			// Matches AppointmentInfoForm.ApplicationFormId.
			return 250; 
		}
	}

	/// <summary>
	/// Docked controls are laid out in reverse order of adding, so panel1 takes the top, then
	/// pnlSplitTop, then the splitter, and frmSplitBottom fills what is left. The chart-pane check
	/// starts checked, so the chart shows until a saved preference clears it.
	/// </summary>
	private void InitializeComponent() {
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		this.panel1 = new System.Windows.Forms.Panel();
		this.chkShowGroupBy = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.chkFilter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.cboFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.lblFilter = new System.Windows.Forms.Label();
		this.chkDraggableAppointments = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.grdItems = new RecordGrid();
		this.sampleSchedule = new MetricChart();
		this.pnlSplitTop = new System.Windows.Forms.Panel();
		this.splitter1 = new System.Windows.Forms.Splitter();
		this.frmSplitBottom = new System.Windows.Forms.Panel();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cboFilter)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
		this.pnlSplitTop.SuspendLayout();
		this.frmSplitBottom.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
		this.panel1.Controls.Add(this.chkShowGroupBy);
		this.panel1.Controls.Add(this.chkFilter);
		this.panel1.Controls.Add(this.cboFilter);
		this.panel1.Controls.Add(this.lblFilter);
		this.panel1.Controls.Add(this.chkDraggableAppointments);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
		this.panel1.Size = new System.Drawing.Size(656, 24);
		this.panel1.TabIndex = 1;
		// 
		// chkShowGroupBy
		// 
		appearance1.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance1.ForeColor = System.Drawing.Color.White;
		this.chkShowGroupBy.Appearance = appearance1;
		this.chkShowGroupBy.Location = new System.Drawing.Point(328, 0);
		this.chkShowGroupBy.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒰᓛᓘᓞᓙᒫᓢᒫᓘᓡ");
		this.chkShowGroupBy.Size = new System.Drawing.Size(136, 20);
		this.chkShowGroupBy.TabIndex = 5;
		this.chkShowGroupBy.Text = StringDecoder.Decode("ᒏᒼᓑᓘᓠᒉᒰᓛᓘᓞᓙᒖᒫᓢᒉᒫᓘᓡ");
		this.chkShowGroupBy.UseMnemonics = true;
		this.chkShowGroupBy.CheckedChanged += new System.EventHandler(this.chkShowGroupBy_CheckedChanged);
		// 
		// chkFilter
		// 
		appearance2.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance2.ForeColor = System.Drawing.Color.White;
		appearance2.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
		this.chkFilter.Appearance = appearance2;
		this.chkFilter.Location = new System.Drawing.Point(208, 0);
		this.chkFilter.Name = StringDecoder.Decode("ᓖᒰᓛᓘᓞᓙᒫᓢᒸᓠᓗᓎᓛᒫᓘᓡ");
		this.chkFilter.TabIndex = 4;
		this.chkFilter.Text = StringDecoder.Decode("ᒏᒰᓛᓘᓞᓙᒉᓋᓢᒉᒸᓠᓗᓎᓛ");
		this.chkFilter.UseMnemonics = true;
		this.chkFilter.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
		// 
		// cboFilter
		// 
		this.cboFilter.AutoSize = true;
		this.cboFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.cboFilter.Location = new System.Drawing.Point(56, 0);
		this.cboFilter.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
		this.cboFilter.TabIndex = 3;
		// 
		// lblFilter
		// 
		this.lblFilter.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblFilter.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.lblFilter.Location = new System.Drawing.Point(8, 0);
		this.lblFilter.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
		this.lblFilter.Size = new System.Drawing.Size(40, 23);
		this.lblFilter.TabIndex = 2;
		this.lblFilter.Text = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒣ");
		this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// chkDraggableAppointments
		// 
		appearance3.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance3.ForeColor = System.Drawing.Color.White;
		this.chkDraggableAppointments.Appearance = appearance3;
		this.chkDraggableAppointments.Checked = true;
		this.chkDraggableAppointments.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkDraggableAppointments.Location = new System.Drawing.Point(472, 0);
		this.chkDraggableAppointments.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒿᓒᓎᓠᓎᓛᒫᓘᓡ");
		this.chkDraggableAppointments.Size = new System.Drawing.Size(128, 20);
		this.chkDraggableAppointments.TabIndex = 6;
		this.chkDraggableAppointments.Text = StringDecoder.Decode("ᒼᒏᓑᓘᓠᒉᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎ");
		this.chkDraggableAppointments.UseMnemonics = true;
		this.chkDraggableAppointments.CheckedChanged += new System.EventHandler(this.chkDraggableAppointments_CheckedChanged);
		// 
		// grdItems
		// 
		this.grdItems.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
		this.grdItems.SetAutoSizing(true);
		this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
		this.grdItems.SetCaption(null);
		this.grdItems.Location = new System.Drawing.Point(0, 0);
		this.grdItems.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᒰᓛᓒᓍ");
		this.grdItems.SetCaption(null);
		this.grdItems.SetEditable(false);
		this.grdItems.SetAllowDelete(false);
		this.grdItems.Size = new System.Drawing.Size(656, 120);
		this.grdItems.SyncWithCurrencyManager = false;
		this.grdItems.TabIndex = 0;
		this.grdItems.AfterRowActivate += new System.EventHandler(this.grdItems_AfterRowActivate);
		// 
		// sampleSchedule
		// 
		this.sampleSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
		this.sampleSchedule.Location = new System.Drawing.Point(0, 0);
		this.sampleSchedule.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒿᓒᓎᓠᓎᓛ");
		this.sampleSchedule.Size = new System.Drawing.Size(656, 341);
		this.sampleSchedule.TabIndex = 3;
		// 
		// pnlSplitTop
		// 
		this.pnlSplitTop.Controls.Add(this.grdItems);
		this.pnlSplitTop.Dock = System.Windows.Forms.DockStyle.Top;
		this.pnlSplitTop.Location = new System.Drawing.Point(0, 24);
		this.pnlSplitTop.Name = StringDecoder.Decode("ᓖᒰᓛᓒᓍᒹᓊᓗᓎᓕ");
		this.pnlSplitTop.Size = new System.Drawing.Size(656, 120);
		this.pnlSplitTop.TabIndex = 4;
		// 
		// splitter1
		// 
		this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
		this.splitter1.Location = new System.Drawing.Point(0, 144);
		this.splitter1.Name = StringDecoder.Decode("ᓖᒱᓘᓛᓒᓣᓘᓗᓝᓊᓕᒼᓙᓕᓒᓝᓝᓎᓛ");
		this.splitter1.Size = new System.Drawing.Size(656, 3);
		this.splitter1.TabIndex = 6;
		this.splitter1.TabStop = false;
		this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
		// 
		// frmSplitBottom
		// 
		this.frmSplitBottom.Controls.Add(this.sampleSchedule);
		this.frmSplitBottom.Dock = System.Windows.Forms.DockStyle.Fill;
		this.frmSplitBottom.Location = new System.Drawing.Point(0, 147);
		this.frmSplitBottom.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᓎᓛᒹᓊᓗᓎᓕ");
		this.frmSplitBottom.Size = new System.Drawing.Size(656, 341);
		this.frmSplitBottom.TabIndex = 5;
		// 
		// AppointmentView
		// 
		this.Controls.Add(this.frmSplitBottom);
		this.Controls.Add(this.splitter1);
		this.Controls.Add(this.pnlSplitTop);
		this.Controls.Add(this.panel1);
		this.Name = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜᒿᓒᓎᓠ");
		base.SetCollectionName(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜ"));
		base.SetItemName(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌ"));
		this.Size = new System.Drawing.Size(656, 488);
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.cboFilter)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
		this.pnlSplitTop.ResumeLayout(false);
		this.frmSplitBottom.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Groups the metrics by their owner while the box asks for it, and reads them again.
	/// </summary>
	protected void UpdateScheduleView() {
		// Grouping is added only when OwnerText is not already sorted, so repeated calls never
		// group it twice; clearing the check removes that sort whether or not it was present.
		if(filterChecked) {
			if(!grdItems.IsColumnSorted("OwnerText"))
				grdItems.GroupByColumn("OwnerText", true, null);
		} else {
			grdItems.RemoveSortedColumn("OwnerText");
		}
		// The list is refreshed on every call, grouped or not.
		resultList.Refresh();
	}

	private void chkFilter_CheckedChanged(object sender, System.EventArgs e) {
		filterChecked = chkFilter.Checked;
		UpdateScheduleView();
	}

	private void chkShowGroupBy_CheckedChanged(object sender, System.EventArgs e) {
		// The group-by box is hidden whenever the check is cleared, and the grouping pass then
		// runs again.
		grdItems.DisplayLayout.GroupByBox.Hidden = !chkShowGroupBy.Checked;
		UpdateScheduleView();
	}

	private void grdItems_AfterRowActivate(object sender, System.EventArgs e) {
		// A row without a metric record gives null to the chart.
		sampleSchedule.SetMetric(grdItems.GetRecord(grdItems.ActiveRow) as MetricRecord);
	}

	private void chkDraggableAppointments_CheckedChanged(object sender, System.EventArgs e) {
		// This check shows or hides the splitter and chart pane.
		SetDetailVisible(chkDraggableAppointments.Checked);
	}

	private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
		// Only a drag of the splitter changes the stored ratio; a resize reapplies the ratio
		// instead.
		UpdateSplitRatio();
	}
}
