/// <summary>
/// Concrete image record; every constructor except the DataRow one runs InitializeEntry.
/// </summary>
public class ImageEntry : ImageRecord {
    public ImageEntry(ProjectDataSet Database) : base(Database) {
        InitializeEntry();
    }


    public ImageEntry(ImageEntry Source) : base(Source) {
        InitializeEntry();
    }


    public ImageEntry(System.Data.DataRowView sourceDataRowView, DataViewRecordList ownerCollection) : base(sourceDataRowView, ownerCollection) {
        InitializeEntry();
    }


    /// <summary>
    /// Unlike the other constructors, this one skips InitializeEntry.
    /// </summary>
    public ImageEntry(System.Data.DataRow sourceCollectionRow) : base(sourceCollectionRow) {
    }


    private void InitializeEntry() {
    }


    public class ImageEntryMarker : ImageRecord.ImageRecordMarker {
    }
} // end of class ImageEntry
