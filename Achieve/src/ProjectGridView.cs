using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.Model;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// The project list: the document's projects in a grid. A project opens in its information form
/// (ProjectRecordForm); the schedule status cell is coloured by how the project stands against its
/// dates.
/// </summary>
public class ProjectGridView : ChildViewBase
{
	public ProjectGridView(DocumentModel document) : base(document)
	{
		InitializeComponent();
		// The grid keeps its column layout in the document, under the view's context id.
		projectGrid.ApplyGridLayout(document.GetGridLayout(GetCommandContextId()));
	}

	static ProjectGridView()
	{
		ProjectGridView.typeDescriptor = new AttributeCommandRouter(typeof(ProjectGridView), null, ChildViewBase.DefaultRoute);
	}

	public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handleCode, object param)
	{
		return ProjectGridView.typeDescriptor.Handle(this, command, handleCode, param);
	}

	public override long GetCommandContextId()
	{
		return (long)Dalriza.Achieve.CommandContexts.ProjectView;
	}

	/// <summary>
	/// The grid gets the document's projects the first time the view is shown.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (projects == null && GetModel() != null)
		{
			projects = new ProjectCollection(GetModel().GetDatabase(), null);
			projectGrid.SetDataSource(projects);
			projectGrid.Visible = true;
		}
	}

	/// <summary>
	/// A new project is added to the document as an undoable action and opens in its form.
	/// </summary>
	public override void NewItem()
	{
		ProjectEntity project = new ProjectEntity(GetModel().GetDatabase());
		ExecuteCommand(new CreateItemCommand("New Project", project));
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
		OpenRecordForm(project, true);
	}

	/// <summary>
	/// View > Active Projects / Completed Projects / All Projects: the list shows the open projects,
	/// the closed ones (completed, by the flag or the status, or cancelled) or all of them, in the
	/// view's own columns.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewProjectActiveProjects)]
	protected void OnViewActiveProjects(CommandInfo command)
	{
		projectGrid.ApplyGridLayout(GetModel().GetGridLayout(GetCommandContextId()));
		GridTaskView.SelectByCompletion(projects, false);
	}

	/// <summary>
	/// View > Active Project Place / Description / Schedule / Delegation: the open projects in the
	/// columns of that view, kept in the document under the command's id.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewProjectActiveProjectPlace)]
	[Command((long)Dalriza.Achieve.Commands.ViewProjectActiveProjectDescription)]
	[Command((long)Dalriza.Achieve.Commands.ViewProjectActiveProjectSchedule)]
	[Command((long)Dalriza.Achieve.Commands.ViewProjectActiveProjectDelegation)]
	protected void OnViewActiveProjectColumns(CommandInfo command)
	{
		projectGrid.ApplyGridLayout(GetModel().GetGridLayout(command.GetId()));
		GridTaskView.SelectByCompletion(projects, false);
	}

	[Command((long)Dalriza.Achieve.Commands.ViewProjectCompletedProjects)]
	protected void OnViewCompletedProjects(CommandInfo command)
	{
		projectGrid.ApplyGridLayout(GetModel().GetGridLayout(GetCommandContextId()));
		GridTaskView.SelectByCompletion(projects, true);
	}

	[Command((long)Dalriza.Achieve.Commands.ViewProjectAllProjects)]
	protected void OnViewAllProjects(CommandInfo command)
	{
		projectGrid.ApplyGridLayout(GetModel().GetGridLayout(GetCommandContextId()));
		GridTaskView.SelectByCompletion(projects, null);
	}

	#region Project actions

	/// <summary>
	/// Actions > Complete Project: the selected open projects are completed (status, completion
	/// date, percent completed), all in one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsCompleteProject)]
	protected void OnCompleteProject(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Complete Project");
		foreach (object record in GetSelectedRecords())
		{
			ProjectEntity project = record as ProjectEntity;
			if (project != null && !project.IsClosed)
				action.AddAction(CompleteProject(project));
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Completes the project now; the returned edit puts the old status back.
	/// </summary>
	public static ProjectStatusUndoEdit CompleteProject(ProjectEntity project)
	{
		ProjectStatusUndoEdit edit = new ProjectStatusUndoEdit("Complete Project", project);
		project.BeginEdit();
		try
		{
			project.Status = ProjectStatus.Completed;
			project.CompletedDate = DateTime.Now;
			project.PercentCompleted = 100;
		}
		finally
		{
			project.EndEdit();
		}
		return edit;
	}

	/// <summary>
	/// Actions > View Tasks: the task list shows the selected project's tasks.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsViewTasks)]
	protected void OnViewTasks(CommandInfo command)
	{
		ArrayList projects = GetSelectedRecords();
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (main != null && projects.Count > 0)
			main.SelectTaskInView(projects[0] as ProjectEntity);
	}

	/// <summary>
	/// Actions > Move Project: the selected projects go under the project given with the command or
	/// picked in the project picker; one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsMoveProject, true)]
	protected void OnMoveProject(CommandInfo command, object param)
	{
		ArrayList projects = GetSelectedRecords();
		if (projects.Count == 0 || !(projects[0] is ProjectEntity))
			return;
		ProjectEntity parent = param as ProjectEntity;
		if (parent == null)
			parent = GridTaskView.PickProject(GetModel(), ((ProjectEntity)projects[0]).ParentProject, GetMainForm());
		if (parent == null)
			return;
		CompositeAction action = new CompositeAction("Move Project");
		foreach (object record in projects)
		{
			ProjectEntity project = record as ProjectEntity;
			if (project == null)
				continue;
			// TrySetParentProject refuses the project itself and its own subprojects.
			ParentStateAction move = new ParentStateAction(project);
			if (project.TrySetParentProject(parent))
				action.AddAction(move);
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// Actions > View Attachments: the selected project's form opens on its documents page.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsViewAttachments)]
	protected void OnViewAttachments(CommandInfo command)
	{
		ArrayList projects = GetSelectedRecords();
		if (projects.Count == 0)
			return;
		DocumentInformationForm form = OpenRecordForm(projects[0] as ProjectEntity, false);
		if (form != null)
			form.ViewAttachments();
	}

	/// <summary>
	/// Actions > Convert to Task: each selected project without subprojects becomes a task of its
	/// parent project, with the project's name, notes, priority, status, effort and dates; the
	/// project's top-level tasks become the new task's subtasks and the project is removed. One
	/// undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsConvertToTask)]
	protected void OnConvertToTask(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Convert to Task");
		foreach (object record in GetSelectedRecords())
		{
			ProjectEntity project = record as ProjectEntity;
			if (project != null && project.ChildProjects.Count == 0)
				ConvertToTask(GetModel(), project, action);
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// The project becomes a task as Convert to Task makes it; the steps go into action for Undo.
	/// </summary>
	public static TaskRecord ConvertToTask(DocumentModel model, ProjectEntity project, CompositeAction action)
	{
		TaskRecord task = new TaskRecord(model.GetDatabase());
		CreateItemCommand create = new CreateItemCommand("New Task", task);
		create.Execute();
		action.AddAction(create);
		task.SetSourceProject(project, true);
		task.ProjectId = project.ParentProjectId;
		task.Description = project.Description;
		task.Notes = project.Notes;
		foreach (TaskRecord child in project.Tasks.CopyRecords())
		{
			action.AddAction(new TaskFieldsUndoCommand(child, child.ProjectId, child.ResultAreaId));
			Guid parentTaskId = DataRecord.IsValidId(child.ParentTaskId) ? child.ParentTaskId : task.TaskId;
			child.ProjectId = task.ProjectId;
			child.ParentTaskId = parentTaskId;
		}
		action.AddAction(project.DeleteRecord(true, true));
		return task;
	}

	/// <summary>
	/// Actions > Convert to Goal / Convert to Project: the selected projects change their type, a new
	/// goal getting its goal record as the goal form makes it; one undo step.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.OutlineActionsConvertToGoal)]
	protected void OnConvertToGoal(CommandInfo command)
	{
		ConvertSelectedProjects(ProjectGoalType.Goal);
	}

	[Command((long)Dalriza.Achieve.Commands.OutlineActionsConvertToProject)]
	protected void OnConvertToProject(CommandInfo command)
	{
		ConvertSelectedProjects(ProjectGoalType.Project);
	}

	private void ConvertSelectedProjects(ProjectGoalType type)
	{
		CompositeAction action = new CompositeAction("Convert to " + type);
		foreach (object record in GetSelectedRecords())
		{
			ProjectEntity project = record as ProjectEntity;
			if (project == null || project.ProjectType == type)
				continue;
			action.AddAction(new PropertyUndoAction(action.GetName(), project, typeof(ProjectEntity).GetProperty("ProjectType")));
			project.ProjectType = type;
			if (type == ProjectGoalType.Goal)
				project.GetOrCreateGoalRecord(true);
		}
		GetModel().UndoManager.RecordAction(action);
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
	}

	/// <summary>
	/// Actions > View E-mail: the mail the selected project was made from, shown in Outlook.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ProjectActionsViewEmail)]
	protected void OnViewEmail(CommandInfo command)
	{
		ArrayList projects = GetSelectedRecords();
		if (projects.Count > 0 && projects[0] is ProjectEntity)
			GridTaskView.ViewEmail(GetModel().GetDatabase(), ((ProjectEntity)projects[0]).ProjectId);
	}

	/// <summary>
	/// File > New Project from Template: the template project given with the command, or picked in
	/// the New Project Details dialog with the new project's name, priority, parent, deadline and
	/// purpose, is copied with its subprojects and tasks (CopyDeep), one undo step; the new project
	/// is selected and opens in its form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FileNewProjectFromTemplate, true)]
	protected void OnNewProjectFromTemplate(CommandInfo command, object param)
	{
		ProjectEntity template = param as ProjectEntity;
		ProjectEntity project;
		if (template != null)
			project = NewProjectFromTemplate(GetModel(), template);
		else
			using (ResourceAssignmentForm details = new ResourceAssignmentForm(GetModel()))
			{
				if (AppInfo.ShowDialog(details, GetMainForm()) != DialogResult.OK || details.GetSelectedItem() == null)
					return;
				project = NewProjectFromTemplate(GetModel(), details.GetSelectedItem());
				details.ApplyDetails(project);
			}
		UpdateDocumentViews(this, DocumentChangeLevel.Structural);
		SelectById(project.ProjectId);
		OpenRecordForm(project, true);
	}

	/// <summary>
	/// Copies the template project with the records it owns into the document; every copied record
	/// is created through one undoable action.
	/// </summary>
	public static ProjectEntity NewProjectFromTemplate(DocumentModel model, ProjectEntity template)
	{
		Hashtable copies = new Hashtable();
		ProjectEntity project = (ProjectEntity)template.CopyDeep(copies);
		CompositeAction action = new CompositeAction("New Project from Template");
		ArrayList records = new ArrayList(copies.Values);
		if (!records.Contains(project))
			records.Insert(0, project);
		foreach (object record in records)
		{
			DataRecord copy = record as DataRecord;
			if (copy == null)
				continue;
			CreateItemCommand create = new CreateItemCommand("New Project from Template", copy);
			create.Execute();
			action.AddAction(create);
		}
		model.UndoManager.RecordAction(action);
		return project;
	}

	#endregion

	protected override void UpdateDocumentViews(IView source, DocumentChangeLevel level)
	{
		base.UpdateDocumentViews(source, level);
		if (GetModel() != null)
			GetModel().UpdateDocumentViews(source, level);
	}

	protected override DocumentInformationForm CreateInformationForm(object recordId, DataRecord record, bool isNew)
	{
		return new ProjectRecordForm(GetModel(), recordId, false);
	}

	protected override int InformationFormId
	{
		get
		{
			return 20;
		}
	}

	protected override bool CanViewInOutline
	{
		get
		{
			return true;
		}
	}

	protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
	{
		base.RowCellAppearanceHandler(sender, e);

		ProjectEntity project = e.Position as ProjectEntity;
		if (project != null && e.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")))
		{
			ApplyScheduleStatusAppearance(GetModel(), project, e.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")], AllowColorInRowCellAppearance);
		}
	}

	/// <summary>
	/// Gives the schedule status cell of a project the shared appearance of its status, in the
	/// status colour of the document; with add false the cell loses its appearance. Project and
	/// task statuses have the same members and numbers, so the task colours serve both, and a task's
	/// cell is shown the same way.
	/// </summary>
	public static void ApplyScheduleStatusAppearance(DocumentModel container, ProjectEntity project, UltraGridCell cell, bool add)
	{
		if (!add || project == null)
		{
			cell.Appearance = null;
			return;
		}
		ApplyScheduleStatusAppearance(container, project.GetScheduleStatus(), cell);
	}

	public static void ApplyScheduleStatusAppearance(DocumentModel container, TaskRecord task, UltraGridCell cell, bool add)
	{
		if (!add || task == null)
		{
			cell.Appearance = null;
			return;
		}
		ApplyScheduleStatusAppearance(container, (ProjectScheduleStatus)(int)task.GetScheduleStatus(), cell);
	}

	private static void ApplyScheduleStatusAppearance(DocumentModel container, ProjectScheduleStatus status, UltraGridCell cell)
	{
		Infragistics.Win.Appearance appearance = null;
		switch (status)
		{
			case ProjectScheduleStatus.OnSchedule:
				appearance = ChildViewBase.OnScheduleAppearance;
				break;
			case ProjectScheduleStatus.CloseToDeadline:
			case ProjectScheduleStatus.Waiting:
			case ProjectScheduleStatus.NoSlack:
			case ProjectScheduleStatus.DueTomorrow:
				appearance = ChildViewBase.CloseToDeadlineAppearance;
				break;
			case ProjectScheduleStatus.BehindSchedule:
			case ProjectScheduleStatus.Overdue:
			case ProjectScheduleStatus.DueToday:
				appearance = ChildViewBase.BehindScheduleAppearance;
				break;
			case ProjectScheduleStatus.Ongoing:
			case ProjectScheduleStatus.NeedToStart:
			case ProjectScheduleStatus.Postponed:
			case ProjectScheduleStatus.DueSoon:
				appearance = ChildViewBase.ScheduledAppearance;
				break;
			case ProjectScheduleStatus.Completed:
				appearance = ChildViewBase.CompletedAppearance;
				break;
			case ProjectScheduleStatus.NotScheduled:
				appearance = ChildViewBase.NotScheduledAppearance;
				break;
		}
		if (appearance != null)
		{
			Color color = TaskRecord.GetScheduleColor((TaskScheduleStatus)(int)status, container);
			if (appearance.ForeColor != color)
			{
				appearance.ForeColor = color;
			}
		}
		cell.Appearance = appearance;
	}

	#region Component Designer generated code
	private void InitializeComponent()
	{
		this.projectGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// projectGrid
		// 
		this.projectGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
		this.projectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.projectGrid.Location = new System.Drawing.Point(0, 0);
		this.projectGrid.Name = "projectGrid";
		this.projectGrid.Size = new System.Drawing.Size(776, 376);
		this.projectGrid.SyncWithCurrencyManager = false;
		this.projectGrid.TabIndex = 0;
		this.projectGrid.Visible = false;
		// 
		// ProjectGridView
		// 
		this.Controls.Add(this.projectGrid);
		this.Name = "ProjectGridView";
		this.Size = new System.Drawing.Size(776, 376);
		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion

	private static AttributeCommandRouter typeDescriptor;
	private RecordGrid projectGrid;
	private ProjectCollection projects;
}
