/// <summary>
/// Hosts AvailabilityListForm (the resources and resource pools).
/// </summary>
public class ResourcesView : ToolbarViewContainer
{
	public ResourcesView(DocumentModel document, bool isInDialog) : base(document, isInDialog, DocumentViewContainerId.Resources, "Resources", typeof(AvailabilityListForm)) { }
}
