using System;

/// <summary>
/// The Outlook task folder the engine works in, and the limits of the dates it exchanges.
/// </summary>
public partial class SyncEngine
{
    /// <summary>
    /// Outlook keeps no date from 4501 on; it marks an unset date with 1 January 4501.
    /// </summary>
    static SyncEngine()
    {
        DefaultStartDate = new DateTime(4501, 1, 1);
        LowerBoundDate = DefaultStartDate;
        UpperBoundDate = DefaultStartDate;
    }

    /// <summary>
    /// The task folder named by the tag (an Outlook folder path), else the default task folder.
    /// The caller disposes the session.
    /// </summary>
    public SyncSession GetTaskFolder()
    {
        if (this.mOutlookNamespace == null)
        {
            return null;
        }

        if (!string.IsNullOrEmpty(this.mTag))
        {
            SyncSession lFolder = this.ResolveFolder(this.mTag, false);
            if (lFolder != null)
            {
                if (lFolder.MAPIFolder.DefaultItemType == Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem)
                {
                    return lFolder;
                }
                lFolder.Dispose();
            }
        }

        object lObj = this.mOutlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderTasks);
        if (lObj is Microsoft.Office.Interop.Outlook.MAPIFolder)
        {
            return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lObj);
        }
        SyncEngine.ReleaseComObject(lObj);
        return null;
    }

    /// <summary>
    /// Creates a task in the task folder; the caller disposes the wrapper.
    /// </summary>
    public TaskItem CreateTask()
    {
        using (SyncSession lFolder = this.GetTaskFolder())
        {
            if (lFolder == null)
            {
                return null;
            }
            using (ItemCollection lItems = lFolder.Items)
            {
                return new TaskItem((Microsoft.Office.Interop.Outlook.TaskItem)lItems.Add(Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem));
            }
        }
    }

    /// <summary>
    /// Creates an appointment in the default calendar; the caller disposes the wrapper.
    /// </summary>
    public AppointmentItem CreateAppointment()
    {
        using (SyncSession lFolder = this.DefaultCalendarFolder)
        {
            if (lFolder == null)
            {
                return null;
            }
            using (ItemCollection lItems = lFolder.Items)
            {
                return new AppointmentItem((Microsoft.Office.Interop.Outlook.AppointmentItem)lItems.Add(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem));
            }
        }
    }

    /// <summary>
    /// Creates a contact in the default contacts folder; the caller disposes the wrapper.
    /// </summary>
    public ContactItem CreateContact()
    {
        using (SyncSession lFolder = this.ContactsFolder)
        {
            if (lFolder == null)
            {
                return null;
            }
            using (ItemCollection lItems = lFolder.Items)
            {
                return new ContactItem((Microsoft.Office.Interop.Outlook.ContactItem)lItems.Add(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem));
            }
        }
    }

    /// <summary>
    /// The byte written as two hexadecimal digits (an escaped character of a folder path).
    /// </summary>
    public static byte GetByteFromHexChars(char pFirstChar, char pSecondChar)
    {
        return Convert.ToByte(new string(new char[] { pFirstChar, pSecondChar }), 16);
    }
}
