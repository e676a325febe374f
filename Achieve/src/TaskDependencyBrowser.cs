/*
 * A filtered list of task dependency records over a project data set's TaskDependencies table. The
 * dependent task and the provider task each have a filter method. That method replaces one named
 * criterion and keeps its value as a default for new dependencies, and the two filters combine.
 * FindRecords keeps only the query results that this list already holds.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class TaskDependencyBrowser : DataViewRecordList {
    private object defaultDependentTaskIdValue;
    private object defaultProviderTaskIdValue;
    private ProjectDataSet database;

    public TaskDependencyBrowser(ProjectDataSet database, RecordSelectCriteria selectCriteria) {
        database.TaskDependencies.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }
    /// <summary>
    /// Passing null drops the dependent-task filter and its default. Otherwise the criterion is
    /// removed by name and added again, so only the latest value filters.
    /// </summary>
    public virtual void FilterOnDependentTaskId(Object defaultDependentTaskIdValue) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"));
        if (defaultDependentTaskIdValue != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(
                    StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), true);
            selectCriteria.AddRecordIdFilter( 
                    StringDecoder.Decode("ᒭᓎᓙᓎᓗᓍᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equals,
                    defaultDependentTaskIdValue);
            AddSelectCriteria(selectCriteria);
        }

        DefaultDependentTaskId = defaultDependentTaskIdValue;
        // Refresh comes after both the criterion and the default change, so the list and new
        // records agree on the dependent task.
        Refresh();
    }
    /// <summary>
    /// This mirrors FilterOnDependentTaskId for the provider side. Because each side removes only
    /// its own criterion name, filtering on both narrows the list to one dependent–provider pair.
    /// </summary>
    public virtual void FilterOnProviderTaskId(Object defaultProviderTaskIdValue) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"));
        if (defaultProviderTaskIdValue != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(
                    StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), true);
            selectCriteria.AddRecordIdFilter( 
                    StringDecoder.Decode("ᒹᓛᓘᓟᓒᓍᓎᓛᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equals,
                    defaultProviderTaskIdValue);
            AddSelectCriteria(selectCriteria);
        }

        DefaultProviderTaskId = defaultProviderTaskIdValue;
        Refresh();
    }
    /// <summary>
    /// Each dependency row matched in the full table is kept only when FindMatchingRecord finds it
    /// in this list. For example, a criterion matching four rows, one of them outside the current
    /// filters, yields three records.
    /// </summary>
    public ArrayList FindRecords(RecordSelectCriteria selectCriteria) {
        ArrayList dataViewCollection = Database.TaskDependencies.SelectBase(selectCriteria);
        ArrayList recordCollection = new ArrayList(dataViewCollection.Count);
        DataRecord record;
        foreach (DataRecord dataView in dataViewCollection) {
            record = FindMatchingRecord(dataView.DataRow);
            if (record != null) {
                recordCollection.Add(record);
            }
        }
        return recordCollection;
    }
    protected override DataRecord CreateRecord(DataRowView p_dataView)
    {
        return new TaskDependencyRecord(p_dataView, this);
    }

    protected override Type GetRecordComponentType()
    {
        return typeof(TaskDependencyRecord);
    }

    protected override void AdjustNewRecord(DataRecord record) {
        TaskDependency dependency = (TaskDependency) record;
        // Each default is applied only when the DataRecord.IsValidId check on it passes. The value must be a
        // Guid or the cast throws.
        if (DataRecord.IsValidId(DefaultDependentTaskId)) {
            dependency.DependentTaskId = (System.Guid) DefaultDependentTaskId; 
        }
        if (DataRecord.IsValidId(DefaultProviderTaskId)) {
            dependency.ProviderTaskId = (System.Guid) DefaultProviderTaskId; 
        }
        // The base adjustment runs after both task ids are stamped.
        base.AdjustNewRecord(record);
    }

    /// <summary>
    /// Set by FilterOnDependentTaskId and read by AdjustNewRecord for each new dependency.
    /// </summary>
    public virtual Object DefaultDependentTaskId {
        get {return defaultDependentTaskIdValue; }
        set {defaultDependentTaskIdValue = value; }
    }
    public virtual Object DefaultProviderTaskId {
        get { return defaultProviderTaskIdValue; }
        set { defaultProviderTaskIdValue = value; }
    }
    public virtual ProjectDataSet Database {
        get { return database; }
        set { database = value; }
    }
    public override IRecordTable DatabaseTable
    {
        get
        {
            return database.TaskDependencies;
        }
    }
}
