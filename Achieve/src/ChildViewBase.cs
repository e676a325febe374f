using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Model;
using Dalriza.Record;

/// <summary>
/// Base of the record views a view container window holds: a list of one kind of record in a
/// RecordGrid, over the document. The view finds its grid among its controls, opens a record's
/// information form, records its edits as undoable actions of the document and refreshes when the
/// document tells it of a change.
/// </summary>
public class ChildViewBase : UserControl, IView, ICommandRouter, ICommandContext, IRecordViewSelector, INavigationMemento
{
	/// <summary>
	/// The router every view's own router falls back to.
	/// </summary>
	public static readonly AttributeCommandRouter DefaultRoute = new AttributeCommandRouter(typeof(ChildViewBase), null, null);

	/// <summary>
	/// Shared appearances of a schedule status cell; the views set their colours.
	/// </summary>
	public static readonly Infragistics.Win.Appearance OnScheduleAppearance = new Infragistics.Win.Appearance();
	public static readonly Infragistics.Win.Appearance CloseToDeadlineAppearance = new Infragistics.Win.Appearance();
	public static readonly Infragistics.Win.Appearance BehindScheduleAppearance = new Infragistics.Win.Appearance();
	public static readonly Infragistics.Win.Appearance ScheduledAppearance = new Infragistics.Win.Appearance();
	public static readonly Infragistics.Win.Appearance CompletedAppearance = new Infragistics.Win.Appearance();
	public static readonly Infragistics.Win.Appearance NotScheduledAppearance = new Infragistics.Win.Appearance();

	private DocumentModel document;
	private IView parentView;
	private IViewContainer viewContainer;
	private bool isActivating;
	private string viewName;
	private string viewPreferencePath;
	private string itemName;
	private string collectionName;
	private Preferences filterState = new Preferences();
	private bool allowColorInRowCellAppearance = true;

	/// <summary>
	/// The view's grid: the first RecordGrid added to the view.
	/// </summary>
	protected RecordGrid recordGrid;

	public event ViewEventHandler ViewActivated;
	public event ViewEventHandler ViewDeactivated;

	public ChildViewBase()
	{
	}

	public ChildViewBase(DocumentModel document)
	{
		this.document = document;
		if (document != null)
			document.SaveViewDataRequested += new EventHandler(OnSaveViewDataRequested);
	}

