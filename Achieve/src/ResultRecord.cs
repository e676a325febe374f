using System.Data;

#region ResultRecord
/// <summary>
/// This is the datarow used for the Result Area table.
/// </summary> 
public class ResultRecord : WebSite
{
    #region Constructors
    /// <summary>
    /// Create a new Result Data Row for a particular Data Set
    /// </summary>
    /// <param name="data">Data Set</param>
    public ResultRecord(ProjectDataSet data) : base(data)
    {
        // The new-row and copy constructors both run Initialize, but the DataRow constructor does
        // not.
        Initialize();
    }

    /// <summary>
    /// Create a new Result Data Row as a copy of an existing one.
    /// </summary>
    /// <param name="source">Row to copy</param>
    public ResultRecord(ResultRecord source) : base(source)
    {
        // The copy goes through the base constructor as a WebSite.
        Initialize();
    }

    /// <summary>
    /// Create a new Result Data Row from an existing Data Row View and a record.
    /// </summary>
    /// <param name="dr">DataRowView to use as prototype.</param>
    /// <param name="record">Record to pass on.</param>
    public ResultRecord(DataRowView dr, DataViewRecordList record) : base(dr, record)
    {
        // The prototype view and the record are passed to the base unchanged.
        Initialize();
    }

    /// <summary>
    /// Create a new Result Data Row based on an existing Row.
    /// </summary>
    /// <param name="r">Data Row</param>
    public ResultRecord(DataRow r) : base(r)
    {
    }
    #endregion

    #region Initializers
    /// <summary>
    /// Have the particular Result Area do things it may need to do to initialize itself.
    /// </summary>
    private void Initialize()
    {
    }
    #endregion

    #region Defaults
    /// <summary>
    /// Defaults of the Result Data Row.
    /// </summary>
    public class ResultRecordDefaults : WebSite.ReservedMarker
    {
        /// <summary>
        /// No defaults are added beyond the base marker.
        /// </summary>
        public ResultRecordDefaults()
        {
        }
    }
    #endregion
}
#endregion
