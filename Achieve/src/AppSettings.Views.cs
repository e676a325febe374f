/// <summary>
/// View options of the document's settings.
/// </summary>
public partial class AppSettings
{
	/// <summary>
	/// Whether the master outline's command pane was last brought into view (it then opens again with
	/// the outline); closing the pane clears it.
	/// </summary>
	public bool CmplDocAutoHidden { get; set; }
}
