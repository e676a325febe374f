/*
 * Connects to a running or newly started Outlook through COM interop and reads its mail, calendar,
 * task and contact folders so that each item can be handed to an import processor.
 * EnsureOutlookConnected must run first, because it sets the application and namespace fields that
 * almost every other member reads. Folder lookups return SyncSession wrappers that the caller owns
 * and disposes. The sync methods enumerate a folder's items, optionally narrowed with an Outlook
 * Restrict filter, and pass each wrapped item to the processor along with a shared ref flag. Every
 * so often they ask an ISyncContinuation whether to stop early. Raw COM objects are released
 * through ReleaseComObject as soon as they are no longer needed.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

/// <summary>
/// This class provides utility methods for accessing Outlook folders and items
/// and importing them into Achieve.
/// </summary>
public partial class SyncEngine : IDisposable
{
    /// <summary>
    /// IsWithinSyncWindow accepts only dates that have a value and are strictly earlier than this
    /// bound.
    /// </summary>
    public static readonly DateTime LowerBoundDate;
    public static readonly DateTime UpperBoundDate;
    public static readonly DateTime DefaultStartDate;

    #region Date Formatting Methods

    /// <summary>
    /// Returns a string that represents the specified date in a format that can be searched on.
    /// </summary>
    /// <param name="pDate"></param>
    /// <returns></returns>
    public static string FormatInvariantDate(DateTime pDate)
    {
        // Writes month and day without leading zeros and a four-digit year, separated by slashes,
        // with the time of day dropped. The invariant culture keeps the format the same on every
        // machine, which the Restrict filter strings built from this value depend on.
        return pDate.ToString("M/d/yyyy", CultureInfo.InvariantCulture.DateTimeFormat);
    }

    #endregion

    #region Copy Methods

    /// <summary>
    /// Safely release COM objects to avoid memory leaks
    /// </summary> 
    public static void ReleaseComObject(object pCOMObject)
    {
        // A null argument does nothing, so callers can pass the result of a cast or property read
        // without checking it first.
        if (pCOMObject != null)
        {
            try
            {
                // Decrements the runtime wrapper's reference count by one. Any exception, such as
                // the one raised when the argument is not a COM object, is swallowed, so callers
                // never see a failure here.
                Marshal.ReleaseComObject(pCOMObject);
            }
            catch (Exception)
            {
            }
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        // Releases the COM references now instead of waiting for the finalizer.
        Dispose(true);
        // The finalizer would only repeat work already done, so it is suppressed once disposal has
        // run.
        GC.SuppressFinalize(this);
    }

    #endregion

    #region Initialize/Dispose

    /// <summary>
    /// Set only by EnsureOutlookConnected and cleared by Dispose. Most members dereference it or
    /// the namespace without checking, so calling them before connecting throws.
    /// </summary>
    private Microsoft.Office.Interop.Outlook.Application mOutlookApplication = null;
    /// <summary>
    /// The Outlook session that every GetItemFromID, GetDefaultFolder and PickFolder call goes
    /// through.
    /// </summary>
    private Microsoft.Office.Interop.Outlook.NameSpace mOutlookNamespace = null;
    /// <summary>
    /// Free-form value set through SetTag and read through Tag. This class never uses it itself.
    /// </summary>
    private string mTag = null;
    /// <summary>
    /// Guards Dispose so that the COM release loops run at most once per instance.
    /// </summary>
    private bool mDisposed = false;

    /// <summary>
    /// Constructor which initializes class variables.
    /// </summary>
    public SyncEngine()
    {
    }   /* SyncEngine(..) */

    /// <summary>
    /// Finalizer for SyncEngine which explicitly disposes class variables.
    /// </summary>
    ~SyncEngine()
    {
        // The finalizer path runs the same COM release as an explicit Dispose, because the body of
        // Dispose(bool) ignores its argument.
        Dispose(false);
    }   /* ~SyncEngine(..) */

    /// <summary>
    /// Dispose of class variables in a predictable manner.
    /// </summary>
    /// <param name="pDisposing"></param>
    protected virtual void Dispose(bool pDisposing)
    {
        // The namespace is released before the application that owns it. Any exception is
        // swallowed, and mDisposed is still set to true below, so a failed release is never
        // retried.
        if ( mDisposed == false )
        {
            // Dispose of the class variables.
            // Repeatedly call their Release() method until it 
            // returns <= 0 to force clean-up of COM references

            try
            {
                if (mOutlookNamespace != null)
                {
                    // Starting at 1 guarantees the loop body runs at least once.
                    int iNamespaceReleaseResult = 1;
                    while (iNamespaceReleaseResult > 0)
                    {
                        // ReleaseComObject returns the wrapper's remaining count. For example, a
                        // count of 3 goes to 2, then 1, then 0, and the loop ends when 0 comes
                        // back.
                        iNamespaceReleaseResult = Marshal.ReleaseComObject(mOutlookNamespace);
                    }
                    mOutlookNamespace = null;
                }

                // The application is released only after the namespace obtained from it is gone.
                if (mOutlookApplication != null)
                {
                    int iApplicationReleaseResult = 1;
                    while (iApplicationReleaseResult > 0)
                    {
                        iApplicationReleaseResult = Marshal.ReleaseComObject(mOutlookApplication);
                    }
                    mOutlookApplication = null;
                }
            }
            catch (Exception) 
            {
            }
        }

        // Set even when the fields were already null or a release threw, so later calls to Dispose
        // do nothing.
        mDisposed = true;

    }   /* Dispose(..) */

    /// <summary>
    /// Initializes the Outlook Application and Namespace.
    /// </summary>
    public void EnsureOutlookConnected()
    {
        // A cached pair is probed before it is reused, because the Outlook process may have exited
        // since the last call.
        if (mOutlookApplication != null && mOutlookNamespace != null)
        {
            try
            {
                // Get the version.  This will trigger a COMException if the COM objects we have are disconnected.

                string lOfficeVersion = mOutlookApplication.Version;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Stale references are simply dropped without being released, so the block below
                // creates a fresh pair.
                mOutlookApplication = null;
                mOutlookNamespace = null;
            }
        }

        // Also reached when only one of the two fields is null; the missing one is then recreated
        // and the other is kept.
        if (mOutlookApplication == null || mOutlookNamespace == null)
        {
            // First, start a new Microsoft.Office.Interop.Outlook.Application.  Since we don't want to 
            // start multiple versions of the application, we need to supply the 
            // CreateObject function with the programmatic identifier (ProgID)
            // of the application we want.  See http://support.microsoft.com/Default.aspx?kbid=319832
            // for more information.
            try
            {
                // First, try CreateObject and then the threading option until both code paths fail.
                if (mOutlookApplication == null)
                {
                    try
                    {
                        // The first attempt uses the interop class's own constructor.
                        mOutlookApplication = new Microsoft.Office.Interop.Outlook.Application();
                    }
                    catch (System.Exception)
                    {
                        // The fallback activates the Outlook.Application ProgID on localhost;
                        // passing true makes GetTypeFromProgID throw if that ProgID is not
                        // registered.
                        mOutlookApplication = (Microsoft.Office.Interop.Outlook.Application)System.Activator.CreateInstance(System.Type.GetTypeFromProgID("Outlook.Application", "localhost", true));
                    }
                }

                if (mOutlookNamespace == null)
                {
                    // The namespace always comes from whichever application instance ended up in
                    // the field.
                    mOutlookNamespace = mOutlookApplication.Session;
                }
            }
            catch
            {
                // Either field may already be set when a later step fails, so both are cleared to
                // keep IsOutlookInterfaceVerified from reporting a half-built connection. The
                // exception is then rethrown to the caller.
                mOutlookApplication = null;
                mOutlookNamespace = null;
                throw;
            }
        }

    }   /* EnsureOutlookConnected() */

    #endregion

    #region Search Preparation

    /// <summary>
    /// Determines whether a date lies within the range that can be synchronized.
    /// </summary>
    /// <param name="lDate"></param>
    /// <returns></returns>
    public static bool IsWithinSyncWindow(DateTime lDate)
    {
        // Returns true only when HasDate accepts the value and the value is strictly earlier than
        // LowerBoundDate. The appointment sync methods substitute their own start date whenever
        // this returns false.
        return (ScheduleRecordBase.HasDate(lDate) &&
            lDate < SyncEngine.LowerBoundDate);
    }   /* IsWithinSyncWindow(..) */

    #endregion

    #region Mail methods

    /// <summary>
    /// Resolves through ResolveFolder, so when pIsAnchorIgnored is false the path starts at the
    /// namespace's top-level folders. FindFolder, by contrast, starts at the Inbox's parent.
    /// </summary>
    public bool FolderExists(string pFolderPath, bool pIsAnchorIgnored)
    {
        // A lookup error also yields null and so counts as "does not exist". A folder that is
        // found is disposed immediately, since only its presence matters.
        using (SyncSession lFolderRecord = this.ResolveFolder(pFolderPath, pIsAnchorIgnored))
        {
            return lFolderRecord != null;
        }
    }   /* FolderExists(..) */

    /// <summary>
    /// Gets a mail folder using Outlook's notation, either below the Inbox
    /// or below the top-level folder that holds the Inbox.
    /// </summary>
    /// <param name="pFolderPath"></param>
    /// <returns></returns>
    public SyncSession FindFolder(string pFolderPath, bool pIsAnchorIgnored)
    {
        // True walks the path among the Inbox's subfolders. False walks it among the siblings of
        // the Inbox under its parent folder.
        if ( pIsAnchorIgnored )
        {
            // Start searching among the Inbox's subfolders.
            using (SyncSession lRootFolder = this.InboxFolder)
            {
                using (FolderCollection lExplorerFolders = lRootFolder.Folders)
                {
                    // Any segment that the collection indexer cannot resolve is retried through
                    // GetItem with the Inbox folder type. The returned folder belongs to the
                    // caller, while the Inbox and its collection are disposed on the way out.
                    return this.WalkFolderPathWithFallback(lExplorerFolders, pFolderPath, Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
                }
            }
        }
        else
        {
            // Else, start looking at the top-level folder that holds the Inbox.
            SyncSession lExplorerFolder = this.InboxParentFolder;
            // The try/finally disposes the parent folder whether the walk returns a folder,
            // returns null or throws.
            try
            {
                if (lExplorerFolder != null)
                {
                    using (FolderCollection lExplorerFolders = lExplorerFolder.Folders)
                    {
                        // Uses the same walk as the Inbox branch, but starts one level higher in
                        // the hierarchy.
                        return this.WalkFolderPathWithFallback(lExplorerFolders, pFolderPath, Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
                    }
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (lExplorerFolder != null)
                {
                    lExplorerFolder.Dispose();
                }
            }
        }

    }   /* FindFolder(..) */

    /// <summary>
    /// Synchronizes the selected mail items of the active explorer.
    /// </summary>
    /// <param name="pMailItemType"></param>
    /// <param name="pController"></param>
    /// <param name="pPreferences"></param>
    /// <returns></returns>
    public int SyncSelectedMailItems(
        Dalriza.Achieve.Sync.SyncMailItemType pMailItemType,
        IEmailImportProcessor pController,
        Dalriza.Achieve.Outlook.OutlookPreferences pPreferences
        )
    {
        // Shared across all selected items and passed by ref, so a processor can clear it to
        // change how the items after it are handled.
        bool lShouldContinueWithIntensiveTestsIfPossible = true;
        int lItemsSuccessfullyToAchieve = 0;
        // Dereferences mOutlookApplication directly, so EnsureOutlookConnected must have succeeded
        // earlier or this line throws before anything is logged.
        Microsoft.Office.Interop.Outlook.Explorer lExplorer = mOutlookApplication.ActiveExplorer();
        Microsoft.Office.Interop.Outlook.Selection lSelection = null;

        pPreferences.Logger.Log("Synchronizing the active mail selection...");

        try
        {
            if (lExplorer != null)
            {
                lSelection = lExplorer.Selection;
                if (lSelection != null)
                {
                    // Items are processed in the order the Outlook selection enumerates them.
                    foreach (object lSelectedMailItem in lSelection)
                    {
                        try
                        {
                            if (lSelectedMailItem is Microsoft.Office.Interop.Outlook.MailItem)
                            {
                                EmailItem lMailItemRecord = null;
                                try
                                {
                                    pPreferences.Logger.Log("Creating an Achieve Mail Item Record from the selected Outlook Mail Item...");
                                    // The wrapper holds the Outlook mail item and is disposed in
                                    // the finally below, whether or not processing succeeds.
                                    lMailItemRecord = new EmailItem((Microsoft.Office.Interop.Outlook.MailItem)lSelectedMailItem);
                                    lMailItemRecord.SetSyncItemType(pMailItemType);
                                    Dalriza.Achieve.Sync.SyncItemResultStatus lSyncResult = pController.ProcessImportEmail(lMailItemRecord, pPreferences, ref lShouldContinueWithIntensiveTestsIfPossible);
                                    // Only a Success result is counted. Every other status is
                                    // ignored, so the return value can be smaller than the number
                                    // of mail items selected.
                                    if (lSyncResult == Dalriza.Achieve.Sync.SyncItemResultStatus.Success)
                                    {
                                        lItemsSuccessfullyToAchieve++;
                                    }
                                }
                                finally
                                {
                                    if (lMailItemRecord!=null)
                                    {
                                        lMailItemRecord.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // Appointments, meeting requests and other non-mail entries in the
                                // selection are logged and released without being imported.
                                pPreferences.Logger.Log("-- Sync Selection received non-mail record " + lSelectedMailItem.ToString());

                                SyncEngine.ReleaseComObject(lSelectedMailItem);

                            }
                        }
                        catch (System.Exception lException)
                        {
                            // The exception is logged and rethrown, so one failing item ends the
                            // loop and the method, leaving later selected items unprocessed. The
                            // finally still releases the explorer and the selection.
                            pPreferences.Logger.Log("-- EXCEP encountered while processing Selected Mail items.", lException);
                            throw lException;
                        }
                    }   /* foreach ( .. ) */
                }   /* if ( lSelection .. ) */
            }   /* if ( lExplorer .. ) */
        }
        finally
        {
            // Both COM objects obtained at the start are released on every exit path.
            if ( lExplorer != null )
            {
                SyncEngine.ReleaseComObject(lExplorer);
            }

            if ( lSelection != null)
            {
                SyncEngine.ReleaseComObject(lSelection);
            }
        }

        pPreferences.Logger.Log("Done synchronizing the active mail selection.");

        // The number of mail items whose processing returned Success.
        return lItemsSuccessfullyToAchieve;
    }   /* SyncSelectedMailItems(..) */

    /// <summary>
    /// Move an Outlook mail item to a specified folder.
    /// </summary>
    /// <param name="pMailItemRecord"></param>
    /// <param name="pFolderPath"></param>
    /// <param name="pIsAnchorIgnored"></param>
    public void MoveMailItem(EmailItem pMailItemRecord, string pFolderPath, bool pIsAnchorIgnored)
    {
        try
        {
            // Uses ResolveFolder, so with pIsAnchorIgnored false the path is taken from the
            // namespace root, not from the Inbox's parent.
            using (SyncSession lTargetMailFolder = this.ResolveFolder(pFolderPath, pIsAnchorIgnored))
            {
                if (lTargetMailFolder != null)
                {
                    // When the folder is not found, nothing moves. Move failures are swallowed by
                    // the empty catch, so the caller gets no signal either way.
                    pMailItemRecord.MailItem.Move(lTargetMailFolder.MAPIFolder);
                }
            }
        }
        catch
        {
        }
    }   /* MoveMailItem(..) */

    /// <summary>
    /// Gets an Outlook appointment from the specified entry ID, optionally
    /// requiring that it lives in the given folder.
    /// </summary>
    /// <param name="pEntryID"></param>
    /// <param name="pShouldCheckFolder"></param>
    /// <param name="pFolder"></param>
    /// <returns></returns>
    public AppointmentItem GetAppointmentById(string pEntryID, bool pShouldCheckFolder, SyncSession pFolder)
    {
        // Tracks a folder that this method fetched itself, so that only that one is disposed in
        // the finally. A folder passed in by the caller stays open.
        SyncSession lFolder = null;
        if (pFolder == null)
        {
            lFolder = this.DefaultCalendarFolder;
            pFolder = lFolder;
        }

        try
        {
            // Looks the entry up in the store of the given folder. If no folder was passed and the
            // default calendar is null, pFolder.MAPIFolder throws, and the outer catch turns that
            // into null.
            object lObject = this.mOutlookNamespace.GetItemFromID(pEntryID, pFolder.MAPIFolder);
            try
            {
                Microsoft.Office.Interop.Outlook.AppointmentItem lAppointment = lObject as Microsoft.Office.Interop.Outlook.AppointmentItem;
                if (lAppointment != null)
                {
                    bool lIsCorrectFolder = false;

                    // With the check on, the item must sit directly in pFolder, compared by
                    // EntryID. Being elsewhere in the same store is not enough.
                    if (pShouldCheckFolder)
                    {
                        Object lOutlookFolder = lAppointment.Parent;
                        try
                        {
                            // A parent that is not a MAPIFolder fails the check.
                            if (lOutlookFolder is Microsoft.Office.Interop.Outlook.MAPIFolder &&
                                ((Microsoft.Office.Interop.Outlook.MAPIFolder)lOutlookFolder).EntryID == pFolder.MAPIFolder.EntryID)
                            {
                                lIsCorrectFolder = true;
                            }
                        }
                        finally
                        {
                            // The parent reference is released whether or not it matched.
                            SyncEngine.ReleaseComObject(lOutlookFolder);
                        }
                    }

                    // With pShouldCheckFolder false, any appointment is accepted wherever it
                    // lives.
                    if ( !pShouldCheckFolder || lIsCorrectFolder )
                    {
                        // The wrapper takes over the COM item, so it is not released here; the
                        // caller disposes the returned wrapper.
                        return new AppointmentItem(lAppointment);
                    }
                }
                // Reached for non-appointment items and for appointments in the wrong folder, both
                // of which are released before null is returned.
                SyncEngine.ReleaseComObject(lObject);
                return null;
            }
            catch (System.Exception)
            {
                SyncEngine.ReleaseComObject(lObject);
                return null;
            }
        }
        catch
        {
            // Covers failures in GetItemFromID itself, such as an unknown entry ID, as well as a
            // missing default calendar.
            return null;
        }
        finally
        {
            // Disposes only the default calendar fetched above.
            if (lFolder != null)
            {
                lFolder.Dispose();
            }
        }

    }   /* GetAppointmentById(..) */

    #endregion

    #region Configuration status

    /// <summary>
    /// Gets whether or not the Outlook interface could be initialized.
    /// </summary>
    public bool IsOutlookInterfaceVerified
    {
        get
        {
            // Checks only that both references are set and does not probe them. A reference left
            // over after Outlook has exited still reads as verified until EnsureOutlookConnected
            // runs again.
            return (mOutlookApplication != null && mOutlookNamespace != null);
        }
    }   /* IsOutlookInterfaceVerified */

    #endregion

    #region Calendar methods

    /// <summary>
    /// Imports the non-recurring Outlook calendar items starting on or after the given date.
    /// </summary>
    /// <param name="pStartDate"></param>
    /// <param name="pController"></param>
    /// <param name="pAchievePreferences"></param>
    /// <param name="pShouldContinueWithIntensiveTestsIfPossible"></param>
    public void SyncAppointmentsFromDate(
        DateTime pStartDate, 
        IAppointmentImportProcessor pController, 
        Dalriza.Achieve.Outlook.OutlookPreferences pAchievePreferences, 
        ref bool pShouldContinueWithIntensiveTestsIfPossible,
        ISyncContinuation pSyncContext)
    {
        // Whenever IsWithinSyncWindow rejects the date, the import starts fourteen days before
        // today.
        if (!SyncEngine.IsWithinSyncWindow(pStartDate))
        {
            pStartDate = DateTime.Today.AddDays(-14);
        }

        int lItemCount = 0;
        // The continuation callback is consulted at most once every five processed items. For
        // example, a configured frequency of 3 becomes 5, so the check runs after items 5, 10, 15
        // and so on.
        int lContinueCheckFrequency = Math.Max(5, pSyncContext.ContinueWithSyncTestFrequency);
        SyncSession lFolder = this.DefaultCalendarFolder;

        try
        {
            if (lFolder != null)
            {
                // Restricts to non-recurring items. SyncRecurringAppointments handles recurring
                // ones separately.
                string lFilter = string.Format("Start >= '{0}' And IsRecurring=False", FormatInvariantDate(pStartDate));
                try
                {
                    using (ItemCollection lItems = lFolder.Items)
                    {
                        ItemCollection lFilteredItems = null;
                        try
                        {
                            // A failed Restrict is logged and leaves lFilteredItems null, which
                            // sends the method down the unfiltered path below instead of aborting.
                            lFilteredItems = lItems.Restrict(lFilter);
                        }
                        catch (System.Exception lFilterEx)
                        {
                            pAchievePreferences.Logger.Log("-- EXCEP filtering items with filter '" + lFilter, lFilterEx);
                        }

                        try
                        {
                            if (lFilteredItems != null)
                            {
                                // Sorts by start time in ascending order, since false means not
                                // descending.
                                lFilteredItems.Sort("Start", false);

                                // Each item runs in its own try, so one failing appointment is
                                // logged and the loop moves on to the next.
                                foreach (Object lObject in (System.Collections.IEnumerable)lFilteredItems)
                                {
                                    try
                                    {
                                        if (lObject is Microsoft.Office.Interop.Outlook.AppointmentItem)
                                        {
                                            using (AppointmentItem lOutlookRecord = new AppointmentItem((Microsoft.Office.Interop.Outlook.AppointmentItem)lObject))
                                            {
                                                pController.ProcessImportAppointment(lOutlookRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);

                                                lItemCount++;
                                                // Counts only appointments actually processed.
                                                // Returning here exits through the using and finally
                                                // blocks, so the folder and collections are still
                                                // disposed.
                                                if (lItemCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                                {
                                                    return;
                                                }
                                            }   /* using .. */
                                        }
                                        else
                                        {
                                            // Entries that are not appointments are released
                                            // straight away.
                                            SyncEngine.ReleaseComObject(lObject);
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        pAchievePreferences.Logger.Log(ex);
                                    }
                                }   /* foreach (..) */
                            }
                            else
                            {
                                // The fallback enumerates every item in the calendar, unsorted. It
                                // filters only by StartsOnOrAfter and does not check IsRecurring.
                                pAchievePreferences.Logger.Log("Failed to retrieve restricted and sorted calendar items, so using the long sync path...");

                                // Else, something went wrong with the restriction, so check each item.
                                foreach (Object lObject in lItems)
                                {
                                    try
                                    {
                                        if (lObject is Microsoft.Office.Interop.Outlook.AppointmentItem)
                                        {
                                            using (AppointmentItem lOutlookRecord = new AppointmentItem((Microsoft.Office.Interop.Outlook.AppointmentItem)lObject))
                                            {
                                                // The start-date test that the failed Restrict
                                                // filter would otherwise have done.
                                                if (lOutlookRecord.StartsOnOrAfter(pStartDate))
                                                {
                                                    pController.ProcessImportAppointment(lOutlookRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);

                                                    lItemCount++;
                                                    if (lItemCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                                    {
                                                        return;
                                                    }
                                                }
                                            }   /* using .. */
                                        }
                                        else
                                        {
                                            SyncEngine.ReleaseComObject(lObject);
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        pAchievePreferences.Logger.Log(ex);
                                    }
                                }   /* foreach (..) */
                            }
                        }
                        finally
                        {
                            // The restricted collection is disposed on every exit, while the outer
                            // using disposes the unrestricted one.
                            if (lFilteredItems != null)
                            {
                                lFilteredItems.Dispose();
                            }
                        }   /* finally .. */
                    }   /* using (.. */
                }
                catch (System.Exception)
                {
                }
            }   /* if ( lCalendarFolder .. ) */
        }
        finally
        {
            // The default calendar fetched at the top is released even after an early return or an
            // exception.
            if (lFolder != null)
            {
                lFolder.Dispose();
            }
        }   /* finally .. */
    }   /* SyncAppointmentsFromDate(..) */


    /// <summary>
    /// Imports the recurring Outlook calendar items whose pattern has not ended before the given date.
    /// </summary>
    /// <param name="pStartDate"></param>
    /// <param name="pController"></param>
    /// <param name="pAchievePreferences"></param>
    /// <param name="pShouldContinueWithIntensiveTestsIfPossible"></param>
    public void SyncRecurringAppointments(
        DateTime pStartDate,
        IAppointmentImportProcessor pController,
        Dalriza.Achieve.Outlook.OutlookPreferences pAchievePreferences,
        ref bool pShouldContinueWithIntensiveTestsIfPossible,
        ISyncContinuation pSyncContext)
    {
        if ( !SyncEngine.IsWithinSyncWindow(pStartDate) )
        {
            // Unlike the non-recurring import, the fallback start date here is today itself.
            pStartDate = DateTime.Today;
        }

        int lItemCount = 0;
        int lContinueCheckFrequency = Math.Max(5, pSyncContext.ContinueWithSyncTestFrequency);
        using (SyncSession lFolder = this.DefaultCalendarFolder)
        {
            if (lFolder != null)
            {
                // No date condition is included in the filter. Each series' end date is checked
                // per item against pStartDate further down.
                string lFilter = "IsRecurring=True";
                try
                {
                    using (ItemCollection lItems = lFolder.Items)
                    {
                        if (lItems == null)
                        {
                            return;
                        }

                        // There is no unfiltered fallback here. If Restrict throws, the outer
                        // empty catch ends the import silently.
                        using (ItemCollection lFilteredItems = lItems.Restrict(lFilter))
                        {
                            if (lFilteredItems != null)
                            {
                                lFilteredItems.Sort("Start", false);

                                foreach (Object lObject in lFilteredItems)
                                {
                                    try
                                    {
                                        Microsoft.Office.Interop.Outlook.AppointmentItem lAppointment = lObject as Microsoft.Office.Interop.Outlook.AppointmentItem;
                                        // Re-checks IsRecurring on the item itself rather than
                                        // relying on the filter alone.
                                        if (lAppointment != null && lAppointment.IsRecurring == true)
                                        {
                                            // See if this is a valid recurring appointment.
                                            Microsoft.Office.Interop.Outlook.RecurrencePattern lOutlookRecurrencePattern = lAppointment.GetRecurrencePattern();
                                            try
                                            {
                                                // Keeps series that never end or that end on or
                                                // after pStartDate. For example, with pStartDate set
                                                // to today, a series that ended yesterday is skipped
                                                // and one ending tomorrow is imported.
                                                if (lOutlookRecurrencePattern.NoEndDate || lOutlookRecurrencePattern.PatternEndDate >= pStartDate)
                                                {
                                                    using (AppointmentItem lOutlookRecord = new AppointmentItem(lAppointment))
                                                    {
                                                        pController.ProcessImportAppointment(lOutlookRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);

                                                        lItemCount++;
                                                        if (lItemCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                                        {
                                                            // The early return still runs the item's finally and
                                                            // disposes the enclosing collections and folder.
                                                            return;
                                                        }
                                                    }   /* using .. */
                                                }
                                                else
                                                {
                                                    // Recurring appointment is outside pStartDate threshold.
                                                    SyncEngine.ReleaseComObject(lOutlookRecurrencePattern);
                                                }
                                            }
                                            catch (System.Exception ex)
                                            {
                                                pAchievePreferences.Logger.Log(ex);
                                            }
                                        }   /* if ( lAppointment.IsRecurring ) */
                                    }
                                    finally
                                    {
                                        // Every enumerated object is released here, including ones
                                        // that were wrapped above.
                                        SyncEngine.ReleaseComObject(lObject);
                                    }
                                }   /* foreach (..) */
                            }   /* if (lFilteredItems) */
                        }   /* using (ItemCollection) */
                    }   /* using (ItemCollection) */
                }
                catch (System.Exception)
                {
                }
            }   /* if ( lCalendarFolder .. ) */
        }   /* using .. */
    }   /* SyncRecurringAppointments(..) */

    /// <summary>
    /// Retrieves the first Outlook appointment within the specified folder, or the default calendar.
    /// </summary>
    /// <param name="pFolder"></param>
    /// <returns></returns>
    public AppointmentItem GetFirstAppointment(SyncSession pFolder)
    {
        // A calendar fetched here because none was passed is the only one disposed at the end.
        SyncSession lFolder = null;
        if (pFolder == null)
        {
            lFolder = this.DefaultCalendarFolder;
            pFolder = lFolder;
        }

        try
        {
            // Reached when no folder was passed and the default calendar could not be obtained.
            if (pFolder == null)
            {
                return null;
            }

            // The object returned by GetItemByIndex is checked below, and anything that is not an
            // appointment is released and yields null.
            Object lObject = pFolder.GetItemByIndex(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
            Microsoft.Office.Interop.Outlook.AppointmentItem lOutlookAppointment = lObject as Microsoft.Office.Interop.Outlook.AppointmentItem;
            if (lOutlookAppointment != null)
            {
                // The caller owns the returned wrapper and the COM item inside it.
                return new AppointmentItem(lOutlookAppointment);
            }   /* if ( lOutlookAppointment != null ) */
            else
            {
                SyncEngine.ReleaseComObject(lObject);
            }

            return null;
        }   /* try */
        catch (System.Exception)
        {
            return null;
        }   /* catch */
        finally
        {
            if (lFolder != null)
            {
                lFolder.Dispose();
            }
        }   /* finally */

    }   /* GetFirstAppointment(..) */
    #endregion

    #region Task methods

    /// <summary>
    /// Retrieves an Outlook task item identified by the specified Entry ID.
    /// </summary>
    /// <param name="pEntryID"></param>
    /// <param name="pFolder"></param>
    /// <returns></returns>
    public TaskItem GetTaskById(string pEntryID, SyncSession pFolder)
    {
        // Assigned only when this method fetches the task folder itself, so that a caller's folder
        // is never disposed here.
        SyncSession lFolder = null;
        try
        {
            if (pFolder == null)
            {
                // GetTaskFolder is called inside the try, so any failure it raises returns null
                // instead of propagating.
                lFolder = this.GetTaskFolder();
                pFolder = lFolder;
            }

            if (pFolder != null)
            {
                // Finds the entry within the store of the chosen folder. Unlike
                // GetAppointmentById, nothing checks which folder the task sits in.
                Object lObject = this.mOutlookNamespace.GetItemFromID(pEntryID, pFolder.MAPIFolder);
                if (lObject is Microsoft.Office.Interop.Outlook.TaskItem)
                {
                    // Ownership of the COM task passes to the returned wrapper.
                    return new TaskItem((Microsoft.Office.Interop.Outlook.TaskItem)lObject);
                }
                SyncEngine.ReleaseComObject(lObject);
            }

            return null;
        }
        catch
        {
            return null;
        }
        finally
        {
            if (lFolder != null)
            {
                lFolder.Dispose();
            }
        }
    }   /* GetTaskById(..) */

    /// <summary>
    /// Imports the Outlook task items, only the recently modified ones unless a full sync is requested.
    /// </summary>
    /// <param name="pController"></param>
    /// <param name="pAchievePreferences"></param>
    /// <param name="pShouldContinueWithIntensiveTestsIfPossible"></param>
    public void SyncTasks(
        ITaskImportProcessor pController,
        Dalriza.Achieve.Outlook.OutlookPreferences pAchievePreferences,
        ref bool pShouldContinueWithIntensiveTestsIfPossible,
        ISyncContinuation pSyncContext)
    {
        using (SyncSession lFolder = GetTaskFolder())
        {
            if (lFolder != null)
            {
                int lItemCount = 0;
                // The floor here is two items between continuation checks, lower than the calendar
                // imports' floor of five.
                int lContinueCheckFrequency = Math.Max(2, pSyncContext.ContinueWithSyncTestFrequency);
                // Starts true when a full sync was requested. It also becomes true below when the
                // incremental filter cannot be built, so the full enumeration runs in that case
                // too.
                bool lFullSyncPerformed = pAchievePreferences.PerformFullSync;
                if (!pAchievePreferences.PerformFullSync)
                {
                    try
                    {
                        using (ItemCollection lItems = lFolder.Items)
                        {
                            DateTime lDateBaseline = pAchievePreferences.LastTaskOutlookSyncDateTime;

                            // Only items modified after the last recorded task sync date are
                            // selected. The baseline is written without its time of day.
                            string lOutlookRestrictionQuery = string.Format("[LastModificationTime] > '{0}'", SyncEngine.FormatInvariantDate(lDateBaseline));
                            ItemCollection lFilteredItems = null;
                            try
                            {
                                // A failed Restrict is logged and leaves lFilteredItems null,
                                // which triggers the full sync below.
                                lFilteredItems = lItems.Restrict(lOutlookRestrictionQuery);
                            }
                            catch (System.Exception lFilterEx)
                            {
                                pAchievePreferences.Logger.Log("-- EXCEP filtering items with filter '" + lOutlookRestrictionQuery, lFilterEx);
                            }
                            try
                            {
                                if (lFilteredItems != null)
                                {
                                    // When the filtered path runs, the full enumeration is skipped
                                    // unless a full sync was requested; exceptions thrown here are
                                    // logged per item.
                                    foreach (Object lObject in (System.Collections.IEnumerable)lFilteredItems)
                                    {
                                        try
                                        {
                                            if (lObject is Microsoft.Office.Interop.Outlook.TaskItem)
                                            {
                                                using (TaskItem lTaskRecord = new TaskItem((Microsoft.Office.Interop.Outlook.TaskItem)lObject))
                                                {
                                                    pController.ProcessImportTask(lTaskRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);
                                                }

                                                lItemCount++;
                                                if (lItemCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                                {
                                                    // The early return skips the full-sync block as
                                                    // well, so stopping is final for the whole method.
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                SyncEngine.ReleaseComObject(lObject);
                                            }
                                        }
                                        catch (System.Exception lTaskLoopEx)
                                        {
                                            pAchievePreferences.Logger.Log(lTaskLoopEx);
                                        }
                                    }

                                }
                                else
                                {
                                    // Falls back to importing every task because the incremental
                                    // query produced nothing to enumerate.
                                    lFullSyncPerformed = true;
                                }
                            }
                            finally
                            {
                                if (lFilteredItems != null)
                                {
                                    lFilteredItems.Dispose();
                                }
                            }
                        }   /* using .. */
                    }
                    catch (System.Exception lSpecialEx)
                    {
                        pAchievePreferences.Logger.Log(lSpecialEx);
                    }

                }
                // Reached when a full sync was requested or when the incremental filter failed.
                // lItemCount keeps counting from the incremental pass, so the continuation check
                // timing carries over.
                if (lFullSyncPerformed)
                {
                    try
                    {
                        using (ItemCollection lItems = lFolder.Items)
                        {
                            // Every item in the task folder is visited, unsorted, and each
                            // non-task entry is released.
                            foreach (Object lObject in lItems)
                            {
                                try
                                {
                                    if (lObject is Microsoft.Office.Interop.Outlook.TaskItem)
                                    {
                                        using (TaskItem lOutlookRecord = new TaskItem((Microsoft.Office.Interop.Outlook.TaskItem)lObject))
                                        {
                                            pController.ProcessImportTask(lOutlookRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);

                                            lItemCount++;
                                            if (lItemCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                            {
                                                return;
                                            }
                                        }   /* using .. */
                                    }
                                    else
                                    {
                                        SyncEngine.ReleaseComObject(lObject);
                                    }
                                }
                                catch (System.Exception lTaskLoopEx)
                                {
                                    pAchievePreferences.Logger.Log(lTaskLoopEx);
                                }
                            }
                        }   /* using .. */
                    }
                    catch (System.Exception lTaskSetup)
                    {
                        // Setup failures, such as reading lFolder.Items, are logged and the method
                        // returns without importing.
                        pAchievePreferences.Logger.Log(lTaskSetup);
                    }
                }
            }
        }
    }   /* SyncTasks(..) */

    /// <summary>
    /// Retrieves the first Outlook task item within the specified folder, or the default task folder.
    /// </summary>
    /// <param name="pFolder"></param>
    /// <returns></returns>
    public TaskItem GetFirstTask(SyncSession pFolder)
    {
        // A folder fetched here is disposed in the finally, while a caller-supplied one is left
        // open.
        SyncSession lFolder = null;
        if (pFolder == null)
        {
            lFolder = this.GetTaskFolder();
            pFolder = lFolder;
        }

        try
        {
            if (pFolder != null)
            {
                // Whatever GetItemByIndex returns, it yields a wrapper only when it is a Outlook
                // TaskItem; anything else is released and null is returned.
                Object lObject = pFolder.GetItemByIndex(Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem);
                Microsoft.Office.Interop.Outlook.TaskItem lOutlookTaskItem = lObject as Microsoft.Office.Interop.Outlook.TaskItem;
                if (lOutlookTaskItem != null)
                {
                    return new TaskItem(lOutlookTaskItem);
                }   /* if ( lOutlookTaskItem != null ) */
                else
                {
                    SyncEngine.ReleaseComObject(lObject);
                }
            }

            return null;
        }   /* try */
        catch (System.Exception)
        {
            return null;
        }   /* catch */
        finally
        {
            if (lFolder != null)
            {
                lFolder.Dispose();
            }
        }   /* finally */

    }   /* GetFirstTask(..) */
    #endregion

    #region Contact methods

    /// <summary>
    /// Gets an Outlook contact item from the specified entry ID, optionally
    /// requiring that it lives in the default contacts folder's store.
    /// </summary>
    /// <param name="pEntryID"></param>
    /// <param name="pShouldCheckFolder"></param>
    /// <returns></returns>
    public ContactItem GetContactById(string pEntryID, bool pShouldCheckFolder)
    {
        // Every failure, including a missing contacts folder, ends in the catch below as null.
        try
        {
            using (SyncSession lMapiContactsFolder = this.ContactsFolder)
            {
                // Looks the entry up in the store of the default contacts folder.
                Object lObject = mOutlookNamespace.GetItemFromID(pEntryID, lMapiContactsFolder.MAPIFolder);
                Microsoft.Office.Interop.Outlook.ContactItem lContactItem = lObject as Microsoft.Office.Interop.Outlook.ContactItem;
                if (lContactItem != null)
                {
                    bool lSuitableFolderIfSpecified = false;

                    // The parent is always read and compared, even when pShouldCheckFolder is
                    // false and the result is then ignored.
                    Object lOutlookFolderObject = lContactItem.Parent;
                    try
                    {
                        // Compares StoreID, not EntryID, so any contact in the same store as the
                        // default contacts folder passes, including one in a subfolder.
                        if (lOutlookFolderObject is Microsoft.Office.Interop.Outlook.MAPIFolder && ((Microsoft.Office.Interop.Outlook.MAPIFolder)lOutlookFolderObject).StoreID == lMapiContactsFolder.MAPIFolder.StoreID)
                        {
                            lSuitableFolderIfSpecified = true;
                        }
                    }
                    finally
                    {
                        SyncEngine.ReleaseComObject(lOutlookFolderObject);
                    }

                    // With pShouldCheckFolder false, contacts from any store are returned.
                    if (!pShouldCheckFolder || lSuitableFolderIfSpecified)
                    {
                        return new ContactItem(lContactItem);
                    }
                    else
                    {
                        SyncEngine.ReleaseComObject(lObject);
                    }
                }
                else
                {
                    // Non-contact items found under that entry ID are released, and null is
                    // returned.
                    SyncEngine.ReleaseComObject(lObject);
                }
                return null;
            }
        }
        catch (System.Exception)
        {
            return null;
        }   /* catch (..) */

    }   /* GetContactById(..) */

    /// <summary>
    /// Imports the Outlook contact items.
    /// </summary>
    /// <param name="pController"></param>
    /// <param name="pAchievePreferences"></param>
    /// <param name="pShouldContinueWithIntensiveTestsIfPossible"></param>
    public void SyncContacts(IContactImportProcessor pController, Dalriza.Achieve.Outlook.OutlookPreferences pAchievePreferences, ref bool pShouldContinueWithIntensiveTestsIfPossible, ISyncContinuation pSyncContext)
    {
        using (SyncSession lFolder = this.ContactsFolder)
        {
            if (lFolder != null)
            {
                try
                {
                    using (ItemCollection lItems = lFolder.Items)
                    {
                        int lProcessedCount = 0;
                        // Contacts are checked against the continuation callback at most once
                        // every two items.
                        int lContinueCheckFrequency = Math.Max(2, pSyncContext.ContinueWithSyncTestFrequency);
                        foreach (object lObject in lItems)
                        {
                            Microsoft.Office.Interop.Outlook.ContactItem lContactItem = lObject as Microsoft.Office.Interop.Outlook.ContactItem;
                            try
                            {
                                if (lContactItem != null)
                                {
                                    using (ContactItem lContactItemRecord = new ContactItem(lContactItem))
                                    {
                                        pController.ProcessImportContact(lContactItemRecord, pAchievePreferences, ref pShouldContinueWithIntensiveTestsIfPossible);

                                        lProcessedCount++;
                                        if (lProcessedCount % lContinueCheckFrequency == 0 && !pSyncContext.ShouldContinueWithSync())
                                        {
                                            return;
                                        }
                                    }   /* using .. */
                                }
                                else
                                {
                                    // Distribution lists and other non-contact entries are
                                    // released and skipped. Exceptions for single items are
                                    // swallowed without logging, and the loop continues.
                                    SyncEngine.ReleaseComObject(lObject);
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }   /* foreach ( .. ) */
                    }   /* using .. */
                }
                catch (System.Exception)
                {
                }
            }   /* if ( lFolder .. ) */
        }   /* using .. */

    }   /* SyncContacts(..) */

    /// <summary>
    /// Returns a wrapper for the first contact-type item in the default contacts folder, or null. A
    /// missing folder, a failed lookup, or an object that is not a ContactItem, which makes the
    /// cast throw, all yield null.
    /// </summary>
    public ContactItem GetFirstContact()
    {
        try
        {
            using (SyncSession lFolder = this.ContactsFolder)
            {
                if (lFolder != null)
                {
                    // The folder is disposed when the using block ends; the returned wrapper keeps
                    // the contact itself.
                    return new ContactItem((Microsoft.Office.Interop.Outlook.ContactItem)lFolder.GetItemByIndex(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem));
                }
            }
        }
        catch (System.Exception)
        {
            return null;
        } 
        return null;
    }   /* GetFirstContact(..) */
    #endregion

    #region Misc

    /// <summary>
    /// Opens a mail item in Outlook by entry ID without naming a store, so only the session's
    /// default lookup is used. When pIsInDraftFolder is true and the parent is a MAPIFolder, the
    /// containing folder is shown instead of the message. Every error is swallowed.
    /// </summary>
    public void DisplayMailItem(string pEntryID, bool pIsInDraftFolder)
    {
        try
        {
            object lMapiObject = this.mOutlookNamespace.GetItemFromID(pEntryID);
            try
            {
                if (lMapiObject is Microsoft.Office.Interop.Outlook.MailItem)
                {
                    Microsoft.Office.Interop.Outlook.MailItem lMessage = (Microsoft.Office.Interop.Outlook.MailItem)lMapiObject;
                    // For drafts the folder view is shown, and the message itself opens only when
                    // its parent is not a MAPIFolder.
                    if (pIsInDraftFolder)
                    {
                        Object lOutlookFolder = lMessage.Parent;
                        try
                        {
                            if (lOutlookFolder is Microsoft.Office.Interop.Outlook.MAPIFolder)
                            {
                                ((Microsoft.Office.Interop.Outlook.MAPIFolder)lOutlookFolder).Display();
                            }
                            else
                            {
                                // false opens the inspector non-modally, so this call returns
                                // without waiting for the window to close.
                                lMessage.Display(false);
                            }
                        }
                        finally
                        {
                            SyncEngine.ReleaseComObject(lOutlookFolder);
                        }
                    }
                    else
                    {
                        lMessage.Display(false);
                    }
                }
            }
            finally
            {
                // Released after Display has returned, while the window Outlook opened stays up.
                SyncEngine.ReleaseComObject(lMapiObject);
            }
        }
        catch
        {
            return;
        }
    }   /* DisplayMailItem(..) */

    /// <summary>
    /// Shows Outlook's folder picker and wraps the chosen folder for the caller to dispose.
    /// Cancelling, a non-folder result, or any error returns null.
    /// </summary>
    public SyncSession PickOutlookFolder()
    {
        try
        {
            // The Outlook namespace's PickFolder call blocks until the user closes the dialog.
            object lOutlookFolder = this.mOutlookNamespace.PickFolder();
            if (lOutlookFolder is Microsoft.Office.Interop.Outlook.MAPIFolder)
            {
                return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lOutlookFolder);
            }
            SyncEngine.ReleaseComObject(lOutlookFolder);
        }
        catch
        {
        }

        return null;
    }   /* PickOutlookFolder() */

    /// <summary>
    /// Returns true only when the path resolves from the namespace root to a folder whose default
    /// item type is tasks. A null path throws from ResolveFolderPath instead of returning false.
    /// </summary>
    public bool IsTaskFolder(string pFolderOutlookPath)
    {
        using (SyncSession lTaskFolder = this.ResolveFolderPath(pFolderOutlookPath))
        {
            // The resolved folder is disposed by the using block on both the false and true
            // outcomes.
            if (lTaskFolder == null || lTaskFolder.MAPIFolder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem)
            {
                return false;
            }
        }
        return true;
    }   /* IsTaskFolder(..) */

    #endregion

    #region Everything else

    /// <summary>
    /// Resolves a folder path either below the Inbox or from the top of the Outlook hierarchy.
    /// </summary>
    /// <param name="pFolderPath"></param>
    /// <param name="pIsAnchorIgnored"></param>
    /// <returns></returns>
    protected SyncSession ResolveFolder(string pFolderPath, bool pIsAnchorIgnored)
    {
        // Any exception from either lookup becomes a null result.
        try
        {
            if (pIsAnchorIgnored)
            {
                using (SyncSession lInboxFolder = this.InboxFolder)
                {
                    using (FolderCollection lExplorerFolders = lInboxFolder.Folders)
                    {
                        return this.WalkFolderPath(lExplorerFolders, pFolderPath);
                    }
                }
            }
            // A non-anchored path is resolved from the namespace's top-level folders, not from the
            // Inbox's parent.
            return this.ResolveFolderPath(pFolderPath);
        }
        catch (System.Exception)
        {
            return null;
        }
    }   /* ResolveFolder(..) */

    /// <summary>
    /// Resolves a folder path from the top of the Outlook folder hierarchy.
    /// </summary>
    /// <param name="pFolderOutlookPath"></param>
    /// <returns></returns>
    protected SyncSession ResolveFolderPath(string pFolderOutlookPath)
    {
        // When the path begins with the prefix that StringDecoder.Decode returns for this literal,
        // the first two characters are removed before the path is split.
        if (pFolderOutlookPath.StartsWith(StringDecoder.Decode("ᓅᓅ")))
        {
            // Removes exactly two characters from the start of the path.
            pFolderOutlookPath = pFolderOutlookPath.Remove(0, 2);
        }
        // The namespace's root folder list is wrapped here and disposed after the walk, while the
        // folder returned by the walk stays with the caller.
        using (FolderCollection lExplorerFolders = new FolderCollection(this.mOutlookNamespace.Folders))
        {
            return this.WalkFolderPath(lExplorerFolders, pFolderOutlookPath);
        }
    }   /* ResolveFolderPath(..) */

    /// <summary>
    /// Splits a folder path at backslashes and decodes each percent sign followed by two characters
    /// into one character. For example, "A\B\C" gives ["A","B","C"], a trailing backslash adds an
    /// empty last part ("A\" gives ["A",""]), and an empty string gives [""].
    /// </summary>
    protected ArrayList SplitFolderPath(string pFolderOutlookPath)
    {
        ArrayList lParts = new ArrayList();

        int lCount;
        int lTotal = pFolderOutlookPath.Length;

        StringBuilder lBuilder = new StringBuilder();

        for (lCount = 0; lCount < lTotal; lCount++)
        {
            char lChar = pFolderOutlookPath[lCount];
            // A percent sign consumes the next two characters as one encoded character.
            if (lChar == '%')
            {
                lCount++;
                // A truncated escape stops the scan entirely. For example, "A%4" ends after "A"
                // and yields ["A"], dropping the partial escape.
                if (lCount >= lTotal)
                {
                    break;
                }

                char lFirstChar = pFolderOutlookPath[lCount];

                lCount++;
                if (lCount >= lTotal)
                {
                    break;
                }

                char lSecondChar = pFolderOutlookPath[lCount];

                // The byte from GetByteFromHexChars is turned into one character through ASCII
                // decoding and appended like any other character. A decoded backslash therefore
                // stays in the name instead of splitting it.
                lChar = Encoding.ASCII.GetChars(new byte[] { SyncEngine.GetByteFromHexChars(lFirstChar, lSecondChar) })[0];
            }
            else if (lChar == '\\')
            {
                // Each literal backslash closes the current segment, even when that segment is
                // empty.
                lParts.Add(lBuilder.ToString());
                lBuilder = new StringBuilder();
                continue;
            }

            lBuilder.Append(lChar);
        }

        // The text after the last separator is always added, so the result never has fewer than
        // one element.
        lParts.Add(lBuilder.ToString());

        return lParts;
    }   /* SplitFolderPath(..) */

    /// <summary>
    /// Walks down the folder hierarchy along the specified path, returning null if any part is missing.
    /// </summary>
    /// <param name="pHierarchy"></param>
    /// <param name="pFolderOutlookPath"></param>
    /// <returns></returns>
    protected SyncSession WalkFolderPath(FolderCollection pHierarchy, string pFolderOutlookPath)
    {
        // Each part is looked up by name in turn, beginning with the caller's collection.
        ArrayList lParts = SplitFolderPath(pFolderOutlookPath);
        FolderCollection lExplorerFolders = pHierarchy;
        SyncSession lMapiCurrent = null;
        SyncSession lMapiLast = null;
        bool lShouldDisposeOfFolders = false;

        try
        {
            // At each level the previous folder is disposed first, so at most one folder from the
            // walk is held at a time.
            foreach (string lStr in lParts)
            {
                // Release the parent folder once we descend below it.
                if (lMapiLast != null)
                {
                    lMapiLast.Dispose();
                    lMapiLast = null;
                }

                // Any exception from the indexer, or a later null dereference, makes the whole
                // walk return null through the catch.
                lMapiCurrent = lExplorerFolders[lStr];

                // Now make sure that we properly maintain our MAPIFolders.
                lMapiLast = lMapiCurrent;
                // Collections fetched during the walk are disposed once the lookup in them is
                // done. The caller's own collection is never disposed here, because the flag is
                // false on the first pass.
                if (lShouldDisposeOfFolders) 
                { 
                    lExplorerFolders.Dispose(); 
                    lExplorerFolders=null; 
                }
                // A found folder's subfolders become the collection for the next part.
                if (lMapiCurrent!=null)
                {
                    lShouldDisposeOfFolders = true;
                    lExplorerFolders = lMapiCurrent.Folders;
                }
            }
            // The last folder found is not disposed here; the caller owns it.
            return lMapiCurrent;
        }
        catch
        {
            return null;
        }

    }   /* WalkFolderPath(..) */

    /// <summary>
    /// Walks down the folder hierarchy along the specified path, falling back to a
    /// lookup by item type when a named lookup fails.
    /// </summary>
    /// <param name="pExplorerFolders"></param>
    /// <param name="pFolderPath"></param>
    /// <param name="pItemType"></param>
    /// <returns></returns>
    protected SyncSession WalkFolderPathWithFallback(FolderCollection pExplorerFolders, string pFolderPath, object pItemType)
    {
        // Same walk as WalkFolderPath, except that a failed name lookup gets a second try and any
        // miss returns null at once. This method has no catch, so an exception from GetItem
        // reaches the caller.
        ArrayList lParts = SplitFolderPath(pFolderPath);
        FolderCollection lExplorerFolders = pExplorerFolders;
        SyncSession lMapiCurrent = null;
        SyncSession lMapiLast = null;
        bool lShouldDisposeOfFolders = false;

        foreach (string lStr in lParts)
        {
            // Release the parent folder once we descend below it.
            if (lMapiLast != null)
            {
                lMapiLast.Dispose();
                lMapiLast = null;
            }

            // Guards against a collection that could not be obtained for the current level.
            if (lExplorerFolders == null)
            {
                return null;
            }

            lMapiCurrent = null;
            try
            {
                // When the name indexer throws, the part is looked up again through GetItem with
                // pItemType. FindFolder passes the Inbox folder type for this.
                lMapiCurrent = lExplorerFolders[lStr];
            }
            catch
            {
                // If Microsoft.Office.Interop.Outlook is being non-descriptive, come at the MAPIFolder from a slightly different angle.
                lMapiCurrent = lExplorerFolders.GetItem(lStr, pItemType);
            }

            // Now make sure that we properly maintain our MAPIFolders.
            if (lShouldDisposeOfFolders && lExplorerFolders != null)
            { 
                lExplorerFolders.Dispose(); 
                lExplorerFolders=null; 
            }
            lMapiLast = lMapiCurrent;
            if (lMapiCurrent!=null)
            {
                lExplorerFolders = lMapiCurrent.Folders;
                lShouldDisposeOfFolders = true;
            }
            else
            {
                // A missing part ends the walk with null, and the previous folder has already been
                // disposed above.
                return null;
            }
        }
        return lMapiCurrent;

    }   /* WalkFolderPathWithFallback(..) */

    #endregion

    #region Privates
    /// <summary>
    /// Returns a new wrapper each time it is read, so every read must be disposed by the caller. It
    /// yields null when there is no session or Outlook's default calendar is not a MAPIFolder.
    /// </summary>
    public SyncSession DefaultCalendarFolder
    {
        get
        {
            // This is the only null check on the namespace among these properties besides
            // ContactsFolder; InboxFolder throws when Outlook is not connected.
            if (this.mOutlookNamespace != null)
            {
                object lObj = this.mOutlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
                if (lObj is Microsoft.Office.Interop.Outlook.MAPIFolder)
                {
                    return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lObj);
                }
                else
                {
                    SyncEngine.ReleaseComObject(lObj);
                }
            }   /* if ( mOutlookNamespace != null ) */
            return null;
        }
    }   /* DefaultCalendarFolder */

    /// <summary>
    /// Each read returns a new wrapper for Outlook's default Inbox, which the caller must dispose.
    /// </summary>
    protected SyncSession InboxFolder
    {
        get
        {
            // Dereferences the namespace without a null check, so EnsureOutlookConnected must have
            // run first.
            object lObj = this.mOutlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
            if (lObj is Microsoft.Office.Interop.Outlook.MAPIFolder)
            {
                return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lObj);
            }
            else
            {
                SyncEngine.ReleaseComObject(lObj);
            }
            return null;
        }
    }   /* InboxFolder */

    /// <summary>
    /// Returns the Inbox's parent folder, the level FindFolder searches when pIsAnchorIgnored is
    /// false. The temporary Inbox wrapper is disposed before returning, and the result is null when
    /// the Inbox or its parent is not a MAPIFolder.
    /// </summary>
    protected SyncSession InboxParentFolder
    {
        get
        {
            using (SyncSession lInbox = this.InboxFolder)
            {
                if (lInbox != null)
                {
                    // Access the Inbox's parent, which will be the top-level folder of this Outlook profile.
                    Object lObj = lInbox.MAPIFolder.Parent;
                    if (lObj is Microsoft.Office.Interop.Outlook.MAPIFolder)
                    {
                        return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lObj);
                    }
                    else
                    {
                        SyncEngine.ReleaseComObject(lObj);
                    }
                }
            }
            return null;
        }
    }   /* InboxParentFolder */

    /// <summary>
    /// Each read returns a new wrapper for the default contacts folder, or null without a session.
    /// GetContactById, SyncContacts and GetFirstContact all rely on it.
    /// </summary>
    protected SyncSession ContactsFolder
    {
        get
        {
            if (this.mOutlookNamespace != null)
            {
                object lObj = this.mOutlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                if (lObj is Microsoft.Office.Interop.Outlook.MAPIFolder)
                {
                    return new SyncSession((Microsoft.Office.Interop.Outlook.MAPIFolder)lObj);
                }
                else
                {
                    SyncEngine.ReleaseComObject(lObj);
                }
            }
            return null;
        }
    }   /* ContactsFolder */
    #endregion

    #region Getters and Setters
    /// <summary>
    /// Gets whether or not the class has been disposed of.
    /// </summary>
    public bool IsDisposed
    {
        // Becomes true after the first Dispose call, even when releasing the COM objects failed.
        get { return mDisposed; }

    }   /* IsDisposed */

    /// <summary>
    /// Gets the Outlook Application instance.
    /// </summary>
    public Microsoft.Office.Interop.Outlook.Application OutlookApplication
    {
        // Null until EnsureOutlookConnected succeeds, and again after Dispose.
        get { return mOutlookApplication; }

    }   /* OutlookApplication */

    /// <summary>
    /// Gets the Outlook version.
    /// </summary>
    public string OutlookVersion
    {
        // Reading this before connecting throws, because the application field is dereferenced
        // without a check. After Outlook has exited, the COM call may fail as well.
        get { return mOutlookApplication.Version; }

    }   /* OutlookVersion */

    /// <summary>
    /// Gets the tag stored with this instance.
    /// </summary>
    public string Tag
    {
        // Returns whatever SetTag stored last, or null if SetTag was never called.
        get { return mTag; }

    }   /* Tag */

    /// <summary>
    /// Sets the tag stored with this instance.
    /// </summary>
    public void SetTag(string pTag)
    {
        // Overwrites any earlier value; null is accepted.
        mTag = pTag;
    }   /* SetTag(..) */

    #endregion
}   /* SyncEngine {..} */
