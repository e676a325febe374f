using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Dalriza;
using Dalriza.Achieve;
using Dalriza.Record;
using Dalriza.Command;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDataSource;

/// <summary>
/// This record grid displays records in a list format. There are optional
/// filter controls above the list to also control what records and what
/// grouping is displayed in the list.
/// </summary>
public partial class RecordGridView : ChildViewBase
{
	private static AttributeCommandRouter commandHost;

	static RecordGridView()
	{
		commandHost = new AttributeCommandRouter(typeof(RecordGridView), null, ChildViewBase.DefaultRoute);
	}

	private MasterOutlineView outlineView;

	public RecordGridView(DocumentModel document) : base(document)
	{
		InitializeComponent();
		outlineView = new MasterOutlineView(document);
		outlineView.Load();
		outlineView.AddOutlineChangedHandler(new ObjectEventHandler(OnOutlineChanged));
		SetRecordList(new OutlineRecordList(outlineView));
		rdGrid.AddBeforeRecordInsertHandler(new RecordGrid.ItemEventHandler(RecordGridInsertRequested));
	}

	#region Overridable methods for ZoomGridViewContainer

	/// <summary>
	/// When implemented in a derived class this method should route a command
	/// to the right place in the model.
	/// </summary>
	public override bool RouteCommand(CommandInfo view, Dalriza.Command.CommandHandleCode mode, object arg)
	{
		return commandHost.Handle(this, view, mode, arg);
	}

	/// <summary>
	/// The command manager needs to be able to handle grids with different 
	/// types of data in them, the command context id for this class.
	/// </summary>
	/// <returns>Command context id for this grid.</returns>
	public override long GetCommandContextId()
	{
		return (long)CommandContexts.MasterOutlineView;
	}

	#endregion 

	#region Overridable methods for RecordGridView

	/// <summary>
	/// Creates a new item. It first creates collects the selected records, so
	/// that children can be nested under their parent if needed,, and then creates 
	/// a new record of the specifed type by calling GridNewItemEvent.  
	/// </summary>
	public override void NewItem()
	{			
		// Only the first selected record is used. It becomes the insert anchor, and its parent
		// becomes the parent of the new item, so the new item is created beside the selection, not
		// under it.
		System.Collections.ArrayList selectedRecords = recordGrid.GetSelectedRecords(true);
		OutlineRecord selectedRecord = null;
		if ((selectedRecords != null) && (selectedRecords.Count > 0))
		{
			selectedRecord = (OutlineRecord) selectedRecords[0];
		}

		OutlineRecord parentRecord = null;
		if (selectedRecord != null)
		{
			parentRecord = selectedRecord.ParentRecord as OutlineRecord;
		}

		// The form carries the insert request to RecordGridInsertRequested. Handlers fill in the
		// new record or set cancel on it, and both are read back below.
		ItemView act = new ItemView(parentRecord, selectedRecord, false, Dalriza.Record.RecordGridInsertMode.NewItem);
		RecordGridInsertRequested(recordGrid, act);

		// A cancelled request, or one where no OutlineRecord was supplied, creates nothing and
		// opens no form.
		if (!act.IsCancelled()) 
		{
			// Applications implement this event, setting the intializer object
			OutlineRecord newRecord = act.GetNewRecord() as OutlineRecord;

			if (newRecord != null)
			{
				CreateItemCommand cmd = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒲᓝᓎᓖ"), newRecord);

				// With nothing selected, or a top-level selection, the new record keeps whatever
				// parent it was given. The parent is set before the command runs so the command
				// sees the final position.
				if (parentRecord != null)
				{
					newRecord.SetParent(parentRecord);
				}

				base.ExecuteCommand(cmd);
				// Editors are closed before activating the new row, so a pending cell edit is not
				// applied to the row being left while focus moves.
				recordGrid.PerformAction(UltraGridAction.ExitEditMode);
				ActivateRecordRow(newRecord);
				OpenRecordForm(newRecord, true);
			}
		}
	}


