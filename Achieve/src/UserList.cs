/// <summary>
/// Adds only a constructor that passes the data set and select criteria to UserListBase.
/// </summary>
public class UserList : UserListBase {
		public UserList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
        {

        }
}
