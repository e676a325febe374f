using System;
using System.Collections;
using System.Windows.Forms;

using Dalriza.Achieve.Model;

/// <summary>
/// The task chooser ("what next"): the open tasks scored by the chooser options, best first, in a
/// grid. The entry of the active row is the current entry; its window shows the entry's branch in
/// a tree whenever it changes. A task opens in its information form.
/// </summary>
public class TaskChooserView : ChildViewBase
{
	private static AttributeCommandRouter typeDescriptor;
	private RecordGrid entryGrid;
	private TaskChooserOptions options = new TaskChooserOptions();
	private TaskChooserState chooserState;
	private TaskChooserEntry currentEntry;
	private EventHandler activeEntryChanged;

	public TaskChooserView(DocumentModel document) : base(document)
	{
		InitializeComponent();
		// The grid keeps its column layout in the document, under the view's context id.
		entryGrid.ApplyGridLayout(document.GetGridLayout(GetCommandContextId()));
	}

	static TaskChooserView()
	{
		TaskChooserView.typeDescriptor = new AttributeCommandRouter(typeof(TaskChooserView), null, ChildViewBase.DefaultRoute);
	}

	public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handleCode, object param)
	{
		return TaskChooserView.typeDescriptor.Handle(this, command, handleCode, param);
	}

	public override long GetCommandContextId()
	{
		return (long)Dalriza.Achieve.CommandContexts.TaskChooser;
	}

	public void AddActiveEntryChanged(EventHandler handler)
	{
		activeEntryChanged += handler;
	}

	public void RemoveActiveEntryChanged(EventHandler handler)
	{
		activeEntryChanged -= handler;
	}

	public TaskChooserEntry GetCurrentEntry()
	{
		return currentEntry;
	}

	/// <summary>
	/// The scored entries the grid shows.
	/// </summary>
	public new TaskChooserState GetFilterState()
	{
		return chooserState;
	}

	public TaskChooserOptions GetOptions()
	{
		return options;
	}

	/// <summary>
	/// Opens the chooser options; on OK the options are kept and the tasks scored again.
	/// </summary>
	public void ShowOptions()
	{
		using (TaskChooserForm form = new TaskChooserForm())
		{
			form.LoadSettings(GetCommandContextId(), GetModel(), options, true);
			if (AppInfo.ShowDialog(form, null) == DialogResult.OK)
			{
				form.SaveSettings(options);
				if (chooserState != null)
					chooserState.Refresh();
				// Show priority shows or hides the list's priority column.
				entryGrid.DisplayLayout.Bands[0].Columns["PriorityText"].Hidden = !options.ShowPriority;
			}
		}
	}

	/// <summary>
	/// Complete: the task of the current entry is completed as an undoable edit (Undo puts back its
	/// status, completion date and percent completed); the views then score the tasks again.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskChooserComplete)]
	protected void CompleteCurrentTask(CommandInfo command)
	{
		TaskChooserTaskEntry entry = currentEntry as TaskChooserTaskEntry;
		if (entry == null)
			return;
		TaskRecord task = entry.Task;
		UndoableTaskEdit edit = new UndoableTaskEdit("Complete Task", task);
		task.BeginEdit();
		try
		{
			task.Status = Dalriza.Achieve.PTA.TaskStatus.Completed;
			task.CompletedDate = DateTime.Now;
			task.PercentCompleted = 100;
		}
		finally
		{
			task.EndEdit();
		}
		GetModel().UndoManager.RecordAction(edit);
		GetModel().UpdateDocumentViews(null, DocumentChangeLevel.Database);
	}

	/// <summary>
	/// Record Work/Expenses: the work dialog on the current entry's task.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskChooserRecordWorkExpenses)]
	protected void RecordWorkOnCurrentTask(CommandInfo command)
	{
		TaskChooserTaskEntry entry = currentEntry as TaskChooserTaskEntry;
		if (entry != null)
			GridTaskView.RecordWorkExpenses(GetModel(), entry.Task, GetMainForm());
	}

	/// <summary>
	/// View Tasks: the task list shows the tasks of the current entry's project.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskChooserViewTasks)]
	protected void ViewCurrentProjectTasks(CommandInfo command)
	{
		TaskChooserTaskEntry entry = currentEntry as TaskChooserTaskEntry;
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (entry != null && main != null)
			main.SelectTaskInView(entry.Task.Project);
	}

	/// <summary>
	/// Zoom to Branch: the master outline selects the current entry's task in its branch.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskChooserZoomToBranch)]
	protected void ZoomToCurrentBranch(CommandInfo command)
	{
		TaskChooserTaskEntry entry = currentEntry as TaskChooserTaskEntry;
		AchieveMainForm main = GetMainForm() as AchieveMainForm;
		if (entry != null && main != null)
			main.SetOutlineSelection(entry.Task);
	}

	/// <summary>
	/// View E-mail: the mail the current entry's task was made from, shown as the task list shows it.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TaskActionsViewEmail)]
	protected void ViewCurrentTaskEmail(CommandInfo command)
	{
		TaskChooserTaskEntry entry = currentEntry as TaskChooserTaskEntry;
		if (entry != null)
			GridTaskView.ViewEmail(GetModel().GetDatabase(), entry.Task.TaskId);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (chooserState == null && GetModel() != null)
		{
			chooserState = new TaskChooserState(GetModel(), options);
			entryGrid.SetDataSource(chooserState);
			entryGrid.Visible = true;
		}
	}

	/// <summary>
	/// Any change of the document can change the scores, so the entries are scored again.
	/// </summary>
	protected override void ModelUpdated(DocumentChangeLevel level)
	{
		if (chooserState != null)
			chooserState.Refresh();
		base.ModelUpdated(level);
	}

	protected override DocumentInformationForm CreateInformationForm(object recordId, DataRecord record, bool isNew)
	{
		return new TaskRecordForm(GetModel(), (Guid)recordId, isNew);
	}

	protected override int InformationFormId
	{
		get
		{
			return 120;
		}
	}

	private void OnEntryActivated(object sender, EventArgs e)
	{
		TaskChooserEntry entry = null;
		if (entryGrid.ActiveRow != null)
			entry = entryGrid.GetRecord(entryGrid.ActiveRow) as TaskChooserEntry;
		if (entry != currentEntry)
		{
			currentEntry = entry;
			if (activeEntryChanged != null)
				activeEntryChanged(this, EventArgs.Empty);
		}
	}

	#region Component Designer generated code
	private void InitializeComponent()
	{
		this.entryGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.entryGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// entryGrid
		// 
		this.entryGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
		this.entryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.entryGrid.Location = new System.Drawing.Point(0, 0);
		this.entryGrid.Name = "entryGrid";
		this.entryGrid.Size = new System.Drawing.Size(640, 400);
		this.entryGrid.SyncWithCurrencyManager = false;
		this.entryGrid.TabIndex = 0;
		this.entryGrid.Visible = false;
		this.entryGrid.AfterRowActivate += new System.EventHandler(this.OnEntryActivated);
		// 
		// TaskChooserView
		// 
		this.Controls.Add(this.entryGrid);
		this.Name = "TaskChooserView";
		this.Size = new System.Drawing.Size(640, 400);
		((System.ComponentModel.ISupportInitialize)(this.entryGrid)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion
}
