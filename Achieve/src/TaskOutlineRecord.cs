/*
 * Presents one TaskRecord as a row in an outline of projects, result areas and tasks. Reads and
 * edits map numeric column ids onto task properties. Parent lookup and drag or outdent checks
 * decide where the row may sit. Predecessor dependencies become comma-separated text built from
 * row positions in the parent collection, and text goes back into dependency records:
 * BuildPredecessorText and SetPredecessorsFromText both resolve positions through GetTaskIndex,
 * while ParsePredecessorReference turns each typed reference into a task id. Most remaining
 * members forward to the wrapped task.
 */
using System;
using System.Collections;
using Dalriza.Record;

using Dalriza.Achieve.PTA.TaskScheduling;

public class TaskOutlineRecord : InformationRecord, IKeywordsAccessor
{
	#region Constructors
	public TaskOutlineRecord(RecordNode recordManager, TaskRecord record) : base(recordManager, record)
	{}
	#endregion

	#region Keywords
	/// <summary>
	/// The IKeywordsAccessor pair reads and writes the keywords held by the wrapped task, with
	/// nothing stored on the row.
	/// </summary>
	public virtual string GetKeywords()
	{
		return Task.GetKeywords() ;
	}

	public virtual void SetKeywords(string keywords)
	{
		Task.SetKeywords(keywords) ;
	}
	#endregion

	#region Outline Members
	/// <summary>
	/// Uses the parent task when the record reports one could be in the collection; otherwise it
	/// tries the project, then the result area. The area lookup replaces the project result, so
	/// with both ids valid the area node is returned, or null if the area is not shown. For
	/// example, project found and area valid but absent gives null with tentative true. Once
	/// tentative is set it is never cleared, so any valid id missing from the view marks the result
	/// tentative.
	/// </summary>
	public override RecordNode FindNodeMatchingParentRecord(OutlineView recordNodes, out bool tentative)
	{
		tentative = false;
		RecordNode parentNode = null;
		if (Record.HasPotentialParentInCollection())
		{
			parentNode = recordNodes.GetFirstNodeForRecord(Task.ParentTaskId);
			if (parentNode == null)
			{
				tentative = true;
			}
		}
		else
		{
			Guid parentRecordId = Task.ProjectId;
			if (DataRecord.IsValidId(parentRecordId))
			{
				parentNode = recordNodes.GetFirstNodeForRecord(parentRecordId);
				if (parentNode == null)
				{
					tentative = true;
				}
			}
			// Runs even after a project node was found, which is why the area takes precedence
			// over the project.
			parentRecordId = Task.ResultAreaId;
			if (DataRecord.IsValidId(parentRecordId))
			{
				parentNode = recordNodes.GetFirstNodeForRecord(parentRecordId);
				if (parentNode == null)
				{
					tentative = true;
				}
			}
			return parentNode;
		}
		return parentNode;

	}

	/// <summary>
	/// As FindNodeMatchingParentRecord reads them: under a project row the task leaves its parent
	/// task for the project, under an area row its parent task and project for the area; under a
	/// task row it gets that parent task.
	/// </summary>
	public override void SetParent(DataRecord parent)
	{
		if (!(parent is ListRecord || parent is ResultAreaOutlineRecord))
		{
			base.SetParent(parent);
			return;
		}
		// Reparenting under the same project or area is a no-op, so repeated drops do not touch
		// the task's ids.
		if (ParentRecord == parent)
		{
			return;
		}
		// A task placed directly under a project or area no longer sits under another task, so the
		// parent task link is dropped first.
		Task.ParentTaskId = Guid.Empty;
		Task.ProjectId = parent is ListRecord ? (Guid)parent.MainInstance.RecordId : Guid.Empty;
		// Only an area parent writes ResultAreaId; a project parent leaves the existing area id as
		// it was.
		if (parent is ResultAreaOutlineRecord)
		{
			Task.ResultAreaId = (Guid)parent.MainInstance.RecordId;
		}
	}

	/// <summary>
	/// Every call throws, so reparenting has to go through SetParent.
	/// </summary>
	public override void SetParentRecordId(object parentId)
	{
		throw new NotSupportedException(StringDecoder.Decode("ᒷᓘᓝᒉᒼᓞᓙᓙᓘᓛᓝᓎᓍ"));
	}

