/// <summary>
/// Adds nothing to ProjectContactView beyond its constructor.
/// </summary>
public class DialogHelper:ProjectContactView
{
    #region Construction

    /// <summary>
    /// db and cr pass unchanged to the base constructor.
    /// </summary>
    public DialogHelper(ProjectDataSet db, Dalriza.Record.RecordSelectCriteria cr) :base(db, cr)
    {}
    #endregion Construction
}