	/// <summary>
	/// Called when the current views data is loaded to the grid. This may
	/// happen when the application first loads the documents, when the
	/// the user chooses a new view or when the application reloads part of 
	/// the data that this view controls.
	/// </summary>
	/// <param name="initDlgTools">Indicates it these are
	/// the application startup tools. This flag is set
	/// to true if this call was made during application
	/// startup and false in all other cases.</param>
	public override void OnViewContainerDataLoaded(bool initDlgTools )
	{
		// Each filter setter below only marks updateFilter when the view's state actually changes,
		// so ApplyFilters runs at most once, at the end.
		bool updateFilter = false;
		outlineView.Load();
		Dalriza.Model.Preferences viewProps = GetFilterState();

		#region Update filter UI State

		// The checkboxes are "hide" switches. Checked means hidden. The stored properties say
		// "show", so each read is inverted, except hideCompletedState and filterCurrentState,
		// which are stored as-is.
		if (viewProps != null)
		{
			if (viewProps.HasProperty("hideCompletedState"))
			{
				bool checkHideCompleted = viewProps.Boolean("hideCompletedState");
				if (checkHideCompleted != gcCompletedCheckBox.Checked)
				{
					gcCompletedCheckBox.Checked = checkHideCompleted;
				}
			}
			
			// When the property is missing, the box is checked, which hides the items. The "show
			// all" wording of the default comments does not match that.
			if (viewProps.HasProperty("showCanceledState"))
			{
				bool checkShowCanceled = viewProps.Boolean("showCanceledState");
				if (checkShowCanceled != !gcCanceledCheckBox.Checked)
				{
					gcCanceledCheckBox.Checked = !checkShowCanceled;
				}
			}
			else
			{
				// default filter state show all
				gcCanceledCheckBox.Checked = true;
			}

			// The view is synced from the checkbox whether the value came from the property bag or
			// from the default.
			if (outlineView.HideCanceled() != gcCanceledCheckBox.Checked)
			{
				updateFilter = true;
				outlineView.SetHideCanceled(gcCanceledCheckBox.Checked);
			}

			if (viewProps.HasProperty("showInactiveState"))
			{
				bool checkShowInactive = viewProps.Boolean("showInactiveState");
				if (checkShowInactive != !gcInactiveCheckBox.Checked)
				{
					gcInactiveCheckBox.Checked = !checkShowInactive;
				}
			}
			else
			{
				// default filter state show all
				gcInactiveCheckBox.Checked = true;
			}

			if (viewProps.HasProperty(StringDecoder.Decode("ᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒘᒱᓒᓍᓎᒭᓎᓏᓎᓛᓛᓎᓍ")))
			{
				bool checkShowRecovery = viewProps.Boolean(StringDecoder.Decode("ᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒘᒱᓒᓍᓎᒭᓎᓏᓎᓛᓛᓎᓍ"));
				if (checkShowRecovery != !gcRecoveryCheckBox.Checked)
				{
					gcRecoveryCheckBox.Checked = !checkShowRecovery;
				}
			}
			else
			{
				// default filter state show all
				gcRecoveryCheckBox.Checked = true;
			}

			// When the property is missing, the current-item filter and its box are left as they
			// are. A true value forces a refilter even if the view already had it set.
			if (viewProps.HasProperty("filterCurrentState"))
			{
				bool checkCurrent = viewProps.Boolean("filterCurrentState");
				outlineView.SetFilterCurrent(checkCurrent);
				if (checkCurrent != gcActiveCheckBox.Checked)
				{
					gcActiveCheckBox.Checked = checkCurrent;
				}
				if (checkCurrent)
				{
					updateFilter = true;
				}
			}

			// always set it so that we have a default setting in the filter	
			if (outlineView.HideInactive() != gcInactiveCheckBox.Checked)
			{
				updateFilter = true;
				outlineView.SetHideInactive(gcInactiveCheckBox.Checked);
			}

			if (outlineView.AutoRefresh != gcRecoveryCheckBox.Checked)
			{
				updateFilter = true;
				outlineView.AutoRefresh = gcRecoveryCheckBox.Checked;
			}

			if (viewProps.HasProperty("showNotActiveState"))
			{
				bool checkShowNotActive = viewProps.Boolean("showNotActiveState");
				if (checkShowNotActive != !gcNotActiveCheckBox.Checked)
				{
					gcNotActiveCheckBox.Checked = !checkShowNotActive;
				}
			}
			else
			{
				// default filter state show all
				gcNotActiveCheckBox.Checked = true;
			}
			// always set it so that we have a default setting in the filter	
			if (outlineView.HideNotActive() != gcNotActiveCheckBox.Checked)
			{
				updateFilter = true;
				outlineView.SetHideNotActive(gcNotActiveCheckBox.Checked);
			}
		}

		// Filters are applied before the base call, so the base load works on the filtered rows.
		if (updateFilter)
		{
			outlineView.ApplyFilters();
		}

		#endregion

		base.OnViewContainerDataLoaded(initDlgTools);
	}

	#region Preloaded UI event handlers, clicks, etc...

	/// <summary>
	/// Overridden in ProjectGridView but also called from many places in this class
	/// </summary>
	/// <param name="record"></param>
	/// <param name="forceNew"></param>
	/// <returns></returns>
	public override DocumentInformationForm OpenRecordForm(DataRecord record, bool forceNew)
	{
		InformationRecord airec = record as InformationRecord;
		if (airec != null)
		{
			return OpenRecordForm( record, airec.InformationFormId, forceNew );
		}
		return null;
	}

	/// <summary>
	/// When applications first runs, the new project automatically becomes the current
	/// project. This method should match the specified project to a row in this grid,
	/// if one exists and set it to be the current row.
	/// </summary>
	/// <param name="record">The record to make current
	/// </param>
	/// <returns>True if the specified record was set to be current, false otherwise
	/// </returns>
	public bool ActivateRecordRow(DataRecord record)
	{
		// Records that are not outline records are not rows themselves. Their first node's child
		// id is searched instead, and if no node is found the record's own id is used.
		object recordId = (Guid) record.RecordId;

		if (!(record is OutlineRecord))
		{
			RecordNode node = outlineView.GetFirstNodeForRecord((Guid) recordId);
			if ((node != null) && (node.Record != null))
			{
				recordId = node.Record.RecordId;
			}
		}

		Infragistics.Win.UltraWinGrid.UltraGridRow row = recordGrid.FindRowById(recordId, recordGrid.Rows, true);
		
		// A row hidden by zoom is found by clearing the zoom and searching once more. This unzooms
		// the view as a side effect, even if the second search also fails.
		if ((row == null) && (outlineView.IsZoomed))
		{
			outlineView.Zoom(null);
			row = recordGrid.FindRowById(recordId, recordGrid.Rows, true);
		}

		if (row != null)
		{
			recordGrid.ActivateRow(row);
		}

		return row != null;
	}

	/// <summary>
	/// Overriden subroutines
	/// </summary>
	protected override void ApplyDefaultRecordViewFilter()
	{
		// Do not add any filters.
		base.ApplyDefaultRecordViewFilter();
	}

