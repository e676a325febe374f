/*
 * Builds an area, a project in that area and two tasks of the project in a bare ProjectDataSet,
 * then loads a MasterOutlineView over it. It checks the node tree and the flat row list with their
 * levels. An indent is then made through the rows' own MakeChildFromDrop into a CompositeAction.
 * Undo and Redo must move both the task's ParentTaskId and its node in the loaded tree.
 */
using System;
using System.Collections;
using Xunit;

namespace Achieve.Tests
{
    public class OutlineTests
    {
        [Fact]
        public void OutlineHoldsAreaProjectAndTasksAndFollowsAnUndoneIndent()
        {
            ProjectDataSet database = new ProjectDataSet();
            ResultArea area = new ResultArea(database);
            area.Name = "Health";
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Run a marathon";
            project.ResultAreaId = area.ResultAreaId;
            TaskRecord shoes = new TaskRecord(database);
            shoes.Name = "Buy shoes";
            shoes.ProjectId = project.ProjectId;
            TaskRecord tryOn = new TaskRecord(database);
            tryOn.Name = "Try them on";
            tryOn.ProjectId = project.ProjectId;

            MasterOutlineView outline = new MasterOutlineView(database);
            // Load builds the node tree from the records created above, so it has to come after
            // them.
            outline.Load();

            RecordNode areaNode = outline.GetFirstNodeForRecord(area.ResultAreaId);
            RecordNode projectNode = outline.GetFirstNodeForRecord(project.ProjectId);
            RecordNode shoesNode = outline.GetFirstNodeForRecord(shoes.TaskId);
            RecordNode tryOnNode = outline.GetFirstNodeForRecord(tryOn.TaskId);
            Assert.IsType<ResultAreaOutlineRecord>(areaNode.Record);
            Assert.IsType<ListRecord>(projectNode.Record);
            Assert.IsType<TaskOutlineRecord>(shoesNode.Record);
            Assert.Same(outline.Root, areaNode.Parent);
            Assert.Same(areaNode, projectNode.Parent);
            Assert.Same(projectNode, shoesNode.Parent);
            Assert.Same(projectNode, tryOnNode.Parent);

            // GetRecords flattens the tree in display order: the area at level 0, the project at 1
            // and the two tasks at 2.
            ArrayList rows = outline.GetRecords();
            Assert.Equal(4, rows.Count);
            Assert.Same(areaNode.Record, rows[0]);
            Assert.Same(projectNode.Record, rows[1]);
            Assert.Equal(0, ((OutlineRecord)rows[0]).Level);
            Assert.Equal(1, ((OutlineRecord)rows[1]).Level);
            Assert.Equal(2, ((OutlineRecord)rows[2]).Level);
            Assert.Equal(2, ((OutlineRecord)rows[3]).Level);

            // Indent "Try them on" under "Buy shoes" through the rows' outline members.
            CompositeAction indent = new CompositeAction("Indent");
            // The shoes row takes the tryOn row as its child, and the steps are recorded into
            // indent so they can be undone.
            shoesNode.Record.MakeChildFromDrop(tryOnNode.Record, null, false, indent, true);
            Assert.Equal(shoes.TaskId, tryOn.ParentTaskId);
            Assert.Same(shoesNode, tryOnNode.Parent);
            Assert.Same(shoesNode.Record, tryOnNode.Record.ParentRecord);
            // Try them on is still fourth in the flat list but one level deeper, at 3.
            Assert.Equal(3, ((OutlineRecord)outline.GetRecords()[3]).Level);

            indent.Undo();
            Assert.Equal(Guid.Empty, tryOn.ParentTaskId);
            Assert.Same(projectNode, tryOnNode.Parent);

            indent.Redo();
            Assert.Equal(shoes.TaskId, tryOn.ParentTaskId);
            Assert.Same(shoesNode, tryOnNode.Parent);
        }
    }
}
