using System;
using Dalriza.Record;

/// <summary>
///  Record collection that can be filtered by owner.
/// </summary>
public class MetricCollection : MetricCollectionBase
{
    private object owner;

    /// <summary>
    ///  Constructor for the MetricCollection.
    /// </summary>
    /// <param name="page">Data set that provides the records</param>
    /// <param name="selectCriteria">null if no additional Select Criteria will be applied over the users selected criteria</param>
    public MetricCollection(ProjectDataSet page, RecordSelectCriteria selectCriteria) : base(page, selectCriteria)
    {
    }

    /// <summary>
    /// Filters the collection to the records of the given owner.
    /// </summary>
    public void SetOwnerFilter(Object newFilter)
    {
        // Clears any earlier owner filter first, so each call replaces it instead of adding
        // another; a null owner leaves the collection unfiltered.
        RemoveSelectCriteria("MoreTeamPersons");

        if(newFilter != null)
        {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria("MoreTeamPersons", true);
            selectCriteria.AddRecordIdFilter("OwnerId", RecordFilterOperator.Equal, newFilter);
            this.AddSelectCriteria(selectCriteria);
        }
        this.SetOwner(newFilter);
        // Reloads after the criteria change so the shown records match the new owner.
        this.Refresh();
    }

    /// <summary>
    /// Adjust the "New" Record to have the filtered owner.
    /// </summary>
    /// <param name="newRecord"></param>
    protected override void AdjustNewRecord(DataRecord newRecord)
    {
        MetricRecord metric = (MetricRecord)(Object)newRecord;
        if (DataRecord.IsValidId(this.GetOwner()))
        {
            // An existing stored owner is cast to Guid, so owners passed to SetOwnerFilter must be
            // Guids.
            metric.OwnerId = (Guid)this.GetOwner();
        }
        base.AdjustNewRecord(newRecord);
    }

    public object GetOwner()
    {
        return owner;
    }

    public void SetOwner(object newOwner)
    {
        owner = newOwner;
    }
}
