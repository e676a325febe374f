/// <summary>
/// Contract for hooks around saving object data. The pre-save hook returns a bool, and the
/// post-save hook runs afterwards with the same SaveContext.
/// </summary>
public interface ISaveHooks
{
    bool PreSaveObjectData(SaveContext storeSet);
    void PostSaveObjectData(SaveContext storeSet);
}
