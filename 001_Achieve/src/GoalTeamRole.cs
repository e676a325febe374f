using System;
using System.Collections;
using System.Data;
using Dalriza.Achieve;
using Dalriza.Record;

/// <summary>
/// A role in a goal's team (the Objectives table): the goal team counterpart of the dream team
/// roles (TeamRole) and project team roles (ProjectTeamRole), with the same columns under the
/// goal's id. Roles nest under a parent role.
/// </summary>
public class GoalTeamRole : ScheduleRecordBase
{
	private GoalChildRoleCollection childRoles;

	public GoalTeamRole(ProjectDataSet database)
	{
		database.Objectives.InitializeRecord(this);
		if (!DataRecord.IsValidId(RoleId))
			RoleId = Guid.NewGuid();
	}

	public GoalTeamRole(GoalTeamRole original)
	{
		ProjectDataSet database = original.Database;
		if (database == null)
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		database.Objectives.CopyRecord(original, this);
		if (!DataRecord.IsValidId(RoleId))
			RoleId = Guid.NewGuid();
	}

	public GoalTeamRole(DataRowView view, DataViewRecordList list) : base(view, list)
	{
	}

	public GoalTeamRole(DataRow row) : base(row)
	{
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
				SetDatabaseTable(database.Objectives);
		}
	}

	public override DataRecord CopyShallow()
	{
		return new GoalTeamRole(this);
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)DatabaseBase; }
	}

	[Label("RecordId")]
	public override object RecordId
	{
		get { return RoleId; }
		set { RoleId = (Guid)value; }
	}

	public override object ParentId
	{
		get { return ParentRoleId; }
	}

	[Column("RoleId")]
	[FieldName("RoleId")]
	public virtual Guid RoleId
	{
		get { return ToGuid(this[0]); }
		set { this[0] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual Guid GoalId
	{
		get { return ToGuid(this[1]); }
		set { this[1] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	/// <summary>
	/// A missing priority reads as 100000, as for the other team roles.
	/// </summary>
	[Column("Priority")]
	[FieldName("Priority")]
	public virtual int Priority
	{
		get { return Math.Min(ValueOrDefault(this[2], 100000), 100000); }
		set { this[2] = value; }
	}

	[Column("ParentRoleId")]
	[FieldName("ParentRoleId")]
	public virtual Guid ParentRoleId
	{
		get { return ToGuid(this[3]); }
		set { this[3] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("IsExpanded")]
	[FieldName("IsExpanded")]
	public virtual bool IsExpanded
	{
		get { return ValueOrDefault(this[4], true); }
		set { this[4] = value; }
	}

	[Column("Type")]
	[FieldName("Type")]
	public virtual TeamRoleType Type
	{
		get { return (TeamRoleType)ValueOrDefault(this[5], 0); }
		set { this[5] = (int)value; }
	}

	[Column("Title")]
	[FieldName("Title")]
	[SearchableField("Title", SearchableFieldType.String)]
	public virtual string Title
	{
		get { return ValueOrDefault(this[6], string.Empty); }
		set { this[6] = value; }
	}

	[Column("Description")]
	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.String)]
	public virtual string Description
	{
		get { return ValueOrDefault(this[7], string.Empty); }
		set { this[7] = value; }
	}

	[Column("IdealCandidate")]
	[FieldName("IdealCandidate")]
	public virtual string IdealCandidate
	{
		get { return ValueOrDefault(this[8], string.Empty); }
		set { this[8] = value; }
	}

	[Column("Candidates")]
	[FieldName("Candidates")]
	public virtual string Candidates
	{
		get { return ValueOrDefault(this[9], string.Empty); }
		set { this[9] = value; }
	}

	[Column("IsFilled")]
	[FieldName("IsFilled")]
	public virtual bool IsFilled
	{
		get { return ValueOrDefault(this[10], false); }
		set { this[10] = value; }
	}

	[Column("PersonName")]
	[FieldName("PersonName")]
	public virtual string PersonName
	{
		get { return ValueOrDefault(this[11], string.Empty); }
		set { this[11] = value; }
	}

	[Column("WorkResourceId")]
	[FieldName("WorkResourceId")]
	public virtual Guid WorkResourceId
	{
		get { return ToGuid(this[12]); }
		set { this[12] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	public virtual GoalChildRoleCollection ChildRoles
	{
		get
		{
			if (childRoles == null)
				childRoles = new GoalChildRoleCollection(this);
			return childRoles;
		}
	}

	public class EmptyRoleInfo
	{
	}

	/// <summary>
	/// The roles under one role of a goal team.
	/// </summary>
	public class GoalChildRoleCollection : RecordCollection
	{
		private ProjectDataSet database;
		private GoalTeamRole parent;

		public GoalChildRoleCollection(GoalTeamRole parent)
		{
			this.database = parent.Database;
			this.parent = parent;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter("ParentRoleId", RecordFilterOperator.Equal, parent.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable()
		{
			return database.Objectives;
		}

		protected override void AssociateRecord(DataRecord record)
		{
			((GoalTeamRole)record).ParentRoleId = parent.RoleId;
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			((GoalTeamRole)record).ParentRoleId = Guid.Empty;
			InvalidateCache();
		}
	}
}

/// <summary>
/// A limiting belief of a goal (the LimitingBeliefs table): what holds the goal back, with a
/// title and a description.
/// </summary>
public class GoalListRecord : ScheduleRecordBase
{
	public GoalListRecord(ProjectDataSet database)
	{
		database.LimitingBeliefs.InitializeRecord(this);
		if (!DataRecord.IsValidId(LimitingBeliefId))
			LimitingBeliefId = Guid.NewGuid();
	}

	public GoalListRecord(GoalListRecord original)
	{
		ProjectDataSet database = original.Database;
		if (database == null)
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		database.LimitingBeliefs.CopyRecord(original, this);
		if (!DataRecord.IsValidId(LimitingBeliefId))
			LimitingBeliefId = Guid.NewGuid();
	}

	public GoalListRecord(DataRowView view, DataViewRecordList list) : base(view, list)
	{
	}

	public GoalListRecord(DataRow row) : base(row)
	{
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
				SetDatabaseTable(database.LimitingBeliefs);
		}
	}

	public override DataRecord CopyShallow()
	{
		return new GoalListRecord(this);
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)DatabaseBase; }
	}

	[Label("RecordId")]
	public override object RecordId
	{
		get { return LimitingBeliefId; }
		set { LimitingBeliefId = (Guid)value; }
	}

	[Column("LimitingBeliefId")]
	[FieldName("LimitingBeliefId")]
	public virtual Guid LimitingBeliefId
	{
		get { return ToGuid(this[0]); }
		set { this[0] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual Guid GoalId
	{
		get { return ToGuid(this[1]); }
		set { this[1] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("Title")]
	[FieldName("Title")]
	[SearchableField("Title", SearchableFieldType.String)]
	public virtual string Title
	{
		get { return ValueOrDefault(this[2], string.Empty); }
		set { this[2] = value; }
	}

	[Column("Description")]
	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.String)]
	public virtual string Description
	{
		get { return ValueOrDefault(this[3], string.Empty); }
		set { this[3] = value; }
	}
}
