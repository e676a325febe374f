/// <summary>
/// Contract for binding data by face name and flags: automatic binding with a bool result, or
/// setting a given value.
/// </summary>
public interface IObjectDataBinder
{
    bool PerformAutomaticBinding(BindingContext binder, string databaseFaceName, int dataFlags);
    void SetObjectData(BindingContext binder, string databaseFaceName, int dataFlags, object dataValue, bool isDataKeyReference);
}
