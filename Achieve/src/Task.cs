/*
 * Maps one task row of a project data set onto typed properties. Reads turn DBNull into defaults,
 * and writes turn invalid ids or rejected dates into DBNull. Constructors bind the record to the
 * data set's task table or to an existing row, and assign a fresh Guid when the stored id fails
 * DataRecord.IsValidId. Deep copy and deep search walk the same six related-record queries over
 * five tables, each filtered on a decoded column equal to this record's RecordId. Writing
 * ProjectId or ResultAreaId cascades down through child tasks and detaches the record from a
 * parent whose value no longer matches. Nested collection classes link related rows to the owner
 * by setting their foreign id on add and clearing it to Guid.Empty on removal.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

using Dalriza;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

/// <summary>
/// The properties below read and write row columns by index, from 0 to 60 in declaration order. The
/// unit columns, and the column read by ReadNullableValue, are reached by decoded name instead.
/// </summary>
public class Task : ScheduleRecordBase
{
    /// <summary>
    /// Cache for LoadProject: the project found last and the key it was looked up with. The cached
    /// value is reused only while that key still equals the current ProjectId.
    /// </summary>
    private ProjectEntity cachedProject;
    private object cachedProjectKey;
    /// <summary>
    /// Same cache pair for LoadDirectResultArea, keyed on ResultAreaId.
    /// </summary>
    private ResultArea cachedResultArea;
    private object cachedResultAreaKey;
    /// <summary>
    /// Same cache pair for LoadMasterParentTask, keyed on ParentTaskId.
    /// </summary>
    private TaskRecord cachedParentTask;
    private object cachedParentTaskKey;
    /// <summary>
    /// The related-record collections are created lazily by their properties and then kept, so each
    /// one keeps the Database value its constructor captured on first access.
    /// </summary>
    private ChildTaskCollection childTasks;
    private DependentTaskDependencyCollection dependentTaskDependencies;
    private ProviderTaskDependencyCollection providerTaskDependencies;
    private TaskWorkResourceCollection taskWorkResources;
    private TaskContactCollection taskContacts;
    private AttachmentCollection attachments;

    /// <summary>
    /// Lets the data set's task table initialize this record first, then replaces TaskId only if
    /// the value it received is not a valid id, so a valid initial id is kept.
    /// </summary>
    public Task(ProjectDataSet context)
     :base()
    {
      context.Tasks.InitializeRecord(this);
      if(DataRecord.IsValidId(this.TaskId) == false)
      {
        this.TaskId = Guid.NewGuid();
      }
    }

    /// <summary>
    /// Copies field values from source through its data set's task table. Source must belong to a
    /// data set; otherwise ArgumentException is thrown before anything is copied.
    /// </summary>
    public Task (Task source)
     :base()
    {
      ProjectDataSet database = source.Database;
      if (database == null)
      {
        throw new ArgumentException(StringDecoder.Decode(@"ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
      }
      database.Tasks.CopyRecord(source, this);
      
      // Whatever TaskId CopyRecord leaves on this record is kept if valid; otherwise it is
      // replaced by a new Guid.
      if(DataRecord.IsValidId(this.TaskId) == false)
      {
        this.TaskId = Guid.NewGuid();
      }
    }

    /// <summary>
    /// Wraps a row from a view. The base constructor binds the row before the id check runs, so
    /// TaskId here reads that row's value.
    /// </summary>
    public Task (DataRowView rowView, DataViewRecordList owner): base(rowView, owner)
    {
      if(DataRecord.IsValidId(this.TaskId) == false)
      {
        this.TaskId = Guid.NewGuid();
      }
    }

    /// <summary>
    /// Same id rule for a record built directly on a DataRow.
    /// </summary>
    public Task (DataRow row): base(row)
    {
      if(DataRecord.IsValidId(this.TaskId) == false)
      {
        this.TaskId = Guid.NewGuid();
      }
    }

    /// <summary>
    /// Builds a copy through the TaskRecord constructor that takes a TaskRecord. Related rows are
    /// not copied here; CopyDeep adds them. The cast throws InvalidCastException if this instance
    /// is not a TaskRecord.
    /// </summary>
    public override DataRecord CopyShallow()
    {
      TaskRecord copy = new TaskRecord((TaskRecord)this);

      return copy;
    }

    /// <summary>
    /// Makes the shallow copy first because CopyRelatedRecords reads copy.TaskId to re-point every
    /// related copy. The copiedRecords table is passed to each base.CopyRelatedRecord call in the
    /// recursion, and a null argument starts a fresh one.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copiedRecords)
    {
      if(copiedRecords == null)
      {
        copiedRecords = new Hashtable();
      }
      DataRecord copy = this.CopyShallow();
      
      this.CopyRelatedRecords((TaskRecord)copy, copiedRecords);
      
      return copy;
    }

    /// <summary>
    /// Fills in defaults before delegating to the base search. A null recordName becomes this
    /// record's display name, and a null owner or parent becomes this record. recordTypeName is
    /// always replaced with this type's display name, whatever the caller passed.
    /// </summary>
    public override void PerformSearch(SearchContext context, ArrayList results, string recordName, string recordTypeName, string path, object owner, object parent, object state)
    {
      if(recordName == null)
      {
        recordName = this.RecordDisplayName;
      }

      recordTypeName = this.RecordTypeDisplayName;

      if(parent == null)
      {
        parent = this;
      }

      if(owner == null)
      {
        owner = this;
      }

      base.PerformSearch(context, results, recordName, recordTypeName, path, owner, parent, state);
    }

    /// <summary>
    /// Snapshots ParentTaskId, ProjectId and ResultAreaId so RestoreParentState can undo a parent
    /// change. The last two are included because their setters cascade to children and can clear
    /// the parent.
    /// </summary>
    public override object SaveParentState()
    {
      return new ParentStateSnapshot(this.ParentTaskId, this);
    }

    /// <summary>
    /// Only a ParentStateSnapshot is restored here. Any other state object, including null, makes
    /// the as-cast yield null and goes to the base implementation.
    /// </summary>
    public override void RestoreParentState(object state)
    {
      ParentStateSnapshot snapshot = state as ParentStateSnapshot;

      if(null != snapshot)
      {
        snapshot.RestoreState(this);
      }
      else
      {
        base.RestoreParentState(state);
      }
    }

    /// <summary>
    /// Looks the id up in the given data set's task table and returns whatever FindById gives,
    /// including its result for a missing id.
    /// </summary>
    public static TaskRecord LoadById(ProjectDataSet context, Guid id)
    {
      return context.Tasks.FindById(id);
    }
    
    /// <summary>
    /// Selects from the given data set's task table with the caller's criteria, which are passed
    /// through unchanged.
    /// </summary>
    public static ArrayList LoadByCriteria(ProjectDataSet context, RecordSelectCriteria criteria)
    {
      return context.Tasks.SelectBase(criteria);
    }

    /// <summary>
    /// Reads the task table, so the record must
    /// be attached to a database.
    /// </summary>
    public override PropertyInfo GetProperty(string name)
    {
      return this.Database.Tasks.GetPropertyInfo(name);
    }

    /// <summary>
    /// Like GetProperty, this needs Database to be set and resolves every requested name through
    /// the task table.
    /// </summary>
    public override PropertyInfo[] GetProperties(params string[] names)
    {
      return this.Database.Tasks.GetPropertyInfos(names);
    }

    /// <summary>
    /// Reads one fixed, decoded column from a raw row and maps DBNull to null, so callers can test
    /// the result with a plain null check.
    /// </summary>
    public static object ReadNullableValue(DataRow row)
    {
      object value = row[StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ")];
      
      if (value is DBNull)
      {
        return null;
      }
      
      return value;
    }

    /// <summary>
    /// Same as ReadNullableValue, but for a chosen DataRowVersion; for example, Original gives the
    /// value before edits that are not yet accepted.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
    {
      object value = row[StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), version];
      
      if (value is DBNull)
      {
        return null;
      }

      return value;
    }

    /// <summary>
    /// True when ParentTaskId holds a valid id. This only says a parent may exist; the ParentTask
    /// getter still has to find it.
    /// </summary>
    public override bool HasPotentialParentInCollection()
    {
      return DataRecord.IsValidId(this.ParentTaskId);
    }

    /// <summary>
    /// Returns the four decoded names in fixed array order, wrapped in a new ArrayList on every
    /// call, so callers can change the list without affecting later calls.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
      string[] names = new string[4];
      names[0] = StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ");
      names[1] = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ");
      names[2] = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ");
      names[3] = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ");
      return new ArrayList(names); 
    }

    /// <summary>
    /// Copies every group of rows related to this task in six passes and re-points each copy at
    /// copy.TaskId. Each pass selects rows whose decoded column equals this.RecordId, the
    /// original's id, and gives each row and that column name to base.CopyRelatedRecord. Nothing is
    /// copied when this record has no data set.
    /// </summary>
    private void CopyRelatedRecords (TaskRecord copy, Hashtable copiedRecords)
    {
      ProjectDataSet database = this.Database;

      if (database != null)
      {

        RecordSelectCriteria childCriteria = new RecordSelectCriteria(true);
        childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList children = database.Tasks.SelectBase(childCriteria);
        // A child whose copy comes back null is skipped. Every non-null child copy is placed under
        // copy by writing its ParentTaskId.
        foreach(TaskRecord child in children)
        {
          TaskRecord childCopy = (TaskRecord)base.CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (childCopy != null)
          {
            childCopy.ParentTaskId = copy.TaskId;
          }
        }
        
        // First of two passes over the dependency table; copies made in this pass get
        // DependentTaskId set to the new task.
        RecordSelectCriteria dependentCriteria = new RecordSelectCriteria(true);
        dependentCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList dependentDependencies = database.TaskDependencies.SelectBase(dependentCriteria);
        foreach(TaskDependencyRecord dependency in dependentDependencies)
        {
          TaskDependencyRecord dependencyCopy = (TaskDependencyRecord)base.CopyRelatedRecord(dependency, StringDecoder.Decode("ᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (dependencyCopy != null)
          {
            dependencyCopy.DependentTaskId = copy.TaskId;
          }
        }

        // Second pass over the same dependency table, filtered on a different decoded column;
        // copies made here get ProviderTaskId instead.
        RecordSelectCriteria providerCriteria = new RecordSelectCriteria(true);
        providerCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList providerDependencies = database.TaskDependencies.SelectBase(providerCriteria);
        foreach(TaskDependencyRecord dependency in providerDependencies)
        {
          TaskDependencyRecord dependencyCopy = (TaskDependencyRecord)base.CopyRelatedRecord(dependency, StringDecoder.Decode("ᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (dependencyCopy != null)
          {
            dependencyCopy.ProviderTaskId = copy.TaskId;
          }
        }

        // The resource, contact and attachment passes share one decoded column name and differ
        // only in the table queried and the type each row is cast to. The foreach cast throws
        // InvalidCastException if a table returns a different record type.
        RecordSelectCriteria resourceCriteria = new RecordSelectCriteria(true);
        resourceCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList resources = database.TaskResources.SelectBase(resourceCriteria);
        foreach(TaskResource resource in resources)
        {
          TaskResource resourceCopy = (TaskResource)base.CopyRelatedRecord(resource, StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (resourceCopy != null)
          {
            resourceCopy.TaskId = copy.TaskId;
          }
        }
        
        // Contact copies are linked to the new task through TaskId, as resources are.
        RecordSelectCriteria contactCriteria = new RecordSelectCriteria(true);
        contactCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList contacts = database.TaskContacts.SelectBase(contactCriteria);
        foreach(TaskContactRecord contact in contacts)
        {
          TaskContactRecord contactCopy = (TaskContactRecord)base.CopyRelatedRecord(contact, StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (contactCopy != null)
          {
            contactCopy.TaskId = copy.TaskId;
          }
        }

        // Attachment copies are linked the same way; this is the last pass.
        RecordSelectCriteria attachmentCriteria = new RecordSelectCriteria(true);
        attachmentCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
        ArrayList attachmentRecords = database.Attachments.SelectBase(attachmentCriteria);
        foreach(TaskAttachment attachment in attachmentRecords)
        {
          TaskAttachment attachmentCopy = (TaskAttachment)base.CopyRelatedRecord(attachment, StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), copiedRecords);
          
          if (attachmentCopy != null)
          {
            attachmentCopy.TaskId = copy.TaskId;
          }
        }
      }
    }

    /// <summary>
    /// Searches the same related rows as CopyRelatedRecords, in the same order, with this record
    /// passed as parent. It rechecks context.ContinueSearch before each table, so a search stopped
    /// during an earlier table skips all later ones. It also skips any table for which
    /// IsNotTopSearchableTable returns false.
    /// </summary>
    protected override void DeepSearchHelper(SearchContext context, string path, object owner, object state)
    {

      ProjectDataSet database = this.Database;
      if (database != null)
      {
        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.Tasks)==true)
        {
          RecordSelectCriteria childCriteria = new RecordSelectCriteria(true);
          childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.Tasks.Search(childCriteria, context, path, this, owner, state);
        }
        
        // The dependency table is checked and searched twice because two different filter columns
        // can link it to this task.
        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.TaskDependencies)==true)
        {
          RecordSelectCriteria dependentCriteria = new RecordSelectCriteria(true);
          dependentCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.TaskDependencies.Search(dependentCriteria, context, path, this, owner, state);
        }
                
        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.TaskDependencies)==true)
        {
          RecordSelectCriteria providerCriteria = new RecordSelectCriteria(true);
          providerCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.TaskDependencies.Search(providerCriteria, context, path, this, owner, state);
        }
                
        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.TaskResources)==true)
        {
          RecordSelectCriteria resourceCriteria = new RecordSelectCriteria(true);
          resourceCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.TaskResources.Search(resourceCriteria, context, path, this, owner, state);
        }
                
        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.TaskContacts)==true)
        {
          RecordSelectCriteria contactCriteria = new RecordSelectCriteria(true);
          contactCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.TaskContacts.Search(contactCriteria, context, path, this, owner, state);
        }

        if(context.ContinueSearch == true && database.IsNotTopSearchableTable(database.Attachments)==true)
        {
          RecordSelectCriteria attachmentCriteria = new RecordSelectCriteria(true);
          attachmentCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
          database.Attachments.Search(attachmentCriteria, context, path, this, owner, state);
        }
      }
    }

    /// <summary>
    /// Expansion state is kept in the Expanded column, so toggling it edits the row like any other
    /// field.
    /// </summary>
    public override void SetExpansionState(bool expanded)
    {
      this.Expanded = expanded;
    }

    public override bool GetExpansionState()
    {
      return this.Expanded;
    }

    /// <summary>
    /// Copies ProjectId and ResultAreaId from a Task source, writing each only when it differs; a
    /// null or non-Task argument does nothing. The equality checks matter because each setter walks
    /// every child task and may detach the parent, so unchanged values skip that work.
    /// </summary>
    public override void PropagateValues(DataRecord record)
    {
      Task source = record as Task;

      if (null == source)
      {
        return;
      }

      Guid projectId = this.ProjectId;
      if (false == projectId.Equals(source.ProjectId))
      {
        this.ProjectId = source.ProjectId;
      }
      if (false == this.ResultAreaId.Equals(source.ResultAreaId))
      {
        this.ResultAreaId = source.ResultAreaId;
      }
    }

    /// <summary>
    /// Unlike PropagateValues, this sets ProjectId even when it is equal, so the setter's cascade
    /// over child tasks always runs. ResultAreaId is left as it is.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord record)
    {
      Task source = record as Task;

      if (null != source)
      {
        this.ProjectId = source.ProjectId;
      }
    }

    /// <summary>
    /// Returns the capped Priority, so a missing value ranks as 100000.
    /// </summary>
    public override int GetPriority()
    {
      return this.Priority;
    }

    /// <summary>
    /// Priority completion is taken from the IsCompleted column, not from Status or
    /// PercentCompleted.
    /// </summary>
    public override bool GetPriorityCompleted()
    {
      return this.IsCompleted;
    }

    /// <summary>
    /// Selects rows from this record's own table whose decoded column equals TaskId; without a
    /// DatabaseTable it falls back to the base result. The ProjectId and ResultAreaId setters
    /// iterate this list and cast each entry to Task.
    /// </summary>
    public override ArrayList GetChildRecords()
    {
      if (null != this.DatabaseTable)
      {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.TaskId);

        return this.DatabaseTable.SelectBase(criteria);
      }
      else
      {
        return base.GetChildRecords();
      }
    }

    /// <summary>
    /// Finds the owning ProjectDataSet in the DataSet's ExtendedProperties under a decoded key and
    /// attaches this record to its task table. A missing DataSet or missing entry leaves the table
    /// unset. Another type stored under that key makes the cast throw InvalidCastException.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
      DataSet dataSet = this.DataSet;

      if (null != dataSet)
      {
        ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];

        if (null != database)
        {
          this.SetDatabaseTable(database.Tasks);
        }
      }
    }

    /// <summary>
    /// Runs the base handling first, then pulls ProjectId and ResultAreaId from the new parent so
    /// this task matches it. A null parent leaves both values as they are, and a parent that is not
    /// a Task makes the cast throw.
    /// </summary>
    protected override void ParentChanged()
    {
      base.ParentChanged();
      Task parent = (Task)this.ParentRecord;
      
      if(null != parent)
      {
        this.PropagateValues(parent);
      }
    }

    /// <summary>
    /// Filters two decoded columns against this task's ProjectId and ParentTaskId, the same two
    /// values TaskPrioritizer.AreRelated compares.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, this.ProjectId);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.ParentTaskId);

      return criteria;
    }

    /// <summary>
    /// Like the related-record criteria, except that the ParentTaskId filter is dropped when
    /// wholeProject is true. A third filter requires a decoded column to equal false.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool wholeProject)
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, this.ProjectId);
      if (false == wholeProject)
      {
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.ParentTaskId);
      }
      criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), RecordFilterOperator.Equal, false);

      return criteria;
    }

    /// <summary>
    /// Exposes TaskId as the generic record id. The setter unboxes to Guid, so assigning null or
    /// anything other than a boxed Guid throws.
    /// </summary>
    [Label("RecordId")]
    public override Object RecordId
    {
      get
      {
        return this.TaskId;
      }
      set
      {
        this.TaskId = (Guid)value;
      }
    }

    /// <summary>
    /// Looks first in the owning collection, then falls back to a ParentId lookup in the data set's
    /// task table. It returns null when ParentTaskId is not valid or neither source finds the
    /// parent. The setter goes through SetParent instead of writing ParentTaskId itself.
    /// </summary>
    public virtual TaskRecord ParentTask
    {
      get
      {
        DataRecord parent = null;
        if (this.HasPotentialParentInCollection() == true)
        {
          if(null != this.Collection)
          {
            parent = this.Collection.GetParentRecord(this);
          }

          ProjectDataSet context = this.Database;
          if (null == parent && null != context)
          {
            // ParentId boxes ParentTaskId, so FindById receives a Guid object.
            parent = context.Tasks.FindById(this.ParentId);
          }
        }
        
        // A null result casts without error; a found record that is not a TaskRecord makes the
        // cast throw.
        return (TaskRecord)parent;
      }
      set
      {
        this.SetParent(value);
      }
    }

    /// <summary>
    /// Routes the generic parent through ParentTask, so it uses the same collection-then-table
    /// lookup.
    /// </summary>
    public override DataRecord ParentRecord
    {
      get
      {
        return this.ParentTask;
      }
    }

    /// <summary>
    /// Returns ParentTaskId boxed; a missing parent reads as Guid.Empty, not null.
    /// </summary>
    public override object ParentId
    {
      get
      {
        return this.ParentTaskId;
      }
    }

    /// <summary>
    /// Stored in column 0. Any id that DataRecord.IsValidId rejects is written as DBNull, and DBNull
    /// reads back as Guid.Empty.
    /// </summary>
    [FieldName("TaskId")]
    [Column("TaskId")]
    public virtual Guid TaskId
    {
      get
      {
        object value = this[0];

        if (value is DBNull)
        {
          return Guid.Empty;
        }

        return (Guid)value;
      }
      set
      {
        if(DataRecord.IsValidId(value))
        {
          this[0] = value;
        }
        else
        {
          this[0] = DBNull.Value;
        }
      }
    }

    /// <summary>
    /// Stored in column 1 with the same DBNull rule as TaskId.
    /// </summary>
    [Column("ProjectId")]
    [FieldName("ProjectId")]
    public virtual Guid ProjectId 
    {
      get
      {
        object value = this[1];

        if (value is DBNull)
        {
          return Guid.Empty;
        }

        return (Guid)value;
      }
      // The write cascades: every child task gets the same value, which recurses through the whole
      // subtree. Afterward, if this record's parent has a different ProjectId, the record is
      // detached with SetParent(null). Example: moving task A to project P2 while its parent stays
      // in P1 sets A and all its descendants to P2, then clears A's parent.
      set
      {
        if(DataRecord.IsValidId(value))
        {
          this[1] = value;
        }
        else
        {
          this[1] = DBNull.Value;
        }
        ArrayList children = this.GetChildRecords();
        if (null != children)
        {
          foreach (Task subordinate in children)
          {
            // Each child then compares its new value with this record, which was just written, so
            // a child is detached only if the stored value reads back differently.
            subordinate.ProjectId = value;
          }
        }
        Task parent = (Task)this.ParentRecord;
        if (null != parent && false == value.Equals(parent.ProjectId))
        {
          this.SetParent(null);
        }
      }
    }

    /// <summary>
    /// Column 2, with the same cascade to child tasks and the same parent-detach rule as ProjectId.
    /// </summary>
    [FieldName("ResultAreaId")]
    [Column("ResultAreaId")]
    public virtual Guid ResultAreaId 
    {
      get
      {
        object value = this[2];

        if (value is DBNull)
        {
          return Guid.Empty;
        }

        return (Guid)value;
      }
      set
      {
        if(DataRecord.IsValidId(value))
        {
          this[2] = value;
        }
        else
        {
          this[2] = DBNull.Value;
        }
        ArrayList children = this.GetChildRecords();
        if (null != children)
        {
          foreach (Task subordinate in children)
          {
            subordinate.ResultAreaId = value;
          }
        }
        Task parent = (Task)this.ParentRecord;
        if (null != parent && false == value.Equals(parent.ResultAreaId))
        {
          this.SetParent(null);
        }
      }
    }

    /// <summary>
    /// Shares the Name column with NameLevelExpansionCombo; ValueOrDefault is given string.Empty as
    /// the fallback.
    /// </summary>
    [Column("Name")]
    [SearchableField("Name", SearchableFieldType.Plain)]
    [FieldName("Name")]
    public virtual string Name 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
      }
      set
      {
        this[3] = value;
      }
    }

    /// <summary>
    /// A missing value reads as 100000, and stored values above 100000 are capped to it on read.
    /// The setter stores any int unchanged, so a read can differ from what was written. Example:
    /// storing 250000 reads back as 100000, while -5 reads back as -5.
    /// </summary>
    [Column("Priority")]
    [FieldName("Priority")]
    public virtual int Priority 
    {
      get
      {
        object value = this[4];
        
        if(value is DBNull)
        {
          return 100000;
        }

        return Math.Min((int)value, 100000);
      }
      set
      {
        this[4] = value;
      }
    }

    /// <summary>
    /// Converts through the ScheduleRecordBase text helpers; the getter formats the capped
    /// Priority, not the raw stored value.
    /// </summary>
    [Label("PriorityText")]
    [FieldName("PriorityText")]
    public virtual string PriorityText
    {
      get
      {
        return ScheduleRecordBase.PriorityToText(this.Priority);
      }
      set
      {
        this.Priority = ScheduleRecordBase.PriorityFromText(value);
      }
    }

    /// <summary>
    /// Pairs Name and Expanded into one grid item bound to the Name column, building a new
    /// NameExpansionItem on every read. Setting null resets Name to empty and Expanded to true.
    /// </summary>
    [Column("Name")]
    public virtual NameExpansionItem NameLevelExpansionCombo
    {
      get
      {
        return new NameExpansionItem(this);
      }
      set
      {
        if(null != value)
        {
          // Name is written before Expanded, and each goes through its own property setter.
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
    /// Searchable plain text in column 5; ValueOrDefault is given an empty string as the fallback.
    /// </summary>
    [Column("Description")]
    [SearchableField("Description", SearchableFieldType.Plain)]
    [FieldName("Description")]
    public virtual string Description 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
      }
      set
      {
        this[5] = value;
      }
    }

    /// <summary>
    /// The date properties below are read-only. Each Has flag is the only way to tell a missing
    /// date from the value ScheduleRecordBase.ToDateTime returns for DBNull.
    /// </summary>
    [FieldName("HasActualStartDate")]
    public virtual bool HasActualStartDate 
    {
      get
      {
        return false == (this[6] is DBNull);
      }
    }

    /// <summary>
    /// The setter stores DBNull when ScheduleRecordBase.HasDate rejects the value, so assigning
    /// such a date clears HasActualStartDate.
    /// </summary>
    [FieldName("ActualStartDate")]
    [SearchableField("ActualStartDate", SearchableFieldType.Date)]
    [Column("ActualStartDate")]
    public virtual DateTime ActualStartDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[6]);
      }
      set
      {
        this[6] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("HasTargetStartDate")]
    public virtual bool HasTargetStartDate 
    {
      get
      {
        return false == (this[7] is DBNull);
      }
    }

    /// <summary>
    /// Column 7, with the same HasDate rule; HasTargetStartDate reports whether it is set.
    /// </summary>
    [FieldName("TargetStartDate")]
    [Column("TargetStartDate")]
    [SearchableField("TargetStartDate", SearchableFieldType.Date)]
    public virtual DateTime TargetStartDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[7]);
      }
      set
      {
        this[7] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("HasTargetEndDate")]
    public virtual bool HasTargetEndDate 
    {
      get
      {
        return false == (this[8] is DBNull);
      }
    }

    /// <summary>
    /// Column 8, with the same HasDate rule.
    /// </summary>
    [SearchableField("TargetEndDate", SearchableFieldType.Date)]
    [FieldName("TargetEndDate")]
    [Column("TargetEndDate")]
    public virtual DateTime TargetEndDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[8]);
      }
      set
      {
        this[8] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("HasCompletedDate")]
    public virtual bool HasCompletedDate 
    {
      get
      {
        return false == (this[9] is DBNull);
      }
    }

    /// <summary>
    /// Column 9; the completion date is separate from the IsCompleted flag, and neither one updates
    /// the other here.
    /// </summary>
    [Column("CompletedDate")]
    [FieldName("CompletedDate")]
    [SearchableField("CompletedDate", SearchableFieldType.Date)]
    public virtual DateTime CompletedDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[9]);
      }
      set
      {
        this[9] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("HasDeadline")]
    public virtual bool HasDeadline 
    {
      get
      {
        return false == (this[10] is DBNull);
      }
    }

    /// <summary>
    /// Column 10, with the same HasDate rule; HasDeadline tells a missing deadline apart from the
    /// DBNull default.
    /// </summary>
    [Column("Deadline")]
    [SearchableField("Deadline", SearchableFieldType.Date)]
    [FieldName("Deadline")]
    public virtual DateTime Deadline 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[10]);
      }
      set
      {
        this[10] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    /// <summary>
    /// Stored as whole minutes in column 11, and DBNull reads as zero minutes. The unit is kept in
    /// its own column, so the text form shows the unit it was parsed with.
    /// </summary>
    [FieldName("Duration")]
    public virtual TimeDuration Duration 
    {
      get
      {
        object value = this[11];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
      }
      set
      {
        this[11] = value.TotalMinutes;
      }
    }

    /// <summary>
    /// Read and written by decoded column name rather than index. DBNull means Hours, and the value
    /// is stored as a byte.
    /// </summary>
    public virtual TimeDurationUnits DurationUnits 
    {
      get
      {
        object value = this[StringDecoder.Decode("ᒭᓞᓛᓊᓝᓒᓘᓗᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒭᓞᓛᓊᓝᓒᓘᓗᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Parsing yields both the duration and the unit. The unit is stored before the duration, and
    /// the getter formats the stored minutes in the stored unit.
    /// </summary>
    [FieldName("DurationText")]
    [Label("DurationText")]
    public virtual string DurationText 
    {
      get
      {
        return this.Duration.FormatWithUnitNameDefault(this.DurationUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.DurationUnits = units;
        this.Duration = duration;
      }
    }

    /// <summary>
    /// Column 12, with the same minutes-plus-unit layout as Duration.
    /// </summary>
    [FieldName("ExpectedEffortLow")]
    public virtual TimeDuration ExpectedEffortLow 
    {
      get
      {
        object value = this[12];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
      }
      set
      {
        this[12] = value.TotalMinutes;
      }
    }

    /// <summary>
    /// Same byte storage as DurationUnits, under its own decoded column; DBNull means Hours.
    /// </summary>
    public virtual TimeDurationUnits ExpectedEffortLowUnits 
    {
      get
      {
        object value = this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒵᓘᓠᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒵᓘᓠᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Same parse and format round trip as DurationText, for the low estimate.
    /// </summary>
    [Label("ExpectedEffortLowText")]
    [FieldName("ExpectedEffortLowText")]
    public virtual string ExpectedEffortLowText 
    {
      get
      {
        return this.ExpectedEffortLow.FormatWithUnitNameDefault(this.ExpectedEffortLowUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.ExpectedEffortLowUnits = units;
        this.ExpectedEffortLow = duration;
      }
    }

    /// <summary>
    /// Column 13, with the same layout as Duration.
    /// </summary>
    [FieldName("ExpectedEffortHigh")]
    public virtual TimeDuration ExpectedEffortHigh 
    {
      get
      {
        object value = this[13];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
      }
      set
      {
        this[13] = value.TotalMinutes;
      }
    }

    public virtual TimeDurationUnits ExpectedEffortHighUnits 
    {
      get
      {
        object value = this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒱᓒᓐᓑᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒱᓒᓐᓑᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Same round trip as DurationText, for the high estimate.
    /// </summary>
    [Label("ExpectedEffortHighText")]
    [FieldName("ExpectedEffortHighText")]
    public virtual string ExpectedEffortHighText 
    {
      get
      {
        return this.ExpectedEffortHigh.FormatWithUnitNameDefault(this.ExpectedEffortHighUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.ExpectedEffortHighUnits = units;
        this.ExpectedEffortHigh = duration;
      }
    }

    /// <summary>
    /// Column 14, with the same layout as Duration.
    /// </summary>
    [FieldName("ExpectedEffortBest")]
    public virtual TimeDuration ExpectedEffortBest 
    {
      get
      {
        object value = this[14];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
      }
      set
      {
        this[14] = value.TotalMinutes;
      }
    }

    public virtual TimeDurationUnits ExpectedEffortBestUnits 
    {
      get
      {
        object value = this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒫᓎᓜᓝᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒮᓏᓏᓘᓛᓝᒫᓎᓜᓝᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Same round trip as DurationText, for the best estimate.
    /// </summary>
    [Label("ExpectedEffortBestText")]
    [FieldName("ExpectedEffortBestText")]
    public virtual string ExpectedEffortBestText 
    {
      get
      {
        return this.ExpectedEffortBest.FormatWithUnitNameDefault(this.ExpectedEffortBestUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.ExpectedEffortBestUnits = units;
        this.ExpectedEffortBest = duration;
      }
    }

    /// <summary>
    /// Column 15, with the same layout as Duration.
    /// </summary>
    [FieldName("ActualEffort")]
    public virtual TimeDuration ActualEffort 
    {
      get
      {
        object value = this[15];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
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
        object value = this[StringDecoder.Decode("ᒪᓌᓝᓞᓊᓕᒮᓏᓏᓘᓛᓝᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒪᓌᓝᓞᓊᓕᒮᓏᓏᓘᓛᓝᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Same round trip as DurationText, for actual effort.
    /// </summary>
    [Label("ActualEffortText")]
    [FieldName("ActualEffortText")]
    public virtual string ActualEffortText 
    {
      get
      {
        return this.ActualEffort.FormatWithUnitNameDefault(this.ActualEffortUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.ActualEffortUnits = units;
        this.ActualEffort = duration;
      }
    }

    /// <summary>
    /// Column 16, with the same layout as Duration.
    /// </summary>
    [FieldName("EffortLeft")]
    public virtual TimeDuration EffortLeft 
    {
      get
      {
        object value = this[16];

        int minutes = 0;
        if (false == value is DBNull)
        {
          minutes = (int)value;
        }
        
        return new TimeDuration(minutes);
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
        object value = this[StringDecoder.Decode("ᒮᓏᓏᓘᓛᓝᒵᓎᓏᓝᒾᓗᓒᓝᓜ")];

        if (value is DBNull)
        {
          return TimeDurationUnits.Hours;
        }

        return (TimeDurationUnits)(byte)value;
      }
      set
      {
        this[StringDecoder.Decode("ᒮᓏᓏᓘᓛᓝᒵᓎᓏᓝᒾᓗᓒᓝᓜ")] = (byte)value;
      }
    }

    /// <summary>
    /// Same round trip as DurationText, for remaining effort.
    /// </summary>
    [Label("EffortLeftText")]
    [FieldName("EffortLeftText")]
    public virtual string EffortLeftText 
    {
      get
      {
        return this.EffortLeft.FormatWithUnitNameDefault(this.EffortLeftUnits);
      }
      set
      {
        TimeDurationUnits units;
        TimeDuration duration = TimeDuration.Parse(value, out units);
        this.EffortLeftUnits = units;
        this.EffortLeft = duration;
      }
    }

    /// <summary>
    /// Costs in columns 17 to 19 read as zero when missing and are stored as given.
    /// </summary>
    [FieldName("ExpectedCostLow")]
    [Column("ExpectedCostLow")]
    public virtual decimal ExpectedCostLow 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[17], new decimal(0));
      }
      set
      {
        this[17] = value;
      }
    }

    [Column("ExpectedCostHigh")]
    [FieldName("ExpectedCostHigh")]
    public virtual decimal ExpectedCostHigh 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[18], new decimal(0));
      }
      set
      {
        this[18] = value;
      }
    }

    [Column("ActualCost")]
    [FieldName("ActualCost")]
    public virtual decimal ActualCost 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[19], new decimal(0));
      }
      set
      {
        this[19] = value;
      }
    }

    /// <summary>
    /// Same DBNull rule as TaskId. Unlike ProjectId, writing this neither cascades nor calls
    /// SetParent. LoadMasterParentTask sees the new value because it compares its cached key on
    /// every call.
    /// </summary>
    [FieldName("ParentTaskId")]
    [Column("ParentTaskId")]
    public virtual Guid ParentTaskId 
    {
      get
      {
        object value = this[20];

        if (value is DBNull)
        {
          return Guid.Empty;
        }

        return (Guid)value;
      }
      set
      {
        if(DataRecord.IsValidId(value))
        {
          this[20] = value;
        }
        else
        {
          this[20] = DBNull.Value;
        }
      }
    }

    /// <summary>
    /// A missing value reads as true, so new tasks show expanded.
    /// </summary>
    [Column("Expanded")]
    [FieldName("Expanded")]
    public virtual bool Expanded 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[21], true);
      }
      set
      {
        this[21] = value;
      }
    }

    /// <summary>
    /// Stored as an int in column 22, and a missing value means Private. SensitivityAsint exposes
    /// the same value as a plain int for the column binding.
    /// </summary>
    [FieldName("Sensitivity")]
    public virtual TaskSensitivity Sensitivity 
    {
      get
      {
        return (TaskSensitivity)ScheduleRecordBase.ValueOrDefault(this[22], (int)TaskSensitivity.Private);
      }
      set
      {
        this[22] = (int)value;
      }
    }

    [Column("Sensitivity")]
    public virtual int SensitivityAsint
    {
      get
      {
        return (int)this.Sensitivity;
     }
      set
      {
        this.Sensitivity = (TaskSensitivity)value;
      }
    }
    
    /// <summary>
    /// The text comes from EnumDescription; SensitivityFromText relies on it to map that text back
    /// to the enum.
    /// </summary>
    public static string SensitivityToText(TaskSensitivity sensitivity)
    {
      return EnumDescription.GetName(sensitivity);
    }

    public static TaskSensitivity SensitivityFromText(string text)
    {
      return (TaskSensitivity)EnumDescription.GetValue(typeof(TaskSensitivity), text);
    }
    
    [Label("SensitivityText")]
    [FieldName("SensitivityText")]
    public virtual string SensitivityText 
    {
      get
      {
        return SensitivityToText(this.Sensitivity);
      }
      set
      {
        this.Sensitivity = Task.SensitivityFromText(value);
      }
    }

    [FieldName("Assigned")]
    [Column("Assigned")]
    public virtual bool Assigned 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[23], false);
      }
      set
      {
        this[23] = value;
      }
    }

    [SearchableField("BillingInformation", SearchableFieldType.Plain)]
    [FieldName("BillingInformation")]
    [Column("BillingInformation")]
    public virtual string BillingInformation 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[24], string.Empty);
      }
      set
      {
        this[24] = value;
      }
    }

    [SearchableField("Company", SearchableFieldType.Plain)]
    [Column("Company")]
    [FieldName("Company")]
    public virtual string Company 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[25], string.Empty);
      }
      set
      {
        this[25] = value;
      }
    }

    [SearchableField("Mileage", SearchableFieldType.Plain)]
    [FieldName("Mileage")]
    [Column("Mileage")]
    public virtual string Mileage 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[26], string.Empty);
      }
      set
      {
        this[26] = value;
      }
    }

    /// <summary>
    /// Stored as an int in column 27, and a missing value means Proposed.
    /// </summary>
    [FieldName("Status")]
    public virtual TaskStatus Status 
    {
      get
      {
        return (TaskStatus)ScheduleRecordBase.ValueOrDefault(this[27], (int)TaskStatus.Proposed);
      }
      set
      {
        this[27] = (int)value;
      }
    }

    [Column("Status")]
    public virtual int StatusAsint
    {
      get
      {
        return (int)this.Status;
     }
      set
      {
        this.Status = (TaskStatus)value;
      }
    }
    
    /// <summary>
    /// Same EnumDescription round trip as the sensitivity helpers.
    /// </summary>
    public static string StatusToText(TaskStatus status)
    {
      return EnumDescription.GetName(status);
    }

    public static TaskStatus StatusFromText(string text)
    {
      return (TaskStatus)EnumDescription.GetValue(typeof(TaskStatus), text);
    }
    
    [FieldName("StatusText")]
    [Label("StatusText")]
    public virtual string StatusText 
    {
      get
      {
        return StatusToText(this.Status);
      }
      set
      {
        this.Status = Task.StatusFromText(value);
      }
    }

    /// <summary>
    /// Stored as given in column 28; a missing value reads as 0.
    /// </summary>
    [FieldName("PercentCompleted")]
    [Column("PercentCompleted")]
    public virtual int PercentCompleted 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[28], 0);
      }
      set
      {
        this[28] = value;
      }
    }

    [FieldName("HasDateCreated")]
    public virtual bool HasDateCreated 
    {
      get
      {
        return false == (this[29] is DBNull);
      }
    }

    /// <summary>
    /// Column 29, with the same HasDate rule as the other dates; the value is set only through this
    /// setter.
    /// </summary>
    [SearchableField("DateCreated", SearchableFieldType.Date)]
    [Column("DateCreated")]
    [FieldName("DateCreated")]
    public virtual DateTime DateCreated 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[29]);
      }
      set
      {
        this[29] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("HasDateModified")]
    public virtual bool HasDateModified 
    {
      get
      {
        return false == (this[30] is DBNull);
      }
    }

    /// <summary>
    /// Column 30, with the same HasDate rule.
    /// </summary>
    [SearchableField("DateModified", SearchableFieldType.Date)]
    [Column("DateModified")]
    [FieldName("DateModified")]
    public virtual DateTime DateModified 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[30]);
      }
      set
      {
        this[30] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    /// <summary>
    /// Searchable with the PlainWithFlow type, unlike the other text fields, which use Plain.
    /// </summary>
    [Column("Notes")]
    [SearchableField("Notes", SearchableFieldType.PlainWithFlow)]
    [FieldName("Notes")]
    public virtual string Notes 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[31], string.Empty);
      }
      set
      {
        this[31] = value;
      }
    }

    [Column("IsMilestone")]
    [FieldName("IsMilestone")]
    public virtual bool IsMilestone 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[32], false);
      }
      set
      {
        this[32] = value;
      }
    }

    /// <summary>
    /// A missing value reads as true, while most other flags here default to false.
    /// </summary>
    [Column("EffortDriven")]
    [FieldName("EffortDriven")]
    public virtual bool EffortDriven 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[33], true);
      }
      set
      {
        this[33] = value;
      }
    }

    /// <summary>
    /// Stored as an int in column 34, and a missing value means AsSoonAsPossible.
    /// </summary>
    [FieldName("ConstraintType")]
    public virtual TaskConstraintType ConstraintType 
    {
      get
      {
        return (TaskConstraintType)ScheduleRecordBase.ValueOrDefault(this[34], (int)TaskConstraintType.AsSoonAsPossible);
      }
      set
      {
        this[34] = (int)value;
      }
    }

    [Column("ConstraintType")]
    public virtual int ConstraintTypeAsint
    {
      get
      {
        return (int)this.ConstraintType;
     }
      set
      {
        this.ConstraintType = (TaskConstraintType)value;
      }
    }
    
    public static string ConstraintTypeToText(TaskConstraintType constraintType)
    {
      return EnumDescription.GetName(constraintType);
    }

    public static TaskConstraintType ConstraintTypeFromText(string text)
    {
      return (TaskConstraintType)EnumDescription.GetValue(typeof(TaskConstraintType), text);
    }
    
    [Label("ConstraintTypeText")]
    [FieldName("ConstraintTypeText")]
    public virtual string ConstraintTypeText 
    {
      get
      {
        return ConstraintTypeToText(this.ConstraintType);
      }
      set
      {
        this.ConstraintType = Task.ConstraintTypeFromText(value);
      }
    }

    [FieldName("HasConstraintDate")]
    public virtual bool HasConstraintDate 
    {
      get
      {
        return false == (this[35] is DBNull);
      }
    }

    /// <summary>
    /// Column 35, with the same HasDate rule.
    /// </summary>
    [FieldName("ConstraintDate")]
    [Column("ConstraintDate")]
    [SearchableField("ConstraintDate", SearchableFieldType.Date)]
    public virtual DateTime ConstraintDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[35]);
      }
      set
      {
        this[35] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [Column("IsForeign")]
    [FieldName("IsForeign")]
    public virtual bool IsForeign 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[36], false);
      }
      set
      {
        this[36] = value;
      }
    }

    [FieldName("IsCompleted")]
    [Column("IsCompleted")]
    public virtual bool IsCompleted 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[37], false);
      }
      set
      {
        this[37] = value;
      }
    }

    [Column("Keywords")]
    [FieldName("Keywords")]
    [SearchableField("Keywords", SearchableFieldType.Plain)]
    public virtual string Keywords 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[38], string.Empty);
      }
      set
      {
        this[38] = value;
      }
    }

    [SearchableField("WBS", SearchableFieldType.Plain)]
    [Column("WBS")]
    [FieldName("WBS")]
    public virtual string WBS 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[39], string.Empty);
      }
      set
      {
        this[39] = value;
      }
    }

    [SearchableField("Place", SearchableFieldType.Plain)]
    [Column("Place")]
    [FieldName("Place")]
    public virtual string Place 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[40], string.Empty);
      }
      set
      {
        this[40] = value;
      }
    }

    [FieldName("IsRecurring")]
    [Column("IsRecurring")]
    public virtual bool IsRecurring 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[41], false);
      }
      set
      {
        this[41] = value;
      }
    }

    /// <summary>
    /// A null assignment stores DBNull, and DBNull reads back as a new empty array, so reads never
    /// return null. An assigned empty array is stored as is, not as DBNull.
    /// </summary>
    [Column("BinRecurrenceData")]
    [FieldName("BinRecurrenceData")]
    public virtual byte[] BinRecurrenceData 
    {
      get
      {
        object value = this[42];

        if (value is DBNull)
        {
          return new byte[0];
        }

        return (byte[])value;
      }
      set
      {
        if(value == null)
        {
          this[42] = DBNull.Value;
        }
        else
        {
          this[42] = value;
        }
      }
    }

    /// <summary>
    /// A missing value reads as -1, not 0.
    /// </summary>
    [FieldName("LeadTime")]
    [Column("LeadTime")]
    public virtual int LeadTime 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[43], -1);
      }
      set
      {
        this[43] = value;
      }
    }

    /// <summary>
    /// A missing value reads as -1.
    /// </summary>
    [Column("RecurrenceInstance")]
    [FieldName("RecurrenceInstance")]
    public virtual int RecurrenceInstance 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[44], -1);
      }
      set
      {
        this[44] = value;
      }
    }

    [FieldName("Focus")]
    [Column("Focus")]
    public virtual bool Focus 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[45], false);
      }
      set
      {
        this[45] = value;
      }
    }

    [FieldName("ReminderSet")]
    [Column("ReminderSet")]
    public virtual bool ReminderSet 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[46], false);
      }
      set
      {
        this[46] = value;
      }
    }

    [FieldName("HasReminderDateTime")]
    public virtual bool HasReminderDateTime 
    {
      get
      {
        return false == (this[47] is DBNull);
      }
    }

    [FieldName("ReminderDateTime")]
    [Column("ReminderDateTime")]
    [SearchableField("ReminderDateTime", SearchableFieldType.Date)]
    public virtual DateTime ReminderDateTime 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[47]);
      }
      set
      {
        this[47] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [Column("UserText1")]
    [FieldName("UserText1")]
    [SearchableField("UserText1", SearchableFieldType.Plain)]
    public virtual string UserText1 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[48], string.Empty);
      }
      set
      {
        this[48] = value;
      }
    }

    [FieldName("UserText2")]
    [Column("UserText2")]
    [SearchableField("UserText2", SearchableFieldType.Plain)]
    public virtual string UserText2 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[49], string.Empty);
      }
      set
      {
        this[49] = value;
      }
    }

    [FieldName("UserText3")]
    [Column("UserText3")]
    [SearchableField("UserText3", SearchableFieldType.Plain)]
    public virtual string UserText3 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[50], string.Empty);
      }
      set
      {
        this[50] = value;
      }
    }

    [FieldName("UserNum1")]
    [Column("UserNum1")]
    public virtual int UserNum1 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[51], 0);
      }
      set
      {
        this[51] = value;
      }
    }

    /// <summary>
    /// The only double column here; a missing value reads as 0d.
    /// </summary>
    [Column("UserNum2")]
    [FieldName("UserNum2")]
    public virtual double UserNum2 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[52], 0d);
      }
      set
      {
        this[52] = value;
      }
    }

    [FieldName("UserBool1")]
    [Column("UserBool1")]
    public virtual bool UserBool1 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[53], false);
      }
      set
      {
        this[53] = value;
      }
    }

    [FieldName("HasUserDate1")]
    public virtual bool HasUserDate1 
    {
      get
      {
        return false == (this[54] is DBNull);
      }
    }

    /// <summary>
    /// Column 54, with the same HasDate rule as the fixed date fields.
    /// </summary>
    [SearchableField("UserDate1", SearchableFieldType.Date)]
    [FieldName("UserDate1")]
    [Column("UserDate1")]
    public virtual DateTime UserDate1 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[54]);
      }
      set
      {
        this[54] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [FieldName("ReminderSetUO")]
    [Column("ReminderSetUO")]
    public virtual bool ReminderSetUO 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[55], false);
      }
      set
      {
        this[55] = value;
      }
    }

    /// <summary>
    /// A missing value reads as 0; DeadlineLeadTimeSource is stored separately in column 57.
    /// </summary>
    [FieldName("DeadlineLeadTime")]
    [Column("DeadlineLeadTime")]
    public virtual int DeadlineLeadTime 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[56], 0);
      }
      set
      {
        this[56] = value;
      }
    }

    /// <summary>
    /// Stored as an int in column 57, and a missing value means Default.
    /// </summary>
    [FieldName("DeadlineLeadTimeSource")]
    public virtual DeadlineLeadTimeSource DeadlineLeadTimeSource 
    {
      get
      {
        return (DeadlineLeadTimeSource)ScheduleRecordBase.ValueOrDefault(this[57], (int)DeadlineLeadTimeSource.Default);
      }
      set
      {
        this[57] = (int)value;
      }
    }

    [Column("DeadlineLeadTimeSource")]
    public virtual int DeadlineLeadTimeSourceAsint
    {
      get
      {
        return (int)this.DeadlineLeadTimeSource;
     }
      set
      {
        this.DeadlineLeadTimeSource = (DeadlineLeadTimeSource)value;
      }
    }
    
    public static string DeadlineLeadTimeSourceToText(DeadlineLeadTimeSource source)
    {
      return EnumDescription.GetName(source);
    }

    public static DeadlineLeadTimeSource DeadlineLeadTimeSourceFromText(string text)
    {
      return (DeadlineLeadTimeSource)EnumDescription.GetValue(typeof(DeadlineLeadTimeSource), text);
    }
    
    [FieldName("DeadlineLeadTimeSourceText")]
    [Label("DeadlineLeadTimeSourceText")]
    public virtual string DeadlineLeadTimeSourceText 
    {
      get
      {
        return DeadlineLeadTimeSourceToText(this.DeadlineLeadTimeSource);
      }
      set
      {
        this.DeadlineLeadTimeSource = Task.DeadlineLeadTimeSourceFromText(value);
      }
    }

    [FieldName("HasDeferredDate")]
    public virtual bool HasDeferredDate 
    {
      get
      {
        return false == (this[58] is DBNull);
      }
    }

    /// <summary>
    /// Column 58, with the same HasDate rule.
    /// </summary>
    [FieldName("DeferredDate")]
    [Column("DeferredDate")]
    [SearchableField("DeferredDate", SearchableFieldType.Date)]
    public virtual DateTime DeferredDate 
    {
      get
      {
        return ScheduleRecordBase.ToDateTime(this[58]);
      }
      set
      {
        this[58] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
    }

    [Column("ReminderSnooze")]
    [FieldName("ReminderSnooze")]
    public virtual int ReminderSnooze 
    {
      get
      {
        return ScheduleRecordBase.ValueOrDefault(this[59], 0);
      }
      set
      {
        this[59] = value;
      }
    }

    /// <summary>
    /// Same 100000 default and read-time cap as Priority, applied to column 60.
    /// </summary>
    [Column("TCPriority")]
    [FieldName("TCPriority")]
    public virtual int TCPriority 
    {
      get
      {
        object value = this[60];
        
        if(value is DBNull)
        {
          return 100000;
        }

        return Math.Min((int)value, 100000);
      }
      set
      {
        this[60] = value;
      }
    }

    /// <summary>
    /// Formats and parses with the same helpers as PriorityText.
    /// </summary>
    [Label("TCPriorityText")]
    [FieldName("TCPriorityText")]
    public virtual string TCPriorityText
    {
      get
      {
        return ScheduleRecordBase.PriorityToText(this.TCPriority);
      }
      set
      {
        this.TCPriority = ScheduleRecordBase.PriorityFromText(value);
      }
    }

    /// <summary>
    /// Returns the cached project while ProjectId still equals the key it was found with; otherwise
    /// it looks the project up again in Database.Projects. If Database is null, the stale cache is
    /// dropped and null is returned. A lookup that finds nothing caches null, so the next call
    /// looks up again. Example: after ProjectId changes from P1 to P2, the next call finds the key
    /// mismatch, clears the cache and looks up P2.
    /// </summary>
    protected ProjectEntity LoadProject()
    {
      // Boxing a Guid never gives null, so the null check below always passes.
      object key = this.ProjectId;
      if(null != this.cachedProject)
      {
        if (null != key && key.Equals(this.cachedProjectKey))
        {
          return this.cachedProject;
        }
        else
        {
          this.cachedProject = null;
          this.cachedProjectKey = key;
        }
      }

      ProjectDataSet database = this.Database;
      if(null != database)
      {
        this.cachedProject = database.Projects.FindById(key);
        this.cachedProjectKey = key;
      }

      return this.cachedProject;
    }

    public virtual ProjectEntity Project
    {
      get
      {
        return this.LoadProject();
      }
    }

    /// <summary>
    /// Same caching scheme as LoadProject, keyed on ResultAreaId and looked up in
    /// Database.ResultAreas.
    /// </summary>
    protected ResultArea LoadDirectResultArea()
    {
      object key = this.ResultAreaId;
      if(null != this.cachedResultArea)
      {
        if (null != key && key.Equals(this.cachedResultAreaKey))
        {
          return this.cachedResultArea;
        }
        else
        {
          this.cachedResultArea = null;
          this.cachedResultAreaKey = key;
        }
      }

      ProjectDataSet database = this.Database;
      if(null != database)
      {
        this.cachedResultArea = database.ResultAreas.FindById(key);
        this.cachedResultAreaKey = key;
      }

      return this.cachedResultArea;
    }

    public virtual ResultArea DirectResultArea
    {
      get
      {
        return this.LoadDirectResultArea();
      }
    }

    /// <summary>
    /// Unlike ParentTask, this ignores the owning collection and always resolves ParentTaskId
    /// through the data set, with the same caching as LoadProject.
    /// </summary>
    protected TaskRecord LoadMasterParentTask()
    {
      object key = this.ParentTaskId;
      if(null != this.cachedParentTask)
      {
        if (null != key && key.Equals(this.cachedParentTaskKey))
        {
          return this.cachedParentTask;
        }
        else
        {
          this.cachedParentTask = null;
          this.cachedParentTaskKey = key;
        }
      }

      ProjectDataSet database = this.Database;
      if(null != database)
      {
        this.cachedParentTask = database.Tasks.FindById(key);
        this.cachedParentTaskKey = key;
      }

      return this.cachedParentTask;
    }

    public virtual TaskRecord MasterParentTask
    {
      get
      {
        return this.LoadMasterParentTask();
      }
    }

    /// <summary>
    /// Created once on first access through an overridable factory, so a subclass can supply its
    /// own collection type.
    /// </summary>
    public virtual ChildTaskCollection ChildTasks
    {
      get
      {
        if (null == this.childTasks)
        {
          this.childTasks = this.CreateChildTasksCollection();
        }
        return this.childTasks;
      }
    }

    protected virtual ChildTaskCollection CreateChildTasksCollection()
    {
      return new ChildTaskCollection(this);
    }

    /// <summary>
    /// Same lazy-creation pattern as ChildTasks, for dependency rows linked through
    /// DependentTaskId.
    /// </summary>
    public virtual DependentTaskDependencyCollection DependentTaskDependencies
    {
      get
      {
        if (null == this.dependentTaskDependencies)
        {
          this.dependentTaskDependencies = this.CreateDependentTaskDependenciesCollection();
        }
        return this.dependentTaskDependencies;
      }
    }

    protected virtual DependentTaskDependencyCollection CreateDependentTaskDependenciesCollection()
    {
      return new DependentTaskDependencyCollection(this);
    }

    /// <summary>
    /// Same pattern, for dependency rows linked through ProviderTaskId.
    /// </summary>
    public virtual ProviderTaskDependencyCollection ProviderTaskDependencies
    {
      get
      {
        if (null == this.providerTaskDependencies)
        {
          this.providerTaskDependencies = this.CreateProviderTaskDependenciesCollection();
        }
        return this.providerTaskDependencies;
      }
    }

    protected virtual ProviderTaskDependencyCollection CreateProviderTaskDependenciesCollection()
    {
      return new ProviderTaskDependencyCollection(this);
    }

    /// <summary>
    /// Same pattern, for the task resource table.
    /// </summary>
    public virtual TaskWorkResourceCollection TaskWorkResources
    {
      get
      {
        if (null == this.taskWorkResources)
        {
          this.taskWorkResources = this.CreateTaskWorkResourcesCollection();
        }
        return this.taskWorkResources;
      }
    }

    protected virtual TaskWorkResourceCollection CreateTaskWorkResourcesCollection()
    {
      return new TaskWorkResourceCollection(this);
    }

    /// <summary>
    /// Same pattern, for the task contact table.
    /// </summary>
    public virtual TaskContactCollection TaskContacts
    {
      get
      {
        if (null == this.taskContacts)
        {
          this.taskContacts = this.CreateTaskContactsCollection();
        }
        return this.taskContacts;
      }
    }

    protected virtual TaskContactCollection CreateTaskContactsCollection()
    {
      return new TaskContactCollection(this);
    }

    /// <summary>
    /// Same pattern, for the attachment table.
    /// </summary>
    public virtual AttachmentCollection Attachments
    {
      get
      {
        if (null == this.attachments)
        {
          this.attachments = this.CreateAttachmentsCollection();
        }
        return this.attachments;
      }
    }

    protected virtual AttachmentCollection CreateAttachmentsCollection()
    {
      return new AttachmentCollection(this);
    }

  /// <summary>
  /// Typed view of ParentCollection; a parent collection of another type makes the getter's cast
  /// throw.
  /// </summary>
  public virtual TaskCollection Collection
  {
    get
    {
      return (TaskCollection)this.ParentCollection;
    }
    set
    {
      this.ParentCollection = value;
    }
  }

  /// <summary>
  /// Typed view of DatabaseBase; every table access in this class goes through it and needs it to
  /// be non-null.
  /// </summary>
  public virtual ProjectDataSet Database
  {
    get
    {
      return (ProjectDataSet) this.DatabaseBase;
    }
  }

  /// <summary>
  /// Returns a new TaskPrioritizer on every read; that class declares no fields of its own.
  /// </summary>
  public override ITaskPriorityRules RecordPrioritizer
  {
    get
    {
      return new TaskPrioritizer();
    }
  }

  public override string RecordTypeDisplayName
  {
    get
    {
      return StringDecoder.Decode("ᒽᓊᓜᓔ");
    }
  }

  /// <summary>
  /// Reads the Name of a freshly built NameExpansionItem, so the display name follows the Name
  /// column.
  /// </summary>
  public override string RecordDisplayName
  {
    get
    {
      return this.NameLevelExpansionCombo.Name;
    }
  }

  public override int RecordType
  {
    get
    {
      // The value 20 is this record type's code. GetRecordType returns the same value.
      return 20;
    }
  }

  /// <summary>
  /// Static counterpart of RecordType, callable without an instance.
  /// </summary>
  [SpecialName]
  public static int GetRecordType()
  {
    return 20;
  }

    public class UnusedContext
    {
    }

    /// <summary>
    /// Keeps the parent id in the base class, plus ProjectId and ResultAreaId. The constructor
    /// passes parentId to the base, but SaveState then overwrites it with task.ParentTaskId.
    /// </summary>
    public class ParentStateSnapshot : RecordParentState
    {
        private Guid projectId;
        private Guid resultAreaId;

        public ParentStateSnapshot(object parentId, Task task)
            :base(parentId)
        {
            this.SaveState(task);
        }

        public virtual void SaveState(Task task)
        {
            base.SetParentId(task.ParentTaskId);
            this.projectId = task.ProjectId;
            this.resultAreaId = task.ResultAreaId;
        }
        
        /// <summary>
        /// Restores ParentTaskId first, then ProjectId and ResultAreaId. Those two setters cascade
        /// to children and compare with the parent found through the ParentTaskId just restored.
        /// </summary>
        public virtual void RestoreState(Task task)
        {
            task.ParentTaskId = (Guid)base.ParentId;
            task.ProjectId = this.projectId;
            task.ResultAreaId = this.resultAreaId;
        }
    }

    /// <summary>
    /// Gives the grid record base the task's Expanded flag, Name and the task itself, in that
    /// order.
    /// </summary>
    public class NameExpansionItem
        : DataRecord.GridRecord
    {
        public NameExpansionItem(Task task) :
        base(task.Expanded, task.Name, task)
        { }

    }

  /// <summary>
  /// Treats two records as related when both are Task instances with equal ProjectId and equal
  /// ParentTaskId. The criteria overrides forward to the task's own virtual methods, so task
  /// subclasses can change them.
  /// </summary>
  protected class TaskPrioritizer
    : RecordPriorityManager
    {
      public override bool AreRelated(DataRecord first, DataRecord second)
      {
        Task firstTask = first as Task;
        Task secondTask = second as Task;

        if (null == firstTask || null == secondTask)
        {
          return false;
        }

        Guid projectId = firstTask.ProjectId;
        if (false == projectId.Equals(secondTask.ProjectId))
        {
          return false;
        }

        // Two top-level tasks in one project both read Guid.Empty here, so they count as related.
        if (false == firstTask.ParentTaskId.Equals(secondTask.ParentTaskId))
        {
          return false;
        }

        return true;
      }
      
      /// <summary>
      /// The cast throws if the record is not a Task.
      /// </summary>
      protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
      {
        return ((Task)record).GetPrioritizationRelatedRecordCriteria();
      }
      
      public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool wholeProject)
      {
        return ((Task)record).GetPrioritizationSelectCriteria(wholeProject);
      }
  }

  /// <summary>
  /// Captures owner.Database in the constructor, so the owner must already belong to a data set;
  /// GetTable reads Tasks from that captured value.
  /// </summary>
  public class ChildTaskCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public ChildTaskCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    /// <summary>
    /// Filters a decoded column against owner.RecordId, which is the owner's TaskId.
    /// </summary>
    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.Tasks;
    }

    /// <summary>
    /// Adding a task makes it a child by writing the owner's TaskId into its ParentTaskId, before
    /// the cache is invalidated.
    /// </summary>
    protected override void AssociateRecord(DataRecord record)
    {
      TaskRecord task = (TaskRecord)record;
      task.ParentTaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    /// <summary>
    /// Removal writes Guid.Empty, so the task no longer points at this owner.
    /// </summary>
    protected override void BreakAssociation(DataRecord record)
    {
      TaskRecord task = (TaskRecord)record;
      task.ParentTaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }

  /// <summary>
  /// Same pattern as ChildTaskCollection, over the dependency table, linking through
  /// DependentTaskId.
  /// </summary>
  public class DependentTaskDependencyCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public DependentTaskDependencyCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.TaskDependencies;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      TaskDependencyRecord dependency = (TaskDependencyRecord)record;
      dependency.DependentTaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
      TaskDependencyRecord dependency = (TaskDependencyRecord)record;
      dependency.DependentTaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }

  /// <summary>
  /// Same pattern, over the dependency table, linking through ProviderTaskId; a dependency row can
  /// belong to a collection of each kind.
  /// </summary>
  public class ProviderTaskDependencyCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public ProviderTaskDependencyCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.TaskDependencies;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      TaskDependencyRecord dependency = (TaskDependencyRecord)record;
      dependency.ProviderTaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
      TaskDependencyRecord dependency = (TaskDependencyRecord)record;
      dependency.ProviderTaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }

  /// <summary>
  /// Same pattern, over the task resource table, linking through TaskId.
  /// </summary>
  public class TaskWorkResourceCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public TaskWorkResourceCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.TaskResources;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      TaskResource resource = (TaskResource)record;
      resource.TaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
      TaskResource resource = (TaskResource)record;
      resource.TaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }

  /// <summary>
  /// Same pattern, over the task contact table, linking through TaskId.
  /// </summary>
  public class TaskContactCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public TaskContactCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.TaskContacts;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      TaskContactRecord contact = (TaskContactRecord)record;
      contact.TaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
      TaskContactRecord contact = (TaskContactRecord)record;
      contact.TaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }

  /// <summary>
  /// Same pattern, over the attachment table, linking through TaskId.
  /// </summary>
  public class AttachmentCollection
    : RecordCollection
  {
    private ProjectDataSet database;
    private Task owner;

    public AttachmentCollection(Task owner)
    {
      this.database = owner.Database;
      this.owner = owner;
    }

    public override RecordSelectCriteria GetSelectCriteria()
    {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      criteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, this.owner.RecordId);

      return criteria;
    }

    public override IRecordTable GetTable()
    {
      return this.database.Attachments;
    }

    protected override void AssociateRecord(DataRecord record)
    {
      TaskAttachment attachment = (TaskAttachment)record;
      attachment.TaskId = this.owner.TaskId;
      this.InvalidateCache();
    }

    protected override void BreakAssociation(DataRecord record)
    {
      TaskAttachment attachment = (TaskAttachment)record;
      attachment.TaskId = Guid.Empty;
      this.InvalidateCache();
    }
  }
}
