/// <summary>
/// Keeps the document model given at construction in a private field.
/// </summary>
internal class DeferredHolder {
	private DocumentModel document;

	public DeferredHolder(DocumentModel document) {
		this.document = document;
	}
}
