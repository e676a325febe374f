/*
 * A filtered list of strategy records over a project data set's Strategies table. Each FilterOn
 * call swaps one named selection criterion for a new one and keeps its value as a default.
 * AdjustNewRecord later stamps that default onto each record added to the list. FindRecords maps
 * table query results onto the records this list holds.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class StrategyBrowser : DataViewRecordList {
    private object defaultProjectIdValue;
    private object defaultParentStrategyIdValue;
    private ProjectDataSet database;

    public StrategyBrowser(ProjectDataSet database, RecordSelectCriteria selectCriteria) {
        database.Strategies.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }
    /// <summary>
    /// Passing null removes the project filter and clears the default project. Any other value
    /// replaces the previous filter, because the old criterion is removed by name first.
    /// </summary>
    public virtual void FilterOnProjectId(Object defaultProjectIdValue) {
        // The same name is given to the criterion added below, so repeated calls replace that
        // criterion and never stack it.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
        if (defaultProjectIdValue != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(
                    StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
            selectCriteria.AddRecordIdFilter( 
                    StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals,
                    defaultProjectIdValue);
            AddSelectCriteria(selectCriteria);
        }

        // The default is stored before Refresh, so records added after the refresh take this
        // project.
        DefaultProjectId = defaultProjectIdValue;
        Refresh();
    }
    /// <summary>
    /// This works like FilterOnProjectId, but on the parent strategy id, with its own criterion
    /// name. Both filters can be active together.
    /// </summary>
    public virtual void FilterOnParentStrategyId(Object defaultParentStrategyIdValue) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"));
        if (defaultParentStrategyIdValue != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(
                    StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), true);
            selectCriteria.AddRecordIdFilter( 
                    StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), RecordFilterOperator.Equals,
                    defaultParentStrategyIdValue);
            AddSelectCriteria(selectCriteria);
        }

        DefaultParentStrategyId = defaultParentStrategyIdValue;
        Refresh();
    }

    public override string GetNameLevelExpansionColumn() {
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }

    /// <summary>
    /// The query runs against the whole Strategies table, then each row found is looked up among
    /// this list's records. Rows outside the list's filters have no match and are dropped. For
    /// example, five table matches of which two lie in the list return two records.
    /// </summary>
    public ArrayList FindRecords(RecordSelectCriteria selectCriteria) {
        ArrayList dataViewCollection = Database.Strategies.SelectBase(selectCriteria);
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
        return new DecisionRecord(p_dataView, this);
    }

    protected override Type GetRecordComponentType()
    {
        return typeof(DecisionRecord);
    }

    /// <summary>
    /// Each default is applied only when the DataRecord.IsValidId check on it passes. A non-Guid default makes
    /// the cast throw.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record) {
        StrategyItem strategy = (StrategyItem) record;
        if (DataRecord.IsValidId(DefaultProjectId)) {
            strategy.ProjectId = (System.Guid) DefaultProjectId; 
        }
        if (DataRecord.IsValidId(DefaultParentStrategyId)) {
            strategy.ParentStrategyId = (System.Guid) DefaultParentStrategyId; 
        }
        // The defaults are applied before the base adjustment runs.
        base.AdjustNewRecord(record);
    }

    public override bool HasNameLevelExpansionColumn {
        get {
            return true;
        }
    }

    public override bool SupportsParentChildRelationships
    {
        get { return true; }
    }

    /// <summary>
    /// Set by FilterOnProjectId and read by AdjustNewRecord, where any value other than null must
    /// be a Guid.
    /// </summary>
    public virtual Object DefaultProjectId {
        get { return this.defaultProjectIdValue; }
        set { this.defaultProjectIdValue = value; }
    }
    public virtual Object DefaultParentStrategyId {
        get { return defaultParentStrategyIdValue; }
        set { defaultParentStrategyIdValue = value; }
    }
    public virtual ProjectDataSet Database {
        get { return this.database; }
        set { this.database = value; }
    }
    public override IRecordTable DatabaseTable
    {
        get { return database.Strategies; }
    }
}