	/// <summary>
	/// Unknown ids and 1140 give DBNull.Value, and 1030 always reports an indent of 2. Column 1170
	/// returns the project's effective priority, or an empty string when the task has no project,
	/// so that column can hold values of different types. Column 1240 is built from row positions
	/// and 1330 scans every task in the database.
	/// </summary>
	public override object GetOutlineFieldValue(OutlineColumn field)
	{
		long columnId = field.Id ;
		switch (columnId)
		{
			case 1010 :		//	Appearance Priority
				return Task.Priority ;
			case 1000:	//	Priority
				return Task.PriorityText ;
			case 1020:	//	Name
				return new OutlineItem(Task.Expanded, Task.Name, this) ;
			case 1030:		//	Indent
				return 2 ;
			case 1040:	//	Completion box 
				return Task.CompletionBox ;
			case 1045 :
				return Task.CompletionState ;
			case 1200 :		//	CompletedDate
				return Task.CompletedDate ;
			case 1050 :		//	Completed
				return Task.AbbreviatedStatusText  ;
			case 1060 :		//	Deadline Date
				return Task.Deadline ;
			case 1070 :		//	Status
				return Task.ScheduleStatusText ;
			case 1080 :		//	Keywords
				return Task.Keywords ;
			case 1090 :		//	Effort
				return Task.ExpectedEffortText ;
			case 1100 :		//	Work Left 
				return Task.EffortLeftText ;
			case 1110 :		//	Resource Assignment 
				return Task.TaskResourceAssignmentText ;
			case 1120 :		//	StartDate
				return Task.TargetStartDate ;
			case 1250 :		//	DeferredUntil
				return Task.DeferredDate ;
			case 1130 :		//	EndDate
				return Task.TargetEndDate ;
			case 1150 :		//	Description 
				return Task.Description ;
			case 1160 :		//	Result Area Category
				return Task.ResultAreaCategoryName;
			case 1140 :
				return DBNull.Value ;
			case 1170 :
				ProjectEntity project = Task.Project;
				if (project != null)
				{
					return project.GetEffectivePriority(false, false);
				}
				return string.Empty;
			case 1180 :		//	Effort Driven
				return Task.EffortDriven ;
			case 1190 :		//	Lead Time
				return Task.LeadTimeText ;
			case 1210 :		//	HasRedeemedFocusDay
				return Task.Focus ;
			case 1220 :		//	Actual Effort
				return Task.ActualEffortText ;
			case 1230 :		//	DateCreated
				return Task.DateCreated ;
			case 1235 :		//	Lock 
				return Task.Locked;
			case 1240 :		//	Predecessors
				return BuildPredecessorText(false) ;
			case 1260 :		//	ResultArea
				return Task.UserText1 ;
			case 1270 :		//	Project
				return Task.UserText2 ;
			case 1280 :		//	Goal
				return Task.UserText3 ;
			case 1290 :		//	User Number 1 - Task Depth
				return Task.UserNum1;
			case 1300 :		//	User Number 2 - Floats
				return Task.UserNum2;
			case 1310 :		//	User Bool 1 - ToDo
				return Task.UserBool1;
			case 1320 :		//	User Date 1 - Local Modification Date
				return Task.UserDate1;
			case 1330 :			//	User Date Spent
				return GetCategorySpentWork();
			default :
				return DBNull.Value ;
		}
	}

