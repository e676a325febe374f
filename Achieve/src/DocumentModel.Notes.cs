using System;

/// <summary>
/// The id of the one note the document keeps apart from its note lists: note lists leave it out
/// and its window opens in container 16 instead of the notes container.
/// </summary>
public partial class DocumentModel
{
    public static readonly Guid ExcludedItemId = new Guid("c1d43a0f-aa6a-4c24-bcbb-723ff8fa251b");
}
