/// <summary>
/// Callers can check HasRecordGridCellNotifications before reading the short array.
/// </summary>
public interface IRecordGridNotifiable
{
	bool HasRecordGridCellNotifications { get; }
	short[] RecordGridCellNotifications { get; }
}
