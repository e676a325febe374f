/*
 * Shows a document's tasks in a record grid and runs the task menu commands on the selected rows.
 * The grid is bound to one TaskCollection, and the project, completion and deferral criteria are
 * added to that same list under their own names. Commands reach the [Command] handlers through a
 * router built once for the type, which RouteCommand hands this instance. Handlers change records
 * between BeginEdit and EndEdit, gather the undo steps in a CompositeAction, record it with the
 * document's undo manager, then update the views. Three check boxes in the top panel are mirrored
 * in fields and stored in the filter preferences.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Dalriza;
using Dalriza.Achieve;
using Dalriza.Achieve.MainForm;
using Dalriza.Achieve.Model;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTree;

public partial class GridTaskView : ChildViewBase
{
	/// <summary>
	/// InitializeComponent must run first, because the controls and taskGrid it creates are used in
	/// the following lines.
	/// </summary>
	public GridTaskView(DocumentModel document) : base(document)
	{
		InitializeComponent();

		// The grid shows the document's tasks; the deferred filter starts as the box shows it.
		filterPanel = new TaskCollection(document.GetDatabase(), null);
		// The filter wraps the same collection the grid shows, so its criteria narrow the grid's
		// rows directly.
		viewFilter = new DeferredTaskFilter(filterPanel);
		// lastThirdChecked still has its default false here, so deferred tasks start hidden.
		viewFilter.SetEnabled(lastThirdChecked);
		// The grid keeps its column layout in the document, under the view's context id.
		taskGrid.ApplyGridLayout(document.GetGridLayout(GetCommandContextId()));
		// The grid is bound to the collection only after the deferred criteria have been added to
		// it.
		SetRecordList(filterPanel);
	}

	static GridTaskView()
	{
		// Parsed once for the type in the static constructor.
		classId = new Guid(StringDecoder.Decode("ᓤᒯᒯᒫᒫᒛᒬᒢᒙᒖᒪᒜᒜᒭᒖᒝᒜᒚᒛᒖᒢᒟᒭᒝᒖᒜᒟᒯᒡᒜᒭᒞᒫᒟᒞᒯᒝᓦ"));
	
		// Built once per type, so every GridTaskView shares one router.
		GridTaskView.typeDescriptor = new AttributeCommandRouter(typeof(GridTaskView),null,ChildViewBase.DefaultRoute );
	}

	public override bool RouteCommand(CommandInfo a_oCommand, Dalriza.Command.CommandHandleCode a_eHandleCode,
		object param)
	{
		// The shared router gets this instance with each call, so the handlers act on this view's
		// selection.
		return GridTaskView.typeDescriptor.Handle(this,a_oCommand,a_eHandleCode,param);
	}

	public override long GetCommandContextId()
	{
		// The same id also keys the default column layout kept in the document; see the
		// constructor and ShowTasksByCompletion.
		return (long)CommandContexts.TaskView;
	}

	/// <summary>
	/// Unlike NewItem, the create command runs through the document before the fields are set. The
	/// form is opened with id 120, the value InformationFormId returns.
	/// </summary>
	public static TaskRecordForm NewTaskWithPriority(DocumentModel container, ProjectEntity parentProject, TaskRecord parentTask)
	{
		TaskRecord task		= new TaskRecord(container.GetDatabase());
		CreateItemCommand command = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔ"), task);

		container.ExecuteCommand(command, true, null);

		task.BeginEdit();

		if(parentProject != null)
		{
			task.ProjectId	= parentProject.ProjectId;
		}
		if(parentTask != null)
		{
			task.ParentTask = parentTask;
		}

		// Passing true makes SetInheritedTaskData end the edit it opens itself, before this
		// method's own EndEdit(false).
		SetInheritedTaskData(container, task, true);

		task.EndEdit(false);
		// Structural, as for the other commands here that add, move or remove records; field edits
		// use Database.
		container.UpdateDocumentViews(null, DocumentChangeLevel.Structural);

		return (TaskRecordForm) ViewFactory.OpenInformationForm(container, 120,
				task.TaskId, typeof(TaskRecordForm), true);
	}


	/// <summary>
	/// Shows the tasks of the project, with its purpose above them; null shows every task.
	/// </summary>
	public void DisplaySelectedTask(ProjectEntity project)
	{
		// selectedTaskId holds the project's id, not a task id; dblclick_queryset opens that
		// project's form from it.
		selectedTaskId		= project != null ? (object)project.ProjectId : null;
		descriptionBox.Text	= project != null ? project.Purpose : string.Empty;
		filterPanel.FilterOnProjectId(selectedTaskId);
		RefreshView();
	}

	/// <summary>
	/// View > Active Tasks / Completed Tasks / All Tasks: the list shows the open tasks, the closed
	/// ones (completed, by the flag or the status, or cancelled) or all of them.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewTaskActiveTasks)]
	protected void OnViewActiveTasks(CommandInfo command)
	{
		ShowTasksByCompletion(false);
	}

	[Command((long)Dalriza.Achieve.Commands.ViewTaskCompletedTasks)]
	protected void OnViewCompletedTasks(CommandInfo command)
	{
		ShowTasksByCompletion(true);
	}

	[Command((long)Dalriza.Achieve.Commands.ViewTaskAllTasks)]
	protected void OnViewAllTasks(CommandInfo command)
	{
		ShowTasksByCompletion(null);
	}

	/// <summary>
	/// View > Task Schedule / Task Estimation / Task Budget / Active Task Description / Task Schedule
	/// Details: the open tasks in the columns of that view, kept in the document under the command's id.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewTaskScheduleTasks)]
	[Command((long)Dalriza.Achieve.Commands.ViewTaskEstimateTasks)]
	[Command((long)Dalriza.Achieve.Commands.ViewTaskBudgetTasks)]
	[Command((long)Dalriza.Achieve.Commands.ViewTaskActiveTaskDetails)]
	[Command((long)Dalriza.Achieve.Commands.ViewTaskActiveTaskScheduleDetails)]
	protected void OnViewTaskColumns(CommandInfo command)
	{
		ShowTasksByCompletion(false, command.GetId());
	}

	/// <summary>
	/// closed is an object so that null can mean no completion filter. SelectByCompletion tests
	/// only for a boxed true or false, so any other value also shows all tasks.
	/// </summary>
	private void ShowTasksByCompletion(object closed)
	{
		ShowTasksByCompletion(closed, GetCommandContextId());
	}

	private void ShowTasksByCompletion(object closed, long layoutId)
	{
		// The layout comes first. The three list commands use the view's context id, and the
		// column views use their own command id, so each keeps its own columns.
		taskGrid.ApplyGridLayout(GetModel().GetGridLayout(layoutId));
		SelectByCompletion(filterPanel, closed);
		RefreshView();
	}

	/// <summary>
	/// The list keeps its open records, its closed ones or all of them; projects and tasks share the
	/// completed flag and the status numbers.
	/// </summary>
	public static void SelectByCompletion(DataViewRecordList records, object closed)
	{
		// Removing the criteria by name first makes each call replace the completion filter rather
		// than add to it; with null nothing is added back, so every record shows.
		records.RemoveSelectCriteria("CompletedTasks");
		if (true.Equals(closed))
		{
			// With false the criteria matches a record when any one filter holds. For example,
			// IsCompleted false with Status Cancelled still counts as closed.
			RecordSelectCriteria criteria = new RecordSelectCriteria("CompletedTasks", false);
			criteria.AddFilter("IsCompleted", RecordFilterOperator.IsTrue, null);
			criteria.AddFilter("Status", RecordFilterOperator.ListHas, new int[] { (int)TaskStatus.Completed, (int)TaskStatus.Cancelled });
			records.AddSelectCriteria(criteria);
		}
		else if (false.Equals(closed))
		{
			// An all-of group: the status is neither Completed nor Cancelled.
			RecordSelectCriteria open = new RecordSelectCriteria(true);
			open.AddFilter("Status", RecordFilterOperator.NotEqual, (int)TaskStatus.Completed);
			open.AddFilter("Status", RecordFilterOperator.NotEqual, (int)TaskStatus.Cancelled);
			// An any-of group: no status at all, or an open one.
			RecordSelectCriteria status = new RecordSelectCriteria(false);
			status.AddFilter("Status", RecordFilterOperator.IsNull, null);
			status.AddCriteria(open);
			// The outer all-of criteria also needs IsCompleted false. For example, Status null
			// with IsCompleted false is open, and Status Completed with IsCompleted false is not.
			RecordSelectCriteria criteria = new RecordSelectCriteria("CompletedTasks", true);
			criteria.AddFilter("IsCompleted", RecordFilterOperator.IsFalse, null);
			criteria.AddCriteria(status);
			records.AddSelectCriteria(criteria);
		}
		// Without Refresh the changed criteria would not reach the rows.
		records.Refresh();
	}

	public override void OnViewContainerDataLoaded(bool msg)
	{
		base.OnViewContainerDataLoaded (msg);

		// Only with msg true are the three boxes restored from the filter preferences.
		if(msg)
		{
			Dalriza.Model.Preferences fs = GetFilterState();

			if(fs != null)
			{
				// The same key checkbox_unfinished_CheckedChanged writes.
				if(fs.HasProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ")))
				{
					bool val = fs.Boolean(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"));
					// Only a changed value is written to the box. Setting Checked runs the box's
					// CheckedChanged handler, which stores the value back and applies it.
					if(val != lastFirstChecked)
					{
						lastFirstChecked			= val;
						firstCheckBox.Checked	= val;
					}
				}

				// The same key checkbox_bypriority_CheckedChanged writes.
				if(fs.HasProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ")))
				{
					bool val = fs.Boolean(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ"));
					if(val != lastThirdChecked)
					{
						lastThirdChecked		= val;
						thirdCheckBox.Checked	= val;
					}
				}

				// The same key checkbox_showsummaries_CheckedChanged writes.
				if(fs.HasProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒹᓞᓛᓙᓘᓜᓎ")))
				{
					bool val = fs.Boolean(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒹᓞᓛᓙᓘᓜᓎ"));
					if(val != lastSecondChecked)
					{
						lastSecondChecked		= val;
						secondCheckBox.Checked	= val;
					}
				}
			}
		}
	}

	public override void NewItem()
	{
		ArrayList tasks				=GetSelectedRecords();
		TaskRecord parentTask		= null;
		// With nothing selected the task gets no project and no parent.
		if(tasks.Count > 0)
		{
			parentTask				=(TaskRecord)tasks[0];
		}

		TaskRecord task				= new TaskRecord(GetModel().GetDatabase());
		CreateItemCommand command	= new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔ"), task);

		task.BeginEdit();

		if(parentTask != null)
		{
			task.ProjectId		=parentTask.ProjectId;
			// The new task takes the selected task's parent, not the selected task itself, so it
			// becomes a sibling in the same project.
			task.ParentTaskId	=parentTask.ParentTaskId;
		}

		SetInheritedTaskData(GetModel(),task, true);

		// The edit ends before the create command runs, the reverse of NewTaskWithPriority.
		task.EndEdit(true);

		base.ExecuteCommand(command);
		RefreshView();
		// The view is refreshed first so that the new row exists in the grid when it is selected.
		SelectById(task.TaskId);
		OpenRecordForm(task, true);
	}

	#region Task actions

	/// <summary>
	/// Actions > Complete Task: the selected open tasks are completed, all in one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsCompleteTask)]
	protected void OnCompleteTask(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Complete Task");
		foreach (object record in GetSelectedRecords())
		{
			TaskRecord task = record as TaskRecord;
			// Closed tasks are skipped, so they keep their earlier completion date.
			if (task != null && !task.IsClosed)
				action.AddAction(CompleteTask(task));
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Completes the task now (status, completion date, percent completed); the returned edit puts
	/// the old values back.
	/// </summary>
	public static UndoableTaskEdit CompleteTask(TaskRecord task)
	{
		// Created before BeginEdit, while the task still holds the values the undo is to restore.
		UndoableTaskEdit edit = new UndoableTaskEdit("Complete Task", task);
		task.BeginEdit();
		try
		{
			task.Status = TaskStatus.Completed;
			// DateTime.Now keeps the time of day, unlike Defer, which stores only the date.
			task.CompletedDate = DateTime.Now;
			task.PercentCompleted = 100;
		}
		finally
		{
			task.EndEdit();
		}
		return edit;
	}

	/// <summary>
	/// Actions > Move to Project / Change Project: the selected tasks go, with their subtasks, to
	/// the project given with the command or picked in the project picker, at its top level.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsMoveToProject, true)]
	[Command((long)Dalriza.Achieve.Commands.TaskActionsChangeProject, true)]
	protected void OnChangeProject(CommandInfo command, object param)
	{
		ArrayList tasks = GetSelectedRecords();
		// Non-task records after the first are skipped in the loop; only the first record decides
		// whether the command runs.
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		ProjectEntity project = param as ProjectEntity;
		if (project == null)
			project = PickProject(GetModel(), ((TaskRecord)tasks[0]).Project, GetMainForm());
		if (project == null)
			return;
		CompositeAction action = new CompositeAction("Change Project");
		foreach (object record in tasks)
		{
			TaskRecord task = record as TaskRecord;
			if (task == null)
				continue;
			// The undo step takes the old ProjectId and ResultAreaId before either of them
			// changes.
			action.AddAction(new TaskFieldsUndoCommand(task, task.ProjectId, task.ResultAreaId));
			// Clearing the parent puts the task at the new project's top level. Its subtasks are
			// not touched and still name it as their parent.
			task.ParentTaskId = Guid.Empty;
			task.ProjectId = project.ProjectId;
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// The project picker over the document's projects, the current one chosen; null when cancelled.
	/// </summary>
	public static ProjectEntity PickProject(DocumentModel model, ProjectEntity current, IWin32Window owner)
	{
		// The using block disposes the picker once the dialog has closed, whatever the result.
		using (RecordPickerForm picker = new RecordPickerForm())
		{
			if (current != null)
				picker.SelectRecord(current.ProjectId);
			picker.SetAllowSubmit(false);
			picker.SetAllowCancel(true);
			picker.SetAllowAwayFromOffice(false);
			picker.SetAllowOutOfOffice(false);
			picker.SetAllowSetToDefault(false);
			// A single pane over the database's projects, with null criteria.
			picker.AddPane(model.GetDatabase().Projects.SelectBase(null), true);
			if (AppInfo.ShowDialog(picker, owner) == DialogResult.OK)
				return picker.GetActivePane() as ProjectEntity;
		}
		return null;
	}

	/// <summary>
	/// Actions > Convert to Project: each selected task becomes a project under the task's project,
	/// with the task's fields, attachments and contacts (ProjectEntity.CopyFromTask); its subtasks
	/// become the new project's tasks and the task is removed. One undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsConvertToProject)]
	protected void OnConvertToProject(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Convert to Project");
		foreach (object record in GetSelectedRecords())
		{
			TaskRecord task = record as TaskRecord;
			if (task != null)
				ConvertToProject(GetModel(), task, action);
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// The task becomes a project as Convert to Project makes it; the steps go into action for Undo.
	/// </summary>
	public static ProjectEntity ConvertToProject(DocumentModel model, TaskRecord task, CompositeAction action)
	{
		ProjectEntity project = new ProjectEntity(model.GetDatabase());
		// The project's creation is the action's first step; the child moves and the task's
		// deletion follow it in the same action.
		CreateItemCommand create = new CreateItemCommand("New Project", project);
		create.Execute();
		action.AddAction(create);
		// The area first: a project whose area differs from its parent's leaves the parent.
		project.ResultAreaId = task.ResultAreaId;
		project.TrySetParentProject(task.Project);
		project.CopyFromTask(task);
		// The loop runs over a copy, because each child's ParentTaskId is cleared inside it, and
		// that field is what puts the child in ChildTasks.
		foreach (TaskRecord child in task.ChildTasks.CopyRecords())
		{
			// The same undo step Change Project uses, taken before the child's fields change.
			action.AddAction(new TaskFieldsUndoCommand(child, child.ProjectId, child.ResultAreaId));
			child.ParentTaskId = Guid.Empty;
			child.ProjectId = project.ProjectId;
		}
		// The task is deleted only after its children have moved to the new project, and
		// DeleteRecord's returned step joins the action.
		action.AddAction(task.DeleteRecord(true, true));
		return project;
	}

	/// <summary>
	/// Actions > Group Tasks: a new task takes the first selected task's project and parent, the
	/// selected tasks become its subtasks, and its form opens for its name. One undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsGroup)]
	protected void OnGroupTasks(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		TaskRecord group = new TaskRecord(GetModel().GetDatabase());
		CreateItemCommand create = new CreateItemCommand(StringDecoder.Decode("ᒰᓛᓘᓞᓙᒉᒽᓊᓜᓔᓜ"), group);
		// The group task is created at once, so its TaskId exists before the selected tasks point
		// to it.
		create.Execute();
		CompositeAction action = new CompositeAction(StringDecoder.Decode("ᒰᓛᓘᓞᓙᒉᒽᓊᓜᓔᓜ"));
		action.AddAction(create);
		group.BeginEdit();
		group.ProjectId = ((TaskRecord)tasks[0]).ProjectId;
		// The group takes the first task's parent, so it sits where that task sat.
		group.ParentTaskId = ((TaskRecord)tasks[0]).ParentTaskId;
		SetInheritedTaskData(GetModel(), group, true);
		group.EndEdit(true);
		EditTasks(action, tasks, delegate(TaskRecord task)
		{
			// ProjectId is set as well, because selected tasks from other projects move into the
			// group's project.
			task.ProjectId = group.ProjectId;
			task.ParentTaskId = group.TaskId;
		});
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
		SelectById(group.TaskId);
		// The form opens so that the group, created without a name, can be named.
		OpenRecordForm(group, true);
	}

	/// <summary>
	/// Actions > Set Context: a task's contexts are its keywords (the task chooser sorts and
	/// matches contexts on them); the keyword picker on the first selected task's, and on OK every
	/// selected task takes the picked ones. One undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSetContext)]
	protected void OnSetContext(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		string keywords = ((TaskRecord)tasks[0]).Keywords;
		// An equal string means the dialog was cancelled or nothing was changed, and no undo step
		// is recorded.
		string contexts = GetModel().EditKeywords(keywords);
		if (contexts == keywords)
			return;
		CompositeAction action = new CompositeAction("Set Context");
		// Every selected task gets the whole picked string, so its own keywords are replaced, not
		// merged.
		EditTasks(action, tasks, delegate(TaskRecord task) { task.Keywords = contexts; });
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Makes the edit on each of the tasks among the records, each an undo step of the action.
	/// </summary>
	private static void EditTasks(CompositeAction action, ArrayList records, Action<TaskRecord> edit)
	{
		foreach (object record in records)
		{
			TaskRecord task = record as TaskRecord;
			// Non-task records are skipped and add no step.
			if (task == null)
				continue;
			task.BeginEdit();
			try
			{
				edit(task);
			}
			finally
			{
				task.EndEdit();
			}
			// The undo step is created after EndEdit, as in every other place here that uses
			// CreateUndoAction.
			action.AddAction(task.CreateUndoAction(false));
		}
	}

	/// <summary>
	/// Actions > Record Work/Expenses: the work dialog on the selected task.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsRecordWorkExpenses)]
	protected void OnRecordWorkExpenses(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count > 0 && tasks[0] is TaskRecord)
			RecordWorkExpenses(GetModel(), (TaskRecord)tasks[0], GetMainForm());
	}

	/// <summary>
	/// Opens the work dialog (EffortEditForm) on the task; on OK the task takes the actual effort
	/// and cost, the effort left entered, and with Mark Completed is completed; one undo step.
	/// </summary>
	public static bool RecordWorkExpenses(DocumentModel model, TaskRecord task, IWin32Window owner)
	{
		using (EffortEditForm form = new EffortEditForm())
		{
			// The using block disposes the form on every path, including the early return on
			// cancel.
			form.LoadTask(task, false);
			if (AppInfo.ShowDialog(form, owner) != DialogResult.OK)
				return false;
			CompositeAction action = new CompositeAction("Record Work/Expenses");
			task.BeginEdit();
			try
			{
				task.ActualEffortText = form.ActualEffort;
				task.ActualCostText = form.ActualCost;
				// Effort left changes only when the user entered it; otherwise the task keeps its
				// value.
				if (form.HasEffortLeftInput)
					task.EffortLeft = form.EffortLeftValue;
			}
			finally
			{
				task.EndEdit();
			}
			action.AddAction(task.CreateUndoAction(false));
			// Completion is a second step in the same action, and an already closed task is not
			// completed again.
			if (form.MarkCompleted && !task.IsClosed)
				action.AddAction(CompleteTask(task));
			model.UndoManager.RecordAction(action);
			// The update goes through the model with no source view, since the static method has
			// none.
			model.UpdateDocumentViews(null, DocumentChangeLevel.Database);
		}
		return true;
	}

	/// <summary>
	/// Actions > Open Project: the information form of the selected task's project.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsOpenProject)]
	protected void OnOpenProject(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		// A task with no valid project id opens nothing.
		if (tasks.Count > 0 && tasks[0] is TaskRecord && DataRecord.IsValidId(((TaskRecord)tasks[0]).ProjectId))
			ViewFactory.OpenInformationForm(GetModel(), 20, ((TaskRecord)tasks[0]).ProjectId, typeof(ProjectRecordForm), false);
	}

	/// <summary>
	/// Actions > View Project: the selected task's project in the project list.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsViewProject)]
	protected void OnViewProject(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		// Nothing happens when the main window is not an AchieveMainForm.
		if (main != null && tasks.Count > 0 && tasks[0] is TaskRecord)
			main.SelectProjectById(((TaskRecord)tasks[0]).ProjectId);
	}

	/// <summary>
	/// Actions > View Attachments: a task's only attachment opens; otherwise its form opens on the
	/// attachments page.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsViewAttachments)]
	protected void OnViewAttachments(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		// ViewAttachments returning true means the attachment was shown, so the form is not
		// opened.
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord) || ((TaskRecord)tasks[0]).ViewAttachments())
			return;
		DocumentInformationForm form = OpenRecordForm((TaskRecord)tasks[0], false);
		// OpenRecordForm can return null, and then no page is shown.
		if (form != null)
			form.ViewAttachments();
	}

	/// <summary>
	/// Actions > Estimation: the effort estimate dialog on the selected task; on OK the task takes
	/// the name, description and the minimum, likely and maximum effort (in hours), one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsEstimation)]
	protected void OnEstimation(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		TaskRecord task = (TaskRecord)tasks[0];
		using (EffortEstimateForm form = new EffortEstimateForm())
		{
			form.SetTitle(task.Name);
			form.SetDescription(task.Description);
			// Each estimate is handed to the form as the Hours of its TimeDuration.
			form.SetMinimumEffort(task.ExpectedEffortLow.Hours);
			form.SetLikelyEffort(task.ExpectedEffortBest.Hours);
			form.SetMaximumEffort(task.ExpectedEffortHigh.Hours);
			form.SetCheckState(CheckState.Indeterminate);
			if (AppInfo.ShowDialog(form, GetMainForm()) != DialogResult.OK)
				return;
			task.BeginEdit();
			try
			{
				task.Name = form.Title;
				task.Description = form.Note;
				// The three estimates are stored back in hours; for example, a minimum of 4
				// becomes TimeDuration(4, Hours).
				task.ExpectedEffortLow = new TimeDuration(form.GetMinimumEffort(), TimeDurationUnits.Hours);
				task.ExpectedEffortBest = new TimeDuration(form.GetLikelyEffort(), TimeDurationUnits.Hours);
				task.ExpectedEffortHigh = new TimeDuration(form.GetMaximumEffort(), TimeDurationUnits.Hours);
			}
			finally
			{
				task.EndEdit();
			}
			// A single task, so its one undo step is recorded directly rather than in a
			// CompositeAction.
			GetModel().UndoManager.RecordAction(task.CreateUndoAction(false));
			UpdateDocumentViews(this, DocumentChangeLevel.Database);
		}
	}

	/// <summary>
	/// Actions > View E-mail: the mail the selected task was made from, shown in Outlook.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsViewEmail)]
	protected void OnViewEmail(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count > 0 && tasks[0] is TaskRecord)
			ViewEmail(GetModel().GetDatabase(), ((TaskRecord)tasks[0]).TaskId);
	}

	/// <summary>
	/// Shows in Outlook the mail a task or project was made from (its sync link of the e-mail
	/// type); false when it has none.
	/// </summary>
	public static bool ViewEmail(ProjectDataSet database, Guid recordId)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		// Finds every sync link whose internal item is this record, of any type.
		criteria.AddRecordIdFilter("InternalItemId", RecordFilterOperator.Equal, recordId);
		foreach (SyncRecord link in database.SyncRecords.SelectBase(criteria))
		{
			// Only e-mail links count, and the first one found is shown; any later ones are
			// ignored.
			if (link.SyncItemType != Dalriza.Achieve.Sync.SyncItemType.Email)
				continue;
			// A new SyncEngine is made for each call.
			SyncEngine engine = new SyncEngine();
			engine.EnsureOutlookConnected();
			engine.DisplayMailItem(link.ExternalItemId, false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Actions > Link Tasks: each selected task after the first follows the task selected before it
	/// (finish to start, no lag) and its target dates move behind that task's; one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsLinkTasks)]
	protected void OnLinkTasks(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Link Tasks");
		TaskRecord provider = null;
		// The chain follows the order GetSelectedRecords returns. With A, B, C selected, B follows
		// A and C follows B. Non-task records are skipped without breaking the chain.
		foreach (object record in GetSelectedRecords())
		{
			TaskRecord task = record as TaskRecord;
			if (task == null)
				continue;
			if (provider != null)
				LinkTask(task, provider, action);
			provider = task;
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Links the task behind the provider as TaskOutlineRecord.AddPredecessor does: the target dates move
	/// first, and the finish-to-start link is added only when the task does not follow the provider
	/// yet. The edits go into the action.
	/// </summary>
	public static void LinkTask(TaskRecord task, TaskRecord provider, CompositeAction action)
	{
		TaskDependencyInfo dependency = new TaskDependencyInfo();
		dependency.Value = provider.TaskId;
		// A zero offset means the task starts right at the provider's finish.
		dependency.Offset = new TimeDuration(0);
		dependency.DependencyType = Dalriza.Achieve.PTA.TaskScheduling.TaskDependencyType.FinishToStart;
		ArrayList dependencies = new ArrayList();
		dependencies.Add(dependency);
		task.BeginEdit();
		try
		{
			// With true the target dates move behind the provider, as the summary says; this
			// happens even when the link already exists.
			task.AddDependentTaskSchedules(dependencies, true);
		}
		finally
		{
			task.EndEdit();
		}
		action.AddAction(task.CreateUndoAction(false));
		// A task that already follows the provider keeps its moved dates but gets no second link.
		if (task.IsPredecessor(provider.TaskId))
			return;
		task.AddDependentTask(dependency);
		// Runs over a copy of the dependencies and gives each link to this provider its own create
		// step in the action.
		foreach (TaskDependencyRecord link in task.DependentTaskDependencies.CopyRecords())
		{
			if (link.ProviderTaskId != provider.TaskId)
				continue;
			CreateItemCommand create = new CreateItemCommand("Link Tasks", link);
			create.Execute();
			action.AddAction(create);
		}
	}

	/// <summary>
	/// Actions > Set Recurrence: the recurrence dialog on the selected task; on OK its rule is
	/// stored, one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSetRecurrence)]
	protected void OnSetRecurrence(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		TaskRecord task = (TaskRecord)tasks[0];
		// The edit is opened around the dialog, and finally ends it even when the dialog is
		// cancelled.
		task.BeginEdit();
		bool set;
		try
		{
			set = task.SetRecurrence(GetModel());
		}
		finally
		{
			task.EndEdit();
		}
		// A false result records no undo step and updates no views.
		if (!set)
			return;
		GetModel().UndoManager.RecordAction(task.CreateUndoAction(false));
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Actions > Skip Recurrence: the selected recurring task moves on to its next occurrence.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsSkipRecurrence)]
	protected void OnSkipRecurrence(CommandInfo command)
	{
		ArrayList tasks = GetSelectedRecords();
		// Views are updated only when the skip succeeds; this command records no undo step.
		if (tasks.Count > 0 && tasks[0] is TaskRecord && ((TaskRecord)tasks[0]).SkipRecurrence(GetModel()))
			UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Actions > Defer: the selected tasks are deferred until the date given with the command (the
	/// task chooser and the task list's deferred filter hide them until then), one undo step;
	/// without a date the selected task's form opens, where "Defer until" is set.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ActionsDefer, true)]
	protected void OnDefer(CommandInfo command, object param)
	{
		ArrayList tasks = GetSelectedRecords();
		if (tasks.Count == 0 || !(tasks[0] is TaskRecord))
			return;
		// Any param other than a DateTime, null included, opens the first task's form instead.
		if (!(param is DateTime))
		{
			OpenRecordForm((TaskRecord)tasks[0], false);
			return;
		}
		CompositeAction action = new CompositeAction("Defer");
		// .Date drops the time, so a date at 15:30 is stored as that day's midnight.
		// DeferredTaskFilter compares it with DateTime.Today, so a task deferred to today shows at
		// once.
		EditTasks(action, tasks, delegate(TaskRecord task) { task.DeferredDate = ((DateTime)param).Date; });
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	#endregion


	/// <summary>
	/// Gives a task the document's effort unit and preference defaults unless its parent rules them
	/// out. Every caller in this class passes true, and then the edit opened here is also ended
	/// here.
	/// </summary>
	public static void SetInheritedTaskData(DocumentModel container, TaskRecord task, bool bUpdateInEditOnly)
	{
		if (task != null)
		{
			TaskRecord pt				=task.ParentTask;
			bool bUpdate				=true;
			if(pt != null)
			{
				 // An action-task parent blocks the update. A parent that is not a summary blocks
				 // it too once it has started or has more than one child. For example, a
				 // non-summary, unstarted parent whose only child is this task lets the update
				 // run.
				 if(pt.IsActionTask)
				{
					bUpdate				=false;
				 }
				else if(!pt.IsSummary)
				{
					if(pt.TaskStarted || pt.ChildTasks.Count > 1)
					{
						bUpdate			=false;
					}
				 }
			}
			if(bUpdate)
			{
				task.BeginEdit();
				task.BeginRecordDataUpdate();
				try
				{
					// effort unit
					DocumentModel p			=container;
					// One unit is read from the document and used for all three estimates.
					TimeDurationUnits u		=TaskRecord.GetEffortTimeUnit(p);

					task.ExpectedEffortBestUnits= u;
					task.ExpectedEffortHighUnits= u;
					task.ExpectedEffortLowUnits	= u;

					task.UpdateForPreferences(p);
					
				}
				finally 
				{ 
					// In the finally block, so the data update is ended even when the preference
					// update throws; the schedule status is recomputed after it.
					task.EndRecordDataUpdate(true);
					if (bUpdateInEditOnly)
					{
						task.EndEdit(true);
					}

					task.UpdateScheduleStatus(true);
				}
			}
		}
	}

	public static TaskRecord NewTask(TaskRecord parent, string title)
	{
		// A bare task in the parent's database: no create command, no undo step and no view
		// update.
		TaskRecord task		= new TaskRecord(parent.Database);
		task.BeginEdit();

		try
		{
			task.Name		= title;
			task.SetInherited(null);
			task.ParentTask	= parent;
			// The parent is set expanded so that the new child is not folded away.
			parent.SetExpansionState(true);
		}
		finally
		{
			task.EndEdit();
		}
		return task;
	}

	public static TaskRecord NewTask(ProjectEntity parent, string title)
	{
		TaskRecord task		= new TaskRecord(parent.Database);
		task.BeginEdit();

		try
		{
			task.Name		= title;
			task.SetInherited(null);
			// The task goes to the project's top level, since no parent task is set.
			task.ProjectId	= parent.ProjectId;
			parent.SetExpansionState(true);
		}
		finally
		{
			task.EndEdit();
		}
		return task;
	}

	public static void InitStatusColumn(DocumentModel container, TaskRecord task, UltraGridCell cell, bool add)
	{
		if(add)
		{
			TaskScheduleStatus ss	= task.GetScheduleStatus();
			Infragistics.Win.Appearance app			= null;
			Color cr				=TaskRecord.GetScheduleColor(ss, container);
			// Each schedule status picks one of the base's appearances and then takes the colour
			// GetScheduleColor gives it. A status not listed leaves app null, and the cell gets no
			// appearance.
			switch(ss)
			{
				case TaskScheduleStatus.OnSchedule:
					app				= ChildViewBase.OnScheduleAppearance;
					break;
				case TaskScheduleStatus.CloseToDeadline:
				case TaskScheduleStatus.Waiting:
				case TaskScheduleStatus.NoSlack:
				case TaskScheduleStatus.DueTomorrow:
					app				= ChildViewBase.CloseToDeadlineAppearance;
					break;
				case TaskScheduleStatus.BehindSchedule:
				case TaskScheduleStatus.Overdue:
				case TaskScheduleStatus.DueToday:
					app				= ChildViewBase.BehindScheduleAppearance;
					break;
				case TaskScheduleStatus.Ongoing:
				case TaskScheduleStatus.NeedToStart:
				case TaskScheduleStatus.Postponed:
				case TaskScheduleStatus.DueSoon:
					app				= ChildViewBase.ScheduledAppearance;
					break;
				case TaskScheduleStatus.Completed:
					app				= ChildViewBase.CompletedAppearance;
					break;
				case TaskScheduleStatus.NotScheduled:
					app				= ChildViewBase.NotScheduledAppearance;
					break;
			}
			if(app != null)
			{
				// ForeColor is set only when it differs.
				if(app.ForeColor != cr)
				{
					app.ForeColor	= cr;
				}
			}

			cell.Appearance = app;
		}
		else
		{
			// With add false the cell's appearance is cleared.
			cell.Appearance			=null;
		}
	}

	public override void SaveRecordViewFilterSnapshot(GridFilterState sv)
	{
		base.SaveRecordViewFilterSnapshot (sv);
		
		if(sv != null)
		{
			// Only the third box is kept in the snapshot; ApplyRecordViewFilter reads the same
			// key.
			sv.GetNestedState().SetProperty(StringDecoder.Decode("ᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ"), lastThirdChecked);
		}
	}

	protected override void ModelUpdated(DocumentChangeLevel msg)
	{
		base.ModelUpdated (msg);

		// Tool tips follow the document's setting on each model update.
		toolTip.Active	= GetModel().AreToolTipsEnabled();
	}


	protected override void RefreshFilters()
	{
		// The collection's criteria are reapplied before the base's refresh runs.
		filterPanel.Refresh();
		
		base.RefreshFilters ();
	}

	protected override void UpdateDocumentViews(IView view, DocumentChangeLevel level)
	{
		base.UpdateDocumentViews (view, level);

		// Besides the base's update, the document is told, so that its other views follow.
		if(GetModel() != null)
		{
			GetModel().UpdateDocumentViews(view, level);
		}
	}


	protected override DocumentInformationForm CreateInformationForm(Object a_oData, DataRecord a_oForm,
		bool a_bModeSwith)
	{
		// The data must be a boxed Guid task id; any other type fails at the cast.
		return new TaskRecordForm(GetModel(), (Guid)a_oData, a_bModeSwith);
	}


	protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
	{
		base.RowCellAppearanceHandler (sender, e);

		TaskRecord task				= (TaskRecord) e.Position;
		if(task != null)
		{
			try
			{
				// The column is looked up by name once and cached. Any exception resets the cache
				// to -1, so the next row looks it up again.
				if(descriptionColumnIndex < 0)
				{
					descriptionColumnIndex	= e.Row.Band.Columns[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")].Index;
				}
				InitStatusColumn(GetModel(), task, e.Row.Cells[descriptionColumnIndex], AllowColorInRowCellAppearance);
			}
			catch
			{
				descriptionColumnIndex	= -1;
			}
		}
	}

	protected override void GetRecordCellAppearancePriorityInfo(
										bool calcSeg, 
										DataRecord rec, 
										long appieid,
										ref int pri,
										ref bool com,
										ref bool sum,
										ref bool norm,
										ref bool ipc)
	{
		TaskRecord task			= rec as TaskRecord;
		if(task != null)
		{
			// For appearance id 130, priority, completion and progress are left as the caller
			// passed them.
			if(appieid != 130L)
			{
				if(calcSeg)
				{
					// calcSeg chooses the display priority over the plain priority.
					pri			= task.GetDisplayAppearancePriority(false, false, false);
				}
				else
				{
					pri			= task.GetPriority();
				}
				com				= task.IsCompleted;
				ipc				= task.IsInProgress();
			}
			// sum is only ever set to true here, never cleared.
			if(task.IsSummary)
			{
				sum				= true;	
			}
		}
	}

	protected override void UpdateVisualStyles ()
	{
		base.UpdateVisualStyles ();

		GetModel().GetSettings().ApplyPanelStyle(topPanel);
	}


	protected override void InitializeGridIconImages(RecordGrid a_oGrid)
	{
		AchieveMainForm m		= GetMainForm() as AchieveMainForm;
		// Without an AchieveMainForm the grid gets no icons.
		if(m == null)
		{
			return;
		}

		a_oGrid.SetNotificationImage(TaskRecord.RowIconAttachmentKey,	m.GetNotificationIcon(GridCellNotificationImages.Attachment));
		a_oGrid.SetNotificationImage(TaskRecord.RowIconRecurrenceKey,	m.GetNotificationIcon(GridCellNotificationImages.Recurrence));
		a_oGrid.SetNotificationImage(TaskRecord.RowIconNotesKey,			m.GetNotificationIcon(GridCellNotificationImages.Notes));
		a_oGrid.SetNotificationImage(TaskRecord.RowIconEMailKey,			m.GetNotificationIcon(GridCellNotificationImages.Email));
	}


	protected override bool IsDeletingRecordWithChildren(DataRecord a_oRec)
	{
		TaskRecord r		= a_oRec as TaskRecord;
		if(r != null)
		{
			// A task counts as having children when ChildTasks is not empty; other record types go
			// to the base.
			return r.ChildTasks.Count > 0;
		}

		return base.IsDeletingRecordWithChildren (a_oRec);
	}

	protected void EnableControlPlane(bool a_bEnable)
	{
		if(a_bEnable)
		{
			descriptionBox.Visible   = true;
			helpLabel.Visible = true;

			// With the box at Top 32 and Height 40 the panel is 80 high, the designer's height;
			// hidden, it shrinks to 32.
			topPanel.Height		= descriptionBox.Top + descriptionBox.Height + 8;
		}
		else
		{
			descriptionBox.Visible   = false;
			helpLabel.Visible = false;

			topPanel.Height		= descriptionBox.Top;
		}
	}

	protected override void InitializeCustomAutoCompleteValues()
	{
		base.InitializeCustomAutoCompleteValues ();

		// Only band 0 is searched, and the matching column gets the document's resource names as
		// its value list.
		foreach(UltraGridColumn c in recordGrid.DisplayLayout.Bands[0].Columns)
		{
			ColumnSettings k			= RecordGrid.GetColumnSettings(c);
			if(k != null )
			{
				if(k.GetFieldName() == StringDecoder.Decode("ᒽᓊᓜᓔᒻᓎᓜᓘᓞᓛᓌᓎᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒽᓎᓡᓝ"))
				{
					recordGrid.SetColumnValueList(c, Resource.GetResourceNames(GetModel()));
				}
			}
		}
	}

	protected override void ApplyRecordViewFilter(GridFilterState fs)
	{
		base.ApplyRecordViewFilter (fs);

		if(fs != null)
		{
			if(fs.GetNestedState().HasProperty(StringDecoder.Decode("ᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ")))
			{
				// Setting Checked runs checkbox_bypriority_CheckedChanged, which updates the
				// field, the preferences and the deferred filter.
				thirdCheckBox.Checked= fs.GetNestedState().Boolean(StringDecoder.Decode("ᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ"));
			}
		}
	}

	protected override void GetGridHelpTips(System.Text.StringBuilder stb, ref bool hasFilterTip)
	{
		// The tip is added while deferred tasks are hidden, ahead of the base's tips.
		if(!lastThirdChecked)
		{
			hasFilterTip		=true;
			stb.Append(StringDecoder.Decode("ᒉᒑᒱᓒᓍᓒᓗᓐᒉᒭᓎᓏᓎᓛᓛᓎᓍᒉᒽᓊᓜᓔᓜᒒᒉ"));
		}

		base.GetGridHelpTips (stb, ref hasFilterTip);
	}

	#region Properties

	protected override int InformationFormId
	{
		get
		{
			// Also passed as the form id in NewTaskWithPriority.
			return 120;
		}
	}

	protected override bool CanViewInOutline
	{
		get
		{
			return true;
		}
	}

	#endregion

	#region Windows Form Designer generated code
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components2 = null;

	/// <summary>
	/// Builds the top panel with the three check boxes, the project combo, the read-only
	/// description box and the popup button whose popup is the tree, over the task grid. It also
	/// builds a hidden drop-down bound to a fixed nine-row data source, which
	/// param_querySet_InitializeLayout attaches to one grid column.
	/// </summary>
	private void InitializeComponent()
	{
		components2					= new System.ComponentModel.Container();
		Infragistics.Win.UltraWinTree.Override treeOverride1 = new Infragistics.Win.UltraWinTree.Override();
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinGrid.UltraGridBand band0 = new Infragistics.Win.UltraWinGrid.UltraGridBand(StringDecoder.Decode("ᒫᓊᓗᓍᒉᒙ"),-1);
		Infragistics.Win.UltraWinGrid.UltraGridColumn column0 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(StringDecoder.Decode("ᒬᓘᓍᓎ"));
		Infragistics.Win.UltraWinGrid.UltraGridColumn column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"));
		Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColumn0 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringDecoder.Decode("ᒬᓘᓍᓎ"));
		Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"));
		this.topPanel = new System.Windows.Forms.Panel();
		this.descriptionBox = new System.Windows.Forms.TextBox();
		this.firstCheckBox = new UltraCheckEditor();
		this.projectCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.projectLabel = new System.Windows.Forms.Label();
		this.popupButton = new Infragistics.Win.Misc.UltraDropDownButton();
		this.popupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components2);
		this.treeView = new Infragistics.Win.UltraWinTree.UltraTree();
		this.titleLabel = new System.Windows.Forms.Label();
		this.secondCheckBox = new UltraCheckEditor();
		this.helpLabel = new System.Windows.Forms.Label();
		this.thirdCheckBox = new UltraCheckEditor();
		this.taskGrid = new RecordGrid();
		this.columnDropDown = new Infragistics.Win.UltraWinGrid.UltraDropDown();
		this.dataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components2);
		this.toolTip = new System.Windows.Forms.ToolTip(this.components2);
		this.topPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.projectCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.taskGrid)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.columnDropDown)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
		this.SuspendLayout();
		// 
		// topPanel
		// 
		this.topPanel.BackColor = System.Drawing.SystemColors.ControlDark;
		this.topPanel.Controls.Add(this.descriptionBox);
		this.topPanel.Controls.Add(this.firstCheckBox);
		this.topPanel.Controls.Add(this.projectCombo);
		this.topPanel.Controls.Add(this.projectLabel);
		this.topPanel.Controls.Add(this.popupButton);
		this.topPanel.Controls.Add(this.titleLabel);
		this.topPanel.Controls.Add(this.secondCheckBox);
		this.topPanel.Controls.Add(this.helpLabel);
		this.topPanel.Controls.Add(this.thirdCheckBox);
		this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.topPanel.Location = new System.Drawing.Point(0, 0);
		this.topPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
		this.topPanel.Size = new System.Drawing.Size(776, 80);
		this.topPanel.TabIndex = 1;
		// 
		// descriptionBox
		// 
		this.descriptionBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right;
		this.descriptionBox.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.descriptionBox.Location = new System.Drawing.Point(72, 32);
		this.descriptionBox.Multiline = true;
		this.descriptionBox.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒮᓍᓒᓝᓘᓛ");
		this.descriptionBox.ReadOnly = true;
		this.descriptionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionBox.Size = new System.Drawing.Size(696, 40);
		this.descriptionBox.TabIndex = 8;
		this.descriptionBox.TabStop = false;
		this.descriptionBox.Text = "";
		this.descriptionBox.DoubleClick += new System.EventHandler(this.dblclick_queryset);
		// 
		// firstCheckBox
		// 
		appearance1.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance1.ForeColor = System.Drawing.Color.White;
		this.firstCheckBox.Appearance = appearance1;
		this.firstCheckBox.Location = new System.Drawing.Point(416, 4);
		this.firstCheckBox.Name = StringDecoder.Decode("ᓖᒰᓛᓘᓞᓙᒫᓢᒪᓛᓎᓊᒮᓍᓒᓝᓘᓛ");
		this.firstCheckBox.Size = new System.Drawing.Size(104, 20);
		this.firstCheckBox.TabIndex = 4;
		this.firstCheckBox.Text = StringDecoder.Decode("ᒏᒰᓛᓘᓞᓙᒉᓋᓢᒉᒪᓛᓎᓊ");
		this.toolTip.SetToolTip(this.firstCheckBox, StringDecoder.Decode("ᒰᓛᓘᓞᓙᒉᓋᓢᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊ"));
		this.firstCheckBox.UseMnemonics = true;
		this.firstCheckBox.CheckedChanged += new System.EventHandler(this.checkbox_unfinished_CheckedChanged);
		// 
		// projectCombo
		// 
		this.projectCombo.AutoSize = true;
		this.projectCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.projectCombo.Location = new System.Drawing.Point(224, 4);
		this.projectCombo.MaxDropDownItems = 12;
		this.projectCombo.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
		this.projectCombo.Size = new System.Drawing.Size(184, 21);
		this.projectCombo.TabIndex = 3;
		// 
		// projectLabel
		// 
		this.projectLabel.AutoSize = true;
		this.projectLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.projectLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.projectLabel.Location = new System.Drawing.Point(176, 4);
		this.projectLabel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
		this.projectLabel.Size = new System.Drawing.Size(40, 18);
		this.projectLabel.TabIndex = 2;
		this.projectLabel.Text = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒣ");
		this.projectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// popupButton
		// 
		appearance2.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance2.ForeColor = System.Drawing.Color.White;
		appearance2.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
		this.popupButton.Appearance = appearance2;
		this.popupButton.AutoSize = true;
		this.popupButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
		this.popupButton.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.popupButton.Location = new System.Drawing.Point(72, 2);
		this.popupButton.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᓜᒫᓞᓝᓝᓘᓗ");
		this.popupButton.PopupItemKey = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒽᓛᓎᓎ");
		this.popupButton.PopupItemProvider = this.popupContainer;
		this.popupButton.Size = new System.Drawing.Size(97, 25);
		this.popupButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
		this.popupButton.TabIndex = 1;
		this.popupButton.Text = StringDecoder.Decode("ᒪᓕᓕᒉᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.popupButton.UseMnemonic = false;
		this.popupButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.popupButton.WrapText = false;
		// 
		// popupContainer
		// 
		this.popupContainer.PopupControl = this.treeView;
		// 
		// treeView
		// 
		this.treeView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this.treeView.Location = new System.Drawing.Point(8, 32);
		this.treeView.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒽᓛᓎᓎ");
		treeOverride1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
		this.treeView.Override = treeOverride1;
		this.treeView.Size = new System.Drawing.Size(432, 320);
		this.treeView.TabIndex = 2;
		this.treeView.Visible = false;
		// 
		// titleLabel
		// 
		this.titleLabel.AutoSize = true;
		this.titleLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.titleLabel.Location = new System.Drawing.Point(8, 4);
		this.titleLabel.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒵᓊᓋᓎᓕ");
		this.titleLabel.Size = new System.Drawing.Size(55, 18);
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = StringDecoder.Decode("ᒏᒹᓛᓘᓓᓎᓌᓝᒣ");
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// secondCheckBox
		// 
		appearance4.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance4.ForeColor = System.Drawing.Color.White;
		this.secondCheckBox.Appearance = appearance4;
		this.secondCheckBox.Location = new System.Drawing.Point(608, 4);
		this.secondCheckBox.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒹᓞᓛᓙᓘᓜᓎᒫᓘᓡ");
		this.secondCheckBox.Size = new System.Drawing.Size(128, 20);
		this.secondCheckBox.TabIndex = 6;
		this.secondCheckBox.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒐᓜᒉᒹᒏᓞᓛᓙᓘᓜᓎ");
		this.secondCheckBox.UseMnemonics = true;
		this.secondCheckBox.CheckedChanged += new System.EventHandler(this.checkbox_showsummaries_CheckedChanged);
		// 
		// helpLabel
		// 
		this.helpLabel.AutoSize = true;
		this.helpLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.helpLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.helpLabel.Location = new System.Drawing.Point(8, 40);
		this.helpLabel.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒵᓊᓋᓎᓕ");
		this.helpLabel.Size = new System.Drawing.Size(61, 18);
		this.helpLabel.TabIndex = 7;
		this.helpLabel.Text = StringDecoder.Decode("ᒹᓞᓛᓙᓘᓜᓎᒣ");
		this.helpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// thirdCheckBox
		// 
		appearance3.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		appearance3.ForeColor = System.Drawing.Color.White;
		this.thirdCheckBox.Appearance = appearance3;
		this.thirdCheckBox.Location = new System.Drawing.Point(528, 4);
		this.thirdCheckBox.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍᒫᓘᓡ");
		this.thirdCheckBox.Size = new System.Drawing.Size(72, 20);
		this.thirdCheckBox.TabIndex = 5;
		this.thirdCheckBox.Text = StringDecoder.Decode("ᒏᒭᓎᓏᓎᓛᓛᓎᓍ");
		this.toolTip.SetToolTip(this.thirdCheckBox, StringDecoder.Decode("ᒼᓑᓘᓠᒘᒱᓒᓍᓎᒉᒭᓎᓏᓎᓛᓛᓎᓍᒉᒽᓊᓜᓔᓜ"));
		this.thirdCheckBox.UseMnemonics = true;
		this.thirdCheckBox.CheckedChanged += new System.EventHandler(this.checkbox_bypriority_CheckedChanged);
		// 
		// taskGrid
		// 
		this.taskGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
		this.taskGrid.SetShowRecordNumbers(true);
		this.taskGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.taskGrid.SetHintText(null);
		this.taskGrid.Location = new System.Drawing.Point(0, 80);
		this.taskGrid.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᒰᓛᓒᓍ");
		this.taskGrid.SetCaption(null);
		this.taskGrid.SetAutoSizing(true);
		this.taskGrid.SetKeepsSelection(false);
		this.taskGrid.SetHeadersShown(true);
		this.taskGrid.Size = new System.Drawing.Size(776, 296);
		this.taskGrid.SyncWithCurrencyManager = false;
		this.taskGrid.TabIndex = 0;
		this.taskGrid.Visible = false;
		this.taskGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.param_querySet_InitializeLayout);
		// 
		// columnDropDown
		// 
		this.columnDropDown.DataSource = this.dataSource;
		column0.Header.VisiblePosition = 0;
		column1.Header.VisiblePosition = 1;
		band0.Columns.AddRange(new object[] {
												column0,
												column1});
		this.columnDropDown.DisplayLayout.BandsSerializer.Add(band0);
		this.columnDropDown.DisplayMember = StringDecoder.Decode("ᒬᓘᓍᓎ");
		this.columnDropDown.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.columnDropDown.Location = new System.Drawing.Point(408, 272);
		this.columnDropDown.MaxDropDownItems = 10;
		this.columnDropDown.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᒰᓛᓒᓍᒼᓝᓊᓝᓎᒭᓛᓘᓙᒭᓘᓠᓗ");
		this.columnDropDown.Size = new System.Drawing.Size(296, 80);
		this.columnDropDown.TabIndex = 3;
		this.columnDropDown.ValueMember = StringDecoder.Decode("ᒬᓘᓍᓎ");
		this.columnDropDown.Visible = false;
		// 
		// dataSource
		// 
		dataColumn0.DefaultValue = "";
		dataColumn0.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
		dataColumn1.DefaultValue = "";
		dataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
		this.dataSource.Band.Columns.AddRange(new object[] {
														 dataColumn0,
														 dataColumn1});
		this.dataSource.Rows.AddRange(new object[] {
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒬ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒬᓗ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕᓕᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒭ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒭᓎᓕᓎᓐᓊᓝᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒲᒹ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒲᓗᒉᒹᓛᓘᓐᓛᓎᓜᓜ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒷᒼ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒷᓘᓝᒉᒼᓝᓊᓛᓝᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒹ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒹᓘᓜᓝᓙᓘᓗᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒹᒻ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒹᓛᓘᓙᓘᓜᓎᓍ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᒼᒭ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᒼᓑᓘᓞᓕᓍᒉᒭᓎᓕᓎᓐᓊᓝᓎ")}),
												 new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
																													   StringDecoder.Decode("ᒬᓘᓍᓎ"),
																													   StringDecoder.Decode("ᓀ"),
																													   StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"),
																													   StringDecoder.Decode("ᓀᓊᓒᓝᓒᓗᓐ")})});
		// 
		// GridTaskView
		// 
		this.Controls.Add(this.columnDropDown);
		this.Controls.Add(this.taskGrid);
		this.Controls.Add(this.topPanel);
		this.Controls.Add(this.treeView);
		this.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠ");
		this.SetCollectionName(StringDecoder.Decode("ᒽᓊᓜᓔᓜ"));
		this.SetItemName(StringDecoder.Decode("ᒽᓊᓜᓔ"));
		this.Size = new System.Drawing.Size(776, 376);
		this.topPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.projectCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.taskGrid)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.columnDropDown)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	private void OnClosing(object a_oSender, System.ComponentModel.CancelEventArgs a_oArgs)
	{
		// The close is turned into Change Project on the selection. Since no project is passed,
		// OnChangeProject opens the picker; the close is then cancelled and focus returns to the
		// grid.
		this.RouteCommand(new CommandInfo(StringDecoder.Decode("ᒬᓑᓊᓗᓐᓎᒉᒹᓛᓘᓓᓎᓌᓝ"), (long)Commands.TaskActionsChangeProject), Dalriza.Command.CommandHandleCode.Execute, null);
		a_oArgs.Cancel		= true;
		recordGrid.Focus();
	}

	private bool IncludeRecord(DataRecord rec)
	{
		ProjectEntity e		= rec as ProjectEntity;
		// Non-project records are always included; a project is included only when it is open or
		// allowCompletedEdit is set.
		return (e == null || (!e.IsCompleted || allowCompletedEdit));
	}

	private void param_querySet_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
	{
		RecordGrid grid				= (RecordGrid)sender;
		// The drop-down is attached only when the named column exists in band 0.
		if(grid.DisplayLayout.Bands[0].Columns.Exists( StringDecoder.Decode("ᒪᓋᓋᓛᓎᓟᓒᓊᓝᓎᓍᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ") ))
		{
			grid.DisplayLayout.Bands[0].Columns[ StringDecoder.Decode("ᒪᓋᓋᓛᓎᓟᓒᓊᓝᓎᓍᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ") ].ValueList = this.columnDropDown;
		}
	}

	private void checkbox_unfinished_CheckedChanged(object sender, System.EventArgs e)
	{
		lastFirstChecked					= firstCheckBox.Checked;

		Dalriza.Model.Preferences fs				= GetFilterState();
		if(fs != null)
		{
			fs.SetProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), lastFirstChecked, true);
		}
		// The first box is stored and then applied through ReapplyMasters.
		ReapplyMasters();
	}

	private void dblclick_queryset(object sender, System.EventArgs e)
	{
		// Nothing opens until DisplaySelectedTask has stored a valid project id.
		if(DataRecord.IsValidId(selectedTaskId))
		{
			ProjectRecordForm projdata = ViewFactory.OpenInformationForm(GetModel(),
				20,
				selectedTaskId, typeof(ProjectRecordForm), false) as ProjectRecordForm;
			if(projdata != null)
			{
				projdata.TypedInformationForm();
			}
		}	
	}

	private void checkbox_showsummaries_CheckedChanged(object sender, System.EventArgs e)
	{
		lastSecondChecked		=secondCheckBox.Checked;

		Dalriza.Model.Preferences fs			= GetFilterState();
		if(fs != null)
		{
			fs.SetProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒹᓞᓛᓙᓘᓜᓎ"), lastSecondChecked, true);
		}

		// The second box shows or hides the description row and resizes the top panel to match.
		EnableControlPlane(lastSecondChecked);		
	}



	private void checkbox_bypriority_CheckedChanged(object sender, System.EventArgs e)
	{
		lastThirdChecked			= thirdCheckBox.Checked;

		Dalriza.Model.Preferences fs			= GetFilterState();
		if(fs != null)
		{
			fs.SetProperty(StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒘᒼᓑᓘᓠᒭᓎᓏᓎᓛᓛᓎᓍ"), lastThirdChecked, true);
		}

		if(viewFilter != null)
		{
			// Checked shows deferred tasks; unchecked adds the hiding criteria again.
			viewFilter.SetEnabled(lastThirdChecked);
		}
		if(recordGrid != null)
		{
			recordGrid.RefreshDisplay(false);
		}
		ShowGridHelpTips();

		recordGrid.Focus();
	}

	#region private members
	private System.Windows.Forms.Panel topPanel;
	private System.Windows.Forms.TextBox descriptionBox;
	private UltraCheckEditor firstCheckBox;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor projectCombo;
	private System.Windows.Forms.Label projectLabel;
	private Infragistics.Win.Misc.UltraDropDownButton popupButton;
	private Infragistics.Win.Misc.UltraPopupControlContainer popupContainer;
	private Infragistics.Win.UltraWinTree.UltraTree treeView;
	private System.Windows.Forms.Label titleLabel;
	private UltraCheckEditor secondCheckBox;
	private System.Windows.Forms.Label helpLabel;
	private UltraCheckEditor thirdCheckBox;
	private RecordGrid taskGrid;
	private Infragistics.Win.UltraWinGrid.UltraDropDown columnDropDown;
	private Infragistics.Win.UltraWinDataSource.UltraDataSource dataSource;
	private System.Windows.Forms.ToolTip toolTip;

	/// <summary>
	/// Set once in the static constructor.
	/// </summary>
	public static Guid classId;
	public static AttributeCommandRouter	typeDescriptor; 

	/// <summary>
	/// The list the grid shows; the project, completion and deferral criteria are all added to it.
	/// </summary>
	private TaskCollection filterPanel;
	private DeferredTaskFilter viewFilter;
	/// <summary>
	/// These three fields mirror the first, second and third boxes; their handlers and the
	/// preference restore keep them equal.
	/// </summary>
	private bool lastFirstChecked;
	private bool lastSecondChecked;
	private bool lastThirdChecked;
	/// <summary>
	/// -1 means the column has not been looked up yet.
	/// </summary>
	private int descriptionColumnIndex = -1;
	/// <summary>
	/// A boxed project id, or null for all projects.
	/// </summary>
	private object selectedTaskId;
	private bool allowCompletedEdit;
	#endregion

	/// <summary>
	/// Hides the tasks deferred to a later day from the task list; enabled, it lets them show.
	/// </summary>
	private class DeferredTaskFilter
	{
		/// <summary>
		/// The view's own collection; this class only adds criteria to it and removes them.
		/// </summary>
		private TaskCollection tasks;

		public DeferredTaskFilter(TaskCollection tasks)
		{
			this.tasks = tasks;
		}

		public void SetEnabled(bool showDeferred)
		{
			// Removed by name first so the criteria never stack. Passing true leaves deferred
			// tasks showing.
			tasks.RemoveSelectCriteria("DeferredTasks");
			if (!showDeferred)
			{
				// Any-of: a task with no deferral date, or one on or before today, shows. A task
				// deferred to tomorrow stays hidden until that day.
				RecordSelectCriteria criteria = new RecordSelectCriteria("DeferredTasks", false);
				criteria.AddFilter("DeferredDate", RecordFilterOperator.IsNull, null);
				criteria.AddFilter("DeferredDate", RecordFilterOperator.LessThanOrEqual, DateTime.Today);
				tasks.AddSelectCriteria(criteria);
			}
			tasks.Refresh();
		}
	}
}
