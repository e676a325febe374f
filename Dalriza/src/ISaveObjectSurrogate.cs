/// <summary>
/// Contract standing in for a real object when saving. It supplies the instance to save and its
/// field type.
/// </summary>
public interface ISaveObjectSurrogate {
    void SetRealObject(object newRealObject);
    object GetSaveObjectInstance();
    StoreFieldType GetSaveObjectFieldType();
}
