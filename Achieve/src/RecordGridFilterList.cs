using Dalriza.Record;


public class RecordGridFilterList : RecordGridFilterListBase
{
    #region Public Constructors (1) 

    /// <summary>
    /// Hands the data set and criteria straight to RecordGridFilterListBase; adds nothing further.
    /// </summary>
    public RecordGridFilterList(ProjectDataSet dataSet, RecordSelectCriteria criteria)
        : base(dataSet, criteria)
    {
    }

    #endregion Public Constructors 
}
