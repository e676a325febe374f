using Dalriza.Record;


public class DisplayTextAttribute : RecordViewList
{
    #region Public Constructors (1) 

    /// <summary>
    /// Hands the data set and criteria straight to RecordViewList; adds nothing further.
    /// </summary>
    public DisplayTextAttribute(ProjectDataSet dataSet, RecordSelectCriteria criteria)
        : base(dataSet, criteria)
    {
    }

    #endregion Public Constructors 
}
