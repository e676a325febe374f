/*
 * Tests File > New Project from Template. The test builds a template project with six groups of a
 * child and parent task, role and strategy, each child created before its parent. After the copy
 * it checks two things. Every row was copied exactly once, through the doubled totals, and every
 * copied child points at a parent in its own project, so children are never linked back to the
 * template's rows.
 */
using System;
using System.Collections;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Projects from templates: the copy keeps the subtasks, roles and strategies under their parents.
    /// </summary>
    public class ProjectTemplateCopyTests
    {
        // File > New Project from Template copies a subtask, a sub-role and a sub-strategy once each into
        // the new project, under the copies of their parent task, role and strategy (whatever order the
        // template's rows come in).
        [Fact]
        public void File_NewProjectFromTemplateCopiesSubtasksSubRolesAndSubStrategiesUnderTheirParentsCopies()
        {
            // The test needs an AchieveApplication as the current instance; one is constructed
            // only when the existing instance is missing or of another type.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity template = new ProjectEntity(db);
            template.Name = "Build shed";
            // Six rounds of two tasks, two roles and two strategies give 12 template rows of each
            // kind, which the copy must double to 24.
            for (int i = 0; i < 6; i++)
            {
                // Each child is created before its parent and linked afterwards, so in the
                // template's rows a child precedes its parent; the copy must still link children
                // to copied parents.
                TaskRecord sub = new TaskRecord(db);
                sub.Name = "Saw boards";
                sub.ProjectId = template.ProjectId;
                TaskRecord task = new TaskRecord(db);
                task.Name = "Buy wood";
                task.ProjectId = template.ProjectId;
                sub.ParentTaskId = task.TaskId;
                TeamRoleRecord subRole = new TeamRoleRecord(db);
                subRole.Title = "Carpenter";
                subRole.ProjectId = template.ProjectId;
                TeamRoleRecord role = new TeamRoleRecord(db);
                role.Title = "Builder";
                role.ProjectId = template.ProjectId;
                subRole.ParentRoleId = role.RoleId;
                DecisionRecord subStrategy = new DecisionRecord(db);
                subStrategy.Title = "Borrow tools";
                subStrategy.ProjectId = template.ProjectId;
                DecisionRecord strategy = new DecisionRecord(db);
                strategy.Title = "Do it myself";
                strategy.ProjectId = template.ProjectId;
                subStrategy.ParentStrategyId = strategy.StrategyId;
            }
            using (AchieveMainForm main = Show(model))
            {
                // The template entity is passed as the command's argument, naming the project to
                // copy.
                Run(main, Commands.FileNewProjectFromTemplate, template);
                // Casting null to RecordSelectCriteria picks that SelectBase overload, and the
                // test relies on null criteria selecting every row. 12 originals plus 12 copies
                // gives 24, so no row is skipped or copied twice.
                Assert.Equal(24, db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                Assert.Equal(24, db.ProjectTeamRoles.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                Assert.Equal(24, db.Strategies.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                // Checks all 12 "Borrow tools" strategies, originals and copies. A copy whose
                // parent id still named a template strategy would see that parent's ProjectId
                // differ from its own.
                foreach (DecisionRecord s in db.Strategies.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (s.Title == "Borrow tools")
                        Assert.Equal(s.ProjectId, db.Strategies.FindById(s.ParentStrategyId).ProjectId);
                foreach (TaskRecord t in db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (t.Name == "Saw boards")
                    {
                        // For a copied subtask the parent must exist and sit in the same project,
                        // so a link left pointing at the template's task fails the ProjectId
                        // assertion.
                        TaskRecord parent = db.Tasks.FindById(t.ParentTaskId);
                        Assert.NotNull(parent);
                        Assert.Equal(t.ProjectId, parent.ProjectId);
                    }
                foreach (TeamRoleRecord r in db.ProjectTeamRoles.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (r.Title == "Carpenter")
                    {
                        // The same check for sub-roles: the parent must exist and share the
                        // sub-role's project.
                        TeamRoleRecord parent = db.ProjectTeamRoles.FindById(r.ParentRoleId);
                        Assert.NotNull(parent);
                        Assert.Equal(r.ProjectId, parent.ProjectId);
                    }
            }
        }
    }
}
