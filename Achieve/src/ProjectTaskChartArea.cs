/*
 * Shows a project, optionally narrowed to one task, as a block on the week view schedule. The
 * label, background brush and project or task matching all come from the project and task
 * references, and only references that are present and valid are used. One constructor starts
 * fresh for a work week and another also takes a task. A third copies an area as is, and the last
 * copies one into a different work week, carrying over its start and end times. Both copy paths
 * carry over the same project and task references.
 */
using System;
using Dalriza;
using Dalriza.Achieve.DWP;
using Dalriza.Record;
using Dalriza.WeekView;
using Dalriza.Achieve.PTA;

public partial class ProjectTaskChartArea : ScheduleWeekViewItem {
    private ProjectEntity project;
    private TaskRecord task;

    public ProjectTaskChartArea(Dalriza.WeekView.CompositeKey workWeek, ProjectEntity project) : base(workWeek) {
        this.project = project;
    }

    public ProjectTaskChartArea(Dalriza.WeekView.CompositeKey workWeek, TaskRecord task, ProjectEntity project) : base(workWeek) {
        this.task = task;
        this.project = project;
    }

    public ProjectTaskChartArea(ProjectTaskChartArea o) : base(o) {
        project = o.project;
        task = o.task;
    }

    /// <summary>
    /// Moves a copy into another work week. The start is set with false and the end with true, then
    /// Update rebuilds the label from the copied references.
    /// </summary>
    public ProjectTaskChartArea(ProjectTaskChartArea o, Dalriza.WeekView.CompositeKey ww) : base(ww) {
        project = o.project;
        task = o.task;

        SetStartDateTime(o.GetStartDateTime(), false);
        SetEndDateTime(o.GetEndDateTime(), true);
        Update();
    }

    public override ITimeChartAppointment CloneTimeChartArea() {
        return new ProjectTaskChartArea(this);
    }

    /// <summary>
    /// Base update runs first, then the label is rebuilt. Project and Task yield null for missing
    /// or invalid references, so the text can be built from nulls alone.
    /// </summary>
    public override void Update() {
        base.Update();        

        //update the label
        SetText(AppointmentRecord.BuildDisplayText(null, Project, Task, null));
    }

    /// <summary>
    /// Without a valid project, the caller gets a clone of the shared white brush, a separate
    /// instance rather than the shared one.
    /// </summary>
    public override System.Drawing.Brush CreateBackgroundBrush() {
        if (Project != null) {
            return Project.CreateLabelBrush();
        } else {
            return System.Drawing.Brushes.White.Clone() as System.Drawing.Brush;
        }
    }

    /// <summary>
    /// Matches only when the id passes IsValidId and the stored project is present, valid and
    /// carries the same id.
    /// </summary>
    public override bool IsForProject(Guid projectID) {
        return DataRecord.IsValidId(projectID) 
            && project != null
            && project.IsValid
            && projectID.Equals(project.ProjectId);
    }

    /// <summary>
    /// Same rule as IsForProject, applied to the stored task and its TaskId.
    /// </summary>
    public override bool IsForTask(Guid taskID) {
        return DataRecord.IsValidId(taskID) 
            && task != null            
            && task.IsValid
            && taskID.Equals(task.TaskId);
    }

    #region Properties
    public ProjectEntity Project {
        get {
            if ((project == null) || !project.IsValid) {
                return null;
            }
            return project;
        }
    }

    public void SetProjectReference(ProjectEntity project) {
        this.project = project;
    }

    public TaskRecord Task {
        get {
            if ((task == null) || !task.IsValid) {
                return null;
            }
            return task;
        }
    }

    public void SetTaskReference(TaskRecord task) {
        this.task = task;
    }

    /// <summary>
    /// A valid task's sensitivity decides first, then a valid project's, and with neither the
    /// result is false. Any sensitivity other than Normal enables detail sync.
    /// </summary>
    public bool DetailSyncEnabled() {
        if (Task != null) {
            return !(Task.Sensitivity == TaskSensitivity.Normal);
        } else if (Project != null) {
            return !(Project.Sensitivity == ProjectSensitivity.Normal);
        }
        return false;
    }

    /// <summary>
    /// Fixed value; assignments are ignored.
    /// </summary>
    public override CompletionState CompletionState {
        get {
            return CompletionState.Unspecified; 
        }
        set {
        }
    }
    
    public override bool IsMVP {
        get {
            return false;
        }
    }

    public override ShowTimeAs ShowTimeAs {
        get {
            return ShowTimeAs.Busy;
        }
    }

    public override bool IsDropModeBlock {
        get {
            return true;
        }
    }

    #endregion
}
