/// <summary>
/// Event signature carrying the sender and an ItemEventArgs, used by view and container activation
/// events.
/// </summary>
public delegate void ViewEventHandler(object sender, ItemEventArgs args);
