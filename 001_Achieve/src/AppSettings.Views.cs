/// <summary>
/// View options of the document's settings.
/// </summary>
public partial class AppSettings
{
	/// <summary>
	/// Whether the master outline's command pane was hidden by the user (it then stays closed when the
	/// outline opens again).
	/// </summary>
	public bool CmplDocAutoHidden { get; set; }
}
