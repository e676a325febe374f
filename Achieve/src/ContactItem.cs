/*
 * Wraps an Outlook contact COM object and keeps it in step with Contact records in a
 * ProjectDataSet. SyncContact compares the Outlook item's modification time and the record's
 * DateModified against times held in a SyncRecord. From that it decides whether to import into the
 * record, export to Outlook and save, or delete the Outlook item. CreateRecord, ApplyRecord and
 * FindMatchingRecord give one-way paths for new records, pushes and first-time matching. Disposal
 * releases the COM reference and nulls the field.
 */
using System;
using System.Collections;
using OutlookContact = Microsoft.Office.Interop.Outlook.ContactItem;
using OlSensitivity = Microsoft.Office.Interop.Outlook.OlSensitivity;

using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.Sync;
using Dalriza.Record;
using System.Runtime.InteropServices;

public partial class ContactItem : IDisposable
{
    private OutlookContact _contact;
    private bool _disposed;

    public ContactItem(OutlookContact contact)
    {
        _contact=contact;
    }
    /// <summary>
    /// The finalizer passes false, but the release step does not depend on that flag, so the COM
    /// object is still released if Dispose was never called.
    /// </summary>
    ~ContactItem()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public string EntryId
    {
        get { return _contact.EntryID; }
    }

    public OutlookContact Contact
    {
        get { return _contact; }
        set { _contact=value; }
    }

    /// <summary>
    /// Only olPrivate counts as sensitive; setting false writes olNormal, which replaces any other
    /// sensitivity value the item had.
    /// </summary>
    public bool IsSensitive
    {
        get { return (_contact.Sensitivity==OlSensitivity.olPrivate); }
        set
        {
            if(value)
                _contact.Sensitivity=OlSensitivity.olPrivate;
            else
                _contact.Sensitivity=OlSensitivity.olNormal;
        }
    }

    public bool IsDisposed
    {
        get { return _disposed; }
    }

    /// <summary>
    /// The modified flag is passed straight through to ImportContact, which may set it.
    /// </summary>
    public Contact CreateRecord(ProjectDataSet projectData,ref bool modified)
    {
        Contact record=new Contact(projectData);
        ImportContact(record,_contact,ref modified);
        return record;
    }

    public void SyncContact(OutlookPreferences preferences,SyncRecord syncRecord,
        ProjectDataSet projectData,ref bool modified)
    {
        // FindById gives the linked record, or null when it has been removed; in the non-import
        // direction null leads to the delete branch.
        Contact record=projectData.Contacts.FindById(syncRecord.InternalItemId);
        DateTime lastExternalModified=syncRecord.LastExternalItemModificationDate;
        DateTime lastSync=syncRecord.LastSyncDate;
        DateTime modifiedTime=_contact.LastModificationTime;
        // The stored time is updated before any branch, so a change seen now is not treated as new
        // next time. After an export and Save it is overwritten again with the post-save time, so
        // our own save is not later mistaken for an Outlook edit.
        syncRecord.LastExternalItemModificationDate=modifiedTime;

        if(syncRecord.IsImport())
        {
            if(record!=null)
            {
                // On import an Outlook change wins: if both sides changed since the last sync, the
                // record is re-imported when preferences allow, and the record's own changes are
                // not exported.
                if(modifiedTime>lastExternalModified)
                {
                    if(preferences.ReimportContactChanges)
                    {
                        ImportContact(record,_contact,ref modified);
                    }
                }
                else if(record.DateModified>lastSync)
                {
                    try{
                        ExportContact(record,_contact,false);
                        _contact.Save();
                        syncRecord.LastExternalItemModificationDate=_contact.LastModificationTime;
                    }catch{ throw; }
                }
            }
        }
        else if(record!=null)
        {
            // In the other direction record changes win, and the method returns before any Outlook
            // change is looked at.
            if(record.DateModified>lastSync)
            {
                ExportContact(record,_contact,false);
                _contact.Save();
                syncRecord.LastExternalItemModificationDate=_contact.LastModificationTime;
                return;
            }

            if(modifiedTime>lastExternalModified && preferences.ReimportContactChanges)
            {
                ImportContact(record,_contact,ref modified);
            }
        }
        else if(preferences.PropagateExportContactDelete && preferences.RequestOutlookDataDeleteConfirmation(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝ"),_contact.FullName))
        {
            // Reached only when the record is gone, delete propagation is on and the user
            // confirms; the sync record is then marked for cleanup and its direction cleared.
            _contact.Delete();
            syncRecord.ReadyForSyncCleanup=true;
            syncRecord.SyncDirection=SyncDirection.None;
        }
    }

    public bool ConfirmAndDelete(OutlookPreferences preferences)
    {
        // Returns true only when the user confirms and the item is deleted.
        if(preferences.RequestOutlookDataDeleteConfirmation(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝ"),_contact.FullName))
        {
            _contact.Delete();
            return true;
        }
        return false;
    }

    public void ApplyRecord(Contact record)
    {
        ExportContact(record,_contact,false);
        _contact.Save();
    }

    public bool FindMatchingRecord(DocumentModel document,
        OutlookPreferences preferences)
    {
        // Candidates must match first, last and middle name exactly.
        RecordSelectCriteria builder=new RecordSelectCriteria(true);
        builder.AddFilter(StringDecoder.Decode("ᒯᓒᓛᓜᓝᒷᓊᓖᓎ"),RecordFilterOperator.Equal,_contact.FirstName);
        builder.AddFilter(StringDecoder.Decode("ᒵᓊᓜᓝᒷᓊᓖᓎ"),RecordFilterOperator.Equal,_contact.LastName);
        builder.AddFilter(StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎᒷᓊᓖᓎ"),RecordFilterOperator.Equal,_contact.MiddleName);
        ArrayList records=document.GetDatabase().Contacts.SelectBase(builder);
        // Each candidate is offered to the user in turn; the first one confirmed ends the search
        // with true.
        foreach(Contact record in records)
            if(document.RequestOutlookContactConfirmation(this,record))
                return true;
        return false;
    }

    protected virtual void Dispose(bool disposing)
    {
        // Any failure while releasing is swallowed so the finalizer cannot throw; _disposed is set
        // either way.
        if(!_disposed)
        {
            try
            {
                if(_contact!=null)
                {
                    Marshal.ReleaseComObject(_contact);
                    _contact=null;
                }
            }
            catch(Exception) {}
        }
        _disposed=true;
    }
}
