/// <summary>
/// Hosts Record2 (the file organizer's items).
/// </summary>
public class FileOrganizerView : ToolbarViewContainer
{
	public FileOrganizerView(DocumentModel document, bool isInDialog) : base(document, isInDialog, DocumentViewContainerId.FileOrganizer, "File Organizer", typeof(Record2)) { }
}
