using System;
using System.Collections;
using System.Data;
using Dalriza.Achieve;
using Dalriza.Record;

/// <summary>
/// A role in a goal's team (the Objectives table): a dream team role (TeamRole) with the same
/// columns under the goal's id, kept in the goal team's own table. Roles nest under a parent role.
/// </summary>
public class GoalTeamRole : TeamRole
{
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

	/// <summary>
	/// The role alone, as for other records: the dream team role's deep copy copies dream roles.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable copies)
	{
		DataRecord copy = CopyShallow();
		if (copies != null)
			copies[this] = copy;
		return copy;
	}

	public override DataRecord ParentRecord
	{
		get { return Database != null && HasPotentialParentInCollection() ? Database.Objectives.FindById(ParentRoleId) : null; }
	}

	/// <summary>
	/// Goal roles keep the kind their table gives, not the dream team role's.
	/// </summary>
	public override int RecordType
	{
		get { return DatabaseTable != null ? DatabaseTable.RecordType : 0; }
	}

	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual Guid GoalId
	{
		get { return DreamId; }
		set { DreamId = value; }
	}

	protected override RoleChildRoleCollection CreateChildRolesCollection()
	{
		return new GoalChildRoleCollection(this);
	}

	/// <summary>
	/// The roles under one role of a goal team.
	/// </summary>
	public class GoalChildRoleCollection : RoleChildRoleCollection
	{
		private GoalTeamRole parent;

		public GoalChildRoleCollection(GoalTeamRole parent) : base(parent)
		{
			this.parent = parent;
		}

		public override IRecordTable GetTable()
		{
			return parent.Database.Objectives;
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