	/// <summary>
	/// The underlying document has changed, synchronize the display, adding, updating or removing
	/// and grid rows
	/// </summary>
	/// <param name="changeLevel"></param>
	protected override void ModelUpdated(Dalriza.Achieve.Model.DocumentChangeLevel changeLevel)
	{
		// Structural and model changes rebuild the outline. Database changes only re-run the
		// filters. Any other level changes no rows, but the tooltip setting is still refreshed.
		switch (changeLevel)
		{
		case Dalriza.Achieve.Model.DocumentChangeLevel.Structural:
		case Dalriza.Achieve.Model.DocumentChangeLevel.Model:
			outlineView.Rebuild(true, true, true);
			break;

		case Dalriza.Achieve.Model.DocumentChangeLevel.Database:
			outlineView.ApplyFilters();
			break;
		}

		gcTooltips.Active = GetModel().AreToolTipsEnabled();
	}


	/// <summary>
	/// There have been changes made to the model that have to be populated to the
	/// information forms now, for instance, tasks records created or removed in a new
	/// activity record for that task
	/// </summary>
	/// <param name="doc"></param>
	/// <param name="changeLevel"></param>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	protected override void UpdateDocumentViews(IView doc, Dalriza.Achieve.Model.DocumentChangeLevel changeLevel)
	{
		base.UpdateDocumentViews(doc, changeLevel);

		if (GetModel() != null)
		{
            // During these batch updates, every information form has to update itself. Let
            // them all know that we are in the middle of this. Typically, the sync subroutines
            // do a Update as they are on the screen to force non-asynchronous ui behavior, but there
            // is no reason for that to happen in this case. We want to force them all to update 
            // before we reshow the folders

            GetModel().BeginUpdate();

            // The finally block keeps every BeginUpdate paired with EndUpdate, even if
            // the update throws.
            try
            {                    
			    GetModel().UpdateDocumentViews(doc, changeLevel);
            }
            finally
            {
                GetModel().EndUpdate();
            }
        }
	}

	/// <summary>
	/// Take the record in the grid and see if it is a Project/Task/Activity/Document/Note and
	/// return the actual Id of the record, that is, If you choose a document form under a project
	/// return the project id so that the project view in the form can be populated
	/// </summary>
	/// <param name="rec"></param>
	/// <returns></returns>
	protected override object GetIFRecordId(DataRecord rec)
	{
		InformationRecord info = rec as InformationRecord;
		if (info != null)
		{
			// An information record's form is keyed by its owner's id, not its own.
			return info.GetOwner().RecordId;
		}

		return base.GetIFRecordId(rec);
	}
	
	/// <summary>
	/// We have changed the current view, let the grid re-set filters and popultate
	/// View Filter properties
	/// </summary>
	protected override void ChangeGridView()
	{
		base.ChangeGridView();

		// Hierarchy buttons and grouping are re-applied after the base has switched grids, because
		// a new layout does not carry them over.
		this.SyncHierarchyMode();
		this.ApplyGroupByLayout();
	}

	protected override void UpdateVisualStyles()
	{
		base.UpdateVisualStyles();
		GetModel().GetSettings().ApplyPanelStyle(pnFilterControls);	
	}

	/// <summary>
	/// Given a list of the given record type, ask the open record form what
	/// types of children that can have and return a menu item that was chosen
	/// or -1 if the user canceled the request
	/// </summary>
	/// <returns></returns>
	protected int ChooseChildRecordType(ItemView cmd, OutlineRecord parent, OutlineRecord record, RecordGrid tsm)
	{
		int[] childTypes = null;

		if (parent != null)
		{
			// A null result means no child type is allowed. The request is cancelled and -1 is
			// returned.
			childTypes = parent.GetAvailableChildTypes( record, cmd.GetInsertOption() );
		}
		else
		{
			childTypes = outlineView.GetAvailableChildTypes( record, cmd.GetInsertOption() );
		}

		if (childTypes == null)
		{
			cmd.SetCancel( true );
			return -1;
		}

		// With exactly one type, no picker is shown. An empty array still opens the picker.
		if (childTypes.Length == 1)
		{
			return childTypes[0];
		}

		System.Windows.Forms.ImageList il = null;
		AchieveMainForm iform = GetMainForm() as AchieveMainForm;

		if ( iform != null)
		{
			il = iform.GetEndTime();
		}

		using ( ItemPickerForm type = new ItemPickerForm( il, childTypes ) )
		{
			// formats the string and displays the child types menu
			if (DialogResult.OK == AppInfo.ShowDialog(type, null ) )
			{
				return type.SelectedItemId();
			}
			else
			{
				// Closing the picker without OK cancels the whole insert, not just the choice.
				cmd.SetCancel( true );
			}
		}

		return -1;
	}

	/// <summary>
	/// A new item is asked for under parent, next to sibling: the parent row (or the outline, at the
	/// top) offers its child types and the user picks one, or the request is cancelled. Making a
	/// record of the picked type is left to the handler that supplies the new record.
	/// </summary>
	protected virtual void RecordGridInsertRequested(object sender, ItemView e)
	{
		int type = newItemType;
		if (type < 0)
		{
			type = ChooseChildRecordType(e, e.GetParent() as OutlineRecord, e.GetSibling() as OutlineRecord, sender as RecordGrid);
		}
		if (!e.IsCancelled() && type >= 0)
		{
			e.SetNewRecord(outlineView.CreateNewRecord(type, e.GetParent() as OutlineRecord));
		}
	}

