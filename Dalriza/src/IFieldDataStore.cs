/// <summary>
/// Contract holding a real object and supplying its store field type and field data by table, flags
/// and type.
/// </summary>
public interface IFieldDataStore {
    void SetRealObject(object realObject);
    StoreFieldType GetStoreFieldType();
    object GetFieldData(string table, int flags, StoreFieldType fieldType);
}
