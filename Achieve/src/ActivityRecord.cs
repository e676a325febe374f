using System.Data;


/// <summary>
/// Activity object definition for business layer
/// </summary>
public class ActivityRecord : BenefitRecord
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="database">Database the record belongs to</param>
    public ActivityRecord(ProjectDataSet database) : base(database)
    {
        Initialize();
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="copyMe">Item record to copy from</param>
    public ActivityRecord(ActivityRecord copyMe) : base(copyMe)
    {
        Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rv">Row to initialize object from</param>
    /// <param name="cList">List to create object for</param>
    public ActivityRecord(DataRowView rv, DataViewRecordList cList) : base(rv, cList)
    {
        Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="record">Record to initialize from</param>
    public ActivityRecord(DataRow record) : base(record)
    {
    }

    /// <summary>
    /// Called by every constructor except the DataRow one, which skips it.
    /// </summary>
    private void Initialize()
    {
    }

    /// <summary>
    /// Empty nested type deriving from BenefitRecord.BenefitRecordSettings; it adds no members.
    /// </summary>
    public class DefaultActivityView : BenefitRecord.BenefitRecordSettings
    {
        public DefaultActivityView()
        {
        }
    }
}


/// <summary>
/// Address object definition for business layer
/// </summary>
public class AddressRecord : Address
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="database">Database the record belongs to</param>
    public AddressRecord(ProjectDataSet database) : base(database)
    {
        Initialize();
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="copyMe">Item record to copy from</param>
    public AddressRecord(AddressRecord copyMe) : base(copyMe)
    {
        Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rv">Row to initialize object from</param>
    /// <param name="cList">List to create object for</param>
    public AddressRecord(DataRowView rv, DataViewRecordList cList) : base(rv, cList)
    {
        Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="record">Record to initialize from</param>
    public AddressRecord(DataRow record) : base(record)
    {
    }

    /// <summary>
    /// Called by every constructor except the DataRow one, which skips it.
    /// </summary>
    private void Initialize()
    {
    }

    /// <summary>
    /// The address as it is written on an envelope: the street, then city, state and postal code,
    /// then the country, one line each; empty parts are left out.
    /// </summary>
    public virtual string FormatAddress()
    {
        string cityLine = JoinParts(" ", JoinParts(", ", City, State), PostalCode);
        return JoinParts(System.Environment.NewLine, JoinParts(System.Environment.NewLine, Street, cityLine), Country);
    }

    private static string JoinParts(string separator, string first, string second)
    {
        if (first.Length == 0)
        {
            return second;
        }
        return (second.Length == 0) ? first : first + separator + second;
    }

    /// <summary>
    /// Empty nested type deriving from Address.AddressDefaults; it adds no members.
    /// </summary>
    public class DefaultTaskView : Address.AddressDefaults
    {
        public DefaultTaskView()
        {
        }
    }
}
