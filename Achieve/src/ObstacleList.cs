using System;
using System.Data.SqlClient;

using Dalriza.Record;





/// <summary>
/// The obstacle list (Obstacles table) that an obstacle record names as its collection.
/// </summary>
public class ObstacleList : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultGoalId;

	public ObstacleList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
	{
		database = dataSet;
		dataSet.Obstacles.InitializeCollection(this, criteria);
		Initialize();
	}

	/// <summary>
	/// Same named goal filter as the other goal lists; null clears it. New obstacles get that goal.
	/// </summary>
	public virtual void FilterOnGoalId(object filter)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));
		if (filter != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, filter);
			AddSelectCriteria(criteria);
		}
		defaultGoalId = filter;
		Refresh();
	}

	protected override void AdjustNewRecord(DataRecord newRecord)
	{
		if (DataRecord.IsValidId(defaultGoalId))
			((ObstacleRollup)newRecord).GoalId = (Guid)defaultGoalId;
		base.AdjustNewRecord(newRecord);
	}

	protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView)
	{
		return new ObstacleRollup(dataRowView, this);
	}

	protected override System.Type GetRecordComponentType()
	{
		return typeof(ObstacleRollup);
	}

	public override IRecordTable DatabaseTable
	{
		get { return database.Obstacles; }
	}
}
