/*
 * Tests of the project data model with no window: each test builds records in a fresh
 * ProjectDataSet, links them by id or through TrySetParentProject, then reads them back or changes
 * one and checks what the linked records report. The goal and project records are both
 * ProjectEntity, told apart by ProjectType. Task state flows up to the project through its
 * ProjectId, and completion state flows between parent and child projects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalriza.Achieve.DGP;
using Dalriza.Achieve.PTA;
using Xunit;

namespace Achieve.Tests
{
    public class GoalProjectTaskTests
    {
        [Fact]
        public void GoalWithProjectAndTasksIsReadBackWithItsLinks()
        {
            // A bare data set with no DocumentModel or main window, so the records here are
            // checked without any form.
            ProjectDataSet database = new ProjectDataSet();
            ProjectEntity goal = new ProjectEntity(database);
            goal.Name = "Run a marathon";
            goal.ProjectType = ProjectGoalType.Goal;
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Training plan";
            // TrySetParentProject returns success as a bool; asserting it makes a refused link
            // fail here rather than in the parent checks further down.
            Assert.True(project.TrySetParentProject(goal));
            TaskRecord task = new TaskRecord(database);
            task.Name = "Buy shoes";
            task.ProjectId = project.ProjectId;
            TaskRecord subtask = new TaskRecord(database);
            subtask.Name = "Try them on";
            subtask.ProjectId = project.ProjectId;
            // The subtask carries the project id as well as its parent task id, which is why the
            // project is expected to report two tasks, not one.
            subtask.ParentTaskId = task.TaskId;

            // Each record is read back through FindById, so the checks below go through the set's
            // lookups and links rather than the objects built above.
            ProjectEntity readGoal = database.Projects.FindById(goal.ProjectId);
            ProjectEntity readProject = database.Projects.FindById(project.ProjectId);
            TaskRecord readTask = database.Tasks.FindById(task.TaskId);
            TaskRecord readSubtask = database.Tasks.FindById(subtask.TaskId);

            Assert.True(readGoal.IsGoalOrDream);
            Assert.Equal("Run a marathon", readGoal.Name);
            Assert.Equal(goal.ProjectId, readProject.ParentProject.ProjectId);
            Assert.True(readProject.HasParent);
            Assert.True(readGoal.IsDescendant(readProject));
            Assert.Single(readGoal.ChildProjects);
            Assert.Equal(2, readProject.Tasks.Count);
            Assert.Equal(project.ProjectId, readTask.Project.ProjectId);
            // The task that has a subtask is expected to be a participating event and a summary,
            // while the subtask is expected not to be a participating event.
            Assert.True(readTask.IsParticipatingEvent());
            Assert.Equal(task.TaskId, readSubtask.ParentTask.TaskId);
            Assert.False(readSubtask.IsParticipatingEvent());
            Assert.True(readTask.IsSummary);
            Assert.Equal("Training plan", readSubtask.ProjectName);
        }

        [Fact]
        public void CompletedTaskBringsItsProjectBackOnSchedule()
        {
            ProjectDataSet database = new ProjectDataSet();
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Move house";
            TaskRecord late = new TaskRecord(database);
            late.Name = "Cancel the lease";
            late.ProjectId = project.ProjectId;
            // A deadline two days past with no completion makes the task overdue and, through it,
            // the whole project.
            late.Deadline = DateTime.Today.AddDays(-2);
            TaskRecord open = new TaskRecord(database);
            open.Name = "Pack books";
            open.ProjectId = project.ProjectId;

            Assert.Equal(TaskScheduleStatus.Overdue, late.ScheduleStatus);
            Assert.Equal(ProjectScheduleStatus.Overdue, project.ScheduleStatus);
            Assert.Equal(2, project.ActiveTaskCount);

            // Ticking the completion box is expected to set the task's status, completed date and
            // percent completed together, and to drop it from the project's active count.
            late.CompletionBox = true;

            Assert.True(late.IsCompleted);
            Assert.Equal(TaskStatus.Completed, late.Status);
            Assert.Equal(DateTime.Today, late.CompletedDate);
            Assert.Equal(10000, late.PercentCompleted);
            Assert.Equal(TaskScheduleStatus.Completed, late.ScheduleStatus);
            Assert.Equal(1, project.ActiveTaskCount);
            // Only a NotEqual is asserted, so the test does not fix which status the project ends
            // in once one open task remains.
            Assert.NotEqual(ProjectScheduleStatus.Overdue, project.ScheduleStatus);
        }

        [Fact]
        public void OpenProjectReopensEveryCompletedAncestor()
        {
            ProjectDataSet database = new ProjectDataSet();
            ProjectEntity a = new ProjectEntity(database);
            ProjectEntity b = new ProjectEntity(database);
            Assert.True(b.TrySetParentProject(a));
            // Both projects are completed before c exists, so the checks below are about adding a
            // child, not about setting a status.
            a.Status = ProjectStatus.Completed;
            b.Status = ProjectStatus.Completed;
            Assert.True(a.IsCompleted);
            ProjectEntity c = new ProjectEntity(database);
            // Attaching an open child to b is expected to reopen b and also its own parent a, not
            // only the direct parent.
            Assert.True(c.TrySetParentProject(b));
            Assert.False(b.IsCompleted);
            Assert.False(a.IsCompleted);
        }

        [Fact]
        public void ProjectClonedFromTemplateGetsItsOwnTasksAndSubprojects()
        {
            ProjectDataSet database = new ProjectDataSet();
            ProjectEntity template = new ProjectEntity(database);
            template.Name = "Monthly report";
            TaskRecord gather = new TaskRecord(database);
            gather.Name = "Gather figures";
            gather.ProjectId = template.ProjectId;
            TaskRecord write = new TaskRecord(database);
            write.Name = "Write summary";
            write.ProjectId = template.ProjectId;
            ProjectEntity review = new ProjectEntity(database);
            review.Name = "Review";
            // The subproject is linked through ParentProjectId directly, not through
            // TrySetParentProject.
            review.ParentProjectId = template.ProjectId;

            // CopyDeep is given an empty Hashtable. The copy is expected to sit in the same data
            // set under a new id, with its own task copies and child project, while the template
            // keeps its two tasks and one child.
            ProjectEntity copy = (ProjectEntity)template.CopyDeep(new Hashtable());

            Assert.NotEqual(template.ProjectId, copy.ProjectId);
            Assert.Equal("Monthly report", copy.Name);
            Assert.Same(copy, database.Projects.FindById(copy.ProjectId));
            List<string> names = new List<string>();
            foreach (TaskRecord task in copy.Tasks)
            {
                Assert.Equal(copy.ProjectId, task.ProjectId);
                Assert.NotEqual(gather.TaskId, task.TaskId);
                Assert.NotEqual(write.TaskId, task.TaskId);
                names.Add(task.Name);
            }
            Assert.Equal(2, names.Count);
            Assert.Contains("Gather figures", names);
            Assert.Contains("Write summary", names);
            Assert.Single(copy.ChildProjects);
            Assert.Equal("Review", ((ProjectEntity)copy.ChildProjects[0]).Name);
            Assert.Equal(2, template.Tasks.Count);
            Assert.Single(template.ChildProjects);
        }
    }
}
