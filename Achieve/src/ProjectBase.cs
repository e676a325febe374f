/*
 * Wraps one row of the projects table as a typed record and links it to the rest of the project
 * data. Properties read and write the row by column position, turning DBNull into fallback values
 * on read and rejected ids or dates into DBNull on write. Related rows are reached through cached
 * lookups keyed on a foreign id and through lazily built child collections filtered on ProjectId
 * or ParentProjectId. The deep copy and the deep search both visit the same fifteen child tables
 * in one order. Writing ResultAreaId cascades down the project tree, and the nested prioritizer
 * groups projects by area and parent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

using Dalriza;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

/// <summary>
/// Every constructor leaves the record with an id that DataRecord.IsValidId accepts. The exception
/// is the copy constructor, which throws instead when the source has no database. The properties
/// below address columns 0 to 67 by position, while the four unit columns for duration and effort
/// are addressed by name.
/// </summary>
public class ProjectBase : ScheduleRecordBase
{
    /// <summary>
    /// The record is registered with the projects table before the id is checked. An id already
    /// present after registration is kept, and a new Guid is assigned only when it is empty.
    /// </summary>
    public ProjectBase(ProjectDataSet database)
    {
        database.Projects.InitializeRecord(this);

        if (!DataRecord.IsValidId(ProjectId))
        {
            ProjectId = System.Guid.NewGuid();
        }
    }
    /// <summary>
    /// The copy is registered in the source record's database. A source that belongs to no database
    /// raises ArgumentException rather than producing a detached record.
    /// </summary>
    public ProjectBase(ProjectBase record)
    {
        ProjectDataSet database;
        database = record.Database;
        if (database != null)
        {
            // CopyRecord fills this record from the source through the projects table. The id
            // check that follows acts only when the copy still has no usable ProjectId.
            database.Projects.CopyRecord(record, this);
            if (!DataRecord.IsValidId(ProjectId))
            {
                ProjectId = System.Guid.NewGuid();
            }
        }
        else
        {
            // The message is decoded only on this failure path, and no record is registered before
            // the throw.
            throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }
    /// <summary>
    /// These constructors wrap an existing row. A fresh Guid is generated only when the row has no
    /// usable ProjectId, so loaded ids are never replaced.
    /// </summary>
    public ProjectBase(DataRowView dataRowView, DataViewRecordList dbTable) :
        base(dataRowView, dbTable)
    {
        if (!DataRecord.IsValidId(ProjectId))
        {
            ProjectId = System.Guid.NewGuid();
        }
    }
    public ProjectBase(DataRow dataRow) :
        base(dataRow)
    {
        if (!DataRecord.IsValidId(ProjectId))
        {
            ProjectId = System.Guid.NewGuid();
        }
    }
#region Methods
    /// <summary>
    /// Only this record's own row is copied here. Child rows and label data are copied by CopyDeep.
    /// </summary>
    public override DataRecord CopyShallow()
    {
        ProjectEntity newData;
        // The cast assumes this object is a ProjectEntity. On any other ProjectBase instance it
        // raises InvalidCastException.
        newData = new ProjectEntity((ProjectEntity) this);
        return newData;
    }
    /// <summary>
    /// A null copiedRecords is replaced with a new table, so callers may start a deep copy without
    /// supplying one. The shallow copy is made first so child rows can be attached to it.
    /// </summary>
    public override DataRecord CopyDeep(System.Collections.Hashtable copiedRecords)
    {
        if (copiedRecords == null)
        {
            // A top-level call therefore starts with an empty table. That same table then travels
            // into staticCopyDeep and on to the label-data copy.
            copiedRecords = new System.Collections.Hashtable();
        }
        DataRecord newData;
        newData = CopyShallow();
        // The same ProjectEntity cast appears here, so an override of CopyShallow must still
        // return a ProjectEntity.
        staticCopyDeep((ProjectEntity) newData, copiedRecords);
        return newData;
    }
    /// <summary>
    /// Missing arguments are filled from this record: the caption from its display name, and the
    /// match and value from the record itself. The type caption is always replaced with this record
    /// type's display name, whatever the caller passed.
    /// </summary>
    public override void PerformSearch(SearchContext searchInfo, System.Collections.ArrayList searchableFieldNames, string fieldCaption, string recordTypeCaption, string fieldName, object fieldValue, object matchingRecord, object parentRecord)
    {
        if (fieldCaption == null)
        {
            // Example: a call with fieldCaption, fieldValue and matchingRecord all null searches
            // with the project's display name as the caption and with this project as both the
            // value and the match.
            fieldCaption = RecordDisplayName;
        }
        recordTypeCaption = RecordTypeDisplayName;
        if (matchingRecord == null)
        {
            matchingRecord = this;
        }
        if (fieldValue == null)
        {
            fieldValue = this;
        }
        // fieldName, searchableFieldNames and parentRecord reach the base search unchanged. Only
        // the caption, type caption, value and matching record are filled in.
        base.PerformSearch(searchInfo, searchableFieldNames, fieldCaption, recordTypeCaption, fieldName, fieldValue, matchingRecord, parentRecord);
    }
    public override object SaveParentState()
    {
        // The snapshot takes the current ParentProjectId as its key, and its constructor also
        // records the current ResultAreaId, so RestoreParentState can put both back.
        return new ParentStateSnapshot(ParentProjectId, this);
    }
    /// <summary>
    /// Only snapshots created by SaveParentState on a project are restored here. Any other state
    /// object is handed to the base class.
    /// </summary>
    public override void RestoreParentState(object stateData)
    {
        ParentStateSnapshot parentStateData;
        // The as-cast yields null for any other type and for a null argument, so both of those go
        // to the base class.
        parentStateData = stateData as ParentStateSnapshot;
        if (parentStateData != null)
        {
            parentStateData.RestoreState(this);
            return;
        }
        base.RestoreParentState(stateData);
    }
    public static ProjectEntity LoadById(ProjectDataSet goalsDatabase, System.Guid id)
    {
        // This passes straight through to the projects table.
        return goalsDatabase.Projects.FindById(id);
    }
    /// <summary>
    /// Each call runs a fresh selection on the projects table, and nothing is cached by this class.
    /// </summary>
    public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
    {
        return database.Projects.SelectBase(selectCriteria);
    }
    public override System.Reflection.PropertyInfo GetProperty(string name)
    {
        // Property lookup is delegated to the projects table, so it needs Database to be set.
        ProjectDataSet database;
        database = Database;
        return database.Projects.GetPropertyInfo(name);
    }
    public override System.Reflection.PropertyInfo[] GetProperties(params string[] names)
    {
        ProjectDataSet database;
        database = Database;
        // Like GetProperty, this needs Database to be set. A record with no database raises
        // NullReferenceException here.
        return database.Projects.GetPropertyInfos(names);
    }
    public static object ReadNullableValue(System.Data.DataRow row)
    {
        object valueProjectId;
        // Reads the raw ProjectId column by name from any DataRow, so it works on rows that are
        // not wrapped in a record. DBNull becomes null, and any other value is returned boxed, as
        // stored.
        valueProjectId = row["ProjectId"];
        if (valueProjectId is System.DBNull)
        {
            return null;
        }
        return valueProjectId;
    }
    public static object ReadNullableVersionedValue(System.Data.DataRow row, System.Data.DataRowVersion version)
    {
        object valueProjectId;
        // The DataRowVersion argument selects which copy of the value to read. For example,
        // Original shows the id a modified row had before its pending change.
        valueProjectId = row["ProjectId", version];
        if (valueProjectId is System.DBNull)
        {
            return null;
        }
        return valueProjectId;
    }
    /// <summary>
    /// A project is treated as possibly having a parent whenever ParentProjectId is non-empty, even
    /// before the parent has been looked up.
    /// </summary>
    public override bool HasPotentialParentInCollection()
    {
        // This checks only the stored id. ParentProject can still return null when neither the
        // owning collection nor the projects table holds that parent.
        return DataRecord.IsValidId(ParentProjectId);
    }
    #endregion
    /// <summary>
    /// These are the six Guid columns that hold record ids, including the foreign keys to result
    /// area, parent, resource, pool and label data. Keep this list in step with the id properties
    /// below.
    /// </summary>
    protected override System.Collections.ArrayList GetIDFieldNames()
    {
        string[] idNames = new string[6] {
                "ProjectId",
                "ResultAreaId",
                "ParentProjectId",
                "DefaultResourceId",
                "ResourcePoolId",
                "LabelDataId"
            };
        return new System.Collections.ArrayList(idNames);
    }
    /// <summary>
    /// Each block below selects one kind of child row that points at this project and copies it
    /// onto the new project. The same copiedRecords table is passed to every CopyChildRecord call,
    /// so all copies made during one deep copy share it. A child whose copy comes back null is
    /// skipped and not re-linked.
    /// </summary>
    private void staticCopyDeep(ProjectEntity copiedProject, System.Collections.Hashtable copiedRecords)
    {
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        // Without a database no child rows are copied, and CopyDeep then returns the bare shallow
        // copy.
        if (goalsDatabase != null)
        {
            {
                RecordSelectCriteria selectCriteria;

                // Every block builds a fresh criteria object rather than reusing one, so filters
                // from one table never leak into the next query.
                selectCriteria = new RecordSelectCriteria(true);
                // Sub-projects are linked through ParentProjectId, not ProjectId, and the copy is
                // attached through MasterParentProject.
                selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, this.RecordId);
                // The loop walks the list SelectBase returned before any copying, so copies made
                // inside the loop are never picked up and copied again.
                foreach (ProjectEntity projectsTableRecord in goalsDatabase.Projects.SelectBase(selectCriteria))
                {
                    ProjectEntity projectsTableRecordCopy;
                    // The column name tells CopyChildRecord which foreign key in the child refers
                    // to the project being copied.
                    projectsTableRecordCopy = (ProjectEntity) CopyRelatedRecord(projectsTableRecord, "ParentProjectId", copiedRecords);
                    if (projectsTableRecordCopy != null)
                    {
                        // The copy is moved under the new project, while the original child stays
                        // under this one. Example: original P has sub-project S. Afterwards S
                        // still has ParentProjectId P, and its copy S' has ParentProjectId P'.
                        projectsTableRecordCopy.ParentProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // From here on every table is matched on ProjectId equal to this project's
                // RecordId, which is the same value as ProjectId.
                foreach (ProjectObjective projectObjective in goalsDatabase.ProjectObjectives.SelectBase(selectCriteria))
                {
                    ProjectObjective projectObjectiveCopy;
                    // The result is cast back to the child's own type, so CopyRelatedRecord must
                    // hand back a record of the type it was given.
                    projectObjectiveCopy = (ProjectObjective) CopyRelatedRecord(projectObjective, "ProjectId", copiedRecords);
                    if (projectObjectiveCopy != null)
                    {
                        projectObjectiveCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Priority rows follow the objective pattern: select by ProjectId, copy through
                // the shared table, then point the copy at the new project.
                foreach (PriorityRecordLite projectPriority in goalsDatabase.ProjectPriorities.SelectBase(selectCriteria))
                {
                    PriorityRecordLite projectPriorityCopy;
                    projectPriorityCopy = (PriorityRecordLite) CopyRelatedRecord(projectPriority, "ProjectId", copiedRecords);
                    if (projectPriorityCopy != null)
                    {
                        projectPriorityCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Risks follow the same pattern. After CopyRelatedRecord returns, this method
                // changes only the copy's ProjectId.
                foreach (LimitedRiskRecord projectRisk in goalsDatabase.ProjectRisks.SelectBase(selectCriteria))
                {
                    LimitedRiskRecord projectRiskCopy;
                    projectRiskCopy = (LimitedRiskRecord) CopyRelatedRecord(projectRisk, "ProjectId", copiedRecords);
                    if (projectRiskCopy != null)
                    {
                        projectRiskCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Work-resource rows are matched on ProjectId and relinked like the blocks above,
                // each through a SortableAssociationRecord cast.
                foreach (SortableAssociationRecord projectWorkResource in goalsDatabase.ProjectWorkResources.SelectBase(selectCriteria))
                {
                    SortableAssociationRecord projectWorkResourceCopy;
                    projectWorkResourceCopy = (SortableAssociationRecord) CopyRelatedRecord(projectWorkResource, "ProjectId", copiedRecords);
                    if (projectWorkResourceCopy != null)
                    {
                        projectWorkResourceCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // A project with no stakeholders just runs an empty loop here, and the same holds
                // for every block.
                foreach (ProjectStakeholder projectStakeholder in goalsDatabase.ProjectStakeholders.SelectBase(selectCriteria))
                {
                    ProjectStakeholder projectStakeholderCopy;
                    projectStakeholderCopy = (ProjectStakeholder) CopyRelatedRecord(projectStakeholder, "ProjectId", copiedRecords);
                    if (projectStakeholderCopy != null)
                    {
                        projectStakeholderCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Issue rows are read as IssueRecord2, the same type IssueCollection casts to when
                // linking.
                foreach (IssueRecord2 projectIssue in goalsDatabase.ProjectIssues.SelectBase(selectCriteria))
                {
                    IssueRecord2 projectIssueCopy;
                    projectIssueCopy = (IssueRecord2) CopyRelatedRecord(projectIssue, "ProjectId", copiedRecords);
                    if (projectIssueCopy != null)
                    {
                        projectIssueCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Category rows are typed WorkOrderRow here and in CategoryCollection, so both
                // places must change together if the row type changes.
                foreach (WorkOrderRow projectCategory in goalsDatabase.ProjectCategories.SelectBase(selectCriteria))
                {
                    WorkOrderRow projectCategoryCopy;
                    projectCategoryCopy = (WorkOrderRow) CopyRelatedRecord(projectCategory, "ProjectId", copiedRecords);
                    if (projectCategoryCopy != null)
                    {
                        projectCategoryCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Strategies, team roles and tasks are the three tables whose loops skip records
                // with a potential parent. Only their top-level rows are copied from here.
                foreach (DecisionRecord strategy in goalsDatabase.Strategies.SelectBase(selectCriteria))
                {
                    // A sub-strategy is copied with its parent strategy, under the parent's copy.
                    if (strategy.HasPotentialParentInCollection())
                        continue;
                    DecisionRecord strategyCopy;
                    strategyCopy = (DecisionRecord) CopyRelatedRecord(strategy, "ProjectId", copiedRecords);
                    if (strategyCopy != null)
                    {
                        strategyCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                foreach (TeamRoleRecord teamRole in goalsDatabase.ProjectTeamRoles.SelectBase(selectCriteria))
                {
                    // A sub-role is copied with its parent role, under the parent's copy.
                    if (teamRole.HasPotentialParentInCollection())
                        continue;
                    TeamRoleRecord teamRoleCopy;
                    teamRoleCopy = (TeamRoleRecord) CopyRelatedRecord(teamRole, "ProjectId", copiedRecords);
                    if (teamRoleCopy != null)
                    {
                        teamRoleCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Contact rows are copied and relinked without the parent skip that strategies,
                // roles and tasks use, so every row with this ProjectId is copied.
                foreach (ProjectContactRecord contact in goalsDatabase.ProjectContacts.SelectBase(selectCriteria))
                {
                    ProjectContactRecord contactCopy;
                    contactCopy = (ProjectContactRecord) CopyRelatedRecord(contact, "ProjectId", copiedRecords);
                    if (contactCopy != null)
                    {
                        contactCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Attachments are selected from the shared Attachments table by ProjectId, so only
                // rows of this project are copied.
                foreach (AttachmentDraft attachment in goalsDatabase.Attachments.SelectBase(selectCriteria))
                {
                    AttachmentDraft attachmentCopy;
                    attachmentCopy = (AttachmentDraft) CopyRelatedRecord(attachment, "ProjectId", copiedRecords);
                    if (attachmentCopy != null)
                    {
                        attachmentCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Time commitments come from ProjectTimeCommitments and are typed ScheduleRecord.
                // They are relinked like every other child.
                foreach (ScheduleRecord scheduledItem in goalsDatabase.ProjectTimeCommitments.SelectBase(selectCriteria))
                {
                    ScheduleRecord scheduledItemCopy;
                    scheduledItemCopy = (ScheduleRecord) CopyRelatedRecord(scheduledItem, "ProjectId", copiedRecords);
                    if (scheduledItemCopy != null)
                    {
                        scheduledItemCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                foreach (TaskRecord linkedTask in goalsDatabase.Tasks.SelectBase(selectCriteria))
                {
                    // A subtask is copied with its parent task, under the parent's copy.
                    if (linkedTask.HasPotentialParentInCollection())
                        continue;
                    TaskRecord linkedTaskCopy;
                    linkedTaskCopy = (TaskRecord) CopyRelatedRecord(linkedTask, "ProjectId", copiedRecords);
                    if (linkedTaskCopy != null)
                    {
                        linkedTaskCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Goals are the last child table, the same position they take in DeepSearchHelper.
                foreach (ProjectRecord goal in goalsDatabase.Goals.SelectBase(selectCriteria))
                {
                    ProjectRecord goalCopy;
                    goalCopy = (ProjectRecord) CopyRelatedRecord(goal, "ProjectId", copiedRecords);
                    if (goalCopy != null)
                    {
                        goalCopy.ProjectId = copiedProject.ProjectId;
                    }
                }
            }
            {
                // Label data is owned by one project. It is deep-copied so the copy gets its own
                // label record rather than sharing this one. It runs only when this project has a
                // non-empty LabelDataId.
                DataRecord labelDataRecord;
                DataRecord labelDataRecordCopy;
                if (DataRecord.IsValidId(this.LabelDataId))
                {
                    labelDataRecord = this.LabelDataRecord;
                    // CopyDeep on the label record receives the same copiedRecords table as the
                    // child copies above.
                    labelDataRecordCopy = labelDataRecord.CopyDeep(copiedRecords);
                    // The copied label's id is written into the copy, so the copy never points at
                    // the original label record.
                    copiedProject.LabelDataId = (System.Guid) labelDataRecordCopy.RecordId;
                }
            }
        }
    }
    /// <summary>
    /// Each child table is searched only while searchInfo.ContinueSearch is still true, so a search
    /// that stops partway skips the remaining tables. A table that is the top searchable table is
    /// skipped, so it is not searched again as a child. The tables are visited in the same order as
    /// in the deep copy.
    /// </summary>
    protected override void DeepSearchHelper(SearchContext searchInfo, string fieldCaption, object fieldValue, object matchingRecord)
    {
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        // Without a database this method searches nothing and returns.
        if (goalsDatabase != null)
        {
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.Projects))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                // Sub-projects match on ParentProjectId. Every other table below matches on
                // ProjectId.
                selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, this.RecordId);
                // Each table's Search gets this project together with the caption, value and
                // matching record passed in, so every table in the walk is searched with the same
                // arguments.
                goalsDatabase.Projects.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectObjectives))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                // A new child table needs a block both here and in staticCopyDeep, since the two
                // walks list the tables separately.
                goalsDatabase.ProjectObjectives.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectPriorities))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectPriorities.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectRisks))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectRisks.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectWorkResources))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectWorkResources.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectStakeholders))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectStakeholders.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectIssues))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectIssues.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectCategories))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectCategories.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            // Unlike the deep copy, the search does not skip sub-strategies, sub-roles or
            // subtasks. Every row matching ProjectId is searched.
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.Strategies))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.Strategies.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectTeamRoles))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectTeamRoles.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectContacts))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectContacts.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.Attachments))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.Attachments.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.ProjectTimeCommitments))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.ProjectTimeCommitments.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.Tasks))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.Tasks.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
            if (searchInfo.ContinueSearch &&
                goalsDatabase.IsNotTopSearchableTable(goalsDatabase.Goals))
            {
                RecordSelectCriteria selectCriteria;

                selectCriteria = new RecordSelectCriteria(true);
                selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.RecordId);
                goalsDatabase.Goals.Search(selectCriteria, searchInfo, fieldCaption, this, fieldValue, matchingRecord);
            }
        }
    }
    public override void SetExpansionState(bool isUserExpanded)
    {
        // The expansion state lives in the Expanded column, so expanding or collapsing a row is
        // stored in the record itself.
        Expanded = isUserExpanded;
    }
    public override bool GetExpansionState()
    {
        // A row with no stored value reports the Expanded getter's fallback value, true.
        return Expanded;
    }
    /// <summary>
    /// The area is written only when it differs. This avoids running the cascading ResultAreaId
    /// setter, and the child updates it triggers, when nothing changes. Records that are not
    /// projects are ignored.
    /// </summary>
    public override void PropagateValues(DataRecord sourceRecord)
    {
        ProjectBase sourceRecordStrongType;
        sourceRecordStrongType = sourceRecord as ProjectBase;
        if (sourceRecordStrongType == null)
        {
            return;
        }
        // Example: this project is in area A and the source is in area B. ResultAreaId becomes B
        // and B is pushed to every child project. A source already in A writes nothing.
        if (ResultAreaId.Equals(sourceRecordStrongType.ResultAreaId) == false)
        {
            ResultAreaId = sourceRecordStrongType.ResultAreaId;
        }
    }
    /// <summary>
    /// Unlike PropagateValues, this always assigns the parent's area, so the cascade to children
    /// runs even when the value is the same.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord newParentProject)
    {
        ProjectBase newParentStrongType;
        newParentStrongType = newParentProject as ProjectBase;
        if (newParentStrongType != null)
        {
            // The detach check inside the ResultAreaId setter compares against ParentRecord, the
            // parent currently linked, which is not necessarily newParentProject.
            ResultAreaId = newParentStrongType.ResultAreaId;
        }
    }
    public override int GetPriority()
    {
        // GetPriority sees the Priority getter's capped value, so ranking never gets a number
        // above 100000.
        return Priority;
    }
    public override bool GetPriorityCompleted()
    {
        // Completion for ranking is read from the IsCompleted column, and CompletedDate plays no
        // part.
        return IsCompleted;
    }
    /// <summary>
    /// Child projects are found by ParentProjectId equal to this ProjectId. Without a table
    /// attached, the base class result is returned instead.
    /// </summary>
    public override System.Collections.ArrayList GetChildRecords()
    {
        if (DatabaseTable != null)
        {
            RecordSelectCriteria selectCriteria;
            selectCriteria = new RecordSelectCriteria(true);
            // ProjectId is used here and RecordId in ChildProjectCollection. Both come from column
            // 0, so the two filters match the same rows.
            selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, this.ProjectId);
            return DatabaseTable.SelectBase(selectCriteria);
        }
        return base.GetChildRecords();
    }
    /// <summary>
    /// The owning ProjectDataSet is read from the DataSet's extended properties. If there is no
    /// DataSet or no entry, no table is attached and table-based lookups fall back or return
    /// nothing.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        System.Data.DataSet dataSet;
        dataSet = DataSet;
        if (dataSet != null)
        {
            ProjectDataSet goalsDatabase;
            goalsDatabase = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (goalsDatabase != null)
            {
                // The cast to ProjectDataSet raises InvalidCastException if the entry holds
                // another type. The key literal is the same encoded string PhoneNumber uses to
                // find its database.
                SetDatabaseTable(goalsDatabase.Projects);
            }
        }
    }
    /// <summary>
    /// The base handler runs first, so ParentRecord already reflects the new parent before its
    /// values are copied down.
    /// </summary>
    protected override void ParentChanged()
    {
        base.ParentChanged();
        ProjectBase parentRecord;
        parentRecord = (ProjectBase) ParentRecord;
        if (parentRecord != null)
        {
            // After this call the area equals the new parent's, so the detach check in the
            // ResultAreaId setter finds no mismatch and the new parent is kept.
            PropagateValues(parentRecord);
        }
    }
    /// <summary>
    /// Projects count as related for ranking only when they share both the result area and the
    /// parent project. An empty parent id matches other top-level projects.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        RecordSelectCriteria selectCriteria;
        selectCriteria = new RecordSelectCriteria(true);
        // These two filters mirror ProjectPrioritizer.AreRelated, which compares the same two ids
        // in memory. As a result, a criteria query and a pairwise check agree on which projects
        // are related.
        selectCriteria.AddRecordIdFilter("ResultAreaId", RecordFilterOperator.Equal, ResultAreaId);
        selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, ParentProjectId);
        return selectCriteria;
    }
    /// <summary>
    /// The area filter is always applied, and the parent filter is added only when sameParent is
    /// false. The last filter keeps the rows where the named flag equals false.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool sameParent)
    {
        RecordSelectCriteria selectCriteria;
        selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter("ResultAreaId", RecordFilterOperator.Equal, ResultAreaId);
        // Example: with sameParent true and area A, every project in A whose named flag is false
        // is selected, whatever its parent. With sameParent false, only those that also share this
        // ParentProjectId are selected.
        if (sameParent == false)
        {
            selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, ParentProjectId);
        }
        selectCriteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), RecordFilterOperator.Equal, false);
        return selectCriteria;
    }
#region Properties
    /// <summary>
    /// The generic record id is the ProjectId. The setter casts, so assigning anything other than a
    /// Guid raises InvalidCastException.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return ProjectId;
        }
        set
        {
            ProjectId = (System.Guid) value;
        }
    }
    /// <summary>
    /// The owning collection is asked first, and the projects table is used only if that gives
    /// nothing. Without a non-empty parent id, null is returned with no lookup.
    /// </summary>
    public virtual ProjectEntity ParentProject
    {
        get
        {
            DataRecord associatedParentProject;
            associatedParentProject = null;
            if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                {
                    // A non-null answer from the collection is returned without consulting the
                    // projects table.
                    associatedParentProject = Collection.GetParentRecord(this);
                }
                ProjectDataSet goalsDatabase;
                goalsDatabase = Database;
                if (associatedParentProject == null && goalsDatabase != null)
                {
                    // ParentId returns ParentProjectId, so this fallback looks up the same id
                    // HasPotentialParentInCollection just checked.
                    associatedParentProject = goalsDatabase.Projects.FindById(ParentId);
                }
            }
            return (ProjectEntity) associatedParentProject;
        }
        set
        {
            // SetParent is the base-class link operation. The ResultAreaId setter calls the same
            // method with null to detach a project.
            SetParent(value);
        }
    }
    public override DataRecord ParentRecord
    {
        get
        {
            // ParentChanged and the ResultAreaId setter both read the parent through here, so both
            // follow the collection-first lookup in ParentProject.
            return ParentProject;
        }
    }
    public override object ParentId
    {
        get
        {
            // The boxed ParentProjectId is returned as is, so a project with no parent gives
            // Guid.Empty rather than null.
            return ParentProjectId;
        }
    }
    /// <summary>
    /// Columns are read by position. Each index must match the projects table's column order, and
    /// DBNull reads back as Guid.Empty.
    /// </summary>
    [ColumnAttribute("ProjectId")]
    [FieldNameAttribute("ProjectId")]
    public virtual System.Guid ProjectId
    {
        get
        {
            object valueId;
            valueId = this[0];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            // Any value other than DBNull is unboxed as a Guid, so the column must hold Guid
            // values.
            return (System.Guid) valueId;
        }
        set
        {
            // Guid.Empty is never stored. It is written as DBNull, so "no id" has a single stored
            // form.
            if (DataRecord.IsValidId(value))
            {
                this[0] = value;
            }
            else
            {
                this[0] = System.DBNull.Value;
            }
        }
    }
    [ColumnAttribute("ResultAreaId")]
    [FieldNameAttribute("ResultAreaId")]
    public virtual System.Guid ResultAreaId
    {
        get
        {
            object valueId;
            valueId = this[1];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            // ResultAreaId reads like the other id columns: DBNull gives Guid.Empty, and any other
            // value is unboxed as a Guid.
            return (System.Guid) valueId;
        }
        // Setting the result area is not a plain column write. It cascades to every child project,
        // and each child's setter cascades further, so a whole subtree is moved. An empty Guid is
        // stored as DBNull, like the other id columns.
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[1] = value;
            }
            else
            {
                this[1] = System.DBNull.Value;
            }
            // GetChildRecords selects rows whose ParentProjectId equals this ProjectId, so the new
            // value reaches only projects linked to this one.
            System.Collections.ArrayList childRecords;
            // Each child is assigned the same value, so a deep tree is updated by recursion
            // through this setter. A cycle in ParentProjectId links would make this recurse
            // without end.
            childRecords = GetChildRecords();
            if (childRecords != null)
            {
                // Example, with the projects table attached: root R has child C, and C has child
                // G, all in area A. Setting R.ResultAreaId to B writes B into R, then C's setter
                // writes B into C and in turn into G. G and C each find their parent already in B,
                // so they stay attached. R is detached only if its own parent is not in B.
                foreach (ProjectBase childProject in childRecords)
                {
                    childProject.ResultAreaId = value;
                }
            }
            // If the new area differs from the parent's area, this project is detached from its
            // parent. A parent and its children are kept in the same result area. Children of this
            // project stay attached because they were given the same value above.
            ProjectBase parentProject;
            // ParentRecord runs the collection-first parent lookup. For a top-level project it
            // returns null, and no detach happens.
            parentProject = (ProjectBase) ParentRecord;
            if (parentProject != null && !(value.Equals(parentProject.ResultAreaId)))
            {
                SetParent(null);
            }
        }
    }
    [ColumnAttribute("Name")]
    [FieldNameAttribute("Name")]
    [SearchableField("Name", SearchableFieldType.String)]
    public virtual string Name
    {
        get
        {
            // Name is column 2, read with an empty string as the fallback. NameLevelExpansionCombo
            // writes the same column along with Expanded.
            return ValueOrDefault(this[2], string.Empty);
        }
        set
        {
            this[2] = value;
        }
    }
    [ColumnAttribute("Priority")]
    [FieldNameAttribute("Priority")]
    public virtual int Priority
    {
        // A missing priority reads as 100000, and stored values above 100000 are capped. For
        // example, a stored 250000 reads as 100000, while 42 reads as 42. The setter does not
        // clamp, so the column can hold a larger number than the getter returns.
        get
        {
            object valuePriority;
            valuePriority = this[3];
            if (valuePriority is System.DBNull)
            {
                return 100000;
            }
            return System.Math.Min((int) valuePriority, 100000);
        }
        set
        {
            this[3] = value;
        }
    }
    /// <summary>
    /// The text is converted both ways through the priority helpers. The parsed value goes through
    /// the Priority setter, which does not clamp.
    /// </summary>
    [FieldNameAttribute("PriorityText")]
    [Label("PriorityText")]
    public virtual string PriorityText
    {
        get
        {
            int priority;
            priority = Priority;
            // PriorityToText receives the capped value, so a stored value above 100000 is shown as
            // the text for 100000.
            return ScheduleRecordBase.PriorityToText(priority);
        }
        set
        {
            Priority = ScheduleRecordBase.PriorityFromText(value);
        }
    }
    /// <summary>
    /// Description, Purpose and Strategy are free-text columns 4 to 6. Each is read with an
    /// empty-string fallback and marked as a searchable string.
    /// </summary>
    [ColumnAttribute("Description")]
    [FieldNameAttribute("Description")]
    [SearchableField("Description", SearchableFieldType.String)]
    public virtual string Description
    {
        get
        {
            return ValueOrDefault(this[4], string.Empty);
        }
        set
        {
            this[4] = value;
        }
    }
    [ColumnAttribute("Purpose")]
    [FieldNameAttribute("Purpose")]
    [SearchableField("Purpose", SearchableFieldType.String)]
    public virtual string Purpose
    {
        get
        {
            return ValueOrDefault(this[5], string.Empty);
        }
        set
        {
            this[5] = value;
        }
    }
    [ColumnAttribute("Strategy")]
    [FieldNameAttribute("Strategy")]
    [SearchableField("Strategy", SearchableFieldType.String)]
    public virtual string Strategy
    {
        get
        {
            return ValueOrDefault(this[6], string.Empty);
        }
        set
        {
            this[6] = value;
        }
    }
    /// <summary>
    /// Each HasXxx flag tests its date column for DBNull directly, so it is false exactly when the
    /// paired date setter stored DBNull.
    /// </summary>
    [FieldNameAttribute("HasActualStartDate")]
    public virtual bool HasActualStartDate
    {
        get
        {
            return !(this[7] is System.DBNull);
        }
    }
    [ColumnAttribute("ActualStartDate")]
    [FieldNameAttribute("ActualStartDate")]
    [SearchableField("ActualStartDate", SearchableFieldType.DateTime)]
    public virtual System.DateTime ActualStartDate
    {
        get
        {
            return ToDateTime(this[7]);
        }
        set
        {
            // A value that ScheduleRecordBase.HasDate rejects is stored as DBNull, which then
            // makes HasActualStartDate false. Every date setter below uses this rule.
            this[7] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasPlannedStartDate")]
    public virtual bool HasPlannedStartDate
    {
        get
        {
            return !(this[8] is System.DBNull);
        }
    }
    /// <summary>
    /// Planned, scheduled and target dates sit in columns 8 to 10. Each is stored on its own, and
    /// setting one changes no other date.
    /// </summary>
    [ColumnAttribute("PlannedStartDate")]
    [FieldNameAttribute("PlannedStartDate")]
    [SearchableField("PlannedStartDate", SearchableFieldType.DateTime)]
    public virtual System.DateTime PlannedStartDate
    {
        get
        {
            return ToDateTime(this[8]);
        }
        set
        {
            this[8] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasScheduledStartDate")]
    public virtual bool HasScheduledStartDate
    {
        get
        {
            return !(this[9] is System.DBNull);
        }
    }
    [ColumnAttribute("ScheduledStartDate")]
    [FieldNameAttribute("ScheduledStartDate")]
    [SearchableField("ScheduledStartDate", SearchableFieldType.DateTime)]
    public virtual System.DateTime ScheduledStartDate
    {
        get
        {
            return ToDateTime(this[9]);
        }
        set
        {
            this[9] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasTargetEndDate")]
    public virtual bool HasTargetEndDate
    {
        get
        {
            return !(this[10] is System.DBNull);
        }
    }
    [ColumnAttribute("TargetEndDate")]
    [FieldNameAttribute("TargetEndDate")]
    [SearchableField("TargetEndDate", SearchableFieldType.DateTime)]
    public virtual System.DateTime TargetEndDate
    {
        get
        {
            return ToDateTime(this[10]);
        }
        set
        {
            this[10] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasCompletedDate")]
    public virtual bool HasCompletedDate
    {
        get
        {
            return !(this[11] is System.DBNull);
        }
    }
    /// <summary>
    /// CompletedDate is column 11. IsCompleted in column 40 is a separate flag, and neither setter
    /// changes the other.
    /// </summary>
    [ColumnAttribute("CompletedDate")]
    [FieldNameAttribute("CompletedDate")]
    [SearchableField("CompletedDate", SearchableFieldType.DateTime)]
    public virtual System.DateTime CompletedDate
    {
        get
        {
            return ToDateTime(this[11]);
        }
        set
        {
            this[11] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasDeadline")]
    public virtual bool HasDeadline
    {
        get
        {
            return !(this[12] is System.DBNull);
        }
    }
    /// <summary>
    /// Deadline uses column 12 and the same DBNull rule as the other dates.
    /// </summary>
    [ColumnAttribute("Deadline")]
    [FieldNameAttribute("Deadline")]
    [SearchableField("Deadline", SearchableFieldType.DateTime)]
    public virtual System.DateTime Deadline
    {
        get
        {
            return ToDateTime(this[12]);
        }
        set
        {
            this[12] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    /// <summary>
    /// A DBNull duration reads as 0. The value is held as an int and wrapped in a TimeDuration, and the
    /// unit is kept in a separate column.
    /// </summary>
    [FieldNameAttribute("Duration")]
    public virtual TimeDuration Duration
    {
        get
        {
            object valueTimeDuration;
            valueTimeDuration = this[13];
            int valueAsInt32;
            valueAsInt32 = 0;
            if (!(valueTimeDuration is System.DBNull))
            {
                // The stored object is unboxed as an int, so the column must hold Int32 values. A
                // value of another numeric type raises InvalidCastException.
                valueAsInt32 = (int) valueTimeDuration;
            }
            return new TimeDuration(valueAsInt32);
        }
        set
        {
            // The setter stores value.TotalMinutes in column 13, and the getter passes the stored
            // int back to the TimeDuration constructor. The unit is kept apart, in DurationUnits.
            this[13] = value.TotalMinutes;
        }
    }
    /// <summary>
    /// The unit column is a byte. A missing unit reads as Hour, so a bare number is taken as hours.
    /// </summary>
    public virtual TimeDurationUnits DurationUnits
    {
        get
        {
            object valueUnits;
            // The unit columns are read by name rather than by position.
            valueUnits = this["DurationUnits"];
            if (valueUnits is System.DBNull)
            {
                return TimeDurationUnits.Hours;
            }
            // The stored object is unboxed as a byte before being converted to the enum, so the
            // unit column must hold Byte values.
            return (TimeDurationUnits) ((System.Byte) valueUnits);
        }
        set
        {
            // The enum is narrowed to a byte on write, matching the unbox in the getter.
            this["DurationUnits"] = (System.Byte) value;
        }
    }
    [FieldNameAttribute("DurationText")]
    [Label("DurationText")]
    public virtual string DurationText
    {
        get
        {
            // The amount from column 13 is formatted together with the unit from DurationUnits, so
            // changing the unit alone changes the text.
            return Duration.FormatWithUnitNameDefault(DurationUnits);
        }
        // The unit is stored before the amount, so the pair always matches the text that was
        // parsed.
        set
        {
            TimeDurationUnits units;
            TimeDuration newDuration;
            // Parse returns the amount and reports the unit it found through the out parameter.
            newDuration = TimeDuration.Parse(value, out units);
            DurationUnits = units;
            Duration = newDuration;
        }
    }
    /// <summary>
    /// ExpectedEffort uses column 14, with the same TotalMinutes storage and 0 fallback as
    /// Duration, and has its own unit column.
    /// </summary>
    [FieldNameAttribute("ExpectedEffort")]
    public virtual TimeDuration ExpectedEffort
    {
        get
        {
            object valueTimeDuration;
            valueTimeDuration = this[14];
            int valueAsInt32;
            valueAsInt32 = 0;
            if (!(valueTimeDuration is System.DBNull))
            {
                valueAsInt32 = (int) valueTimeDuration;
            }
            return new TimeDuration(valueAsInt32);
        }
        set
        {
            this[14] = value.TotalMinutes;
        }
    }
    /// <summary>
    /// This uses the same byte storage and the same Hour default as DurationUnits.
    /// </summary>
    public virtual TimeDurationUnits ExpectedEffortUnits
    {
        get
        {
            object valueUnits;
            valueUnits = this["ExpectedEffortUnits"];
            if (valueUnits is System.DBNull)
            {
                return TimeDurationUnits.Hours;
            }
            return (TimeDurationUnits) ((System.Byte) valueUnits);
        }
        set
        {
            this["ExpectedEffortUnits"] = (System.Byte) value;
        }
    }
    [FieldNameAttribute("ExpectedEffortText")]
    [Label("ExpectedEffortText")]
    public virtual string ExpectedEffortText
    {
        get
        {
            return ExpectedEffort.FormatWithUnitNameDefault(ExpectedEffortUnits);
        }
        // The unit is set first, then the amount, as in DurationText.
        set
        {
            TimeDurationUnits units;
            TimeDuration newDuration;
            newDuration = TimeDuration.Parse(value, out units);
            ExpectedEffortUnits = units;
            ExpectedEffort = newDuration;
        }
    }
    /// <summary>
    /// ActualEffort is column 15, stored the same way, with ActualEffortUnits as its unit.
    /// </summary>
    [FieldNameAttribute("ActualEffort")]
    public virtual TimeDuration ActualEffort
    {
        get
        {
            object valueTimeDuration;
            valueTimeDuration = this[15];
            int valueAsInt32;
            valueAsInt32 = 0;
            if (!(valueTimeDuration is System.DBNull))
            {
                valueAsInt32 = (int) valueTimeDuration;
            }
            return new TimeDuration(valueAsInt32);
        }
        set
        {
            this[15] = value.TotalMinutes;
        }
    }
    public virtual TimeDurationUnits ActualEffortUnits
    {
        get
        {
            object valueUnits;
            valueUnits = this["ActualEffortUnits"];
            if (valueUnits is System.DBNull)
            {
                return TimeDurationUnits.Hours;
            }
            return (TimeDurationUnits) ((System.Byte) valueUnits);
        }
        set
        {
            this["ActualEffortUnits"] = (System.Byte) value;
        }
    }
    [Label("ActualEffortText")]
    [FieldNameAttribute("ActualEffortText")]
    public virtual string ActualEffortText
    {
        get
        {
            return ActualEffort.FormatWithUnitNameDefault(ActualEffortUnits);
        }
        // Same order as above: the unit from the parsed text, then the duration value.
        set
        {
            TimeDurationUnits units;
            TimeDuration newDuration;
            newDuration = TimeDuration.Parse(value, out units);
            ActualEffortUnits = units;
            ActualEffort = newDuration;
        }
    }
    /// <summary>
    /// EffortLeft is column 16. Nothing in this property derives it from ExpectedEffort or
    /// ActualEffort, so each of the three is set on its own.
    /// </summary>
    [FieldNameAttribute("EffortLeft")]
    public virtual TimeDuration EffortLeft
    {
        get
        {
            object valueTimeDuration;
            valueTimeDuration = this[16];
            int valueAsInt32;
            valueAsInt32 = 0;
            if (!(valueTimeDuration is System.DBNull))
            {
                valueAsInt32 = (int) valueTimeDuration;
            }
            return new TimeDuration(valueAsInt32);
        }
        set
        {
            this[16] = value.TotalMinutes;
        }
    }
    public virtual TimeDurationUnits EffortLeftUnits
    {
        get
        {
            object valueUnits;
            valueUnits = this["EffortLeftUnits"];
            if (valueUnits is System.DBNull)
            {
                return TimeDurationUnits.Hours;
            }
            return (TimeDurationUnits) ((System.Byte) valueUnits);
        }
        set
        {
            this["EffortLeftUnits"] = (System.Byte) value;
        }
    }
    [FieldNameAttribute("EffortLeftText")]
    [Label("EffortLeftText")]
    public virtual string EffortLeftText
    {
        get
        {
            return EffortLeft.FormatWithUnitNameDefault(EffortLeftUnits);
        }
        // Same order as above for the remaining effort.
        set
        {
            TimeDurationUnits units;
            TimeDuration newDuration;
            newDuration = TimeDuration.Parse(value, out units);
            EffortLeftUnits = units;
            EffortLeft = newDuration;
        }
    }
    /// <summary>
    /// The three cost fields are decimal columns 17 to 19, read with 0 as the fallback and written
    /// as given.
    /// </summary>
    [ColumnAttribute("ExpectedCostLow")]
    [FieldNameAttribute("ExpectedCostLow")]
    public virtual decimal ExpectedCostLow
    {
        get
        {
            return ValueOrDefault(this[17], 0m);
        }
        set
        {
            this[17] = value;
        }
    }
    [FieldNameAttribute("ExpectedCostHigh")]
    [ColumnAttribute("ExpectedCostHigh")]
    public virtual decimal ExpectedCostHigh
    {
        get
        {
            return ValueOrDefault(this[18], 0m);
        }
        set
        {
            this[18] = value;
        }
    }
    [ColumnAttribute("ActualCost")]
    [FieldNameAttribute("ActualCost")]
    public virtual decimal ActualCost
    {
        get
        {
            return ValueOrDefault(this[19], 0m);
        }
        set
        {
            this[19] = value;
        }
    }
    /// <summary>
    /// IdealVision and SufficientVision are free-text columns 20 and 21, both searchable.
    /// </summary>
    [ColumnAttribute("IdealVision")]
    [FieldNameAttribute("IdealVision")]
    [SearchableField("IdealVision", SearchableFieldType.String)]
    public virtual string IdealVision
    {
        get
        {
            return ValueOrDefault(this[20], string.Empty);
        }
        set
        {
            this[20] = value;
        }
    }
    [ColumnAttribute("SufficientVision")]
    [FieldNameAttribute("SufficientVision")]
    [SearchableField("SufficientVision", SearchableFieldType.String)]
    public virtual string SufficientVision
    {
        get
        {
            return ValueOrDefault(this[21], string.Empty);
        }
        set
        {
            this[21] = value;
        }
    }
    /// <summary>
    /// Writing ParentProjectId only changes the column. Unlike ResultAreaId, it does not cascade or
    /// check areas, which is why RestoreState can write it before the area.
    /// </summary>
    [FieldNameAttribute("ParentProjectId")]
    [ColumnAttribute("ParentProjectId")]
    public virtual System.Guid ParentProjectId
    {
        get
        {
            object valueId;
            valueId = this[22];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            return (System.Guid) valueId;
        }
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[22] = value;
            }
            else
            {
                this[22] = System.DBNull.Value;
            }
        }
    }
    /// <summary>
    /// An empty value reads as expanded (true), so new rows show expanded.
    /// </summary>
    [ColumnAttribute("Expanded")]
    [FieldNameAttribute("Expanded")]
    public virtual bool Expanded
    {
        get
        {
            return ValueOrDefault(this[23], true);
        }
        set
        {
            this[23] = value;
        }
    }
    /// <summary>
    /// The enum is stored as an int, and a missing value reads as 2. SensitivityAsint exposes the
    /// same column to the "Sensitivity" column binding.
    /// </summary>
    [FieldNameAttribute("Sensitivity")]
    public virtual ProjectSensitivity Sensitivity
    {
        get
        {
            return (ProjectSensitivity) ValueOrDefault(this[24], (int)ProjectSensitivity.Private);
        }
        set
        {
            // The enum is stored as its int value in column 24.
            this[24] = (int) value;
        }
    }
    /// <summary>
    /// This int view lets the "Sensitivity" column bind while the enum property holds the logic.
    /// </summary>
    [ColumnAttribute("Sensitivity")]
    public virtual int SensitivityAsint
    {
        get
        {
            // Reads go through the enum property, so the binding sees the same fallback as
            // Sensitivity.
            return (int) Sensitivity;
        }
        set
        {
            // Any int is cast to the enum and stored as is.
            Sensitivity = (ProjectSensitivity) value;
        }
    }
    /// <summary>
    /// Display text conversions go through StepListForm helpers, the same as for the other enum
    /// fields.
    /// </summary>
    public static string SensitivityToText(ProjectSensitivity enumValue)
    {
        // EnumDescription.GetName gives the display text for the value. SensitivityText below uses
        // this helper and its inverse.
        return EnumDescription.GetName(enumValue);
    }
    public static ProjectSensitivity SensitivityFromText(string displayText)
    {
        // The display text is turned back into a value by EnumDescription.GetValue, and the result
        // is cast to the enum.
        return (ProjectSensitivity) EnumDescription.GetValue(typeof(ProjectSensitivity), displayText);
    }
    [Label("SensitivityText")]
    [FieldNameAttribute("SensitivityText")]
    public virtual string SensitivityText
    {
        get
        {
            return SensitivityToText(Sensitivity);
        }
        set
        {
            Sensitivity = SensitivityFromText(value);
        }
    }
    [FieldNameAttribute("Assigned")]
    [ColumnAttribute("Assigned")]
    public virtual bool Assigned
    {
        get
        {
            // Assigned is column 25, a flag with false as the fallback. It is separate from the
            // AssignedTo text in column 44.
            return ValueOrDefault(this[25], false);
        }
        set
        {
            this[25] = value;
        }
    }
    /// <summary>
    /// BillingInformation, Company and Mileage are text columns 26 to 28, all searchable. Mileage
    /// is kept as text, so no number is parsed from it.
    /// </summary>
    [SearchableField("BillingInformation", SearchableFieldType.String)]
    [ColumnAttribute("BillingInformation")]
    [FieldNameAttribute("BillingInformation")]
    public virtual string BillingInformation
    {
        get
        {
            return ValueOrDefault(this[26], string.Empty);
        }
        set
        {
            this[26] = value;
        }
    }
    [SearchableField("Company", SearchableFieldType.String)]
    [FieldNameAttribute("Company")]
    [ColumnAttribute("Company")]
    public virtual string Company
    {
        get
        {
            return ValueOrDefault(this[27], string.Empty);
        }
        set
        {
            this[27] = value;
        }
    }
    [FieldNameAttribute("Mileage")]
    [ColumnAttribute("Mileage")]
    [SearchableField("Mileage", SearchableFieldType.String)]
    public virtual string Mileage
    {
        get
        {
            return ValueOrDefault(this[28], string.Empty);
        }
        set
        {
            this[28] = value;
        }
    }
    /// <summary>
    /// The stored int is cast back to the enum, and a missing value reads as 0.
    /// </summary>
    [FieldNameAttribute("Status")]
    public virtual ProjectStatus Status
    {
        get
        {
            // Status is column 29, stored as the enum's int value.
            return (ProjectStatus) ValueOrDefault(this[29], (int)ProjectStatus.Proposed);
        }
        set
        {
            this[29] = (int) value;
        }
    }
    /// <summary>
    /// This is the int view of Status for column binding. Any int casts to the enum without a range
    /// check.
    /// </summary>
    [ColumnAttribute("Status")]
    public virtual int StatusAsint
    {
        get
        {
            return (int) Status;
        }
        set
        {
            // The int is cast to ProjectStatus and written through Status.
            Status = (ProjectStatus) value;
        }
    }
    public static string StatusToText(ProjectStatus enumValue)
    {
        return EnumDescription.GetName(enumValue);
    }
    public static ProjectStatus StatusFromText(string displayText)
    {
        return (ProjectStatus) EnumDescription.GetValue(typeof(ProjectStatus), displayText);
    }
    [FieldNameAttribute("StatusText")]
    [Label("StatusText")]
    public virtual string StatusText
    {
        get
        {
            return StatusToText(Status);
        }
        set
        {
            // StatusText parses through StatusFromText, so the text must be one that
            // EnumDescription.GetValue accepts.
            Status = StatusFromText(value);
        }
    }
    [ColumnAttribute("PercentCompleted")]
    [FieldNameAttribute("PercentCompleted")]
    public virtual int PercentCompleted
    {
        get
        {
            // PercentCompleted is stored as given, with 0 as the fallback, and no range is applied
            // here.
            return ValueOrDefault(this[30], 0);
        }
        set
        {
            this[30] = value;
        }
    }
    [FieldNameAttribute("HasDateCreated")]
    public virtual bool HasDateCreated
    {
        get
        {
            return !(this[31] is System.DBNull);
        }
    }
    [ColumnAttribute("DateCreated")]
    [FieldNameAttribute("DateCreated")]
    [SearchableField("DateCreated", SearchableFieldType.DateTime)]
    public virtual System.DateTime DateCreated
    {
        get
        {
            // DateCreated and DateModified, columns 31 and 32, follow the same DBNull rule as the
            // other dates.
            return ToDateTime(this[31]);
        }
        set
        {
            this[31] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("HasDateModified")]
    public virtual bool HasDateModified
    {
        get
        {
            return !(this[32] is System.DBNull);
        }
    }
    [ColumnAttribute("DateModified")]
    [FieldNameAttribute("DateModified")]
    [SearchableField("DateModified", SearchableFieldType.DateTime)]
    public virtual System.DateTime DateModified
    {
        get
        {
            return ToDateTime(this[32]);
        }
        set
        {
            this[32] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("Notes")]
    [ColumnAttribute("Notes")]
    [SearchableField("Notes", SearchableFieldType.LargeString)]
    public virtual string Notes
    {
        // Notes is the only field in this class marked as a large-string search field.
        get
        {
            return ValueOrDefault(this[33], string.Empty);
        }
        set
        {
            this[33] = value;
        }
    }
    /// <summary>
    /// An empty value reads as true.
    /// </summary>
    [ColumnAttribute("EffortDriven")]
    [FieldNameAttribute("EffortDriven")]
    public virtual bool EffortDriven
    {
        get
        {
            return ValueOrDefault(this[34], true);
        }
        set
        {
            this[34] = value;
        }
    }
    /// <summary>
    /// A missing constraint type reads as 1, not 0.
    /// </summary>
    [FieldNameAttribute("ConstraintType")]
    public virtual ProjectConstraintType ConstraintType
    {
        get
        {
            return (ProjectConstraintType) ValueOrDefault(this[35], (int)ProjectConstraintType.AsLateAsPossible);
        }
        set
        {
            // The enum is stored as its int value in column 35.
            this[35] = (int) value;
        }
    }
    [ColumnAttribute("ConstraintType")]
    public virtual int ConstraintTypeAsint
    {
        get
        {
            // The int view reads through ConstraintType, so it shows that property's fallback.
            return (int) ConstraintType;
        }
        set
        {
            ConstraintType = (ProjectConstraintType) value;
        }
    }
    public static string ConstraintTypeToText(ProjectConstraintType enumValue)
    {
        return EnumDescription.GetName(enumValue);
    }
    public static ProjectConstraintType ConstraintTypeFromText(string displayText)
    {
        return (ProjectConstraintType) EnumDescription.GetValue(typeof(ProjectConstraintType), displayText);
    }
    [Label("ConstraintTypeText")]
    [FieldNameAttribute("ConstraintTypeText")]
    public virtual string ConstraintTypeText
    {
        get
        {
            return ConstraintTypeToText(ConstraintType);
        }
        set
        {
            ConstraintType = ConstraintTypeFromText(value);
        }
    }
    [FieldNameAttribute("HasConstraintDate")]
    public virtual bool HasConstraintDate
    {
        get
        {
            // HasConstraintDate reflects column 36 only and is not tied to the constraint type.
            return !(this[36] is System.DBNull);
        }
    }
    [SearchableField("ConstraintDate", SearchableFieldType.DateTime)]
    [ColumnAttribute("ConstraintDate")]
    [FieldNameAttribute("ConstraintDate")]
    public virtual System.DateTime ConstraintDate
    {
        get
        {
            return ToDateTime(this[36]);
        }
        set
        {
            // ConstraintDate follows the same DBNull rule as the other dates.
            this[36] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [ColumnAttribute("DefaultResourceId")]
    [FieldNameAttribute("DefaultResourceId")]
    public virtual System.Guid DefaultResourceId
    {
        get
        {
            object valueId;
            valueId = this[37];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            return (System.Guid) valueId;
        }
        set
        {
            // Writing a new resource id does not touch the cached resource.
            // GetDefaultResourceRecord sees the changed id on its next call and reloads.
            if (DataRecord.IsValidId(value))
            {
                this[37] = value;
            }
            else
            {
                this[37] = System.DBNull.Value;
            }
        }
    }
    [FieldNameAttribute("ResourcePoolId")]
    [ColumnAttribute("ResourcePoolId")]
    public virtual System.Guid ResourcePoolId
    {
        get
        {
            object valueId;
            valueId = this[38];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            return (System.Guid) valueId;
        }
        set
        {
            // The pool id follows the same rule: the cached pool is checked against this value on
            // the next GetResourcePoolRecord call.
            if (DataRecord.IsValidId(value))
            {
                this[38] = value;
            }
            else
            {
                this[38] = System.DBNull.Value;
            }
        }
    }
    [ColumnAttribute("IsForeign")]
    [FieldNameAttribute("IsForeign")]
    public virtual bool IsForeign
    {
        get
        {
            return ValueOrDefault(this[39], false);
        }
        set
        {
            this[39] = value;
        }
    }
    [ColumnAttribute("IsCompleted")]
    [FieldNameAttribute("IsCompleted")]
    public virtual bool IsCompleted
    {
        get
        {
            // GetPriorityCompleted returns this flag.
            return ValueOrDefault(this[40], false);
        }
        set
        {
            this[40] = value;
        }
    }
    [ColumnAttribute("Keywords")]
    [FieldNameAttribute("Keywords")]
    [SearchableField("Keywords", SearchableFieldType.String)]
    public virtual string Keywords
    {
        get
        {
            // Keywords is column 41, a searchable string with an empty-string fallback.
            return ValueOrDefault(this[41], string.Empty);
        }
        set
        {
            this[41] = value;
        }
    }
    [ColumnAttribute("LabelDataId")]
    [FieldNameAttribute("LabelDataId")]
    public virtual System.Guid LabelDataId
    {
        get
        {
            object valueId;
            valueId = this[42];
            if (valueId is System.DBNull)
            {
                return System.Guid.Empty;
            }
            // Reads go straight to column 42. Only the setter has the delete side effect.
            return (System.Guid) valueId;
        }
        // Clearing the id also deletes the label data record it pointed to. The record is fetched
        // before the column is set to DBNull because GetLabelDataRecord looks it up by the current
        // LabelDataId. If the order were reversed, the lookup would run with an empty id and the
        // old label record would be left behind. A non-empty value only replaces the link and
        // deletes nothing.
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[42] = value;
            }
            else
            {
                DataRecord labelData;
                // This must be read while the old id is still in column 42, before the next line
                // clears it.
                labelData = GetLabelDataRecord();
                this[42] = System.DBNull.Value;
                if (labelData != null)
                {
                    // The delete comes after the column is cleared, so this project no longer
                    // points at the label record when it is removed. The next LabelDataRecord read
                    // finds the empty id, drops the cached record and looks up again.
                    labelData.DeleteRecord(false, true);
                }
            }
        }
    }
    [ColumnAttribute("Place")]
    [SearchableField("Place", SearchableFieldType.String)]
    [FieldNameAttribute("Place")]
    public virtual string Place
    {
        get
        {
            // Place and AssignedTo are searchable text columns 43 and 44.
            return ValueOrDefault(this[43], string.Empty);
        }
        set
        {
            this[43] = value;
        }
    }
    [FieldNameAttribute("AssignedTo")]
    [ColumnAttribute("AssignedTo")]
    [SearchableField("AssignedTo", SearchableFieldType.String)]
    public virtual string AssignedTo
    {
        get
        {
            return ValueOrDefault(this[44], string.Empty);
        }
        set
        {
            this[44] = value;
        }
    }
    /// <summary>
    /// An empty block size reads as 4.
    /// </summary>
    [ColumnAttribute("ProjectBlockSize")]
    [FieldNameAttribute("ProjectBlockSize")]
    public virtual int ProjectBlockSize
    {
        get
        {
            return ValueOrDefault(this[45], 4);
        }
        set
        {
            this[45] = value;
        }
    }
    [ColumnAttribute("IsRecurring")]
    [FieldNameAttribute("IsRecurring")]
    public virtual bool IsRecurring
    {
        get
        {
            // IsRecurring and BinRecurrenceData are separate columns, and setting one does not
            // change the other.
            return ValueOrDefault(this[46], false);
        }
        set
        {
            this[46] = value;
        }
    }
    [FieldNameAttribute("BinRecurrenceData")]
    [ColumnAttribute("BinRecurrenceData")]
    public virtual byte[] BinRecurrenceData
    {
        // A missing value reads as an empty array, never null. Writing null stores DBNull, so null
        // written in comes back as an empty array.
        get
        {
            object valueRecurrenceData;
            valueRecurrenceData = this[47];
            if (valueRecurrenceData is System.DBNull)
            {
                // Each DBNull read allocates a new empty array, so writing into that array does
                // not reach the row.
                return new byte[0];
            }
            return (byte[]) valueRecurrenceData;
        }
        set
        {
            if (value == null)
            {
                this[47] = System.DBNull.Value;
            }
            else
            {
                this[47] = value;
            }
        }
    }
    /// <summary>
    /// -1 is the value read when the column is empty, both here and for RecurrenceInstance and
    /// DefaultTimePerWeek.
    /// </summary>
    [ColumnAttribute("LeadTime")]
    [FieldNameAttribute("LeadTime")]
    public virtual int LeadTime
    {
        get
        {
            return ValueOrDefault(this[48], -1);
        }
        set
        {
            this[48] = value;
        }
    }
    [ColumnAttribute("RecurrenceInstance")]
    [FieldNameAttribute("RecurrenceInstance")]
    public virtual int RecurrenceInstance
    {
        get
        {
            return ValueOrDefault(this[49], -1);
        }
        set
        {
            this[49] = value;
        }
    }
    [FieldNameAttribute("Focus")]
    [ColumnAttribute("Focus")]
    public virtual bool Focus
    {
        get
        {
            // Focus is column 50, a plain flag with false as the fallback.
            return ValueOrDefault(this[50], false);
        }
        set
        {
            this[50] = value;
        }
    }
    [FieldNameAttribute("ReminderSet")]
    [ColumnAttribute("ReminderSet")]
    public virtual bool ReminderSet
    {
        get
        {
            // ReminderSet, ReminderDateTime, ReminderSetUO and ReminderSnooze occupy columns 51 to
            // 54, and each is stored on its own.
            return ValueOrDefault(this[51], false);
        }
        set
        {
            this[51] = value;
        }
    }
    [FieldNameAttribute("HasReminderDateTime")]
    public virtual bool HasReminderDateTime
    {
        get
        {
            return !(this[52] is System.DBNull);
        }
    }
    [FieldNameAttribute("ReminderDateTime")]
    [SearchableField("ReminderDateTime", SearchableFieldType.DateTime)]
    [ColumnAttribute("ReminderDateTime")]
    public virtual System.DateTime ReminderDateTime
    {
        get
        {
            return ToDateTime(this[52]);
        }
        set
        {
            // ReminderDateTime follows the same DBNull rule. HasReminderDateTime reports whether
            // it is set, independently of the ReminderSet flag.
            this[52] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("ReminderSetUO")]
    [ColumnAttribute("ReminderSetUO")]
    public virtual bool ReminderSetUO
    {
        get
        {
            // ReminderSetUO is a second flag in column 53, stored apart from ReminderSet.
            return ValueOrDefault(this[53], false);
        }
        set
        {
            this[53] = value;
        }
    }
    [FieldNameAttribute("ReminderSnooze")]
    [ColumnAttribute("ReminderSnooze")]
    public virtual int ReminderSnooze
    {
        get
        {
            // ReminderSnooze is an int in column 54 with 0 as the fallback.
            return ValueOrDefault(this[54], 0);
        }
        set
        {
            this[54] = value;
        }
    }
    [FieldNameAttribute("UserText1")]
    [ColumnAttribute("UserText1")]
    [SearchableField("UserText1", SearchableFieldType.String)]
    public virtual string UserText1
    {
        get
        {
            // UserText1 to UserText3 are searchable text columns 55 to 57.
            return ValueOrDefault(this[55], string.Empty);
        }
        set
        {
            this[55] = value;
        }
    }
    [FieldNameAttribute("UserText2")]
    [SearchableField("UserText2", SearchableFieldType.String)]
    [ColumnAttribute("UserText2")]
    public virtual string UserText2
    {
        get
        {
            return ValueOrDefault(this[56], string.Empty);
        }
        set
        {
            this[56] = value;
        }
    }
    [FieldNameAttribute("UserText3")]
    [ColumnAttribute("UserText3")]
    [SearchableField("UserText3", SearchableFieldType.String)]
    public virtual string UserText3
    {
        get
        {
            return ValueOrDefault(this[57], string.Empty);
        }
        set
        {
            this[57] = value;
        }
    }
    [FieldNameAttribute("UserNum1")]
    [ColumnAttribute("UserNum1")]
    public virtual int UserNum1
    {
        get
        {
            // UserNum1 is an int in column 58. UserNum2 in column 59 is a double with 0d as its
            // fallback.
            return ValueOrDefault(this[58], 0);
        }
        set
        {
            this[58] = value;
        }
    }
    [ColumnAttribute("UserNum2")]
    [FieldNameAttribute("UserNum2")]
    public virtual double UserNum2
    {
        get
        {
            return ValueOrDefault(this[59], 0d);
        }
        set
        {
            this[59] = value;
        }
    }
    [ColumnAttribute("UserBool1")]
    [FieldNameAttribute("UserBool1")]
    public virtual bool UserBool1
    {
        get
        {
            // UserBool1 is column 60 with false as the fallback.
            return ValueOrDefault(this[60], false);
        }
        set
        {
            this[60] = value;
        }
    }
    [FieldNameAttribute("HasUserDate1")]
    public virtual bool HasUserDate1
    {
        get
        {
            return !(this[61] is System.DBNull);
        }
    }
    [SearchableField("UserDate1", SearchableFieldType.DateTime)]
    [FieldNameAttribute("UserDate1")]
    [ColumnAttribute("UserDate1")]
    public virtual System.DateTime UserDate1
    {
        get
        {
            // UserDate1 follows the same DBNull rule as the other dates.
            return ToDateTime(this[61]);
        }
        set
        {
            this[61] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
        }
    }
    [FieldNameAttribute("ProjectType")]
    public virtual ProjectGoalType ProjectType
    {
        get
        {
            // ProjectType is column 62, stored as the enum's int value.
            return (ProjectGoalType) ValueOrDefault(this[62], (int)ProjectGoalType.Project);
        }
        set
        {
            this[62] = (int) value;
        }
    }
    /// <summary>
    /// This is the int view of ProjectType for column binding.
    /// </summary>
    [ColumnAttribute("ProjectType")]
    public virtual int ProjectTypeAsint
    {
        get
        {
            return (int) ProjectType;
        }
        set
        {
            // Any int is cast to ProjectGoalType and stored through ProjectType without a range
            // check.
            ProjectType = (ProjectGoalType) value;
        }
    }
    public static string ProjectTypeToText(ProjectGoalType enumValue)
    {
        return EnumDescription.GetName(enumValue);
    }
    public static ProjectGoalType ProjectTypeFromText(string displayText)
    {
        return (ProjectGoalType) EnumDescription.GetValue(typeof(ProjectGoalType), displayText);
    }
    [FieldNameAttribute("ProjectTypeText")]
    [Label("ProjectTypeText")]
    public virtual string ProjectTypeText
    {
        get
        {
            return ProjectTypeToText(ProjectType);
        }
        set
        {
            ProjectType = ProjectTypeFromText(value);
        }
    }
    /// <summary>
    /// An empty range reads as 4.
    /// </summary>
    [FieldNameAttribute("Range")]
    public virtual GoalRange Range
    {
        get
        {
            return (GoalRange) ValueOrDefault(this[63], (int)GoalRange.NotSet);
        }
        set
        {
            this[63] = (int) value;
        }
    }
    /// <summary>
    /// This is the int view of Range. Values outside the enum pass through unchecked.
    /// </summary>
    [ColumnAttribute("Range")]
    public virtual int RangeAsint
    {
        get
        {
            return (int) Range;
        }
        set
        {
            Range = (GoalRange) value;
        }
    }
    public static string RangeToText(GoalRange enumValue)
    {
        return EnumDescription.GetName(enumValue);
    }
    public static GoalRange RangeFromText(string displayText)
    {
        return (GoalRange) EnumDescription.GetValue(typeof(GoalRange), displayText);
    }
    [Label("RangeText")]
    [FieldNameAttribute("RangeText")]
    public virtual string RangeText
    {
        get
        {
            return RangeToText(Range);
        }
        set
        {
            Range = RangeFromText(value);
        }
    }
    /// <summary>
    /// An empty value reads as 0 of DefaultableBoolean.
    /// </summary>
    [FieldNameAttribute("ShowOnlyNextTaskInChooser")]
    public virtual DefaultableBoolean ShowOnlyNextTaskInChooser
    {
        get
        {
            return (DefaultableBoolean) ValueOrDefault(this[64], 0);
        }
        set
        {
            // The enum is stored as its int value in column 64.
            this[64] = (int) value;
        }
    }
    [ColumnAttribute("ShowOnlyNextTaskInChooser")]
    public virtual int ShowOnlyNextTaskInChooserAsint
    {
        get
        {
            return (int) ShowOnlyNextTaskInChooser;
        }
        set
        {
            // Any int is cast to DefaultableBoolean and stored through the enum property.
            ShowOnlyNextTaskInChooser = (DefaultableBoolean) value;
        }
    }
    public static string ShowOnlyNextTaskInChooserToText(DefaultableBoolean enumValue)
    {
        return EnumDescription.GetName(enumValue);
    }
    public static DefaultableBoolean ShowOnlyNextTaskInChooserFromText(string displayText)
    {
        return (DefaultableBoolean) EnumDescription.GetValue(typeof(DefaultableBoolean), displayText);
    }
    [FieldNameAttribute("ShowOnlyNextTaskInChooserText")]
    [Label("ShowOnlyNextTaskInChooserText")]
    public virtual string ShowOnlyNextTaskInChooserText
    {
        get
        {
            return ShowOnlyNextTaskInChooserToText(ShowOnlyNextTaskInChooser);
        }
        set
        {
            ShowOnlyNextTaskInChooser = ShowOnlyNextTaskInChooserFromText(value);
        }
    }
    [FieldNameAttribute("RecomputeChildDeadlines")]
    [ColumnAttribute("RecomputeChildDeadlines")]
    public virtual bool RecomputeChildDeadlines
    {
        get
        {
            // RecomputeChildDeadlines is a stored flag with false as the fallback.
            return ValueOrDefault(this[65], false);
        }
        set
        {
            this[65] = value;
        }
    }
    [FieldNameAttribute("TCPriority")]
    [ColumnAttribute("TCPriority")]
    public virtual int TCPriority
    {
        // This applies the same rule as Priority: DBNull or anything above 100000 reads as 100000,
        // and the setter stores the value unchanged.
        get
        {
            object valueTCPriority;
            valueTCPriority = this[66];
            if (valueTCPriority is System.DBNull)
            {
                return 100000;
            }
            return System.Math.Min((int) valueTCPriority, 100000);
        }
        set
        {
            this[66] = value;
        }
    }
    [Label("TCPriorityText")]
    [FieldNameAttribute("TCPriorityText")]
    public virtual string TCPriorityText
    {
        get
        {
            int priority;
            priority = TCPriority;
            return ScheduleRecordBase.PriorityToText(priority);
        }
        set
        {
            // TCPriorityText parses with the same PriorityFromText as PriorityText, and the result
            // goes to the uncapped TCPriority setter.
            TCPriority = ScheduleRecordBase.PriorityFromText(value);
        }
    }
    [FieldNameAttribute("DefaultTimePerWeek")]
    [ColumnAttribute("DefaultTimePerWeek")]
    public virtual int DefaultTimePerWeek
    {
        get
        {
            return ValueOrDefault(this[67], -1);
        }
        set
        {
            this[67] = value;
        }
    }
    /// <summary>
    /// The cached record is reused only while ResultAreaId still equals the id it was loaded for. A
    /// changed id clears the cache and reloads from the table. With no database, the method returns
    /// whatever the cache holds after that check, which may be null.
    /// </summary>
    protected ResultArea ResultAreaMasterRecord;
    /// <summary>
    /// MasterResultAreaId holds the boxed id the cached record was loaded for, and it is compared
    /// with Equals on each call.
    /// </summary>
    protected object MasterResultAreaId;
    protected ResultArea GetResultArea()
    {
        object newResult;
        newResult = ResultAreaId;
        // A lookup that found nothing leaves the cache null. This branch is then skipped, and the
        // next call searches the table again rather than remembering the miss.
        if (ResultAreaMasterRecord != null)
        {
            // The stored ids are boxed Guids, and Equals compares them by value, not by reference.
            if (newResult != null && newResult.Equals(MasterResultAreaId))
            {
                return ResultAreaMasterRecord;
            }
            // On a mismatch the cache is emptied and the new id remembered before the lookup below
            // runs.
            ResultAreaMasterRecord = null;
            MasterResultAreaId = newResult;
        }
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        if (goalsDatabase != null)
        {
            // Example: the first call with area A finds record A and remembers A, and a second
            // call returns it from the cache. Once ResultAreaId becomes B, the cache is cleared
            // and B is looked up.
            ResultAreaMasterRecord = goalsDatabase.ResultAreas.FindById(newResult);
            MasterResultAreaId = newResult;
        }
        return ResultAreaMasterRecord;
    }
    public virtual ResultArea ResultArea
    {
        get
        {
            return GetResultArea();
        }
    }
    /// <summary>
    /// This uses the same cache rule, keyed on ParentProjectId. The deep copy assigns children
    /// through MasterParentProject.
    /// </summary>
    protected ProjectEntity MasterParentProjectMasterRecord;
    protected object MasterParentProjectId;
    protected ProjectEntity GetMasterParentProject()
    {
        object newResult;
        // MasterParentProject reads ParentProjectId straight from the projects table, while
        // ParentProject asks the owning collection first, so the two can return different objects
        // for the same id.
        newResult = ParentProjectId;
        if (MasterParentProjectMasterRecord != null)
        {
            if (newResult != null && newResult.Equals(MasterParentProjectId))
            {
                return MasterParentProjectMasterRecord;
            }
            MasterParentProjectMasterRecord = null;
            MasterParentProjectId = newResult;
        }
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        if (goalsDatabase != null)
        {
            MasterParentProjectMasterRecord = goalsDatabase.Projects.FindById(newResult);
            MasterParentProjectId = newResult;
        }
        return MasterParentProjectMasterRecord;
    }
    public virtual ProjectEntity MasterParentProject
    {
        get
        {
            return GetMasterParentProject();
        }
    }
    /// <summary>
    /// This uses the same cache rule, keyed on DefaultResourceId and loaded from the assignable
    /// table.
    /// </summary>
    protected Resource DefaultResourceMasterRecord;
    protected object MasterDefaultResourceId;
    protected Resource GetDefaultResourceRecord()
    {
        object newResult;
        newResult = DefaultResourceId;
        if (DefaultResourceMasterRecord != null)
        {
            if (newResult != null && newResult.Equals(MasterDefaultResourceId))
            {
                return DefaultResourceMasterRecord;
            }
            DefaultResourceMasterRecord = null;
            MasterDefaultResourceId = newResult;
        }
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        if (goalsDatabase != null)
        {
            // The resource is looked up in the Resources table by the current DefaultResourceId.
            DefaultResourceMasterRecord = goalsDatabase.Resources.FindById(newResult);
            MasterDefaultResourceId = newResult;
        }
        return DefaultResourceMasterRecord;
    }
    public virtual Resource DefaultResourceIdMasterRecord
    {
        get
        {
            return GetDefaultResourceRecord();
        }
    }
    /// <summary>
    /// This uses the same cache rule, keyed on ResourcePoolId.
    /// </summary>
    protected AssignmentRecord ResourcePoolMasterRecord;
    protected object MasterResourcePoolId;
    protected AssignmentRecord GetResourcePoolRecord()
    {
        object newResult;
        newResult = ResourcePoolId;
        if (ResourcePoolMasterRecord != null)
        {
            if (newResult != null && newResult.Equals(MasterResourcePoolId))
            {
                return ResourcePoolMasterRecord;
            }
            ResourcePoolMasterRecord = null;
            MasterResourcePoolId = newResult;
        }
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        if (goalsDatabase != null)
        {
            // The pool is looked up in the ResourcePools table by the current ResourcePoolId.
            ResourcePoolMasterRecord = goalsDatabase.ResourcePools.FindById(newResult);
            MasterResourcePoolId = newResult;
        }
        return ResourcePoolMasterRecord;
    }
    public virtual AssignmentRecord ResourcePool
    {
        get
        {
            return GetResourcePoolRecord();
        }
    }
    /// <summary>
    /// This uses the same cache rule, keyed on LabelDataId. The LabelDataId setter calls it before
    /// clearing the id.
    /// </summary>
    protected ColorRecord LabelDataMasterRecord;
    protected object MasterLabelDataId;
    protected ColorRecord GetLabelDataRecord()
    {
        object newResult;
        newResult = LabelDataId;
        if (LabelDataMasterRecord != null)
        {
            if (newResult != null && newResult.Equals(MasterLabelDataId))
            {
                return LabelDataMasterRecord;
            }
            LabelDataMasterRecord = null;
            MasterLabelDataId = newResult;
        }
        ProjectDataSet goalsDatabase;
        goalsDatabase = Database;
        if (goalsDatabase != null)
        {
            // The label record comes from the LabelData table. This cache is what the LabelDataId
            // setter reads just before clearing the id.
            LabelDataMasterRecord = goalsDatabase.LabelData.FindById(newResult);
            MasterLabelDataId = newResult;
        }
        return LabelDataMasterRecord;
    }
    public virtual ColorRecord LabelDataRecord
    {
        get
        {
            return GetLabelDataRecord();
        }
        set
        {
            // Assigning null clears LabelDataId, and that setter also deletes the label record the
            // project pointed to. A non-null record is linked by its own LabelDataId.
            LabelDataId = (value == null) ? System.Guid.Empty : value.LabelDataId;
        }
    }
    /// <summary>
    /// Child collections are created on first use and then kept. Each one captures this project's
    /// Database at the moment it is created.
    /// </summary>
    protected ChildProjectCollection ChildProjectsMasterCollection;
    public virtual ChildProjectCollection ChildProjects
    {
        get
        {
            if (ChildProjectsMasterCollection == null)
            {
                // The factory is virtual, so a subclass can supply its own collection. Whatever it
                // returns is kept for the life of this record.
                ChildProjectsMasterCollection = CreateChildProjectsCollection();
            }
            return ChildProjectsMasterCollection;
        }
    }
    protected virtual ChildProjectCollection CreateChildProjectsCollection()
    {
        return new ChildProjectCollection(this);
    }
    /// <summary>
    /// Each collection below follows the same pattern: it is created on first read by a virtual
    /// factory, then returned unchanged.
    /// </summary>
    protected ObjectiveCollection ProjectObjectivesMasterCollection;
    public virtual ObjectiveCollection ProjectObjectives
    {
        get
        {
            if (ProjectObjectivesMasterCollection == null)
            {
                ProjectObjectivesMasterCollection = CreateProjectObjectivesCollection();
            }
            return ProjectObjectivesMasterCollection;
        }
    }
    protected virtual ObjectiveCollection CreateProjectObjectivesCollection()
    {
        return new ObjectiveCollection(this);
    }
    protected PriorityCollection ProjectPrioritiesMasterCollection;
    public virtual PriorityCollection ProjectPriorities
    {
        get
        {
            if (ProjectPrioritiesMasterCollection == null)
            {
                ProjectPrioritiesMasterCollection = CreateProjectPrioritiesCollection();
            }
            return ProjectPrioritiesMasterCollection;
        }
    }
    protected virtual PriorityCollection CreateProjectPrioritiesCollection()
    {
        return new PriorityCollection(this);
    }
    protected RiskCollection ProjectRisksMasterCollection;
    public virtual RiskCollection ProjectRisks
    {
        get
        {
            if (ProjectRisksMasterCollection == null)
            {
                ProjectRisksMasterCollection = CreateProjectRisksCollection();
            }
            return ProjectRisksMasterCollection;
        }
    }
    protected virtual RiskCollection CreateProjectRisksCollection()
    {
        return new RiskCollection(this);
    }
    protected WorkResourceCollection ProjectWorkResourcesMasterCollection;
    public virtual WorkResourceCollection ProjectWorkResources
    {
        get
        {
            if (ProjectWorkResourcesMasterCollection == null)
            {
                ProjectWorkResourcesMasterCollection = CreateProjectWorkResourcesCollection();
            }
            return ProjectWorkResourcesMasterCollection;
        }
    }
    protected virtual WorkResourceCollection CreateProjectWorkResourcesCollection()
    {
        return new WorkResourceCollection(this);
    }
    protected StakeholderCollection ProjectStakeholdersMasterCollection;
    public virtual StakeholderCollection ProjectStakeholders
    {
        get
        {
            if (ProjectStakeholdersMasterCollection == null)
            {
                ProjectStakeholdersMasterCollection = CreateProjectStakeholdersCollection();
            }
            return ProjectStakeholdersMasterCollection;
        }
    }
    protected virtual StakeholderCollection CreateProjectStakeholdersCollection()
    {
        return new StakeholderCollection(this);
    }
    protected IssueCollection ProjectIssuesMasterCollection;
    public virtual IssueCollection ProjectIssues
    {
        get
        {
            if (ProjectIssuesMasterCollection == null)
            {
                ProjectIssuesMasterCollection = CreateProjectIssuesCollection();
            }
            return ProjectIssuesMasterCollection;
        }
    }
    protected virtual IssueCollection CreateProjectIssuesCollection()
    {
        return new IssueCollection(this);
    }
    protected CategoryCollection ProjectCategoriesMasterCollection;
    public virtual CategoryCollection ProjectCategories
    {
        get
        {
            if (ProjectCategoriesMasterCollection == null)
            {
                ProjectCategoriesMasterCollection = CreateProjectCategoriesCollection();
            }
            return ProjectCategoriesMasterCollection;
        }
    }
    protected virtual CategoryCollection CreateProjectCategoriesCollection()
    {
        return new CategoryCollection(this);
    }
    protected StrategyCollection StrategiesMasterCollection;
    public virtual StrategyCollection Strategies
    {
        get
        {
            if (StrategiesMasterCollection == null)
            {
                StrategiesMasterCollection = CreateStrategiesCollection();
            }
            return StrategiesMasterCollection;
        }
    }
    protected virtual StrategyCollection CreateStrategiesCollection()
    {
        return new StrategyCollection(this);
    }
    protected TeamRoleCollection TeamRolesMasterCollection;
    public virtual TeamRoleCollection TeamRoles
    {
        get
        {
            if (TeamRolesMasterCollection == null)
            {
                TeamRolesMasterCollection = CreateTeamRolesCollection();
            }
            return TeamRolesMasterCollection;
        }
    }
    protected virtual TeamRoleCollection CreateTeamRolesCollection()
    {
        return new TeamRoleCollection(this);
    }
    protected ContactCollection ContactsMasterCollection;
    public virtual ContactCollection Contacts
    {
        get
        {
            if (ContactsMasterCollection == null)
            {
                ContactsMasterCollection = CreateContactsCollection();
            }
            return ContactsMasterCollection;
        }
    }
    protected virtual ContactCollection CreateContactsCollection()
    {
        return new ContactCollection(this);
    }
    protected AttachmentCollection AttachmentsMasterCollection;
    public virtual AttachmentCollection Attachments
    {
        get
        {
            if (AttachmentsMasterCollection == null)
            {
                AttachmentsMasterCollection = CreateAttachmentsCollection();
            }
            return AttachmentsMasterCollection;
        }
    }
    protected virtual AttachmentCollection CreateAttachmentsCollection()
    {
        return new AttachmentCollection(this);
    }
    protected TaskCollection TasksMasterCollection;
    public virtual TaskCollection Tasks
    {
        get
        {
            if (TasksMasterCollection == null)
            {
                TasksMasterCollection = CreateTasksCollection();
            }
            return TasksMasterCollection;
        }
    }
    protected virtual TaskCollection CreateTasksCollection()
    {
        return new TaskCollection(this);
    }
    protected GoalCollection GoalsMasterCollection;
    public virtual GoalCollection Goals
    {
        get
        {
            if (GoalsMasterCollection == null)
            {
                GoalsMasterCollection = CreateGoalsCollection();
            }
            return GoalsMasterCollection;
        }
    }
    protected virtual GoalCollection CreateGoalsCollection()
    {
        return new GoalCollection(this);
    }
    /// <summary>
    /// This is bound to the Name column but carries both name and expansion. A null value resets
    /// the name to empty and the row to expanded.
    /// </summary>
    [ColumnAttribute("Name")]
    public virtual NameLevelCombo NameLevelExpansionCombo
    {
        get
        {
            // A new combo is built on every read from the current Expanded and Name values, so it
            // reflects the row at the time of the read.
            return new NameLevelCombo(this);
        }
        set
        {
            if (value != null)
            {
                // Name is written before Expanded. They are separate columns, 2 and 23.
                Name = value.Name;
                Expanded = value.IsExpanded;
            }
            else
            {
                Name = string.Empty;
                Expanded = true;
            }
        }
    }
    /// <summary>
    /// The type code is the constant 3, the same value GetRecordType returns.
    /// </summary>
    public override int RecordType
    {
        get
        {
            return 3;
        }
    }
    public static int GetRecordType()
    {
        // The static and instance forms return the same constant, so code that has only the type
        // can compare against a record's RecordType.
        return 3;
    }
    public virtual ProjectCollection Collection
    {
        get
        {
            // The cast expects the parent collection to be a ProjectCollection, which
            // ParentProject then asks for the parent record.
            return (ProjectCollection) ParentCollection;
        }
        set
        {
            ParentCollection = value;
        }
    }
    public virtual ProjectDataSet Database
    {
        get
        {
            // Every table lookup in this class goes through this cast of DatabaseBase.
            return (ProjectDataSet) DatabaseBase;
        }
    }
    /// <summary>
    /// A new prioritizer is created on each read. It carries no state tied to this record.
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer
    {
        get
        {
            ProjectPrioritizer prioritizer;
            prioritizer = new ProjectPrioritizer();
            return prioritizer;
        }
    }
    public override string RecordTypeDisplayName
    {
        get
        {
            // The label is decoded on every read.
            return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ");
        }
    }
    /// <summary>
    /// A new combo is built on every call, and only its Name is used.
    /// </summary>
    public override string RecordDisplayName
    {
        get
        {
            return NameLevelExpansionCombo.Name;
        }
    }
    public class ProjectHelper
    {
    }
    /// <summary>
    /// This holds the parent id and the result area of a child project so both can be put back
    /// together later.
    /// </summary>
    public class ParentStateSnapshot : RecordParentState
    {
        /// <summary>
        /// The area id is kept here, while the parent id goes to the RecordParentState base through
        /// SetParentId.
        /// </summary>
        protected System.Guid ResultAreaId;
        public ParentStateSnapshot(object oldParentKey, ProjectBase childProject) :
            base(oldParentKey)
        {
            // The base receives oldParentKey, and SaveState then sets the parent id again from the
            // child's current ParentProjectId. SaveParentState passes that same value as the key.
            SaveState(childProject);
        }
        /// <summary>
        /// The parent key and area are captured together, so a restore returns both.
        /// </summary>
        public virtual void SaveState(ProjectBase childProject)
        {
            SetParentId(childProject.ParentProjectId);
            ResultAreaId = childProject.ResultAreaId;
        }
        public virtual void RestoreState(ProjectBase childProject)
        {
            // The cast expects the Guid that SaveState passed to SetParentId.
            childProject.ParentProjectId = (System.Guid) ParentId;
            // The area is written last, so its setter's cascade and detach check run against the
            // parent just restored.
            childProject.ResultAreaId = ResultAreaId;
        }
    }
    /// <summary>
    /// The combo is built from the project's current Expanded and Name values.
    /// </summary>
    public class NameLevelCombo : DataRecord.GridRecord
    {
        public NameLevelCombo(ProjectBase project) :
            base(project.Expanded, project.Name, project)
        {
        }
    }
    protected class ProjectPrioritizer : RecordPriorityManager
    {
        public ProjectPrioritizer()
        {
        }
        /// <summary>
        /// Two projects are related only when both are projects with equal result areas and equal
        /// parent ids. Any other record pair is unrelated.
        /// </summary>
        public override bool AreRelated(DataRecord record1, DataRecord record2)
        {
            // Example: two projects in area A under parent P are related, but with parents P and Q
            // they are not. Two top-level projects in area A, both with an empty parent id, are
            // related.
            ProjectBase project1;
            ProjectBase project2;
            project1 = record1 as ProjectBase;
            project2 = record2 as ProjectBase;
            if (project1 == null || project2 == null)
            {
                return false;
            }
            System.Guid resultAreaId1;
            resultAreaId1 = project1.ResultAreaId;
            if (!(resultAreaId1.Equals(project2.ResultAreaId)))
            {
                return false;
            }
            // ParentProjectId is compared as a Guid, so two empty ids count as equal.
            if (!(project1.ParentProjectId.Equals(project2.ParentProjectId)))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The cast assumes the record passed in is a project. Any other record type raises
        /// InvalidCastException.
        /// </summary>
        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord priorityRecord)
        {
            ProjectBase priorityProject;
            priorityProject = (ProjectBase) priorityRecord;
            return priorityProject.GetPrioritizationRelatedRecordCriteria();
        }
        public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord priorityRecord, bool sameParent)
        {
            ProjectBase priorityProject;
            // Like GetRelatedRecordCriteria, this casts and delegates to the project's own virtual
            // method, so a subclass changes the filters by overriding that method.
            priorityProject = (ProjectBase) priorityRecord;
            return priorityProject.GetPrioritizationSelectCriteria(sameParent);
        }
    }
    /// <summary>
    /// The child-project collection selects and links through ParentProjectId. Every collection
    /// below uses ProjectId.
    /// </summary>
    public class ChildProjectCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        /// <summary>
        /// The database is taken from the parent when the collection is built. Later changes to the
        /// parent's database are not seen here.
        /// </summary>
        public ChildProjectCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            // RecordId is read on every call, so the filter follows this project's current id even
            // after the collection was built.
            selectCriteria.AddRecordIdFilter("ParentProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            return ThisDatabase.Projects;
        }
        /// <summary>
        /// The foreign key is set to this parent's ProjectId before the cache is cleared, so the
        /// next read includes the new record.
        /// </summary>
        protected override void AssociateRecord(DataRecord newRecord)
        {
            ProjectEntity projectRecord;
            projectRecord = (ProjectEntity) newRecord;
            projectRecord.ParentProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            ProjectEntity projectRecord = (ProjectEntity)newRecord;
            // Unlinking clears the foreign key and drops the cached list. This collection does not
            // delete the record.
            projectRecord.ParentProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class ObjectiveCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public ObjectiveCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            // Both fields are set once here. GetTable uses the captured database, while the select
            // criteria read the live parent.
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            // Objectives match on ProjectId, and one column holds one id, so an objective belongs
            // to at most one project's collection at a time.
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            return ThisDatabase.ProjectObjectives;
        }
        /// <summary>
        /// Linking writes the parent's ProjectId into the objective and then drops the cached list.
        /// </summary>
        protected override void AssociateRecord(DataRecord newRecord)
        {
            ProjectObjective objectiveRecord;
            objectiveRecord = (ProjectObjective) newRecord;
            objectiveRecord.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            ProjectObjective objectiveRecord = (ProjectObjective)newRecord;
            // Clearing ProjectId takes the objective out of this project's selection once the
            // cache is dropped.
            objectiveRecord.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class PriorityCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public PriorityCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // PriorityCollection, and each collection after it, links and unlinks exactly as
            // ObjectiveCollection does, on its own table.
            return ThisDatabase.ProjectPriorities;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            PriorityRecordLite priorityRecord;
            priorityRecord = (PriorityRecordLite) newRecord;
            priorityRecord.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            PriorityRecordLite priorityRecord = (PriorityRecordLite)newRecord;
            priorityRecord.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class RiskCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public RiskCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            return ThisDatabase.ProjectRisks;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            LimitedRiskRecord projectRisk;
            projectRisk = (LimitedRiskRecord) newRecord;
            projectRisk.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            LimitedRiskRecord projectRisk = (LimitedRiskRecord)newRecord;
            projectRisk.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class WorkResourceCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public WorkResourceCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Work resources come from the ProjectWorkResources table, the same one staticCopyDeep
            // and DeepSearchHelper walk.
            return ThisDatabase.ProjectWorkResources;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            SortableAssociationRecord projectWorkResource;
            projectWorkResource = (SortableAssociationRecord) newRecord;
            projectWorkResource.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            SortableAssociationRecord projectWorkResource = (SortableAssociationRecord)newRecord;
            projectWorkResource.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class StakeholderCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public StakeholderCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            return ThisDatabase.ProjectStakeholders;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            ProjectStakeholder stakeholder;
            stakeholder = (ProjectStakeholder) newRecord;
            stakeholder.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            ProjectStakeholder stakeholder = (ProjectStakeholder)newRecord;
            stakeholder.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class IssueCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public IssueCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Issues are read from ProjectIssues. AssociateRecord casts to IssueRecord2, so only
            // that type can be added.
            return ThisDatabase.ProjectIssues;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            IssueRecord2 projectIssue;
            projectIssue = (IssueRecord2) newRecord;
            projectIssue.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            IssueRecord2 projectIssue = (IssueRecord2)newRecord;
            projectIssue.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class CategoryCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public CategoryCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Categories live in ProjectCategories and are cast to WorkOrderRow when linked.
            return ThisDatabase.ProjectCategories;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            WorkOrderRow category;
            category = (WorkOrderRow) newRecord;
            category.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            WorkOrderRow category = (WorkOrderRow)newRecord;
            category.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class StrategyCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public StrategyCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // The collection lists every strategy with this ProjectId, sub-strategies included,
            // unlike the deep-copy loop.
            return ThisDatabase.Strategies;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            DecisionRecord strategy;
            strategy = (DecisionRecord) newRecord;
            strategy.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            DecisionRecord strategy = (DecisionRecord)newRecord;
            strategy.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class TeamRoleCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public TeamRoleCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Team roles are read from ProjectTeamRoles, and sub-roles with the same ProjectId are
            // listed too.
            return ThisDatabase.ProjectTeamRoles;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            TeamRoleRecord teamRole;
            teamRole = (TeamRoleRecord) newRecord;
            teamRole.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            TeamRoleRecord teamRole = (TeamRoleRecord)newRecord;
            teamRole.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class ContactCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public ContactCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            return ThisDatabase.ProjectContacts;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            ProjectContactRecord sharedContact;
            sharedContact = (ProjectContactRecord) newRecord;
            sharedContact.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            ProjectContactRecord sharedContact = (ProjectContactRecord)newRecord;
            sharedContact.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class AttachmentCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public AttachmentCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Attachments come from the shared Attachments table, filtered to this project's id.
            return ThisDatabase.Attachments;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            AttachmentDraft attachment;
            attachment = (AttachmentDraft) newRecord;
            attachment.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            AttachmentDraft attachment = (AttachmentDraft)newRecord;
            attachment.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class TaskCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public TaskCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Tasks are read from the Tasks table by ProjectId, and subtasks with that id appear
            // here as well.
            return ThisDatabase.Tasks;
        }
        protected override void AssociateRecord(DataRecord newRecord)
        {
            TaskRecord task;
            task = (TaskRecord) newRecord;
            task.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            TaskRecord task = (TaskRecord)newRecord;
            task.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    public class GoalCollection : RecordCollection
    {
        private ProjectDataSet ThisDatabase;
        private ProjectBase ThisParent;
        public GoalCollection(ProjectBase parentProject)
        {
            ThisDatabase = parentProject.Database;
            ThisParent = parentProject;
        }
        public override RecordSelectCriteria GetSelectCriteria()
        {
            RecordSelectCriteria selectCriteria;

            selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ThisParent.RecordId);
            return selectCriteria;
        }
        public override IRecordTable GetTable()
        {
            // Goals come from the Goals table, the last table in both the deep copy and the deep
            // search.
            return ThisDatabase.Goals;
        }
        /// <summary>
        /// Goals are linked by ProjectId, and the cache is invalidated after the key is written, as
        /// in the other collections.
        /// </summary>
        protected override void AssociateRecord(DataRecord newRecord)
        {
            ProjectRecord goal;
            goal = (ProjectRecord) newRecord;
            goal.ProjectId = ThisParent.ProjectId;
            InvalidateCache();
        }

        protected override void BreakAssociation(DataRecord newRecord)
        {
            ProjectRecord goal = (ProjectRecord)newRecord;
            goal.ProjectId = Guid.Empty;
            InvalidateCache();
        }
    }
    #endregion
}