	public override int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		// Only one child type, 2, is offered, whatever the record or forCopy flag.
		int[] childTypes = new int[1];
		childTypes[0] = 2;
		return childTypes ;
	}

	public override void InitializeDefaultsForNewRecord(DocumentModel session)
	{
		GridTaskView.SetInheritedTaskData(session, Task, true);
	}

	public override void ViewDetailItem(AchieveMainForm  presenter)
	{
		presenter.SelectTaskById(Task.TaskId);
	}

	public override void ViewTasks(AchieveMainForm  presenter)
	{
		presenter.SelectTaskById(Task.TaskId);
	}

	public override void ScheduleBlock(AchieveMainForm  presenter)
	{
		presenter.SetWeekSchedulePeriod(Task);
	}

	public override DocumentInformationForm CreateInformationForm(DocumentModel session, Guid recordId, bool isNew)
	{
		return new TaskRecordForm(session, recordId, isNew) ;
	}

	/// <summary>
	/// The task's recurrence dialog; on OK the rule is stored as one undo step, as in the task list.
	/// </summary>
	public override void SetRecurrence(DocumentModel session)
	{
		Task.BeginEdit();
		bool set = Task.SetRecurrence(session);
		Task.EndEdit();
		if (set)
			session.UndoManager.RecordAction(Task.CreateUndoAction(false));
	}

	public override int GetDisplayAppearancePriority(bool columnIsVisible, bool checkTaskStatus)
	{
		// With the column visible the task computes its display priority; hidden, the stored
		// Priority is returned unchanged.
		return columnIsVisible ? Task.GetDisplayAppearancePriority(true, true, checkTaskStatus) : Task.Priority;
	}

	public override void SetDefaultChildPriority(DocumentModel session)
	{
		Task.SetDefaultChildPriority(session);
	}

	public override bool ViewAttachments()
	{
		return Task.ViewAttachments();
	}

	/// <summary>
	/// The work spent (minutes) on the tasks of this task's result area category.
	/// </summary>
	protected int GetCategorySpentWork()
	{
		// Every task from the database is scanned, this task included. Category names are compared
		// with ==, so the match is ordinal and a task with a null category matches other tasks
		// with a null category. For example, three tasks in the same category with 30, 45 and 0
		// minutes of actual effort give 75.
		int minutes = 0;
		string category = Task.ResultAreaCategoryName;
		foreach (TaskRecord task in Task.Database.Tasks.SelectBase(null))
		{
			if (task.ResultAreaCategoryName == category)
				minutes += task.ActualEffort.TotalMinutes;
		}
		return minutes;
	}

	public bool RefreshStatusRelatedValues()
	{
		return Task.NotifyOnStatusChange();
	}

	public override int GetNonCompletedChildCount()
	{
		return Task.GetNonCompletedChildCount() ;
	}

	public override void AddPredecessor(InformationRecord predecessor)
	{
		// Only task rows can be predecessors; projects and areas are rejected before anything
		// changes.
		TaskOutlineRecord predecessorTask = predecessor as TaskOutlineRecord ;
		if (predecessorTask == null)
		{
			throw new DataFormatException(StringDecoder.Decode("ᒸᓗᓕᓢᒉᓝᓊᓜᓔᒉᓛᓘᓠᓜᒉᓌᓊᓗᒉᓋᓎᒉᓙᓛᓎᓍᓎᓌᓎᓜᓜᓘᓛᓜᒉᓘᓏᒉᓝᓊᓜᓔᓜ"));
		}
		// The new link is finish-to-start with zero offset; the scheduler is updated first.
		TaskDependencyInfo dependency = new TaskDependencyInfo();
		dependency.Value = predecessorTask.Task.TaskId;
		dependency.Offset = new TimeDuration(0);
		dependency.DependencyType = TaskDependencyType.FinishToStart;
		ArrayList dependencies = new ArrayList();
		dependencies.Add(dependency);
		Task.AddDependentTaskSchedules(dependencies, true);
		// The dependency record is added only if the task is not already a predecessor, so
		// repeating the call does not duplicate the record, though the scheduling step still runs.
		if (!Task.IsPredecessor( predecessorTask.Task.TaskId))
		{
			Task.AddDependentTask(dependency);
		}
	}

	public override bool IsDeferred(DocumentModel session)
	{
		return Task.IsDeferred(session);
	}
	#endregion

	#region Outline Editing

	/// <summary>
	/// Values are cast directly, so a wrong type throws and a null for a value-type column fails on
	/// unboxing. Exceptions are the 1010 column, where null sets priority 100000, and the 1020
	/// column, where null clears the name and expands the row. Read-only columns such as 1030,
	/// 1070, 1170 and 1330 are not listed and are ignored.
	/// </summary>
	protected override void SetOutlineFieldValueImp(OutlineColumn field, object val)
	{
		long columnId = field.Id ;
		switch (columnId)
		{
			case 1010 :		//	Appearance Priority
				Task.Priority = val != null ? (int)val : 100000;
				break;
			case 1000:	//	Priority
				Task.PriorityText = (string)val ;
				break;
			case 1020 :		//	Name
				OutlineItem fnval = val as OutlineItem ;
				if (fnval == null)
				{
					Task.Name = string.Empty;
					Task.Expanded = true;
				}
				else
				{
					Task.Name = fnval.Name ;
					Task.Expanded = fnval.IsExpanded ;
				}
				break;
			case 1040 :		//	Completion box 
				Task.CompletionBox = (bool)val ;
				break;
			case 1050 :		//	Completed 
				Task.AbbreviatedStatusText  = (string)val ;
				break;
			case 1060 :		//	Deadline Date
				Task.Deadline = (DateTime)val ;
				break;
			case 1080 :		//	Keywords
				Task.Keywords = (string)val ;
				break;
			case 1090 :	//	Expected Effort
				Task.ExpectedEffortText  = (string)val ;
				break;
			case 1100 :	//	Effort Left
				Task.EffortLeftText = (string)val ;
				break;
			case 1110 :	//	Resource Assignment 
				Task.TaskResourceAssignmentText = (string)val ;
				break;
			case 1120 :	//	StartDate
				Task.TargetStartDate = (DateTime)val ;
				break;
			case 1250 :	//	DeferredUntil
				Task.DeferredDate = (DateTime)val ;
				break;
			case 1130 :	//	EndDate
				Task.TargetEndDate = (DateTime)val ;
				break;
			case 1150 :	//	Description 
				Task.Description = (string)val ;
				break;
			case 1180 :		//	Effort Driven
				Task.EffortDriven = (bool)val ;
				break;
			case 1190 :		//	Lead Time
				Task.LeadTimeText = (string)val ;
				break;
			case 1210 :		//	HasRedeemedFocusDay
				Task.Focus = (bool)val ;
				break;
			case 1220 :			//	Actual Effort
				Task.ActualEffortText = (string)val ;
				break;
			case 1230 :		//	DateCreated
				Task.DateCreated = (DateTime)val ;
				break;
			case 1240 :		//	Predecessors
				// Passing true makes invalid references throw and keeps dependencies on tasks
				// outside the collection when the text is rewritten.
				SetPredecessorsFromText((string)val, true);
				break;
			case 1260 :		//	ResultArea
				Task.UserText1 = (string)val ;
				break;
			case 1270 :		//	Project
				Task.UserText2 = (string)val ;
				break;
			case 1280 :		//	Goal
				Task.UserText3 = (string)val ;
				break;
			case 1290 :		//	User Number 1 - Task Depth
				Task.UserNum1 = (int)val ;
				break;
			case 1300 :		//	User Number 2 - Floats
				Task.UserNum2 = (double)val ;
				break;
			case 1310 :		//	User Bool 1 - ToDo
				Task.UserBool1 = (bool)val;
				break;
			case 1320 :		//	User Date 1 - Local Modification Date
				Task.UserDate1 = (DateTime)val;
				break;
		}
	}

	/// <summary>
	/// Only task, area or project rows may be dropped here. Moving into a target requires a project
	/// or task target; reordering, or a null target, is always allowed.
	/// </summary>
	protected override bool CanMakeParentForDrop(DataRecord  child, DataRecord  dropTarget, bool movingInto)
	{
		if (!(child is TaskOutlineRecord) && !(child is ResultAreaOutlineRecord) && !(child is ListRecord))
		{
			return false ;
		}
		if (movingInto && (dropTarget != null))
		{
			return (dropTarget is ListRecord) || (dropTarget is TaskOutlineRecord) ;
		}
		return true ;
	}

	protected override bool CanMakeParentForOutdent(DataRecord  child)
	{
		return (child is TaskOutlineRecord || child is ListRecord || child is ResultAreaOutlineRecord) ;
	}

	protected override bool RequiresPromotion(DataRecord  child, DataRecord parent, bool movingInto)
	{
		// Moving into a project is the only case that calls for promotion.
		return (movingInto && (parent is ListRecord));
	}

	#endregion

	#region Predecessors/Dependencies

	/// <summary>
	/// Each dependency becomes its description using the provider's position; a provider not in
	/// this collection becomes a fixed marker unless indices are kept. The two-character separator
	/// is appended after every entry and removed from the end, so three dependencies read as a, b
	/// and c joined by two separators. SetPredecessorsFromText skips entries containing the same
	/// marker.
	/// </summary>
	protected string BuildPredecessorText(bool retainIndicesForTasksNotInCollection)
	{
		string text;
		if (Task.DependentTaskDependencies.Count == 0)
		{
			return string.Empty;
		}
		System.Text.StringBuilder bldr = new System.Text.StringBuilder();
		ArrayList ptasks = Task.DependentTaskDependencies.CopyRecords();
		int ptaskIndex;
		foreach (TaskDependencyRecord ptask in ptasks)
		{
			ptaskIndex = GetTaskIndex(ptask.ProviderTask);
			if (ptaskIndex >= 0 || retainIndicesForTasksNotInCollection)
			{
				text = ptask.GetDescription(ptaskIndex);
			}
			else
			{
				text = StringDecoder.Decode("ᒸᒸᒿ");
			}
			bldr.Append(text);
			bldr.Append(StringDecoder.Decode("ᒕᒉ"));
		}
		if (bldr.Length > 2)
		{
			bldr.Remove(bldr.Length - 2, 2);
		}
		return bldr.ToString();
	}

	/// <summary>
	/// Returns -1 when this row has no record or document, or the predecessor is null. Otherwise
	/// the provider's first node is found in the whole document and its position is taken from this
	/// row's own parent collection, so the number matches what the user sees among siblings.
	/// </summary>
	protected int GetTaskIndex(TaskRecord predecessor)
	{
		if (Record == null || GetOutlineNode().Document == null || predecessor == null)
		{
			return -1;
		}
		RecordNode node = GetOutlineNode().Document.GetFirstNodeForRecord(predecessor.TaskId);
		if (node != null && node.Record != null)
		{
			OutlineRecord record = node.Record;
			if (ParentCollection != null)
			{
				return ParentCollection.IndexOf(record);
			}
		}
		return -1;
	}

	/// <summary>
	/// A null value throws on Trim. Every entry is parsed and checked before the task is changed,
	/// so a bad reference or a self-reference throws with no dependencies altered.
	/// </summary>
	protected void SetPredecessorsFromText(string value, bool throwOnInvalidPredecessor)
	{
		value = value.Trim();
		ArrayList newTaskDependencies = new ArrayList();
		if (value.Length > 0)
		{
			string[] taskValues = value.Split(new char[] { ',' });
			foreach (string taskValue in taskValues)
			{
				// Marker entries stand for predecessors outside the collection and are skipped
				// instead of parsed.
				if (taskValue.IndexOf(StringDecoder.Decode("ᒸᒸᒿ")) < 0)
				{
					TaskDependencyInfo newDependency = TaskDependencyRecord.ParseString(taskValue);
					newDependency.Value = ParsePredecessorReference(newDependency.Text);
					if (!DataRecord.IsValidId(newDependency.Value))
					{
						throw new DataFormatException(string.Format(StringDecoder.Decode("ᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔᒲᓍ"), newDependency.Value));
					}
					if (Task.TaskId.Equals(newDependency.Value))
					{
						throw new DataFormatException(StringDecoder.Decode("ᒽᓊᓜᓔᒉᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓒᓝᓜᒉᓘᓠᓗᒉᓙᓛᓎᓍᓎᓌᓎᓜᓜᓘᓛ"));
					}
					newTaskDependencies.Add(newDependency);
				}
			}
			Task.AddDependentTaskSchedules(newTaskDependencies, true);
		}
		ArrayList oldTaskDependencies = Task.DependentTaskDependencies.CopyRecords();

		Hashtable hshPid2Index = new Hashtable();
		Hashtable hshPid2Dep = new Hashtable();
		int newQty = 0;
		// newQty counts old dependencies whose provider is visible, or all of them when not
		// throwing; the maps keep each provider's position and record for matching below.
		foreach (TaskDependencyRecord dep in oldTaskDependencies)
		{
			int index = GetTaskIndex(dep.ProviderTask);
			if (index >= 0 || !throwOnInvalidPredecessor)
			{
				++newQty;
			}
			hshPid2Index[dep.ProviderTaskId] = index;
			hshPid2Dep[dep.ProviderTaskId] = dep;
		}
		Hashtable hshUpdatedPids = new Hashtable();
		ArrayList toBeDeleted = new ArrayList();
		bool newItemAdded = false;
		TaskDependencyRecord matchingDep;
		bool skipAdd;
		// A provider with unchanged lag keeps its record; a changed one has its old record queued
		// for deletion and a new one added.
		foreach(TaskDependencyInfo newDep in newTaskDependencies)
		{
			if (newDep.Value != null)
			{
				hshUpdatedPids[newDep.Value] = newDep;

				skipAdd = false;
				if (hshPid2Dep.ContainsKey(newDep.Value))
				{
					matchingDep = (TaskDependencyRecord)hshPid2Dep[newDep.Value];
					if (matchingDep.MatchesLagAndProvider(newDep))
					{
						skipAdd = true;	//	Don't add this item.  Item already exists and no change is required.
					}
					else
					{
						toBeDeleted.Add(matchingDep);
					}
				}
				if (! skipAdd)
				{
					newItemAdded = true;
					Task.AddDependentTask(newDep);
				}
			}
		}
		// The cleanup pass runs only if something was added or the counts differ. For example,
		// with old links to visible A and hidden B, typing A gives newQty 1 and one new entry, so
		// nothing is removed. Dropping visible rows removes their links, while hidden providers
		// survive in throwing mode.
		if (newItemAdded || newQty != newTaskDependencies.Count)
		{
			//	Delete any pre-existing task dependency records that do not belong
			foreach (TaskDependencyRecord dep in oldTaskDependencies)
			{
				object opid = dep.ProviderTaskId;
				if (!hshUpdatedPids.ContainsKey(opid))
				{
					if (! throwOnInvalidPredecessor)
					{
						toBeDeleted.Add(dep);
					}
					else if ((int)hshPid2Index[opid] >= 0)
					{
						toBeDeleted.Add(dep);
					}
				}
			}
		}
		// Deletion happens after all additions, so matching old records stay readable during the
		// loop above.
		foreach (TaskDependencyRecord dep in toBeDeleted)
		{
			dep.DeleteRecord(false, false);
		}
	}


	/// <summary>
	/// Accepts a braced Guid or a task number. Index 0 is read only when the text is non-empty;
	/// empty text fails as an invalid number. The Guid branch sits outside the try, so its parse errors are not
	/// converted to DataFormatException.
	/// </summary>
	protected object ParsePredecessorReference(string taskIdOrTaskNumber)
	{
		taskIdOrTaskNumber = taskIdOrTaskNumber.Trim();
		if (taskIdOrTaskNumber.Length > 0 && taskIdOrTaskNumber[0] == '{')
		{
			return new Guid(taskIdOrTaskNumber) ;
		}
		try
		{
			int zeroBasedTaskIndex = int.Parse(taskIdOrTaskNumber) ;
			// The parsed number is turned into a zero-based position by TaskRecord before the
			// range check against the parent collection.
			zeroBasedTaskIndex = TaskRecord.GetZeroBasedTaskIndex(zeroBasedTaskIndex);
			if (ParentCollection == null || zeroBasedTaskIndex < 0 || zeroBasedTaskIndex >= ParentCollection.Count)
			{
				throw new DataFormatException(string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔ"), taskIdOrTaskNumber));
			}

			// The row at that position must be a task row; a null or non-OutlineRecord entry and a
			// non-task row such as a project each throw their own DataFormatException.
			OutlineRecord linkedRecord = ParentCollection[zeroBasedTaskIndex] as OutlineRecord;
			if (linkedRecord is TaskOutlineRecord)
			{
				return  ((TaskOutlineRecord)linkedRecord).Task.TaskId ;
			}
			if (linkedRecord == null)
			{
				throw new DataFormatException(StringDecoder.Decode("ᒹᓛᓎᓍᓎᓌᓎᓜᓜᓘᓛᒉᓝᓊᓜᓔᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍ"));
			}
			throw new DataFormatException(string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔ"), taskIdOrTaskNumber));
		}
		catch (FormatException )
		{
			throw new DataFormatException(string.Format(StringDecoder.Decode("ᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔᒲᓍ"), taskIdOrTaskNumber));
		}
	}

	#endregion

	#region Properties
	/// <summary>
	/// The base record is cast on every access, so the row must wrap a TaskRecord or this throws.
	/// </summary>
	public TaskRecord Task
	{
		get { return (TaskRecord)base.Record; }
	}
	public override int OutlineRecordTypeSortValue
	{
		get
		{
			return 20;
		}
	}

	public override bool IsTask
	{
		get{return true;}
	}

	public override bool HasRecordGridCellNotifications
	{
		get{return Task.HasRecordGridCellNotifications;}
	}

	public override short[] RecordGridCellNotifications
	{
		get{return Task.RecordGridCellNotifications;}
	}

	public override string Title
	{
		get{return Task.Name  ;}
	}

	public override bool CanConvertToGoal
	{
		get{return true;}
	}

	public override bool CanConvertToProject
	{
		get{return true;}
	}

	/// <summary>
	/// The row already is a task, which IsTask also reports, so converting to a task is not
	/// offered.
	/// </summary>
	public override bool CanConvertToTask
	{
		get{return false;}
	}

	public override bool CanRecordWorkExpenses
	{
		get{return true;}
	}

	public override bool CanScheduleBlock
	{
		get{return true;}
	}

	public override int InformationFormId
	{
		get{return 120;}
	}

	public override bool CanSetRecurrence
	{
		get{return true;}
	}

	public override bool IsRecurring
	{
		get{return Task.IsRecurring;}
	}

	public override bool IsCompleted
	{
		get{return Task.IsCompleted;}
	}

	public override bool IsCancelled
	{
		get{return Task.IsCancelled;}
	}

	#endregion

}
