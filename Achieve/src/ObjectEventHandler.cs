/// <summary>
/// Event delegate with a sender and OutlineChangedEventArgs, returning nothing.
/// </summary>
public delegate void ObjectEventHandler(object sender, OutlineChangedEventArgs e);
