/// <summary>
/// List options of the document's settings.
/// </summary>
public partial class AppSettings
{
	private bool openRowOnCellClick = true;

	/// <summary>
	/// Whether a click in a cell of a detail list opens the row's record.
	/// </summary>
	public bool OpenRowOnCellClick
	{
		get { return openRowOnCellClick; }
		set { openRowOnCellClick = value; }
	}
}
