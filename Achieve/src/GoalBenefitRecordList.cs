/// <summary>
/// Supplies records of the Benefits table as a filterable record list. The constructor lets the
/// Benefits table fill the list under the given criteria before initializing it. Each FilterOn call
/// swaps one named select criterion, remembers the id as a default for new rows and refreshes, and
/// AdjustNewRecord later stamps those defaults onto added records.
/// </summary>
public class GoalBenefitRecordList : DataViewRecordList {
	private ProjectDataSet database;
	private object defaultGoalIdValue;
	private object defaultParentBenefitIdValue;
	public GoalBenefitRecordList(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) {
		database.Benefits.InitializeCollection(this, criteria);
		this.Initialize();
	}
	/// <summary>
	/// Removing the named criterion first makes repeated calls replace the goal filter instead of
	/// stacking it; a null id clears the filter and the default, leaving only the other criteria in
	/// force.
	/// </summary>
	public virtual void FilterOnGoalId(object sender) {
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));
		if (sender != null) {
			// The criterion is created under the same name that RemoveSelectCriteria uses above,
			// so the next call can find and drop it.
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, sender);
			this.AddSelectCriteria(criteria);
		}
		this.DefaultGoalId = sender;
		this.Refresh();
	}
	/// <summary>
	/// Works like FilterOnGoalId but on its own named criterion, so a goal filter and a parent
	/// filter can be active together.
	/// </summary>
	public virtual void FilterOnParentBenefitId(object sender) {
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"));
		if (sender != null) {
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, sender);
			this.AddSelectCriteria(criteria);
		}
		this.DefaultParentBenefitId = sender;
		this.Refresh();
	}
	public override string GetNameLevelExpansionColumn() {
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}
	/// <summary>
	/// Runs the criteria against the whole Benefits table, then maps each hit to this list's record
	/// for the same DataRow. Hits with no record in this list are dropped, so the result can be
	/// shorter than the query but keeps its order.
	/// </summary>
	public System.Collections.ArrayList FindRecords(Dalriza.Record.RecordSelectCriteria criteria) {
		System.Collections.ArrayList found = Database.Benefits.SelectBase(criteria);
		System.Collections.ArrayList records = new System.Collections.ArrayList(found.Count);
		DataRecord record;
		foreach (DataRecord view in found) {
			record = this.FindMatchingRecord(view.DataRow);
			if (record != null) {
				records.Add(record);
			}
		}
		return records;
	}
	protected override DataRecord CreateRecord(System.Data.DataRowView view) {
		return new ActivityRecord(view, this);
	}
	protected override System.Type GetRecordComponentType() {
		return typeof(ActivityRecord);
	}
	/// <summary>
	/// A stored default is applied only when DataRecord.IsValidId accepts it. The value is cast to Guid, so
	/// the filter ids must be Guids. The base adjustment runs last.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord e) {
		BenefitRecord benefit = (BenefitRecord)e;
		if (DataRecord.IsValidId(this.DefaultGoalId)) {
			benefit.GoalId = (System.Guid)this.DefaultGoalId;
		}
		if (DataRecord.IsValidId(this.DefaultParentBenefitId)) {
			benefit.ParentBenefitId = (System.Guid)this.DefaultParentBenefitId;
		}
		base.AdjustNewRecord(e);
	}
	public override bool HasNameLevelExpansionColumn {
		get {
			return true;
		}
	}
	public override bool SupportsParentChildRelationships {
		get {
			return true;
		}
	}
	/// <summary>
	/// Written by FilterOnGoalId, including null when that filter is cleared, and read by
	/// AdjustNewRecord.
	/// </summary>
	public virtual object DefaultGoalId {
		get {
			return this.defaultGoalIdValue;
		}
		set {
			this.defaultGoalIdValue = value;
		}
	}
	public virtual object DefaultParentBenefitId {
		get {
			return this.defaultParentBenefitIdValue;
		}
		set {
			this.defaultParentBenefitIdValue = value;
		}
	}
	public virtual ProjectDataSet Database {
		get {
			return this.database;
		}
		set {
			this.database = value;
		}
	}
	/// <summary>
	/// Reads the field directly rather than through the virtual Database property.
	/// </summary>
	public override IRecordTable DatabaseTable {
		get {
			return database.Benefits;
		}
	}
}
