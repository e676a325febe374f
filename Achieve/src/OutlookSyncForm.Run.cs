/// <summary>
/// Starting a run from the form: the engine is made on first use, and the controls are locked
/// while the run goes on.
/// </summary>
public partial class OutlookSyncForm
{
    /// <summary>
    /// Makes the engine and connects it to Outlook; false (with the reason shown in the status box)
    /// when Outlook cannot be reached.
    /// </summary>
    protected bool EnsureSyncEngine()
    {
        if (this.syncEngine != null)
        {
            return true;
        }

        try
        {
            SyncEngine engine = new SyncEngine();
            engine.EnsureOutlookConnected();
            engine.SetTag(this.preferences.OutlookTaskSyncFolder);
            this.syncEngine = engine;
            return true;
        }
        catch (System.Exception exception)
        {
            this.preferences.Logger.LogException(exception);
            this.statusTextBox.Text = exception.Message;
            this.syncState = Dalriza.Achieve.Outlook.OutlookSyncState.Failed;
            return false;
        }
    }

    protected void StartSync()
    {
        if (!this.EnsureSyncEngine())
        {
            return;
        }

        this.stopRequested = false;
        this.syncState = Dalriza.Achieve.Outlook.OutlookSyncState.Running;
        this.preferences.Logger.Enabled = this.logCheckBox.Checked;
        this.preferences.PerformFullSync = this.alternateSyncModeRadioButton.Checked;

        this.syncButton.Enabled = false;
        this.optionsButton.Enabled = false;
        this.cancelButton.Enabled = false;
        this.stopButton.Enabled = true;

        bool promptForUserResolution = !this.autoSync;
        bool completed = this.RunSync("Synchronizing with Outlook", false, Dalriza.Achieve.Sync.SyncMailItemType.Task, ref promptForUserResolution);

        this.syncState = completed ? Dalriza.Achieve.Outlook.OutlookSyncState.Completed : Dalriza.Achieve.Outlook.OutlookSyncState.Stopped;
        this.ShowStatus(completed ? "Synchronization complete." : "Synchronization stopped.");

        this.stopButton.Enabled = false;
        if (this.autoSync)
        {
            this.Close();
            return;
        }

        this.syncButton.Enabled = true;
        this.optionsButton.Enabled = true;
        this.cancelButton.Enabled = true;
    }
}
