/// <summary>
/// Selects a master by MasterId, optionally with a flag, and restores focus.
/// </summary>
public interface IMasterSelectionHost
{
	void SetSelectedMasterId(MasterId masterId);
	void SetSelectedMasterId(MasterId masterId, bool flag);
	void RestoreClientFocus();
}
