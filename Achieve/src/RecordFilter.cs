public class RecordFilter:CustomRecordViewListBase
{
    #region Construction

    /// <summary>
    /// Adds no state or logic; db and cr pass unchanged to CustomRecordViewListBase's constructor.
    /// </summary>
    public RecordFilter(ProjectDataSet db, Dalriza.Record.RecordSelectCriteria cr) : base(db, cr)
    {}
    #endregion Construction
}
