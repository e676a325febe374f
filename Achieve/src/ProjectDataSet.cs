/*
 * Holds the record tables of a project document in one data context: it writes and reads the
 * underlying DataSet as XML with its schema, clones or merges another set, and runs searches
 * across groups of tables. Loading is bracketed by PreDataSetLoad and PostDataSetLoad. While the
 * loading flag is set, the task and project change handlers return at once. After a load, the
 * previous file version decides which upgrades run: categories are folded into the two fixed-ID
 * defaults, and dependency records with invalid task IDs are removed. Outside loading, each task
 * or project change raises one shared change event, whose handlers are added and removed by
 * synchronized methods.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.Runtime.CompilerServices;
using Dalriza.Record;

public partial class ProjectDataSet : DatabaseContext
{

    /// <summary>
    /// Delegate behind the change notification; null while no handler is subscribed, which is why
    /// OnProjectOrTaskDataChanged checks it before invoking.
    /// </summary>
    private System.EventHandler ProjectOrTaskDataChanged;
    
    // default categories
    public static readonly Guid WorkCategoryId = new Guid(StringDecoder.Decode("ᒛᒛᒡᒙᒝᒞᓍᒝᒖᒞᒙᓎᓍᒖᒝᒙᒛᒝᒖᒢᓋᒢᒙᒖᒢᒟᓍᒛᓌᒛᓍᒡᓋᓎᒞᒙ"));
    /// <summary>
    /// Fixed IDs of the two default categories; CreateDefaultCategories, IsDefaultCategory,
    /// MigrateCategories and HasCategory all compare against these exact values, so changing either
    /// breaks recognition of categories already saved in files.
    /// </summary>
    public static readonly Guid NonWorkCategoryId = new Guid(StringDecoder.Decode("ᒡᓌᒟᓎᒜᓎᓏᒠᒖᓊᒟᒙᓊᒖᒝᓌᒡᒟᒖᒢᓎᒢᒚᒖᒜᓏᓍᒠᒙᒙᓋᒝᒟᒠᒟᒛ"));

    DocumentModel documentModel;
    
    /// <summary>
    /// Version of the file as it was before this load, stored by PostDataSetLoad and exposed
    /// read-only.
    /// </summary>
    int previousFileVersionMajor;
    int previousFileVersionMinor;
    
    /// <summary>
    /// Emptied at the end of every PostDataSetLoad, so it starts each session without entries from
    /// the load itself.
    /// </summary>
    ArrayList affectedProjects;
    
    /// <summary>
    /// True from PreDataSetLoad until the end of PostDataSetLoad, including the migrations, so the
    /// record-change handlers ignore rows touched during loading.
    /// </summary>
    bool loading;

    /// <summary>
    /// Built on the first call to IsNotTopSearchableTable and reused afterwards; keyed by TableId,
    /// and only the keys matter.
    /// </summary>
    Hashtable topTables;

    /// <summary>
    /// Writes the data set with its schema to the given filename.
    /// </summary>
    public void SaveSchemaToFile(string filename)
    {
        // With no data set attached, nothing is written and no file is created.
        if (dataSet != null)
        {
            // WriteSchema embeds the schema, which ReadSchemaXml needs in order to rebuild the
            // tables with XmlReadMode.ReadSchema.
            dataSet.WriteXml(filename, XmlWriteMode.WriteSchema);

        }
    }

    /// <summary>
    /// Writes the data set with its schema to the given xml writer.
    /// </summary>
    public void WriteSchemaXml(XmlWriter w)
    {
        if (dataSet != null)
        {
            dataSet.WriteXml(w, XmlWriteMode.WriteSchema);

        }
    }

    /// <summary>
    /// Reads the data set with its schema from the given xml reader.
    /// </summary>
    public void ReadSchemaXml(XmlReader reader, bool adjustProjectTasks)
    {
        // Reads into a new DataSet rather than the current one; the current content is replaced
        // only when the base loader takes the new set.
        DataSet ds = new DataSet();
        ds.ReadXml(reader, XmlReadMode.ReadSchema);
        if (adjustProjectTasks)
        {
            // Both extended properties are set before LoadDataSet, so they are already on the set
            // when the base loader receives it.
            ds.ExtendedProperties[StringDecoder.Decode("ᒶᓊᓓᓘᓛᒭᓊᓝᓊᓋᓊᓜᓎᒿᓎᓛᓜᓒᓘᓗ")] = -1;
            ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎᒿᓎᓛᓜᓒᓘᓗ")] = -1;
        }
        base.LoadDataSet(ds);
    }

    public void NoOp()
    {
    }

    /// <summary>
    /// Adds the default categories.
    /// </summary>
    public void CreateDefaultCategories()
    {
        // The non-work default is built first and the work default second; each record is created
        // against this context and only configured here, with no separate add call.
        ResourceCategoryRecord category = new ResourceCategoryRecord(this);
        category.CategoryId = NonWorkCategoryId;
        category.Name = StringDecoder.Decode("ᒹᓎᓛᓜᓘᓗᓊᓕ");
        category.WorkRelated = false;

        category = new ResourceCategoryRecord(this);
        category.CategoryId = WorkCategoryId;
        category.Name = StringDecoder.Decode("ᓀᓘᓛᓔ");
        category.WorkRelated = true;
    }

    /// <summary>
    /// Combines two filters on the Tasks table: one column equal to projectId and a record-ID
    /// filter equal to text, so both must match.
    /// </summary>
    public ArrayList FindRecordsByIdAndFilter(Guid projectId, object text)
    {
        RecordSelectCriteria crit = new RecordSelectCriteria(true);
        crit.AddFilter(StringDecoder.Decode("ᒲᓗᓝᓎᓛᓗᓊᓕᒲᓝᓎᓖᒽᓊᓋᓕᓎᒲᓍ"), RecordFilterOperator.Equals, projectId);
        crit.AddRecordIdFilter(StringDecoder.Decode("ᒲᓗᓝᓎᓛᓗᓊᓕᒲᓝᓎᓖᒲᓍ"), RecordFilterOperator.Equals, text);
        return this.Tasks.SelectBase(crit);
    }

    /// <summary>
    /// Single record-ID filter on the Projects table; the result is a list, which is empty when no
    /// project has that ID.
    /// </summary>
    public ArrayList FindRecordById(Guid projectId)
    {
        RecordSelectCriteria crit = new RecordSelectCriteria(true);
        crit.AddRecordIdFilter(StringDecoder.Decode("ᒪᒹᒲᓍ"), RecordFilterOperator.Equals, projectId);
        return this.Projects.SelectBase(crit);
    }

    /// <summary>
    /// Example: the Tasks table's ID is in the set, so this returns false; a table whose ID is not
    /// listed returns true. Overrides that widen the set must keep the lazy initialization, since
    /// the field is null until the first call.
    /// </summary>
    public virtual bool IsNotTopSearchableTable(IRecordTable component)
    {
        if (topTables == null)
        {
            topTables = new Hashtable();
            topTables[Projects.TableId] = true;
            topTables[Tasks.TableId] = true;
            topTables[Goals.TableId] = true;
            topTables[Appointments.TableId] = true;
            topTables[ActivityRecipients.TableId] = true;
            topTables[ActivityDocuments.TableId] = true;
            topTables[ActivityProjects.TableId] = true;
            topTables[Certificates.TableId] = true;
            topTables[AssociatedIndicators.TableId] = true;
            topTables[ProjectInterfacePoints.TableId] = true;
            topTables[ProjectTeamRoles.TableId] = true;
            topTables[ProjectActivities.TableId] = true;
            topTables[ProjectOutcomes.TableId] = true;
            topTables[ProjectImpacts.TableId] = true;
            topTables[ProjectReports.TableId] = true;
            topTables[ActivityPlans.TableId] = true;
            topTables[ProjectDocuments.TableId] = true;
            topTables[ProjectApprovals.TableId] = true;
            topTables[CategoryIndicators.TableId] = true;
            topTables[CircumferenceProject.TableId] = true;
            topTables[EmailActivities.TableId] = true;
            topTables[TaskInterfacePoints.TableId] = true;
            topTables[TaskTeamRoles.TableId] = true;
            topTables[TaskActivities.TableId] = true;
            topTables[TaskDocuments.TableId] = true;
            topTables[TaskCertificates.TableId] = true;
            topTables[TaskProjects.TableId] = true;
            topTables[VoucherConfigurations.TableId] = true;
            topTables[TaskClaims.TableId] = true;
            topTables[WikiPages.TableId] = true;
            topTables[Wikis.TableId] = true;
            topTables[Videos.TableId] = true;
            topTables[CurriculumVitaes.TableId] = true;
            topTables[SkillCategories.TableId] = true;
            topTables[Skills.TableId] = true;
            topTables[Employees.TableId] = true;
            topTables[Contacts.TableId] = true;
            topTables[Notes.TableId] = true;
            topTables[ResultAreas.TableId] = true;
            topTables[ResourceCategories.TableId] = true;
        }
        return (!topTables.ContainsKey(component.TableId));
    }

    /// <summary>
    /// ContinueSearch is checked once, before the three searches; it is not checked again between
    /// Projects, Tasks and Goals.
    /// </summary>
    public void ContinueSearchOnce(RecordSearch component)
    {
        if (component.ContinueSearch)
        {
            Projects.Search(component, null);
            Tasks.Search(component, null);
            Goals.Search(component, null);
        }
    }

    /// <summary>
    /// When past items are excluded, two appointment searches run. The first pairs one boolean
    /// column set to false with a date column of at least DateTime.Today. The second sets the same
    /// boolean column to true with no date bound, so those rows are searched whatever their date.
    /// Unless completed items are wanted, both passes also exclude rows whose status column equals
    /// 1.
    /// </summary>
    public void SearchPastAndPending(RecordSearch component)
    {
        if (component.ContinueSearch)
        {
            if (!component.SearchPast)
            {
                RecordSelectCriteria crit = new RecordSelectCriteria(true);
                if (!component.SearchCompleted)
                {
                    crit.AddFilter(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎ"), RecordFilterOperator.NotEquals, 1);
                }
                crit.AddFilter(StringDecoder.Decode("ᒲᓜᒻᓎᓌᓞᓛᓛᓒᓗᓐ"), RecordFilterOperator.Equals, false);
                crit.AddFilter(StringDecoder.Decode("ᒼᓝᓊᓛᓝᒭᓊᓝᓎᒽᓒᓖᓎ"), RecordFilterOperator.GreaterThanOrEquals, DateTime.Today);
                Appointments.Search(crit, component, null, null, null, null);

                crit = new RecordSelectCriteria(true);
                if (!component.SearchCompleted)
                {
                    crit.AddFilter(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎ"), RecordFilterOperator.NotEquals, 1);
                }
                crit.AddFilter(StringDecoder.Decode("ᒲᓜᒻᓎᓌᓞᓛᓛᓒᓗᓐ"), RecordFilterOperator.Equals, true);
                Appointments.Search(crit, component, null, null, null, null);
            }
            else
            {
                // When completed items are wanted, crit stays null and Appointments.Search
                // receives null criteria.
                RecordSelectCriteria crit = null;
                if (!component.SearchCompleted)
                {
                    if (crit == null)
                    {
                        crit = new RecordSelectCriteria(true);
                    }
                    crit.AddFilter(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎ"), RecordFilterOperator.NotEquals, 1);
                }
                Appointments.Search(crit, component, null, null, null, null);
            }
        }
    }

    /// <summary>
    /// Same body as ContinueSearchSecondary: one appointment search, only while the search still
    /// wants to continue.
    /// </summary>
    public void ContinueSearchPrimary(RecordSearch component)
    {
        if (component.ContinueSearch)
        {
            Appointments.Search(component, null);
        }
    }

    public void ContinueSearchSecondary(RecordSearch component)
    {
        if (component.ContinueSearch)
        {
            Appointments.Search(component, null);
        }
    }

    /// <summary>
    /// Searches five tables in a fixed order, with ContinueSearch checked only once before the
    /// first.
    /// </summary>
    public void ContinueSearchRepeatedly(RecordSearch component)
    {
        if (component.ContinueSearch)
        {
            Appointments.Search(component, null);
            Contacts.Search(component, null);
            Notes.Search(component, null);
            ResultAreas.Search(component, null);
            ResourceCategories.Search(component, null);
        }
    }

    /// <summary>
    /// Null and invalid records are rejected before their CategoryId is read; the result is true
    /// only for the two fixed default IDs.
    /// </summary>
    public bool IsDefaultCategory(ResourceCategoryRecord category)
    {
        if (category == null)
        {
            return false;
        }

        if (!category.IsValid)
        {
            return false;
        }

        Guid cat = category.CategoryId;
        if (cat.Equals(WorkCategoryId) || cat.Equals(NonWorkCategoryId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scans tasks, then projects, then contacts, and stops at the first note that IsMatchingNote
    /// accepts. With all three tables empty, the result is false.
    /// </summary>
    public bool HasMatchingNotes()
    {
        foreach (TaskRecord task in Tasks.SelectBase(null))
        {
            string notes = task.Notes;
            if (IsMatchingNote(notes))
            {
                return true;
            }
        }

        foreach (ProjectEntity project in Projects.SelectBase(null))
        {
            string notes = project.Notes;
            if (IsMatchingNote(notes))
            {
                return true;
            }
        }

        foreach (Contact contact in Contacts.SelectBase(null))
        {
            string notes = contact.Notes;
            if (IsMatchingNote(notes))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// BeginClone and EndClone(false) bracket the copy. RebuildTables and ResetTableCache run
    /// inside the try, so EndClone also runs if they throw. The map is returned only when no step
    /// threw.
    /// </summary>
    public Hashtable CreateCloneMap()
    {
        Hashtable map = new Hashtable();
        BeginClone();
        try
        {
            CloneInto(map);
            RebuildTables();
            base.ResetTableCache();
        }
        finally
        {
            EndClone(false);
        }
        return map;
    }

    /// <summary>
    /// Removes the constraints of all tables.
    /// </summary>
    public void ClearTableConstraints()
    {
        // Clears every constraint on every table, not only the keys; nothing happens when no data
        // set is attached.
        if (dataSet != null)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                table.Constraints.Clear();
            }
        }
    }

    /// <summary>
    /// Merges the given data set into this one.
    /// </summary>
    public void MergeFrom(ProjectDataSet project)
    {
        // Saves the caller's EnforceConstraints value and switches it off for the merge. The
        // finally block restores it even if the merge or the checks throw.
        bool flag = dataSet.EnforceConstraints;
        dataSet.EnforceConstraints = false;
        try
        {
            Hashtable columnMap = new Hashtable();
            // The merge is started with BeginMerge and ended with EndClone(false), in a finally
            // block.
            BeginMerge();
            try
            {
                Merge(project, columnMap, true);
            }
            finally
            {
                EndClone(false);
            }

            // The checks run after EndClone and while constraints are still off. Each value in
            // columnMap is cast to ScheduleRecordBase, so a value of another type throws
            // InvalidCastException.
            foreach (ScheduleRecordBase check in columnMap.Values)
            {
                check.PerformMergeConsistencyCheck();
            }

        }
        finally
        {
            dataSet.EnforceConstraints = flag;
        }
    }
    /// <summary>
    /// The document is passed as sender; with no subscribers nothing happens.
    /// </summary>
    protected virtual void OnProjectOrTaskDataChanged(EventArgs e)
    {
        if (ProjectOrTaskDataChanged != null)
        {
            ProjectOrTaskDataChanged(this, e);
        }
    }

    /// <summary>
    /// The base setter runs first, then BuildTables with the new set, then DisableCaseSensitivity,
    /// which reads the Projects and Tasks tables.
    /// </summary>
    protected override void SetDataSet(DataSet value)
    {
        base.SetDataSet(value);
        BuildTables(value);
        DisableCaseSensitivity();

    }
    /// <summary>
    /// Makes the project and task tables case insensitive.
    /// </summary>
    protected void DisableCaseSensitivity()
    {
        // With CaseSensitive false, string comparisons in these DataTables, such as Select filters
        // and sorting, ignore case.
        Projects.Table.CaseSensitive = false;
        Tasks.Table.CaseSensitive = false;
    }

    /// <summary>
    /// Removes dependency records whose provider or dependent task ID is invalid. The records are
    /// collected first and deleted in a second loop, so deletions do not happen inside the loop
    /// over the selection.
    /// </summary>
    public void RemoveOrphanTasks()
    {
        ArrayList PA = new ArrayList();
        foreach (TaskDependencyRecord p in TaskDependencies.SelectBase(null))
        {
            if (!DataRecord.IsValidId(p.ProviderTaskId) || !DataRecord.IsValidId(p.DependentTaskId))
            {
                PA.Add(p);
            }
        }

        foreach (TaskDependencyRecord P in PA)
        {
            P.DeleteRecord(false, true);
        }

    }

    /// <summary>
    /// Work-ID categories are always marked work-related. With mergeCategories, every other
    /// category is folded into a default. Example: category A whose name starts with the work
    /// default's name has its result areas moved to WorkCategoryId and is deleted; any other
    /// category B has its result areas moved to NonWorkCategoryId and is deleted.
    /// </summary>
    protected void MigrateCategories(bool mergeCategories)
    {
        // Selected once before the loop, so default categories created inside the loop are not
        // visited by it.
        ArrayList categories = ResourceCategories.SelectBase(null);

        foreach (ResourceCategoryRecord T in categories)
        {
            if (T.CategoryId.Equals(WorkCategoryId))
            {
                T.WorkRelated = true;
            }

            if (mergeCategories)
            {

                if (!T.CategoryId.Equals(WorkCategoryId) && !T.CategoryId.Equals(NonWorkCategoryId))
                {
                    // The prefix is the same decoded text used as the work default's name, and the
                    // match is culture-sensitive StartsWith.
                    if (T.Name.StartsWith(StringDecoder.Decode("ᓀᓘᓛᓔ")))
                    {
                        //Merges all the work categories.
                        Guid catToMove = T.CategoryId;



                        // A record for the default ID is created only when none exists yet; the
                        // old category is deleted only after its result areas point at the default ID.
                        if (!HasCategory(WorkCategoryId))
                        {
                            // The new default takes DefaultResourceId from the first category that
                            // gets merged into it.
                            ResourceCategoryRecord newCategory = new ResourceCategoryRecord(this);
                            newCategory.CategoryId = WorkCategoryId;
                            newCategory.Name = StringDecoder.Decode("ᓀᓘᓛᓔ");
                            newCategory.DefaultResourceId = T.DefaultResourceId;
                            newCategory.WorkRelated = true;
                        }

                        RecordSelectCriteria SC = new RecordSelectCriteria(false);
                        SC.AddRecordIdFilter(StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), RecordFilterOperator.Equals, catToMove);


                        foreach (ResultArea T_ in ResultAreas.SelectBase(SC))
                        {
                            T_.CategoryId = WorkCategoryId;
                        }

                        T.DeleteRecord(false, false);

                    }
                    else
                    {
                        //Merges all the non-work categories.
                        Guid catToMove = T.CategoryId;

                        if (!HasCategory(NonWorkCategoryId))
                        {
                            ResourceCategoryRecord newCategory = new ResourceCategoryRecord(this);
                            newCategory.CategoryId = NonWorkCategoryId;
                            newCategory.Name = StringDecoder.Decode("ᒹᓎᓛᓜᓘᓗᓊᓕ");
                            newCategory.DefaultResourceId = T.DefaultResourceId;
                            newCategory.WorkRelated = false;
                        }

                        RecordSelectCriteria SC = new RecordSelectCriteria(false);
                        SC.AddRecordIdFilter(StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), RecordFilterOperator.Equals, catToMove);

                        foreach (ResultArea T_ in ResultAreas.SelectBase(SC))
                        {
                            T_.CategoryId = NonWorkCategoryId;
                        }

                        T.DeleteRecord(false, false);
                    }
                }
            }
        }

        // Commits all row changes in the category table, so deleted rows are removed and the
        // migrated rows no longer appear as pending changes.
        ResourceCategories.Table.AcceptChanges();

    }

    /// <summary>
    /// Linear scan over all categories; it must be re-run after each creation, because the loop
    /// above can add a default.
    /// </summary>
    private bool HasCategory(Guid id)
    {
        foreach (ResourceCategoryRecord c in ResourceCategories.SelectBase(null))
        {
            if (c.CategoryId.Equals(id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only raises the loading flag; the version arguments are not used here.
    /// </summary>
    protected override void PreDataSetLoad(DataSet ds, int previousFileVersionMajor, int previousFileVersionMinor, int fileVersionMajor, int fileVersionMinor)
    {
        loading = true;
    }


    /// <summary>
    /// Performs checks to see if the file version has changed since the last save, and
    /// upgrades data from older file versions.
    /// </summary>
    protected override void PostDataSetLoad(int fileVersionMajor, int previousFileVersionMajor, int fileVersionMinor, int previousFileVersionMinor)
    {
        // The parameters are ordered file major, previous major, file minor, previous minor, which
        // differs from PreDataSetLoad. A consistency check runs whenever either part of the
        // version differs.
        if (fileVersionMajor != previousFileVersionMajor || fileVersionMinor != previousFileVersionMinor)
        {
            PerformConsistencyCheck();
        }

        this.previousFileVersionMajor = previousFileVersionMajor;
        this.previousFileVersionMinor = previousFileVersionMinor;

        // Example: previous major 10 runs MigrateCategories(true) and RemoveOrphanTasks; 12 runs
        // MigrateCategories(false) and RemoveOrphanTasks; 13 runs only MigrateCategories(false);
        // 14 or later runs neither.
        if (previousFileVersionMajor < 11)
        {
            MigrateCategories(true);
        }
        else if (previousFileVersionMajor < 14)
        {
            MigrateCategories(false);
        }

        if (previousFileVersionMajor < 13)
        {
            RemoveOrphanTasks();
        }

        affectedProjects.Clear();

        // Cleared last, so changes made by the migrations above do not trigger schedule updates or
        // change events.
        loading = false;
    }

    /// <summary>
    /// Passes straight through to the underlying DataSet; MergeFrom changes the same setting
    /// temporarily.
    /// </summary>
    public bool EnforceConstraints
    {
        get
        {
            return dataSet.EnforceConstraints;
        }
        set
        {
            dataSet.EnforceConstraints = value;
        }
    }

    public DocumentModel Document
    {
        get
        {
            return documentModel;
        }
    }

    /// <summary>
    /// Returns the first work-related category. If none is work-related it returns the first
    /// category of any kind, and null when the table is empty.
    /// </summary>
    public ResourceCategoryRecord WorkCategory
    {
        get
        {
            ResourceCategoryRecord f = null;
            foreach (ResourceCategoryRecord category in ResourceCategories.SelectBase(null))
            {
                if (f == null)
                {
                    f = category;
                }

                if (category.WorkRelated)
                {
                    return category;
                }
            }
            return f;
        }
    }

    /// <summary>
    /// Same shape as WorkCategory: the first non-work category, otherwise the first category,
    /// otherwise null.
    /// </summary>
    public ResourceCategoryRecord NonWorkCategory
    {
        get
        {
            ResourceCategoryRecord f = null;
            foreach (ResourceCategoryRecord category in ResourceCategories.SelectBase(null))
            {
                if (f == null)
                {
                    f = category;
                }
                if (!category.WorkRelated)
                {
                    return category;
                }
            }
            return f;
        }
    }

    public int PreviousFileVersionMajor
    {
        get
        {
            return previousFileVersionMajor;
        }
    }

    public int PreviousFileVersionMinor
    {
        get
        {
            return previousFileVersionMinor;
        }
    }

    public ArrayList AffectedProjects
    {
        get
        {
            return affectedProjects;
        }
    }

    /// <summary>
    /// Synchronized locks on this instance, so adding and removing handlers cannot interleave and
    /// lose a delegate combination.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddDataChangedHandler(EventHandler value)
    {
        ProjectOrTaskDataChanged += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveDataChangedHandler(EventHandler value)
    {
        ProjectOrTaskDataChanged -= value;
    }

    /// <summary>
    /// Returns at once during loading. For a valid task that was added or rolled back, the schedule
    /// status is updated. For any action the owning project's cache is invalidated, and the change
    /// event is raised even when the record is not a TaskRecord.
    /// </summary>
    private void OnTaskRecordChanged(object obj, RecordChangeArgs P_1)
    {
        if (loading)
        {
            return;
        }

        TaskRecord T = P_1.GetRecord() as TaskRecord;
        if (T != null)
        {
            if (P_1.GetAction() == DataRowAction.Add || P_1.GetAction() == DataRowAction.Rollback)
            {
                if (T.IsValid)
                {
                    T.UpdateScheduleStatus(true);
                }
            }

            ProjectEntity project = T.Project;
            if (project != null)
            {
                project.InvalidateProjectCache();
            }
        }

        OnProjectOrTaskDataChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Marks a pending schedule update only for a valid project that was added or rolled back and
    /// has HandleCreateEvents set. The change event is raised in every non-loading case.
    /// </summary>
    private void OnProjectRecordChanged(object obj, RecordChangeArgs P_1)
    {
        if (loading)
        {
            return;
        }

        ProjectEntity P = P_1.GetRecord() as ProjectEntity;
        if (P != null)
        {
            if (P_1.GetAction() == DataRowAction.Add || P_1.GetAction() == DataRowAction.Rollback)
            {
                if (P.IsValid && P.HandleCreateEvents)
                {
                    P.SetPendingScheduleUpdate(true);
                }
            }
        }
        OnProjectOrTaskDataChanged(EventArgs.Empty);
    }
}
