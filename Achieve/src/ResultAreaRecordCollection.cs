/*
 * Keeps a refreshable list of result area records backed by the project's result area table. Each
 * FilterOn method swaps one named select criterion in or out, stores the same value as a default
 * and refreshes. AdjustNewRecord then copies those defaults into records added through the list.
 * FindMatchingRecords runs a table-wide select and keeps only hits this list already holds.
 * Records are built as ResultArea wrappers around the list's DataRowViews.
 */
using System;
using System.Data;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record;

/// <summary>
/// Result area collection with optional filters on category, parent, label data and default
/// resource; each filter value also becomes the default for new records.
/// </summary>
public class ResultAreaRecordCollection : DataViewRecordList
{
    /// <summary>
    /// The four defaults hold the value last passed to the matching FilterOn method, including
    /// null.
    /// </summary>
    private object m_defaultCategoryId;
    private object m_defaultParentResultAreaId;
    private object m_defaultLabelDataId;
    private object m_defaultDefaultResourceId;
    private ProjectDataSet m_database;

    /// <summary>
    /// The result area table sets up this list with the caller's filter before Initialize runs.
    /// </summary>
    public ResultAreaRecordCollection(ProjectDataSet database, RecordSelectCriteria filter) : base()
    {
        database.ResultAreas.InitializeCollection(this, filter);
        Initialize();
    }

    /// <summary>
    /// Replaces any earlier category filter; null clears it. Also sets the default and refreshes.
    /// </summary>
    public virtual void FilterOnCategoryId(object categoryId)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"));
        if (categoryId != null)
        {
            RecordSelectCriteria criteria1 = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), true);
            criteria1.AddRecordIdFilter(StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒲᓍ"), RecordFilterOperator.EqualTo, categoryId);
            AddSelectCriteria(criteria1);
        }
        DefaultCategoryId = categoryId;
        Refresh();
    }

    /// <summary>
    /// Works like FilterOnCategoryId. The criterion is removed by name before a new one is added,
    /// so two calls with different ids leave only the second filter, and passing null removes the
    /// filter and the default.
    /// </summary>
    public virtual void FilterOnParentResultAreaId(object resultAreaId)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"));
        if (resultAreaId != null)
        {
            RecordSelectCriteria criteria1 = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), true);
            criteria1.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.EqualTo, resultAreaId);
            AddSelectCriteria(criteria1);
        }
        DefaultParentResultAreaId = resultAreaId;
        Refresh();
    }

    /// <summary>
    /// The criterion is created under the same name it is removed by, which keeps at most one label
    /// data filter in place.
    /// </summary>
    public virtual void FilterOnLabelDataId(object labelDataId)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"));
        if (labelDataId != null)
        {
            RecordSelectCriteria criteria1 = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), true);
            criteria1.AddRecordIdFilter(StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), RecordFilterOperator.EqualTo, labelDataId);
            AddSelectCriteria(criteria1);
        }
        DefaultLabelDataId = labelDataId;
        Refresh();
    }

    /// <summary>
    /// Each FilterOn call refreshes on its own, so setting three filters refreshes three times.
    /// </summary>
    public virtual void FilterOnDefaultResourceId(object defaultResourceId)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));
        if (defaultResourceId != null)
        {
            RecordSelectCriteria criteria1 = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
            criteria1.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.EqualTo, defaultResourceId);
            AddSelectCriteria(criteria1);
        }
        DefaultDefaultResourceId = defaultResourceId;
        Refresh();
    }

    /// <summary>
    /// Returns only records already present in this collection, skipping table matches this
    /// collection does not hold.
    /// </summary>
    public ArrayList FindMatchingRecords(RecordSelectCriteria criteria1)
    {
        // The select runs against the whole table, not this list's criteria. Each hit is then
        // looked up by its DataRow, so five table matches of which two are in this list give two
        // records.
        ArrayList components = Database.ResultAreas.SelectBase(criteria1);
        ArrayList arrayList = new ArrayList(components.Count);
        foreach(DataRecord dataRowViewRecordAdapter in components)
        {
            DataRecord record = this.FindMatchingRecord(dataRowViewRecordAdapter.DataRow);
            if (record != null)
            {
                arrayList.Add(record);
            }
        }
        return arrayList;
    }

    protected override DataRecord CreateRecord(System.Data.DataRowView recordDRV)
    {
        return new ResultArea(recordDRV, this);
    }
    protected override System.Type GetRecordComponentType()
    {
        return typeof(ResultArea);
    }
    /// <summary>
    /// Only valid ids are applied, so a null or invalid default leaves the new record's field
    /// unchanged. The base adjustment runs after these defaults are set.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record)
    {
        // The cast needs a ResultAreaRecord, and each default is unboxed to Guid only after
        // IsValidId accepts it.
        ResultAreaRecord artifactCategory1 = (ResultAreaRecord)record;
        if (DataRecord.IsValidId(DefaultCategoryId))
        {
            artifactCategory1.CategoryId = (Guid)DefaultCategoryId;
        }
        if (DataRecord.IsValidId(DefaultParentResultAreaId))
        {
            artifactCategory1.ParentResultAreaId = (Guid)DefaultParentResultAreaId;
        }
        if (DataRecord.IsValidId(DefaultLabelDataId))
        {
            artifactCategory1.LabelDataId = (Guid)DefaultLabelDataId;
        }
        if (DataRecord.IsValidId(DefaultDefaultResourceId))
        {
            artifactCategory1.DefaultResourceId = (Guid)DefaultDefaultResourceId;
        }
        base.AdjustNewRecord(record);
    }

    /// <summary>
    /// This is the name column used for level expansion, and HasNameLevelExpansionColumn returns
    /// true so that it is consulted.
    /// </summary>
    public override string GetNameLevelExpansionColumn() {
        return StringDecoder.Decode("ᒷᓊᓖᓎ");
    }
    public override bool HasNameLevelExpansionColumn {
        get { return true; }
    }

    public override bool SupportsParentChildRelationships {
        get { return true;  }
    }

    public virtual object DefaultCategoryId {
        get { return this.m_defaultCategoryId; }
        set { this.m_defaultCategoryId = value; }
    }

    public virtual object DefaultParentResultAreaId {
        get { return this.m_defaultParentResultAreaId; }
        set { this.m_defaultParentResultAreaId = value; }
    }

    public virtual object DefaultLabelDataId {
        get { return this.m_defaultLabelDataId; }
        set { this.m_defaultLabelDataId = value; }
    }

    public virtual object DefaultDefaultResourceId {
        get { return this.m_defaultDefaultResourceId; }
        set { this.m_defaultDefaultResourceId = value; }
    }


    /// <summary>
    /// FindMatchingRecords and DatabaseTable both read this value, so it must be assigned before
    /// either is used.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get { return this.m_database; }
        set { this.m_database = value; }
    }

    /// <summary>
    /// Depends on m_database being set; the constructor does not assign it.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get
        {
            return m_database.ResultAreas;
        }
    }
}
