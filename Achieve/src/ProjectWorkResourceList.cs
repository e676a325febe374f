/*
 * Holds project work resource records that can be narrowed by whether each assignment is
 * constrained, and resolves resource records through a separately supplied resource collection.
 * FilterOnConstrained swaps one named select criterion, refreshes the list and keeps the filter so
 * that AdjustNewRecord can set new records to match it. Until SetDataSource supplies a collection,
 * both GetResourceData overloads return null.
 */
using System;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

public class ProjectWorkResourceList : ProjectWorkResourceListBase
{
	private ProjectWorkResourceAssignmentFilter m_projectWorkResourceAssignmentFilter;
	private ResourceCollection m_ProjectResourceLookupView;

	#region Constructors

	public ProjectWorkResourceList(ProjectDataSet dataSet, RecordSelectCriteria criteria)
		: base (dataSet, criteria)
	{
	}

	#endregion 

	#region Filter Members

    public virtual void FilterOnConstrained(ProjectWorkResourceAssignmentFilter filter)
    {
        m_projectWorkResourceAssignmentFilter = filter;


        // The criterion is removed first so that repeated calls never stack filters. With None
        // nothing is added back, and the list is unfiltered.
        RemoveSelectCriteria(StringDecoder.Decode("ᒬᓘᓗᓜᓝᓛᓊᓒᓗᓎᓍᒯᓒᓕᓝᓎᓛ"));

        if (filter == ProjectWorkResourceAssignmentFilter.None)
        {
        }
        else if (filter == ProjectWorkResourceAssignmentFilter.ConstrainedOnly)
        {
            RecordSelectCriteria srcConstrained = new RecordSelectCriteria(StringDecoder.Decode("ᒬᓘᓗᓜᓝᓛᓊᓒᓗᓎᓍᒯᓒᓕᓝᓎᓛ"), true);

            srcConstrained.AddFilter(StringDecoder.Decode("ᒬᓘᓗᓜᓝᓛᓊᓒᓗᓎᓍ"), RecordFilterOperator.Equal, true);

            AddSelectCriteria(srcConstrained);
        }
        else
        {
            RecordSelectCriteria srcUnconstrained = new RecordSelectCriteria(StringDecoder.Decode("ᒬᓘᓗᓜᓝᓛᓊᓒᓗᓎᓍᒯᓒᓕᓝᓎᓛ"), true);
            
            srcUnconstrained.AddFilter(StringDecoder.Decode("ᒬᓘᓗᓜᓝᓛᓊᓒᓗᓎᓍ"), RecordFilterOperator.Equal, false);

            AddSelectCriteria(srcUnconstrained);
        }

        Refresh();
    }

    #endregion

    public void SetDataSource(ResourceCollection view)
    {
        m_ProjectResourceLookupView = view;
    }

    public virtual Resource GetResourceData(Guid id)
    {
        if (m_ProjectResourceLookupView != null)
            return (Resource)m_ProjectResourceLookupView.FindRecordMatchingId(id);

        return null;
    }

    public virtual Resource GetResourceData(string resource)
    {
        if (m_ProjectResourceLookupView != null)
            return m_ProjectResourceLookupView.FindOrAddResource(resource);

        return null;
    }

    protected override void AdjustNewRecord(DataRecord record)
    {
        base.AdjustNewRecord(record);

        // New records get Constrained set to match the active filter so they still pass it after a
        // refresh. With None the value is left as the base set it. In the two filtered cases the
        // record must be a SortableAssociationRecord, or the cast throws.
        if (m_projectWorkResourceAssignmentFilter == ProjectWorkResourceAssignmentFilter.ConstrainedOnly)
        {
            SortableAssociationRecord assignment = (SortableAssociationRecord)record;

            assignment.Constrained = true;
        }
        else if (m_projectWorkResourceAssignmentFilter == ProjectWorkResourceAssignmentFilter.UnconstrainedOnly)
        {
            SortableAssociationRecord assignment = (SortableAssociationRecord)record;

            assignment.Constrained = false;
        }
    }

    public bool HasDataSource()
    {
        return m_ProjectResourceLookupView != null;
    }
}
