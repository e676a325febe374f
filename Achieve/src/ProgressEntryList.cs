using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// A record list of a goal's progress entries, filtered by goal. ShowScoredOnly(true) keeps the scored entries
/// (score 1-10), ShowWinsOnly(true) keeps the wins (score 0); a new entry in a list of wins is made a win.
/// </summary>
public class ProgressEntryList : DataViewRecordList
{
	private object _defaultGoalId;
	private bool _winsOnly;
	private ProjectDataSet _Database;

	public ProgressEntryList(ProjectDataSet db, RecordSelectCriteria selectCriteria)
	{
		_Database = db;
		db.ProgressEntries.InitializeCollection(this, selectCriteria);
		this.Initialize();
	}

	/// <summary>
	/// Keeps only the wins (entries without a score) when on is true.
	/// </summary>
	public virtual void ShowWinsOnly(bool on)
	{
		_winsOnly = on;
		FilterOnScore(on ? RecordFilterOperator.Equal : (RecordFilterOperator?)null);
	}

	/// <summary>
	/// Keeps only the scored entries when on is true.
	/// </summary>
	public virtual void ShowScoredOnly(bool on)
	{
		_winsOnly = false;
		FilterOnScore(on ? RecordFilterOperator.GreaterThan : (RecordFilterOperator?)null);
	}

	private void FilterOnScore(RecordFilterOperator? op)
	{
		RemoveSelectCriteria("__Filter_Score");
		if (op != null)
		{
			RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria("__Filter_Score", true);
			newSelectCriteria.AddFilter("Score", op.Value, (byte)0);
			AddSelectCriteria(newSelectCriteria);
		}
		this.Refresh();
	}

	/// <summary>
	/// Shows only the entries of the given goal; new entries get that goal. A null id clears the filter.
	/// </summary>
	public virtual void FilterOnGoalId(object value)
	{
		RemoveSelectCriteria("__Filter_GoalId");
		if (value != null)
		{
			RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria("__Filter_GoalId", true);
			newSelectCriteria.AddRecordIdFilter("GoalId", RecordFilterOperator.Equal, value);
			AddSelectCriteria(newSelectCriteria);
		}
		DefaultGoalId = value;
		this.Refresh();
	}

	protected override DataRecord CreateRecord(DataRowView itemRow)
	{
		return new ScoredRecord(itemRow, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(ScoredRecord);
	}

	protected override void AdjustNewRecord(DataRecord newRecord)
	{
		ScoredRecord entry = (ScoredRecord)newRecord;
		if (DataRecord.IsValidId(DefaultGoalId))
		{
			entry.GoalId = (Guid)DefaultGoalId;
		}
		if (_winsOnly)
		{
			entry.TypedInformationForm();
		}
		else if (entry.Score == 0)
		{
			entry.Score = 1;
		}
		base.AdjustNewRecord(newRecord);
	}

	public virtual object DefaultGoalId
	{
		get { return _defaultGoalId; }
		set { _defaultGoalId = value; }
	}

	public virtual ProjectDataSet Database
	{
		get { return _Database; }
		set { _Database = value; }
	}

	public override IRecordTable DatabaseTable
	{
		get { return _Database.ProgressEntries; }
	}
}