	/// <summary>
	/// The document is about to be saved: the view puts what it still holds into the document.
	/// </summary>
	private void OnSaveViewDataRequested(object sender, EventArgs e)
	{
		SaveViewDataToDocument();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && document != null)
			document.SaveViewDataRequested -= new EventHandler(OnSaveViewDataRequested);
		base.Dispose(disposing);
	}

	#region Document and windows

	public DocumentModel GetModel()
	{
		return document;
	}

	/// <summary>
	/// The main window the view's container is a tab of.
	/// </summary>
	public Form GetMainForm()
	{
		Form form = FindForm();
		if (form != null && form.MdiParent != null)
			return form.MdiParent;
		return form;
	}

	#endregion

	#region IView

	IModel IView.Model
	{
		get { return document; }
	}

	public virtual bool IsViewValid
	{
		get { return !IsDisposed; }
	}

	public void ActivateView()
	{
		if (!ContainsFocus)
			Focus();
		if (!isActivating)
		{
			isActivating = true;
			try
			{
				if (ViewActivated != null)
					ViewActivated(this, new ItemEventArgs(this));
			}
			finally
			{
				isActivating = false;
			}
		}
	}

	public void DeactivateView()
	{
		if (ViewDeactivated != null)
			ViewDeactivated(this, new ItemEventArgs(this));
	}

	public IView ParentView
	{
		get { return parentView; }
		set { parentView = value; }
	}

	public IViewContainer ViewContainer
	{
		get { return viewContainer; }
		set { viewContainer = value; }
	}

	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);
		ActivateView();
	}

	protected override void OnLeave(EventArgs e)
	{
		base.OnLeave(e);
		DeactivateView();
	}

	#endregion

	#region Commands

	public virtual bool RouteCommand(CommandInfo command, CommandHandleCode handleCode, object parameter)
	{
		return DefaultRoute.Handle(this, command, handleCode, parameter);
	}

	public virtual long GetCommandContextId()
	{
		return 0L;
	}

	/// <summary>
	/// Carries out an edit as an undoable action of the document, which then tells the other views.
	/// </summary>
	protected void ExecuteCommand(IUndoableAction action)
	{
		if (document != null)
			document.ExecuteCommand(action, true, this);
		else
			action.Execute();
	}

	#endregion

	#region Records

	/// <summary>
	/// Creates a record of the view's kind and opens it; the view decides what a new item is.
	/// </summary>
	public virtual void NewItem()
	{
	}

	/// <summary>
	/// The id the view's information forms keep their layout under.
	/// </summary>
	protected virtual int InformationFormId
	{
		get { return 0; }
	}

	/// <summary>
	/// The id the information form opens the record by.
	/// </summary>
	protected virtual object GetIFRecordId(DataRecord record)
	{
		return record.RecordId;
	}

	protected virtual DocumentInformationForm CreateInformationForm(object recordId, DataRecord record, bool isNew)
	{
		return null;
	}

	/// <summary>
	/// Opens the record's information form, or activates the one already open on it.
	/// </summary>
	public virtual DocumentInformationForm OpenRecordForm(DataRecord record, bool isNew)
	{
		return OpenRecordForm(record, InformationFormId, isNew);
	}

	/// <summary>
	/// Opens the record's information form kept under the given form id.
	/// </summary>
	protected DocumentInformationForm OpenRecordForm(DataRecord record, int formId, bool isNew)
	{
		if (record == null)
			return null;
		object recordId = GetIFRecordId(record);
		DocumentInformationForm form = document != null ? document.GetInformationForm(formId, recordId) : null;
		if (form != null)
		{
			form.Activate();
			return form;
		}
		form = CreateInformationForm(recordId, record, isNew);
		if (form != null)
		{
			if (document != null)
				document.RegisterInformationForm(formId, recordId, form);
			form.Show();
		}
		return form;
	}

	/// <summary>
	/// A row of the grid was opened (double click, Enter or the open command): its record's form
	/// opens.
	/// </summary>
	private void OnGridRowOpen(object sender, RecordGrid.RowOpenEventArgs e)
	{
		OpenRecordForm(recordGrid.GetRecord(e.Row), false);
	}

	[Command((long)Dalriza.Achieve.Commands.FileOpenSelectedItems)]
	protected void OnOpenSelectedItems(CommandInfo command)
	{
		if (recordGrid != null)
			recordGrid.OpenSelectedRows();
	}

	/// <summary>
	/// The records selected in the view's grid.
	/// </summary>
	public ArrayList GetSelectedRecords()
	{
		if (recordGrid == null)
			return new ArrayList();
		return recordGrid.GetSelectedRecords(true);
	}

	/// <summary>
	/// Selects the record of the given id in the grid; false when the grid does not show it.
	/// </summary>
	public bool SelectById(object recordId)
	{
		if (recordGrid == null)
			return false;
		Infragistics.Win.UltraWinGrid.UltraGridRow row = recordGrid.FindRowById(recordId, recordGrid.Rows, true);
		if (row == null)
			return false;
		recordGrid.ActivateRow(row);
		// The grid goes to its first row when it is entered without an active cell, so the
		// row's first cell is made active too.
		Infragistics.Win.UltraWinGrid.UltraGridColumn first = row.Band != null ? row.Band.GetFirstVisibleCol(recordGrid.ActiveColScrollRegion, false) : null;
		if (first != null)
			recordGrid.ActiveCell = row.Cells[first];
		return true;
	}

	/// <summary>
	/// Back and Forward: the view's place is the record of its grid's active row, selected again
	/// when the user comes back to it.
	/// </summary>
	public object GetViewNavigationMemento()
	{
		DataRecord record = recordGrid != null && recordGrid.ActiveRow != null ? recordGrid.GetRecord(recordGrid.ActiveRow) : null;
		return record != null ? record.RecordId : null;
	}

	public void NavigateToViewMemento(object memento)
	{
		SelectById(memento);
	}

	protected void SetItemName(string name)
	{
		itemName = name;
	}

	protected void SetCollectionName(string name)
	{
		collectionName = name;
	}

	public string ItemName
	{
		get { return itemName; }
	}

	public string CollectionName
	{
		get { return collectionName; }
	}

	#endregion

	#region Grid

	private RecordListBase recordList;

	/// <summary>
	/// The records the view's grid shows.
	/// </summary>
	public RecordListBase RecordList
	{
		get { return recordList; }
	}

	/// <summary>
	/// Gives the view's grid its list of the document's records; the grid is shown once it has
	/// them. The view refreshes the list itself when its filters change (RefreshFilters). A grid
	/// the view gave no column settings gets those the document keeps under the view's command
	/// context id (its saved column filters and record views rest on them).
	/// </summary>
	protected void SetRecordList(RecordListBase list)
	{
		recordList = list;
		if (recordGrid == null)
			AttachGrid(FindGrid(this));
		if (recordGrid != null && list != null)
		{
			GridLayout settings = recordGrid.GetRowStateSource();
			if (settings == null && document != null)
				settings = document.GetGridLayout(GetCommandContextId());
			recordGrid.SetDataSource(list, settings);
			recordGrid.Visible = true;
		}
	}

	protected override void OnControlAdded(ControlEventArgs e)
	{
		base.OnControlAdded(e);
		AttachGrid(e.Control as RecordGrid);
	}

	private void AttachGrid(RecordGrid grid)
	{
		if (recordGrid == null && grid != null)
		{
			recordGrid = grid;
			recordGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(OnGridInitializeRow);
			recordGrid.AddRecordCommittingHandler(new RecordGrid.RecordCommittingEventHandler(OnGridRowOpen));
			recordGrid.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(OnGridBeforeCellUpdate);
			recordGrid.AddDeleteRequestedHandler(new EventHandler(OnGridDeleteRequested));
			recordGrid.AddInsertRequestedHandler(new EventHandler(OnGridInsertRequested));
			recordGrid.AddRecordLoadHandler(new RecordGrid.RecordLoadEventHandler(OnGridRecordsDropped));
			recordGrid.AddContextMenuRequestedHandler(new EventHandler(OnGridContextMenuRequested));
			recordGrid.InitializePrint += new Infragistics.Win.UltraWinGrid.InitializePrintEventHandler(OnGridInitializePrint);
			recordGrid.InitializePrintPreview += new Infragistics.Win.UltraWinGrid.InitializePrintPreviewEventHandler(OnGridInitializePrint);
			InitializeGridIconImages(recordGrid);
		}
	}

	/// <summary>
	/// The printed (or previewed) pages of the grid carry the view's page header.
	/// </summary>
	private void OnGridInitializePrint(object sender, Infragistics.Win.UltraWinGrid.CancelablePrintEventArgs e)
	{
		StringBuilder header = new StringBuilder();
		GetPrintPageHeader(header);
		e.DefaultLogicalPageLayoutInfo.PageHeader = header.ToString();
	}

	/// <summary>
	/// A right-click (or the menu key) on the grid opens its window's grid context menu, where the
	/// window has one.
	/// </summary>
	private void OnGridContextMenuRequested(object sender, EventArgs e)
	{
		string menu = StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		DocumentFormBase container = viewContainer as DocumentFormBase;
		if (container != null && container.ToolbarsManager != null && container.ToolbarsManager.Tools.Exists(menu))
			container.ToolbarsManager.ShowPopup(menu, recordGrid);
	}

	/// <summary>
	/// Insert (or a double click below the rows) on a grid that takes no typed rows makes a new
	/// item of the view's kind.
	/// </summary>
	private void OnGridInsertRequested(object sender, EventArgs e)
	{
		NewItem();
	}

	/// <summary>
	/// Delete on the grid's selected rows deletes their records as one undo step; when one has
	/// records under it, the user is asked first.
	/// </summary>
	private void OnGridDeleteRequested(object sender, EventArgs e)
	{
		ArrayList records = GetSelectedRecords();
		foreach (DataRecord record in records)
			if (IsDeletingRecordWithChildren(record) && AppInfo.ShowMessage("The items under it are deleted too. Delete the selected items?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
		CompositeAction action = new CompositeAction("Delete");
		foreach (DataRecord record in records)
			if (record.IsValid)
				action.AddAction(record.DeleteRecord(true, true));
		document.UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// A value typed into a cell of the grid is an undoable action of the document; the grid's own
	/// changes (paste, moves, undo itself) are not recorded.
	/// </summary>
	private void OnGridBeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
	{
		DataRecord record = recordGrid.GetRecord(e.Cell.Row);
		if (record != null && document != null && !recordGrid.IsSuspended())
			document.UndoManager.RecordAction(new CellValueAction(recordGrid, record.RecordId, e.Cell.Column.Key,
				e.Cell.Value, e.NewValue, DataRecord.ChangeType.Update));
	}

	/// <summary>
	/// Rows dragged in the grid move before, after or under the row they were dropped on, as one
	/// undoable action of the document.
	/// </summary>
	private void OnGridRecordsDropped(object sender, RecordGrid.RecordLoadEventArgs e)
	{
		CompositeAction action = new CompositeAction();
		foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in e.Rows)
			recordGrid.GetRecord(row).MoveRelativeTo(recordGrid.GetRecord(e.Row), e.Placement, action);
		if (document != null)
			document.UndoManager.RecordAction(action);
		recordGrid.RefreshDisplay(false);
	}

	/// <summary>
	/// The first grid among the control's children, also inside panels.
	/// </summary>
	private static RecordGrid FindGrid(Control parent)
	{
		foreach (Control child in parent.Controls)
		{
			RecordGrid grid = child as RecordGrid;
			if (grid == null)
				grid = FindGrid(child);
			if (grid != null)
				return grid;
		}
		return null;
	}

	protected virtual void InitializeGridIconImages(RecordGrid grid)
	{
	}

	/// <summary>
	/// Each row the grid formats passes through RowCellAppearanceHandler.
	/// </summary>
	private void OnGridInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
	{
		RowCellAppearanceHandler(sender, new RecordGrid.RecordInsertEventArgs(e.Row, recordGrid.GetRecord(e.Row), null));
	}

	/// <summary>
	/// Greys the row of a completed or inactive record; views add their own colours after this.
	/// </summary>
	protected virtual void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
	{
		if (e.Position == null || e.Row == null || !AllowColorInRowCellAppearance)
			return;
		int priority = 0;
		bool completed = false;
		bool highlighted = false;
		bool inactive = false;
		bool cancelled = false;
		GetRecordCellAppearancePriorityInfo(true, e.Position, 0L, ref priority, ref completed, ref highlighted, ref inactive, ref cancelled);
		if (completed || inactive || cancelled)
			e.Row.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
	}

	protected virtual void GetRecordCellAppearancePriorityInfo(bool forRow, DataRecord record, long columnId, ref int priority, ref bool completed, ref bool highlighted, ref bool inactive, ref bool cancelled)
	{
		priority = record.GetPriority();
	}

	protected virtual void InitializeCustomAutoCompleteValues()
	{
	}

	/// <summary>
	/// Whether deleting the record also deletes records under it (the view then asks first).
	/// </summary>
	protected virtual bool IsDeletingRecordWithChildren(DataRecord record)
	{
		return false;
	}

	/// <summary>
	/// Whether the selected records can be shown in the master outline.
	/// </summary>
	protected virtual bool CanViewInOutline
	{
		get { return false; }
	}

	/// <summary>
	/// Actions > View in Outline: the master outline opens with the first selected record selected.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsViewInOutline)]
	protected void OnViewInOutline(CommandInfo command)
	{
		ArrayList selected = GetSelectedRecords();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (CanViewInOutline && main != null && selected.Count > 0)
			main.SetOutlineSelection((DataRecord)selected[0]);
	}

	protected virtual void ChangeGridView()
	{
		RefreshFilters();
	}

	protected virtual void ReapplyMasters()
	{
		RefreshView();
	}

	protected virtual void OnCurrentViewCustomized()
	{
		ChangeGridView();
	}

	protected virtual void NextPane()
	{
		SelectNextControl(ActiveControl, true, true, true, true);
	}

	[Command((long)Dalriza.Achieve.Commands.WindowNextPane)]
	protected void OnWindowNextPane(CommandInfo command)
	{
		NextPane();
	}

	protected virtual void GetPrintPageHeader(StringBuilder header)
	{
		if (viewName != null)
			header.Append(viewName);
	}

	protected virtual void GetGridHelpTips(StringBuilder tips, ref bool hasFilterTip)
	{
	}

	/// <summary>
	/// Shows the view's name with the tips the view gives (e.g. which records a filter hides) as
	/// the grid's caption.
	/// </summary>
	protected void ShowGridHelpTips()
	{
		if (recordGrid == null)
			return;
		StringBuilder tips = new StringBuilder();
		if (viewName != null)
			tips.Append(viewName);
		bool hasFilterTip = false;
		GetGridHelpTips(tips, ref hasFilterTip);
		recordGrid.SetCaption(tips.ToString());
	}

	/// <summary>
	/// A record view without a saved filter shows the grid's own column filters only.
	/// </summary>
	protected virtual void ApplyDefaultRecordViewFilter()
	{
		if (recordGrid != null && recordGrid.GetRowStateSource() != null)
			recordGrid.ApplyColumnFilters(true);
	}

	/// <summary>
	/// Puts the saved filter's column filters and sorts on the grid; views add their own filter
	/// values kept in its nested state.
	/// </summary>
	protected virtual void ApplyRecordViewFilter(GridFilterState filter)
	{
		if (recordGrid != null && filter != null)
			filter.ApplyFiltersToGrid(recordGrid);
	}

	/// <summary>
	/// Takes the grid's column filters and sorts into the filter; views add their own filter
	/// values to its nested state. IRecordViewSelector then stores it in the document.
	/// </summary>
	public virtual void SaveRecordViewFilterSnapshot(GridFilterState filter)
	{
		if (recordGrid != null && filter != null)
			filter.CaptureFilters(recordGrid);
	}

	protected virtual void RecordInsertedHandler(object sender, RecordInsertedEventArgs e)
	{
	}

	protected virtual void LoadLayoutData(Preferences layout)
	{
	}

	protected virtual void SaveViewDataToDocument()
	{
	}

	/// <summary>
	/// Whether rows may be coloured by their record's state.
	/// </summary>
	protected bool AllowColorInRowCellAppearance
	{
		get { return allowColorInRowCellAppearance; }
		set { allowColorInRowCellAppearance = value; }
	}

	protected virtual void UpdateVisualStyles()
	{
		if (recordGrid != null)
			recordGrid.Refresh();
	}

	protected virtual void RefreshFilters()
	{
		// A grid laid out without column settings has no saved filters to apply.
		if (recordGrid != null && recordGrid.GetRowStateSource() != null)
			recordGrid.ApplyColumnFilters(false);
	}

	/// <summary>
	/// Re-reads the records and repaints the grid.
	/// </summary>
	public void RefreshView()
	{
		RefreshFilters();
		if (recordGrid != null)
			recordGrid.Refresh();
	}

	#endregion

	#region Record views and filters

	private CustomRecordView currentRecordView;
	private GridFilterState currentRecordViewFilter;

	public event EventHandler CurrentRecordViewChanged;

	private ProjectDataSet GetDatabase()
	{
		return document != null ? document.GetDatabase() : null;
	}

	private void OnCurrentRecordViewChanged()
	{
		ShowGridHelpTips();
		if (CurrentRecordViewChanged != null)
			CurrentRecordViewChanged(this, EventArgs.Empty);
	}

	public void FocusViewSelectorClient()
	{
		if (recordGrid != null)
			recordGrid.Focus();
		else
			Focus();
	}

	/// <summary>
	/// The record views the document keeps for this view (by its command context id); a view
	/// that has none yet gets its untitled default one.
	/// </summary>
	public ArrayList GetRecordViewList()
	{
		ProjectDataSet database = GetDatabase();
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter("ViewId", RecordFilterOperator.Equal, GetCommandContextId());
		ArrayList views = CustomRecordView.LoadByCriteria(database, criteria);
		if (views.Count == 0)
		{
			CustomRecordViewData view = new CustomRecordViewData(database);
			view.ViewId = GetCommandContextId();
			view.Name = viewName != null ? viewName : string.Empty;
			view.Untitled = true;
			view.ViewType = RecordViewType.Grid;
			views.Add(view);
		}
		return views;
	}

	/// <summary>
	/// The saved filters of the record view, read back from the document.
	/// </summary>
	public ArrayList GetRecordViewFilters(CustomRecordView recordView)
	{
		RecordGridFilterListBase list = new RecordGridFilterListBase(GetDatabase(), null);
		list.FilterOnRecordViewId(recordView.CustomRecordViewEntryId);
		ArrayList filters = new ArrayList();
		foreach (RecordGridFilter record in list)
			filters.Add(ReadRecordViewFilter(record));
		return filters;
	}

	/// <summary>
	/// A saved filter as the grid applies it (the reverse of RecordGridFilterRecord.CopyFromData).
	/// </summary>
	private GridFilterState ReadRecordViewFilter(RecordGridFilter record)
	{
		GridFilterState filter = new GridFilterState(recordGrid != null ? recordGrid.GetRowStateSource() : null, record.FilterId);
		filter.SetDisplayName(record.Name);
		filter.DeserializeFilters(record.ColumnFilter);
		filter.SetOrOperator(record.LogicalOperator == Dalriza.Record.RecordGridFilters.RGFilterLogicalOperator.Or);
		if (record.CustomData.Length > 0)
			filter.GetNestedState().LoadXML(record.CustomData);
		filter.SetFirstOperand(record.Sort1Name);
		filter.SetFirstFlag(record.Sort1Ascending);
		filter.SetSecondOperand(record.Sort2Name);
		filter.SetSecondFlag(record.Sort2Ascending);
		filter.SetThirdOperand(record.Sort3Name);
		filter.SetThirdFlag(record.Sort3Ascending);
		filter.SetFourthOperand(record.Sort4Name);
		filter.SetFourthFlag(record.Sort4Ascending);
		filter.SetDirty(false);
		return filter;
	}

	public void SelectRecordView(CustomRecordView recordView)
	{
		currentRecordView = recordView;
		currentRecordViewFilter = null;
		ApplyDefaultRecordViewFilter();
		OnCurrentRecordViewChanged();
	}

	/// <summary>
	/// Applies the saved filter to the grid; null goes back to the record view's default.
	/// </summary>
	public void SelectRecordViewFilter(GridFilterState viewFilter)
	{
		currentRecordViewFilter = viewFilter;
		if (viewFilter != null)
			ApplyRecordViewFilter(viewFilter);
		else
			ApplyDefaultRecordViewFilter();
		OnCurrentRecordViewChanged();
	}

	public long GetCurrentRecordViewId()
	{
		return currentRecordView != null ? currentRecordView.ViewId : GetCommandContextId();
	}

	public GridFilterState GetCurrentRecordViewFilter()
	{
		return currentRecordViewFilter;
	}

	/// <summary>
	/// The record view commands work on: the selected one, else the view's first.
	/// </summary>
	private CustomRecordView GetCurrentRecordView()
	{
		if (currentRecordView == null)
			currentRecordView = (CustomRecordView)GetRecordViewList()[0];
		return currentRecordView;
	}

	/// <summary>
	/// A new, empty filter of the record view, kept in the document.
	/// </summary>
	public GridFilterState CreateNewRecordViewFilter(CustomRecordView recordView)
	{
		GridFilterState filter = new GridFilterState(recordGrid != null ? recordGrid.GetRowStateSource() : null);
		filter.SetDisplayName(string.Empty);
		RecordGridFilterRecord record = new RecordGridFilterRecord(GetDatabase());
		record.RecordViewId = recordView.CustomRecordViewEntryId;
		record.CopyFromData(filter);
		filter.SetDirty(false);
		return filter;
	}

	/// <summary>
	/// Takes the grid's state into the filter (SaveRecordViewFilterSnapshot, which views extend)
	/// and stores it in the document.
	/// </summary>
	void IRecordViewSelector.SaveRecordViewFilterSnapshot(GridFilterState filter)
	{
		SaveRecordViewFilterSnapshot(filter);
		RecordGridFilterRecord record = GetDatabase().RecordGridFilters.FindById(filter.GetId());
		if (record == null)
		{
			record = new RecordGridFilterRecord(GetDatabase());
			record.RecordViewId = GetCurrentRecordView().CustomRecordViewEntryId;
		}
		record.CopyFromData(filter);
		filter.SetDirty(false);
	}

	public void DeleteRecordView(CustomRecordView recordView)
	{
		foreach (GridFilterState filter in GetRecordViewFilters(recordView))
			DeleteRecordViewFilter(filter);
		if (recordView == currentRecordView)
			currentRecordView = null;
		recordView.DeleteRecord(false, true);
		OnCurrentRecordViewChanged();
	}

	public void DeleteRecordViewFilter(GridFilterState viewFilter)
	{
		RecordGridFilterRecord record = GetDatabase().RecordGridFilters.FindById(viewFilter.GetId());
		if (record != null)
			record.DeleteRecord(false, true);
		if (currentRecordViewFilter != null && currentRecordViewFilter.GetId() == viewFilter.GetId())
			SelectRecordViewFilter(null);
	}

	/// <summary>
	/// The document's one record of filter shortcuts; made when a shortcut is first set.
	/// </summary>
	private ShortcutRecord GetShortcutRecord(bool create)
	{
		ArrayList records = GetDatabase().FilterShortcuts.SelectBase(null);
		if (records.Count > 0)
			return (ShortcutRecord)records[0];
		return create ? new ShortcutRecord(GetDatabase()) : null;
	}

	public void SetRecordViewFilterShortcut(GridFilterState aFilter, int shortcutKey)
	{
		ShortcutRecord record = GetShortcutRecord(true);
		FilterShortcutSet shortcuts = new FilterShortcutSet();
		record.SaveShortcuts(shortcuts);
		shortcuts.Set(aFilter != null ? aFilter.GetId() : Guid.Empty, shortcutKey);
		record.LoadShortcuts(shortcuts);
	}

	/// <summary>
	/// The shortcut numbers (1-9) bound to saved filters of this view's record views, each with
	/// its filter.
	/// </summary>
	public Hashtable GetRecordViewFilterShortcutTable()
	{
		Hashtable table = new Hashtable();
		ShortcutRecord record = GetShortcutRecord(false);
		if (record == null)
			return table;
		FilterShortcutSet shortcuts = new FilterShortcutSet();
		record.SaveShortcuts(shortcuts);
		ProjectDataSet database = GetDatabase();
		for (int slot = 1; slot <= 9; slot++)
		{
			Guid filterId = shortcuts.Get(slot);
			RecordGridFilterRecord filter = DataRecord.IsValidId(filterId) ? database.RecordGridFilters.FindById(filterId) : null;
			if (filter == null)
				continue;
			CustomRecordViewData view = database.CustomRecordViews.FindById(filter.RecordViewId);
			if (view != null && view.ViewId == GetCommandContextId())
				table[slot] = ReadRecordViewFilter(filter);
		}
		return table;
	}

	public virtual bool RecordViewSupportsOrColumnFilters(CustomRecordView aRecordView)
	{
		return aRecordView.ViewType == RecordViewType.Grid;
	}

	/// <summary>
	/// View > Filter Shortcut 1-9: applies the saved filter bound to the shortcut.
	/// </summary>
	[CommandRangeAttribute((long)Dalriza.Achieve.Commands.ViewFilterShortcut1, (long)Dalriza.Achieve.Commands.ViewFilterShortcut9)]
	protected void OnFilterShortcut(CommandInfo command)
	{
		int slot = (int)(command.GetId() - (long)Dalriza.Achieve.Commands.ViewFilterShortcut1) + 1;
		GridFilterState filter = (GridFilterState)GetRecordViewFilterShortcutTable()[slot];
		if (filter != null)
			SelectRecordViewFilter(filter);
	}

	/// <summary>
	/// View > Views and Filters: selects the record view or saved filter given; a name saves the
	/// grid's column filters and sorts as a new filter of the current record view under that name.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewViewsAndFilters, true)]
	protected void OnViewsAndFilters(CommandInfo command, object parameter)
	{
		if (parameter is CustomRecordView)
			SelectRecordView((CustomRecordView)parameter);
		else if (parameter is GridFilterState)
			SelectRecordViewFilter((GridFilterState)parameter);
		else if (parameter is string)
		{
			GridFilterState filter = CreateNewRecordViewFilter(GetCurrentRecordView());
			filter.SetDisplayName((string)parameter);
			((IRecordViewSelector)this).SaveRecordViewFilterSnapshot(filter);
			currentRecordViewFilter = filter;
			OnCurrentRecordViewChanged();
		}
		else
			FocusViewSelectorClient();
	}

	/// <summary>
	/// View > Views and Filters Favorites: binds the current saved filter to the shortcut number given.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewViewsAndFiltersFavorites, true)]
	protected void OnViewsAndFiltersFavorites(CommandInfo command, object parameter)
	{
		if (parameter is int && currentRecordViewFilter != null)
			SetRecordViewFilterShortcut(currentRecordViewFilter, (int)parameter);
	}

	/// <summary>
	/// View > Customize Current View: keeps the grid's present column filters and sorts in the
	/// current saved filter; the view then takes up the change.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewCustomizeCurrentView)]
	protected void OnCustomizeCurrentView(CommandInfo command)
	{
		if (currentRecordViewFilter != null)
			((IRecordViewSelector)this).SaveRecordViewFilterSnapshot(currentRecordViewFilter);
		OnCurrentViewCustomized();
	}

	/// <summary>
	/// View > Toggle Filter Row: shows or hides the grid's filter row.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewToggleFilterRow)]
	protected void OnToggleFilterRow(CommandInfo command)
	{
		if (recordGrid != null)
			recordGrid.ToggleFilterRow(!recordGrid.IsFilterUiTypeCustom());
	}

	/// <summary>
	/// File > Print: the view's grid, laid out by its print hooks, once the print dialog is
	/// accepted.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FilePrint)]
	protected void OnFilePrint(CommandInfo command)
	{
		if (recordGrid == null)
			return;
		using (PrintDialog dialog = new PrintDialog())
		{
			dialog.PrinterSettings = document != null ? document.PrinterSettings : new System.Drawing.Printing.PrinterSettings();
			if (AppInfo.ShowDialog(dialog, this) == DialogResult.OK)
				recordGrid.Print();
		}
	}

	/// <summary>
	/// File > Print Preview: the view's grid as it prints.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FilePrintPreview)]
	protected void OnFilePrintPreview(CommandInfo command)
	{
		if (recordGrid != null)
			recordGrid.PrintPreview();
	}

	/// <summary>
	/// File > Export To Excel: the view's grid written to the workbook the user names.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FileExportToExcel)]
	protected void OnFileExportToExcel(CommandInfo command)
	{
		if (recordGrid == null)
			return;
		using (SaveFileDialog dialog = new SaveFileDialog())
		{
			dialog.DefaultExt = "xls";
			if (AppInfo.ShowDialog(dialog, this) == DialogResult.OK)
				new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter().Export(recordGrid, dialog.FileName);
		}
	}

	#endregion

	#region Document changes

	/// <summary>
	/// The view changed the document: it shows the change itself. Each view's override then tells
	/// the document, which updates the other views.
	/// </summary>
	protected virtual void UpdateDocumentViews(IView source, DocumentChangeLevel level)
	{
		ModelUpdated(level);
	}

	/// <summary>
	/// The document changed elsewhere; the view shows the new state.
	/// </summary>
	protected virtual void ModelUpdated(DocumentChangeLevel level)
	{
		if (level == DocumentChangeLevel.Content)
			UpdateVisualStyles();
		else
			RefreshView();
	}

	/// <summary>
	/// Called by the document for every view but the one that made the change.
	/// </summary>
	public void NotifyModelUpdated(DocumentChangeLevel level)
	{
		ModelUpdated(level);
	}

	#endregion

	#region View data

	public string ViewName
	{
		get { return viewName; }
		set { viewName = value; }
	}

	public string ViewPreferencePath
	{
		get { return viewPreferencePath; }
		set { viewPreferencePath = value; }
	}

	/// <summary>
	/// The view's filter values, kept in its container's view data.
	/// </summary>
	protected Preferences GetFilterState()
	{
		DocumentFormBase container = viewContainer as DocumentFormBase;
		if (container == null)
			return filterState;
		string key = viewPreferencePath != null ? viewPreferencePath : GetType().Name;
		Preferences data = container.ViewContainerData;
		if (!data.HasProperty(key))
			data.SetProperty(key, filterState);
		return (Preferences)data.GetProperty(key);
	}

	/// <summary>
	/// Called after the container restored its view data.
	/// </summary>
	public virtual void OnViewContainerDataLoaded(bool loadingSucceeded)
	{
		LoadLayoutData(GetFilterState());
		RefreshFilters();
	}

	#endregion
}

/// <summary>
/// A record a view inserted, with the name of the field its undo action is named after.
/// </summary>
public class RecordInsertedEventArgs : EventArgs
{
	private DataRecord record;
	private string operation;

	public RecordInsertedEventArgs(DataRecord record)
	{
		this.record = record;
	}

	public DataRecord GetRecord()
	{
		return record;
	}

	public string GetOperation()
	{
		return operation;
	}

	public void SetOperation(string operation)
	{
		this.operation = operation;
	}
}
