using System;
using Dalriza.Record;
using System.Collections;

/// <summary>
/// Provides methods for working with a collection of attachment records.
/// </summary>
public class AttachmentCollectionBase : DataViewRecordList
{
    /// <summary>
    /// Stored by FilterOnProjectId and stamped onto each record added afterwards; null means new
    /// records get no project.
    /// </summary>
    private object _defaultProjectId;
    private ProjectDataSet _database;

    /// <summary>
    /// Constructor for AttachmentCollectionBase.
    /// </summary>
    public AttachmentCollectionBase(ProjectDataSet db, RecordSelectCriteria selectCriteria)
    {
        db.Attachments.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }

    public virtual void FilterOnProjectId(object projectId)
    {
        // The old project criteria are removed first so repeated calls replace the filter rather
        // than stacking conditions; a null id leaves the collection unfiltered.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
        if (projectId != null)
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, projectId);
            AddSelectCriteria(rsc);
        }
        // Set before Refresh so records added after the filter change inherit the same project the
        // list is showing.
        this.DefaultProjectId = projectId;
        Refresh();
    }

    public System.Collections.ArrayList FindRecordsForCriteria(RecordSelectCriteria selector)
    {
        System.Collections.ArrayList records = Database.Attachments.SelectBase(selector);
        System.Collections.ArrayList list = new System.Collections.ArrayList(records.Count);
        DataRecord match;
        // Only rows that this collection already holds are returned; rows found in the table but
        // not loaded here are skipped, so the result can be shorter than the query.
        foreach (DataRecord record in records)
        {
            match = FindMatchingRecord(record.DataRow);
            if (match != null)
            {
                list.Add(match);
            }
        }
        return list;
    }
    /// <summary>
    /// Create a new record for this collection.
    /// </summary>
    protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView)
    {
        return new AttachmentDraft(dataRowView, this);
    }
    /// <summary>
    /// Returns the record component type. This identifies which
    /// class to use for record objects.
    /// </summary>
    protected override Type GetRecordComponentType()
    {
        return typeof(AttachmentDraft);
    }
    /// <summary>
    /// Adjust after a new record has been added.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record)
    {
        AttachmentBase attachment = ((AttachmentBase)(object)(record));
        // A null or unassigned default leaves the new record's project untouched; the cast below
        // assumes any assigned default is a Guid.
        if (DataRecord.IsValidId(DefaultProjectId))
        {
            attachment.ProjectId = ((System.Guid)(DefaultProjectId));
        }
        
        base.AdjustNewRecord(record);
    }

    public virtual object DefaultProjectId
    {
        get
        {
            return _defaultProjectId;
        }
        set
        {
            this._defaultProjectId = value;
        }
    }
    
    public virtual ProjectDataSet Database
    {
        get { return _database; }
        set {_database = value;}
    }
    public override IRecordTable DatabaseTable
    {
        get
        {
            // Throws if Database was never set, because the table lookup runs on every
            // access.
            return _database.Attachments;
        }
    }
}
