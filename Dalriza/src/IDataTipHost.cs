/// <summary>
/// Contract to show a data tip from a provider, with a bool result, and to hide it.
/// </summary>
public interface IDataTipHost {
    bool ShowDataTip(IDataTipProvider provider);
    void HideDataTip();
}
