/// <summary>
/// Contract to save and restore status-bar state, and to show a message for the current command.
/// </summary>
public interface IStatusBarState {
    void SaveStatusState();
    void CurrentCommandStatusInformation(string message, CommandInfo command, HierarchyNode controllerClient);
    void RestoreStatusState();
}
