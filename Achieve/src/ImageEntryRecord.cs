/// <summary>
/// Extends ImageRecord without adding fields; every constructor forwards to the matching base
/// constructor, and all but the DataRow one then call InitializeEntry. ImageRecord's CopyShallow
/// and CopyDeep cast to this type.
/// </summary>
public class ImageEntryRecord : ImageRecord {
    public ImageEntryRecord(ProjectDataSet Database) : base(Database) {
        InitializeEntry();
    }


    public ImageEntryRecord(ImageEntryRecord Source) : base(Source) {
        InitializeEntry();
    }


    public ImageEntryRecord(System.Data.DataRowView sourceDataRowView, DataViewRecordList ownerCollection) : base(sourceDataRowView, ownerCollection) {
        InitializeEntry();
    }


    public ImageEntryRecord(System.Data.DataRow sourceCollectionRow) : base(sourceCollectionRow) {
    }


    private void InitializeEntry() {
    }


    public class ImageEntryRecordMarker : ImageRecord.ImageRecordMarker {
    }
} // end of class ImageEntryRecord
