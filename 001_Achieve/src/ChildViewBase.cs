using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Model;

/// <summary>
/// Base of the record views a view container window holds: a list of one kind of record in a
/// RecordGrid, over the document. The view finds its grid among its controls, opens a record's
/// information form, records its edits as undoable actions of the document and refreshes when the
/// document tells it of a change.
/// </summary>
public class ChildViewBase : UserControl, IView, ICommandRouter, ICommandContext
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
		get { return document as IModel; }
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
		return true;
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

	private RecordCollection2 recordList;

	/// <summary>
	/// The records the view's grid shows.
	/// </summary>
	public RecordCollection2 RecordList
	{
		get { return recordList; }
	}

	/// <summary>
	/// Gives the view's grid its list of the document's records; the grid is shown once it has
	/// them. The view refreshes the list itself when its filters change (RefreshFilters).
	/// </summary>
	protected void SetRecordList(RecordCollection2 list)
	{
		recordList = list;
		if (recordGrid == null)
			AttachGrid(FindGrid(this));
		if (recordGrid != null && list != null)
		{
			recordGrid.SetDataSource(list);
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
			InitializeGridIconImages(recordGrid);
		}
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

	protected virtual void ApplyDefaultRecordViewFilter()
	{
		RefreshFilters();
	}

	protected virtual void ApplyRecordViewFilter(GridFilterState filter)
	{
		RefreshFilters();
	}

	public virtual void SaveRecordViewFilterSnapshot(GridFilterState filter)
	{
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
