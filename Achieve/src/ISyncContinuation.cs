/// <summary>
/// Supplies an int frequency and a yes-or-no check on whether sync should go on.
/// </summary>
public interface ISyncContinuation
{
    int ContinueWithSyncTestFrequency { get; }
	bool ShouldContinueWithSync();
}