	/// <summary>
	/// The record type the outline's create commands ask for; -1 lets the user pick it.
	/// </summary>
	private int newItemType = -1;

	private void NewItemOfType(int type)
	{
		newItemType = type;
		try
		{
			NewItem();
		}
		finally
		{
			newItemType = -1;
		}
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineCreateResultArea)]
	protected void OnOutlineCreateResultArea(CommandInfo command)
	{
		NewItemOfType(0);
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineCreateProject)]
	protected void OnOutlineCreateProject(CommandInfo command)
	{
		NewItemOfType(1);
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineCreateTask)]
	protected void OnOutlineCreateTask(CommandInfo command)
	{
		NewItemOfType(2);
	}

	/// <summary>
	/// Outline > Create Project from Template: a copy of the template project (given with the
	/// command or picked) goes under the selected project, or into the selected result area, a
	/// project taking precedence over an area as in the new project dialog.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineCreateProjectFromTemplate, true)]
	protected void OnOutlineCreateProjectFromTemplate(CommandInfo command, object param)
	{
		ProjectEntity template = param as ProjectEntity;
		System.Collections.ArrayList selected = GetSelectedRecords();
		ProjectEntity parent = selected.Count > 0 && selected[0] is ListRecord ? ((ListRecord)selected[0]).GetProject() : null;
		ResultArea area = selected.Count > 0 && selected[0] is ResultAreaOutlineRecord ? ((ResultAreaOutlineRecord)selected[0]).GetResultArea() : null;
		ProjectEntity project;
		if (template != null)
		{
			project = ProjectGridView.NewProjectFromTemplate(GetModel(), template);
			if (parent != null)
				project.TrySetParentProject(parent);
			else if (area != null)
				project.ResultAreaId = area.ResultAreaId;
		}
		else
			using (ResourceAssignmentForm details = new ResourceAssignmentForm(GetModel()))
			{
				// The dialog starts on the selected row's project or area; the user may pick another.
				details.ApplySelection(parent, area);
				if (AppInfo.ShowDialog(details, GetMainForm()) != System.Windows.Forms.DialogResult.OK || details.GetSelectedItem() == null)
					return;
				project = ProjectGridView.NewProjectFromTemplate(GetModel(), details.GetSelectedItem());
				details.ApplyDetails(project);
			}
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// The outline moves act on the grid's active row; each is one undo step of the document.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsIndent)]
	protected void OnActionsIndent(CommandInfo command)
	{
		CompositeAction action = new CompositeAction();
		recordGrid.IndentSelectedRecord(action);
		GetModel().UndoManager.RecordAction(action);
	}

	[Command((long)Dalriza.Achieve.Commands.ActionsOutdent)]
	protected void OnActionsOutdent(CommandInfo command)
	{
		CompositeAction action = new CompositeAction();
		recordGrid.OutdentSelectedRecords(action);
		GetModel().UndoManager.RecordAction(action);
	}

	[Command((long)Dalriza.Achieve.Commands.ActionsMoveUp)]
	protected void OnActionsMoveUp(CommandInfo command)
	{
		CompositeAction action = new CompositeAction();
		recordGrid.MoveSelectedRecordUp(action);
		GetModel().UndoManager.RecordAction(action);
	}

	[Command((long)Dalriza.Achieve.Commands.ActionsMoveDown)]
	protected void OnActionsMoveDown(CommandInfo command)
	{
		CompositeAction action = new CompositeAction();
		recordGrid.MoveSelectedRecordDown(action);
		GetModel().UndoManager.RecordAction(action);
	}

	/// <summary>
	/// Insert Row Before / Child / After: a new row beside or under the active row, as the Insert
	/// key makes it; its type is asked for as for a new item.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsInsertBefore)]
	protected void OnActionsInsertBefore(CommandInfo command)
	{
		recordGrid.ProcessInsert(true, Dalriza.Record.RecordGridInsertMode.InsertBefore, true, false);
	}

	[Command((long)Dalriza.Achieve.Commands.ActionsInsertAsChild)]
	protected void OnActionsInsertAsChild(CommandInfo command)
	{
		recordGrid.ProcessInsert(true, Dalriza.Record.RecordGridInsertMode.InsertAsChild, true, false);
	}

	[Command((long)Dalriza.Achieve.Commands.ActionsInsertAfter)]
	protected void OnActionsInsertAfter(CommandInfo command)
	{
		recordGrid.ProcessInsert(true, Dalriza.Record.RecordGridInsertMode.InsertAfter, true, false);
	}

	/// <summary>
	/// View > Zoom In shows only the branch one level down towards the selected row, Zoom to Item
	/// only the selected row's branch; Zoom Out goes one level up and Clear Zoom shows the whole
	/// outline again.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewZoomIn)]
	protected void OnViewZoomIn(CommandInfo command)
	{
		RecordNode node = SelectedNode();
		RecordNode top = outlineView.IsZoomed ? outlineView.ZoomRoot : outlineView.Root;
		while (node != null && node.Parent != top)
		{
			node = node.Parent;
		}
		if (node != null)
		{
			outlineView.Zoom(node);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.ViewZoomToItem)]
	protected void OnViewZoomToItem(CommandInfo command)
	{
		RecordNode node = SelectedNode();
		if (node != null)
		{
			outlineView.Zoom(node);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.ViewZoomOut)]
	protected void OnViewZoomOut(CommandInfo command)
	{
		outlineView.ZoomOut();
	}

	[Command((long)Dalriza.Achieve.Commands.ViewClearZoom)]
	protected void OnViewClearZoom(CommandInfo command)
	{
		outlineView.Zoom(null);
	}

	[Notify((long)Dalriza.Achieve.Commands.ViewZoomOut)]
	[Notify((long)Dalriza.Achieve.Commands.ViewClearZoom)]
	protected void UpdateZoomOut(ActionEventArgs e)
	{
		if (e.State != null)
		{
			e.State.Enabled = outlineView.IsZoomed;
		}
	}

	private RecordNode SelectedNode()
	{
		ArrayList rows = GetSelectedRecords();
		OutlineRecord row = rows.Count > 0 ? rows[0] as OutlineRecord : null;
		return row != null ? row.GetOutlineNode() : null;
	}

	/// <summary>
	/// View > Outline Commands Panel shows the window's commands pane.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineViewCommandsPane)]
	protected void OnOutlineViewCommandsPane(CommandInfo command)
	{
		MainWindow window = ViewContainer as MainWindow;
		if (window != null)
		{
			window.ActivateChart();
		}
	}


	#region Outline actions

	/// <summary>
	/// The first selected row, null when none is selected.
	/// </summary>
	private InformationRecord SelectedRow()
	{
		ArrayList rows = GetSelectedRecords();
		return rows.Count > 0 ? rows[0] as InformationRecord : null;
	}

	/// <summary>
	/// The records (result areas, projects, tasks) the selected rows show.
	/// </summary>
	private ArrayList SelectedItems()
	{
		ArrayList items = new ArrayList();
		foreach (object row in GetSelectedRecords())
		{
			OutlineRecord outlineRecord = row as OutlineRecord;
			if (outlineRecord != null && outlineRecord.Record != null)
			{
				items.Add(outlineRecord.Record);
			}
		}
		return items;
	}

	/// <summary>
	/// Actions > Complete: the selected open tasks and projects are completed as the task and project
	/// lists complete them, in one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsComplete)]
	protected void OnOutlineActionsComplete(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Complete");
		foreach (DataRecord record in SelectedItems())
		{
			TaskRecord task = record as TaskRecord;
			ProjectEntity project = record as ProjectEntity;
			if (task != null && !task.IsClosed)
			{
				action.AddAction(GridTaskView.CompleteTask(task));
			}
			else if (project != null && !project.IsClosed)
			{
				action.AddAction(ProjectGridView.CompleteProject(project));
			}
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Actions > View Item, View Tasks and Schedule Block: the selected row shows itself in the task or
	/// project list, shows its tasks, or is shown in the week schedule.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsViewItem)]
	protected void OnOutlineActionsViewItem(CommandInfo command)
	{
		InformationRecord row = SelectedRow();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (row != null && main != null)
		{
			row.ViewDetailItem(main);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineActionsViewTasks)]
	protected void OnOutlineActionsViewTasks(CommandInfo command)
	{
		InformationRecord row = SelectedRow();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (row != null && main != null)
		{
			row.ViewTasks(main);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineScheduleBlock)]
	protected void OnOutlineScheduleBlock(CommandInfo command)
	{
		InformationRecord row = SelectedRow();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (row != null && main != null && row.CanScheduleBlock)
		{
			row.ScheduleBlock(main);
		}
	}

	/// <summary>
	/// Actions > Set Recurrence: the selected row's recurrence dialog, where the row has one (a task).
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSetRecurrence)]
	protected void OnActionsSetRecurrence(CommandInfo command)
	{
		InformationRecord row = SelectedRow();
		if (row != null && row.CanSetRecurrence)
		{
			row.SetRecurrence(GetModel());
			UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Database);
		}
	}

	/// <summary>
	/// Actions > Skip Recurrence: the selected task row moves on to its next occurrence.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSkipRecurrence)]
	protected void OnActionsSkipRecurrence(CommandInfo command)
	{
		TaskOutlineRecord row = SelectedRow() as TaskOutlineRecord;
		if (row != null && row.Task.SkipRecurrence(GetModel()))
			UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Actions > Convert to Project / Convert to Goal: each selected task becomes a project (or a goal)
	/// as the task list converts it; Convert to Task turns each selected project without subprojects
	/// into a task as the project list does. One undo step each.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsConvertToProject)]
	protected void OnOutlineActionsConvertToProject(CommandInfo command)
	{
		ConvertSelectedTasks(Dalriza.Achieve.PTA.ProjectGoalType.Project);
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineActionsConvertToGoal)]
	protected void OnOutlineActionsConvertToGoal(CommandInfo command)
	{
		ConvertSelectedTasks(Dalriza.Achieve.PTA.ProjectGoalType.Goal);
	}

	private void ConvertSelectedTasks(Dalriza.Achieve.PTA.ProjectGoalType type)
	{
		CompositeAction action = new CompositeAction("Convert to " + type);
		foreach (DataRecord record in SelectedItems())
		{
			TaskRecord task = record as TaskRecord;
			if (task != null)
			{
				GridTaskView.ConvertToProject(GetModel(), task, action).ProjectType = type;
			}
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Structural);
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineActionsConvertToTask)]
	protected void OnOutlineActionsConvertToTask(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Convert to Task");
		foreach (DataRecord record in SelectedItems())
		{
			ProjectEntity project = record as ProjectEntity;
			if (project != null && project.ChildProjects.Count == 0)
			{
				ProjectGridView.ConvertToTask(GetModel(), project, action);
			}
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// Actions > View E-mail: the mail the selected task or project was made from.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsViewEmail)]
	protected void OnOutlineActionsViewEmail(CommandInfo command)
	{
		ArrayList items = SelectedItems();
		if (items.Count > 0)
		{
			GridTaskView.ViewEmail(GetModel().GetDatabase(), (Guid)((DataRecord)items[0]).RecordId);
		}
	}

	/// <summary>
	/// Actions > View Attachments: a task's only attachment opens; otherwise the row's form opens on
	/// its attachments page.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsViewAttachments)]
	protected void OnOutlineActionsViewAttachments(CommandInfo command)
	{
		InformationRecord row = SelectedRow();
		if (row == null || row.ViewAttachments())
		{
			return;
		}
		DocumentInformationForm form = OpenRecordForm(row, false);
		if (form != null)
		{
			form.ViewAttachments();
		}
	}

	/// <summary>
	/// Actions > Record Work/Expenses: the task list's work dialog on the selected task.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsRecordWorkExpenses)]
	protected void OnOutlineActionsRecordWorkExpenses(CommandInfo command)
	{
		ArrayList items = SelectedItems();
		if (items.Count > 0 && items[0] is TaskRecord)
		{
			GridTaskView.RecordWorkExpenses(GetModel(), (TaskRecord)items[0], GetMainForm());
		}
	}

	/// <summary>
	/// Actions > Move Item: the selected tasks go to the top of the project given with the command or
	/// picked, the selected projects under it (never under themselves); one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsMoveItem, true)]
	protected void OnOutlineActionsMoveItem(CommandInfo command, object param)
	{
		ArrayList items = SelectedItems();
		if (items.Count == 0)
		{
			return;
		}
		ProjectEntity target = param as ProjectEntity;
		if (target == null)
		{
			ProjectEntity current = items[0] is TaskRecord ? ((TaskRecord)items[0]).Project : (items[0] is ProjectEntity ? ((ProjectEntity)items[0]).ParentProject : null);
			target = GridTaskView.PickProject(GetModel(), current, GetMainForm());
		}
		if (target == null)
		{
			return;
		}
		CompositeAction action = new CompositeAction("Move Item");
		foreach (DataRecord record in items)
		{
			TaskRecord task = record as TaskRecord;
			ProjectEntity project = record as ProjectEntity;
			if (task != null)
			{
				action.AddAction(new TaskFieldsUndoCommand(task, task.ProjectId, task.ResultAreaId));
				task.ParentTaskId = Guid.Empty;
				task.ProjectId = target.ProjectId;
			}
			else if (project != null)
			{
				ParentStateAction move = new ParentStateAction(project);
				if (project.TrySetParentProject(target))
				{
					action.AddAction(move);
				}
			}
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// Delete Row: the records of the selected rows are removed, in one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineDeleteRow)]
	protected void OnOutlineDeleteRow(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Delete");
		foreach (DataRecord record in SelectedItems())
		{
			if (record.IsValid)
			{
				action.AddAction(record.DeleteRecord(true, true));
			}
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Structural);
	}

	#endregion

	/// <summary>
	/// Event that is fired when the grid shows a row in edit mode
	/// We are handling it so that we set the default priority on a new
	/// child task record to +1 over the parent.
	///
	/// looks like this is the only way we can intercept a change to a property
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected override void RecordInsertedHandler(object sender, RecordInsertedEventArgs e)
	{
		// find the parent, if no parent, set a default.
		OutlineRecord record = e.GetRecord() as OutlineRecord;

		// Edits from these handlers run before the base handler, so the base sees the priority and
		// defaults already set.
		if (record != null)
		{
            OutlineRecord parent = record.ParentRecord as OutlineRecord;
			
			if (parent != null)
			{
				// The default child priority is applied only to the first child. That is when the
				// owner's node has exactly one child, or the parent has exactly one non-completed
				// child.
				if ((parent.GetOwner() !=null && parent.GetOwner().GetOutlineNode().GetChildCount()== 1)
					|| parent.GetNonCompletedChildCount() == 1)
				{
					record.BeginEdit();

					// only used for new chils records, sets the priority to a value
					// higher than the parents
					record.SetDefaultChildPriority(GetModel());

					// The operation name is set only while it is still empty, so the first name
					// assigned wins, and the general one below does not overwrite it.
					if (e.GetOperation() == null)
					{
						e.SetOperation( StringDecoder.Decode("ᒷᓊᓖᓎ") );
					}
				}
			}

			record.InitializeDefaultsForNewRecord(GetModel());
			
			if (e.GetOperation() == null)
			{
				e.SetOperation( StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢᒽᓎᓡᓝ") );
			}
		}

		base.RecordInsertedHandler( sender, e );
	}
	
	/// <summary>
	/// Event that is fired every time the grid requests a cell appearance. Call the
	/// base class to get the grid to apply the default formatting for each column
	/// We are handling it so that we can disable the completed column with gray and show a 
	/// different color for a selected cell based on the current view object.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
	{
		// Base formatting comes first, so the schedule status colouring below replaces it for that
		// cell.
		base.RowCellAppearanceHandler( sender, e );
		
		ListRecord task = e.Position as ListRecord;
		if (task != null)
		{
			if (e.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")))
			{
				ProjectGridView.ApplyScheduleStatusAppearance( GetModel(), task.GetProject(), e.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")], AllowColorInRowCellAppearance );
			}
		}

		TaskOutlineRecord activity = e.Position as TaskOutlineRecord;
		if (activity != null)
		{
			if (e.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")))
			{
				ProjectGridView.ApplyScheduleStatusAppearance( GetModel(), activity.Task, e.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")], AllowColorInRowCellAppearance );
			}
		}
	}

	#endregion
	#region Prefilter or "Show" filter choices

	/// <summary>
	/// Update the current view properties
	/// </summary>
	protected void ApplyGroupByLayout()
	{
		// The completed switch is saved before the layout checks, so it persists even when no grid
		// layout exists yet.
		Dalriza.Model.Preferences viewProps = GetFilterState();
		if (viewProps != null)
		{
			viewProps.SetProperty( "hideCompletedState", gcCompletedCheckBox.Checked, true );
		}

		if ((gcCompletedCheckBox == null) || (recordGrid == null) || (recordGrid.DisplayLayout == null)
			|| (recordGrid.DisplayLayout.Bands[0] == null))
		{
			return;
		}

		// Grouping is added only when the column exists. Without the column, the checked box
		// changes nothing on screen.
		if (gcCompletedCheckBox.Checked)
		{
			if (recordGrid.DisplayLayout.Bands[0].Columns.Exists(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ")))
			{
				if (recordGrid.DisplayLayout.Bands[0].Columns[StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ")] != null)
				{
					recordGrid.DisplayLayout.Bands[0].Columns[StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ")].Header.Caption = "Percent Complete";
				}
				recordGrid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				recordGrid.DisplayLayout.GroupByBox.Hidden = true;

				// The group is added only if it is missing, so repeat calls do not stack duplicate
				// groupings.
				if (!recordGrid.IsColumnSorted(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ")))
				{
					recordGrid.GroupByColumn(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ"), false, "Percent Complete");
				}
				recordGrid.ExpandAllRows(true);
			}
		}
		else
		{
			// Grouping is cleared and painted before the view style changes back to vertical.
			// DoEvents lets the grid repaint, and it can also run other queued UI events here.
			if (recordGrid.DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy)
			{
				recordGrid.ClearSorting();	// remove the groupby bar
				// Since we are not removing all grouping now, make sure the grid is repainted more
				// often.
				recordGrid.Update();
				Application.DoEvents();
			}
			recordGrid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;

			if (recordGrid.IsColumnSorted(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ")))
			{
				recordGrid.RemoveSortedColumn(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ"));
			}
		}
	}

	#endregion

	protected override DocumentInformationForm CreateInformationForm(object formId, DataRecord record, bool forceNew)
	{
		InformationRecord info = record as InformationRecord;
		if (info != null)
		{
			return info.CreateInformationForm(GetModel(), (Guid) formId, forceNew);
		}
		return null;
	}

	protected override void GetPrintPageHeader(StringBuilder header)
	{
		base.GetPrintPageHeader(header);

		// The zoom title is put in front of any header the base already built. The two formats
		// differ only in what follows the title when there is existing text.
		if (outlineView.IsZoomed)
		{
			if (header.Length > 0)
			{
				header.Insert(0, string.Format(StringDecoder.Decode("ᓃᓘᓘᓖᒣᒉᓤᒙᓦᑲ"), outlineView.ZoomRootTitle));
			}
			else
			{
				header.Insert(0, string.Format(StringDecoder.Decode("ᓃᓘᓘᓖᒣᒉᓤᒙᓦ"), outlineView.ZoomRootTitle));
			}
		}
	}

	protected override void GetRecordCellAppearancePriorityInfo(bool selected, DataRecord record, long columnFlags, ref int priority, ref bool completed, ref bool highlighted, ref bool inactive, ref bool cancelled)
	{
		// For information records, completed is replaced by IsCompleted. Cancelled is set only for
		// them and is otherwise left as the caller passed it.
		priority = record.GetDisplayAppearancePriority(selected, true);
		completed = record.GetPriorityCompleted();

		InformationRecord info = record as InformationRecord;
		if (info != null)
		{
			completed = info.IsCompleted;
			cancelled = info.IsCancelled;
		}
	}

	#region Postfilter or Hide filter choices

	protected void SetPrimaryFlag(bool bShow)
	{
		// The hide flag equal to bShow means the view disagrees with the request. So the view is
		// changed, refiltered and saved only when something actually differs, and repeat events do
		// nothing.
		if (outlineView.HideCanceled() == bShow)
		{
			outlineView.SetHideCanceled( ! bShow );
			outlineView.ApplyFilters();

			Dalriza.Model.Preferences viewProps = GetFilterState();
			if (viewProps != null)
			{
				viewProps.SetProperty( "showCanceledState", bShow, true);
			}
		}
	}

	protected void SetSecondaryFlag(bool bShow)
	{
		if (outlineView.HideInactive() == bShow)
		{
			outlineView.SetHideInactive( ! bShow );
			outlineView.ApplyFilters();

			Dalriza.Model.Preferences viewProps = GetFilterState();
			if (viewProps != null)
			{
				viewProps.SetProperty( "showInactiveState", bShow, true);
			}
		}
	}

	protected void SetTertiaryFlag(bool bShow)
	{
		if (outlineView.AutoRefresh == bShow)
		{
			outlineView.AutoRefresh = ! bShow;
			outlineView.ApplyFilters();

			Dalriza.Model.Preferences viewProps = GetFilterState();
			if (viewProps != null)
			{
				viewProps.SetProperty( StringDecoder.Decode("ᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒘᒱᓒᓍᓎᒭᓎᓏᓎᓛᓛᓎᓍ"), bShow, true);
			}
		}
	}

	protected void SetQuaternaryFlag(bool bShow)
	{
		if (outlineView.HideNotActive() == bShow)
		{
			outlineView.SetHideNotActive( ! bShow );
			outlineView.ApplyFilters();

			Dalriza.Model.Preferences viewProps = GetFilterState();
			if (viewProps != null)
			{
				viewProps.SetProperty( "showNotActiveState", bShow, true);
			}
		}
	}

	protected void ApplyColumnFilter(bool bShow)
	{
		// The change check stops re-entry. Setting gcActiveCheckBox below raises its changed event
		// again, and that call then finds nothing to change.
		if (outlineView.FilterCurrent() != bShow)
		{
			outlineView.SetFilterCurrent(bShow);
			outlineView.ApplyFilters();

			Dalriza.Model.Preferences viewProps = GetFilterState();
			if (viewProps != null)
			{
				viewProps.SetProperty( "filterCurrentState", bShow, true);
			}

			if (bShow != gcActiveCheckBox.Checked)
			{
				gcActiveCheckBox.Checked = bShow;
			}

            // The column filter on the status column is touched only when recovery is enabled.
            // Otherwise only the view flag changes.
            if ( GetModel().Options.ShowBackup)
			{
				if (bShow)
				{
					// when we are in recovery mode, modify any column filters for current view
					// to work with views in recovery mode
					Infragistics.Win.UltraWinGrid.UltraGridBand bnd = recordGrid.DisplayLayout.Bands[0];
					
					if (( bnd != null ) && (bnd.Columns.Exists( StringDecoder.Decode("ᒲᓌᓘᓗ") ) ) )
					{
						UltraGridColumn recoverIdCol = bnd.Columns[ StringDecoder.Decode("ᒲᓌᓘᓗ") ];
						if (recoverIdCol != null)
						{
							ColumnFilter filter = bnd.ColumnFilters[ recoverIdCol ];

							filter.ClearFilterConditions();
							// The text to match includes the leading spaces of the "Completed"
							// value list entry, so the two strings must stay identical.
							filter.FilterConditions.Add( Infragistics.Win.UltraWinGrid.FilterComparisionOperator.DoesNotContain, "      Completed" );
						}
					}
				}
				else
				{
					Infragistics.Win.UltraWinGrid.UltraGridBand bnd = recordGrid.DisplayLayout.Bands[0];
					
					if (( bnd != null ) && (bnd.Columns.Exists( StringDecoder.Decode("ᒲᓌᓘᓗ") ) ) )
					{
						UltraGridColumn recoverIdCol = bnd.Columns[ StringDecoder.Decode("ᒲᓌᓘᓗ") ];
						if (recoverIdCol != null)
						{
							bnd.ColumnFilters[ recoverIdCol ].ClearFilterConditions();
						}
					}
				}
			}
		}
	}
	#endregion

	#region Overridable methods for ZoomGridViewContainer

	/// <summary>
	/// Called when the current view has been changed by calling ChangeView. 
	/// The base class implementation of this method changes grids if needed
	/// and calls the application's DataLoadedEvent with the initDialogTools
	/// flag set to false.
	/// </summary>
	protected override void OnCurrentViewCustomized()
	{
		base.OnCurrentViewCustomized();

		this.SyncHierarchyMode();
		this.ApplyGroupByLayout();
	}

	#endregion

	/// <summary>
	/// Shows or hides the expand and collapse buttons of the grid, following the
	/// state of the toolbar tool.
	/// </summary>
	protected void SyncHierarchyMode()
	{
		// The expand and collapse buttons are shown only when the toolbar tool exists and is
		// checked. Every other case hides them.
		if (recordGrid != null)
		{
			DocumentFormBase container = ViewContainer as DocumentFormBase;
			if ((container != null) && (container.ToolbarsManager != null) && (container.ToolbarsManager.Tools.Exists( "ExpandCollapseVisible" )) )
			{
				StateButtonTool tbutn = container.ToolbarsManager.Tools[ "ExpandCollapseVisible" ] as StateButtonTool;

				if ((tbutn != null) && tbutn.Checked)
				{
					recordGrid.SetAllowExpand( true );
				}
				else
				{
					recordGrid.SetAllowExpand( false );
				}
			}
			else
			{
				recordGrid.SetAllowExpand( false );
			}
		}
	}

	/// <summary>
	/// Helper function, called by RouteCommand in particular cases, when a derivative task is dropped
	/// on another's row.
	/// </summary>
	/// <param name="child"></param>
	/// <param name="parent"></param>
	protected void LinkPredecessor(InformationRecord child, InformationRecord parent)
	{
		// A row that is not an information record, on either side, makes the link a silent no-op.
		if ((child == null) || (parent == null))
		{
			return;
		}

		child.AddPredecessor( parent );
	}

	#endregion

	#region Custom auto complete cell value initialization

	protected override void InitializeCustomAutoCompleteValues()
	{
		base.InitializeCustomAutoCompleteValues();
		
		// Columns whose property has the matching value type get the document's resource names for
		// auto-complete. The list is read once for each such column.
		foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in recordGrid.DisplayLayout.Bands[0].Columns )
		{
			ColumnSettings prop = RecordGrid.GetColumnSettings( col );
			
			if (prop != null && prop.GetValueListName() == StringDecoder.Decode("ᒪᓜᓜᓒᓐᓗᓎᓎᓜ"))
			{
				recordGrid.SetColumnValueList( col, Resource.GetResourceNames( GetModel() ) );
			}
		}
	}
	
	#endregion
}
