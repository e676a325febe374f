using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Dalriza.Record;

/// <summary>
/// A record list of impact records filtered by dream and result area.
/// </summary>
public class ImpactListBase : DataViewRecordList {

    private object _defaultDreamId;
    private object _defaultResultAreaId;
    private ProjectDataSet _Database;

    /// <summary>
    /// Binds this list to the impact table before initializing it.
    /// </summary>
    public ImpactListBase(ProjectDataSet db, RecordSelectCriteria selectCriteria) {
        db.Impacts.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }

    /// <summary>
    /// Method that uses the grid data source to place a filter on the data set based on specified value for DreamId field
    /// </summary>
    public virtual void FilterOnDreamId(object value) {
        // Removing the named criteria first means a second call replaces the dream filter rather
        // than adding another.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓛᓎᓊᓖᒲᓍ"));
        // Passing null only clears the filter; the null is still saved as the default.
        if (value != null) {
            RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓛᓎᓊᓖᒲᓍ"), true);
            newSelectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equal, value );
            AddSelectCriteria(newSelectCriteria);
        }
        DefaultDreamId = value;
        this.Refresh();
    }

    /// <summary>
    /// Method that uses the grid data source to place a filter on the data set based on specified value for ResultAreaId field
    /// </summary>
    public virtual void FilterOnResultAreaId(object value) {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"));
        if (value != null) {
            RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), true);
            newSelectCriteria.AddRecordIdFilter( StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.Equal, value );
            AddSelectCriteria(newSelectCriteria);
        }
        DefaultResultAreaId = value;
        this.Refresh();
    }

    /// <summary>
    /// This method matches records in this record's record collection based on a given filter.
    /// </summary>
    /// <param name="selectCriteria">A filter to use to match up records in the record set.</param>
    /// <returns>An ArrayList matching the appropriate children records.</returns>
    public ArrayList FindMatchingRecords( RecordSelectCriteria selectCriteria ) {
        // Rows with no matching record in this list are dropped from the result.
        ArrayList dataRows = Database.Impacts.SelectBase( selectCriteria );
        ArrayList records = new ArrayList(dataRows.Count);
        foreach ( DataRecord dataRow in dataRows ) {
            DataRecord record = FindMatchingRecord(dataRow.DataRow);
            if (record != null) {
                records.Add(record);
            }
        }
        return records;
    }

    /// <summary>
    /// Creates a record associated with the given row provided.
    /// </summary>
    /// <param name="itemRow">A row. The row is expected to match the GetRecordComponentType() method for this object.</param>
    /// <returns>An object resulting from the mapping of the row to GetRecordComponentType().</returns>
    protected override DataRecord CreateRecord(DataRowView itemRow) {
        return new ImpactSummaryRecord(itemRow, this);
    }

    /// <summary>
    /// Override this method to indicate the type of object that may be typed casted around a DataSource item.
    /// </summary>
    protected override Type GetRecordComponentType() {
        return typeof(ImpactSummaryRecord);
    }

    protected override void AdjustNewRecord(DataRecord newRecord)
    {
        ImpactRecord impact = (ImpactRecord)newRecord;
        // Each default is copied to the new impact only when it is a valid id; the cast requires a
        // Guid.
        if (DataRecord.IsValidId(DefaultDreamId))
        {
            impact.DreamId = (Guid)DefaultDreamId;
        }
        if (DataRecord.IsValidId(DefaultResultAreaId))
        {
            impact.ResultAreaId = (Guid)DefaultResultAreaId;
        }
        // The base adjustment runs after the dream and result area ids are set.
        base.AdjustNewRecord(newRecord);
    }

    /// <summary>
    /// Gets or sets the default DreamId object to use when filtering.
    /// </summary>
    public virtual object DefaultDreamId
    {
        get
        {
            return _defaultDreamId;
        }
        set
        {
            _defaultDreamId = value;
        }
    }
    /// <summary>
    /// Gets or sets the default ResultAreaId object to use when filtering.
    /// </summary>
    public virtual object DefaultResultAreaId
    {
        get
        {
            return _defaultResultAreaId;
        }
        set
        {
            _defaultResultAreaId = value;
        }
    }
    /// <summary>
    /// Gets or sets the instance bound to the data set (database) we want to match up with.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return _Database;
        }
        set
        {
            _Database = value;
        }
    }
    /// <summary>
    /// Gets the table instance corresponding to our record type.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get
        {
            return _Database.Impacts;
        }
    }
}
