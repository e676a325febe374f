/// <summary>
/// Invokes a reflected method on a target with arguments and returns the result as object.
/// </summary>
public delegate object MethodInvokeHandler(object target, System.Reflection.MethodInfo method, object[] args);
