/// <summary>
/// Exposes tables by index or by name, along with a strategy and SetDirty.
/// </summary>
public interface IDataTableSet
{
	int TableCount { get; }
	IRecordTable GetTable(int index);
	IRecordTable GetTable(string name);
	void SetDirty();
	RecordStrategy Strategy { get; }
}
