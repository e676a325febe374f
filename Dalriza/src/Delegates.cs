/// <summary>
/// Declares shared delegate signatures; most follow the (sender, args) event pattern with a
/// specific argument type, while BoolPredicate, BoolCondition and ElementAction take no sender.
/// </summary>
public delegate void ModelEventHandler(object sender, TargetEventArgs e);
public delegate void ViewEventHandler2(object sender, ViewEventArgs e);
public delegate void ModelChangeHandler(object sender, ModelChangeArgs e);
public delegate void ItemEventHandler(object sender, CollectionEventArgs e);
public delegate void ItemNotifyHandler(object sender, ItemChangeArgs e);
/// <summary>
/// BoolPredicate and BoolCondition share a signature but are distinct types, so one method converts
/// to either, yet an instance of one can't be assigned to the other.
/// </summary>
public delegate bool BoolPredicate();
public delegate bool BoolCondition();
public delegate void ElementAction(ElementRef element);
public delegate void ElementEventHandler(object sender, CommandInfo info);
/// <summary>
/// Returns a bool for each item and takes that item as object, next to sender and info.
/// </summary>
public delegate bool ElementFilterHandler(object sender, CommandInfo info, object item);
public delegate void NodeEventHandler(object sender, ActionEventArgs e);
public delegate void RecordEventHandler(object sender, CommandEventArgs e);
public delegate void ContextEventHandler(object sender, ContextArgs e);
