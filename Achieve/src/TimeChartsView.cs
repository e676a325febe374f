/// <summary>
/// Hosts DocumentInformationView (the time charts).
/// </summary>
public class TimeChartsView : ToolbarViewContainer
{
	public TimeChartsView(DocumentModel document, bool isInDialog) : base(document, isInDialog, DocumentViewContainerId.TimeCharts, "Time Charts", typeof(DocumentInformationView)) { }
}
