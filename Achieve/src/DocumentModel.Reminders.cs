using System;

/// <summary>
/// The document's reminders window and whether a save is running (the reminder manager waits
/// with its updates until the save is over).
/// </summary>
public partial class DocumentModel
{
    private ReminderWindow remindersWindow;
    private bool isSaving;

    /// <summary>
    /// The reminders window; with create, made when there is none (or the last one was closed).
    /// </summary>
    public ReminderWindow FindRemindersWindow(bool create)
    {
        if (remindersWindow != null && remindersWindow.IsDisposed)
            remindersWindow = null;
        if (remindersWindow == null && create)
            remindersWindow = new ReminderWindow(this);
        return remindersWindow;
    }

    /// <summary>
    /// Shows the reminders window (when show), above the other windows (when topMost), and gives
    /// it the focus (when activate).
    /// </summary>
    public void ShowWindow(bool activate, bool show, bool topMost)
    {
        ReminderWindow window = FindRemindersWindow(show);
        if (window == null)
            return;
        window.TopMost = topMost;
        if (show)
            window.Show();
        if (activate)
            window.Activate();
    }

    public bool IsSaving
    {
        get { return isSaving; }
        set { isSaving = value; }
    }
}
