/// <summary>
/// Contract that creates an object from a BindingContext and can chain to a further binder.
/// </summary>
public interface IObjectBinder {
    object CreateObject(BindingContext binder);
    void ChainBinder(IObjectBinder nextBinder, bool finalApplyingBinder);
}
