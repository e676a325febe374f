using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Dalriza.Achieve.Sync;

/// <summary>
/// What the Outlook and Google Calendar synchronisations ask of the document: its settings, the
/// confirmations they need from the user, and the upkeep of its sync records.
/// </summary>
public partial class DocumentModel
{
    private AppSettings settings = new AppSettings();
    private const string SettingsKey = "DocumentSettings";

    public AppSettings Settings
    {
        get { return settings; }
    }

    /// <summary>
    /// The settings go into the data set's properties (as a blob), so they are saved with the
    /// document's file.
    /// </summary>
    private void PutSettingsInDataSet()
    {
        using (MemoryStream stream = new MemoryStream())
        {
            new BinaryFormatter().Serialize(stream, settings);
            database.GetDataSet().ExtendedProperties[SettingsKey] = stream.ToArray();
        }
    }

    /// <summary>
    /// The settings the opened file was saved with; the defaults when it has none.
    /// </summary>
    private void TakeSettingsFromDataSet()
    {
        byte[] data = database.GetDataSet().ExtendedProperties[SettingsKey] as byte[];
        settings = data != null ? (AppSettings)new BinaryFormatter().Deserialize(new MemoryStream(data)) : new AppSettings();
    }

    /// <summary>
    /// The reminder given to an imported appointment whose event brings none of its own.
    /// </summary>
    public int DefaultReminderMinutes
    {
        get { return settings.DefaultReminderMinutes; }
    }

    /// <summary>
    /// Keeps what a synchronisation changed: written to the document's file when it has one, and
    /// shown in the views.
    /// </summary>
    public void SaveChanges()
    {
        if (fileName != null)
        {
            SaveModel(fileName);
        }
        UpdateAllViews();
    }

    /// <summary>
    /// Asks whether an Outlook appointment that matches a planner appointment is that appointment,
    /// so the two are linked instead of the Outlook one being imported again.
    /// </summary>
    public bool RequestOutlookAppointmentDescriptionConfirmation(AppointmentItem item, AppointmentRecord appointment)
    {
        string text = string.Format("The Outlook appointment \"{0}\" ({1}) matches the appointment \"{2}\" ({3}).\n\nAre they the same appointment?",
            item.Appointment.Subject, item.Appointment.Start, appointment.Subject, appointment.StartDateTime);
        return AppInfo.ShowMessage(text, "Outlook Synchronization", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    /// <summary>
    /// Asks whether an Outlook contact with the same name as a planner contact is that contact.
    /// </summary>
    public bool RequestOutlookContactConfirmation(ContactItem item, Contact contact)
    {
        string text = string.Format("The Outlook contact \"{0}\" has the same name as a contact of this document.\n\nAre they the same contact?",
            item.Contact.FullName);
        return AppInfo.ShowMessage(text, "Outlook Synchronization", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    /// <summary>
    /// Deletes the Outlook sync records that are stale (not synchronised for a year) or were left
    /// marked for cleanup by the last run. False when the document has no Outlook sync records.
    /// </summary>
    public bool CleanUpSyncRecords()
    {
        ArrayList records = database.SyncRecords.SelectBase(null);
        bool found = false;
        foreach (SyncRecord record in records)
        {
            if (record.SyncItemType == SyncItemType.GoogleCalendarEvent)
            {
                continue;
            }
            found = true;
            if (record.IsStale() || record.ReadyForSyncCleanup)
            {
                record.DeleteRecord(false, true);
            }
        }
        settings.OutlookSyncRecordsChecked = true;
        return found;
    }

    /// <summary>
    /// Forgets the links of one kind of item, so the next sync pairs the items anew (after the
    /// task folder changed, the old links name items of another folder).
    /// </summary>
    public void ClearSyncRecords(SyncItemType itemType)
    {
        foreach (SyncRecord record in database.SyncRecords.SelectBase(null))
        {
            if (record.SyncItemType == itemType)
            {
                record.DeleteRecord(false, true);
            }
        }
    }

    /// <summary>
    /// Marks the links of one kind of item for cleanup; the next sync clears the mark of every
    /// link it still meets, and removes the rest.
    /// </summary>
    public void MarkSyncRecordsForCleanup(SyncItemType itemType)
    {
        foreach (SyncRecord record in database.SyncRecords.SelectBase(null))
        {
            if (record.SyncItemType == itemType)
            {
                record.ReadyForSyncCleanup = true;
            }
        }
    }

    /// <summary>
    /// The document's settings changed: the document needs saving.
    /// </summary>
    public void SetSettingsModified()
    {
        database.SetDirty();
        if (Modified != null)
        {
            Modified(this, EventArgs.Empty);
        }
    }
}
