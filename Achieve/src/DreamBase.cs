using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;
using Dalriza.Achieve.DGP;

public partial class DreamBase : ScheduleRecordBase			//  Dream object
{
  private ChildDreamCollection m_ChildDreams;
  private DreamRecord m_MasterDream;
  private DreamImpactCollection m_DreamImpacts;
  private DreamTeamCollection m_DreamTeam;
  private ResultArea m_ResultArea;
  private object m_ResultAreaId;
  private object m_ParentDreamId;
  //************************************************************************
  //*	Initial object construction.
  //************************************************************************
  public DreamBase(ProjectDataSet pvcDatabase) : base() {
    // The table fills in the column defaults first; an id is generated only if none was set, so a
    // default id from the table is kept.
    pvcDatabase.Dreams.InitializeRecord(this);
		if (!DataRecord.IsValidId(DreamId)) {
			DreamId = System.Guid.NewGuid();
		}
  }

  //************************************************************************
  //*	Initial object construction from previous instance.
  //************************************************************************
  public DreamBase(DreamBase pvcDream)
    : base() {
    ProjectDataSet pvcDatabase =
      pvcDream.Database;

    // Copying needs the source's database to set up the new row; a source that is detached from
    // one is rejected.
    if (pvcDatabase != null) {
      pvcDatabase.Dreams.CopyRecord(pvcDream, this);
			if (!DataRecord.IsValidId(DreamId)) {
				DreamId = System.Guid.NewGuid();
			}
    }
    else {
      System.ArgumentException pvcInvalidArgumentException =
        new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
      throw pvcInvalidArgumentException;
    }
  }

  //************************************************************************
  //*	Initial object construction from DataRowView.
  //************************************************************************
  public DreamBase(DataRowView pvcDataRowView, DataViewRecordList pvcCollection) : base(pvcDataRowView, pvcCollection) {
		// Records loaded from a row without an id get a fresh one, so every DreamBase has a non-empty
		// DreamId after construction.
		if (!DataRecord.IsValidId(DreamId)) {
			DreamId = System.Guid.NewGuid();
		}
  }

  //************************************************************************
  //*	Initial object construction from DataRow.
  //************************************************************************
  public DreamBase(DataRow pvcDataRow)
    : base(pvcDataRow) {
		if (!DataRecord.IsValidId(DreamId)) {
			DreamId = System.Guid.NewGuid();
		}
  }

  //************************************************************************
  //*	Returns a new object that is a copy of the present object.
  //************************************************************************
  public override DataRecord CopyShallow() {
    // The copy is built from this object cast to DreamRecord; the cast throws for a plain DreamBase.
    DreamRecord pvcCopy =
      new DreamRecord(
        (DreamRecord)this);	//  Shallow copy constructor.
    return pvcCopy;
  }

	/// <summary>
	/// Returns a new deep copy of this Dream and its subordinate objects.
	/// </summary>
	/// <returns>A new Dream object that is a copy of the the present object.</returns>
  public override DataRecord CopyDeep(Hashtable replacements) {
		// A fresh table is used when none is given, so a top-level deep copy starts with no known
		// replacements.
		if (replacements == null) {
			replacements = new Hashtable();
		}
    DreamRecord pvcCopy =
      (DreamRecord)CopyShallow();
		// Children, impacts and team members are copied through the shared replacements table so
		// that a record reached twice is copied only once.
		ReplaceCopyReferences(pvcCopy, replacements);
    return pvcCopy;
  }

  //************************************************************************
  //*	Locates any Record on any Searchable Result belonging to the present 
  //*	object that contains a specified text string, and may also be a 
  //*	member of a specified class.
  //************************************************************************
  //*	szPrevious	Search a set of Records preciding the present Record 
  //*							in the input sequence.
  //*	arrFoundObjects
  //*							A null reference designates no preceding set of Records.
  //*	szText			Find Records that contain szText.
  //*	szClientRecordType
  //*							Find Records that are a member of szClientRecordType.
  //*	valueContext1
  //*							Record context from parent records to be used as criteria
  //*							in locating a Record.
  //*	valueContext2
  //*							Additional context from parent records to be used as 
  //*							criteria in locating a Record.
  //*	valueReference	A specified Record.  In conjunction with valueContext1 
  //*							and valueContext2 they combine to specified a
  //*							particluar search result.
  //************************************************************************
  public override void PerformSearch(
    SearchContext psiSearchInfo, ArrayList arrFoundRecords,
    string szText, string szClientRecordType, string szPrevious,
    object valueContext1, object valueContext2, object valueReference) {

    // Missing search text and contexts default to this dream's display name and to this record
    // itself; the record type is always replaced with "Dream".
    if (szText == null) {
      szText = RecordDisplayName;
    }
    szClientRecordType = RecordTypeDisplayName;
    if (valueContext1 == null) {
      valueContext1 = this;
    }
    if (valueContext2 == null) {
      valueContext2 = this;
    }

    base.PerformSearch(
      psiSearchInfo, arrFoundRecords,
      szText, szClientRecordType, szPrevious,
      valueContext1, valueContext2, valueReference);
  }
	public override object SaveParentState() {
		return new ParentStateSnapshot(ParentDreamId, this);
	}

	public class ParentStateSnapshot : RecordParentState {
		private System.Guid m_ResultAreaId;
		public ParentStateSnapshot(object oldId, DreamBase dream) : base(oldId) {
			SaveState(dream);
		}

		/// <summary>
		/// Captures both the parent link and the result area, because changing one can change the
		/// other through the ResultAreaId setter.
		/// </summary>
		public virtual void SaveState(DreamBase dream) {
			SetParentId(dream.ParentDreamId);
			this.m_ResultAreaId = dream.ResultAreaId;
		}

		public virtual void RestoreState(DreamBase dream) {
			// The parent id is restored from ParentId cast to Guid, not from the old id
			// passed to the base constructor; ResultAreaId is restored from the saved field.
			dream.ParentDreamId = (Guid)ParentId;
			dream.ResultAreaId = this.m_ResultAreaId;
		}
	}

	/// <summary>
	/// Snapshots made by SaveParentState are restored here; any other state object is left to the
	/// base class.
	/// </summary>
	public override void RestoreParentState(object oldValue) {
		ParentStateSnapshot oldState = oldValue as ParentStateSnapshot;
		if (oldState != null) {
			oldState.RestoreState(this);
		}
		else {
			base.RestoreParentState(oldValue);
		}
	}

  //************************************************************************
  //*	Returns a dream subrecord from the database.
  //************************************************************************
  public static DreamRecord LoadById(
    ProjectDataSet pvcAchieveDatabase,
    Guid pvcDreamId) {
    return pvcAchieveDatabase.Dreams.FindById(pvcDreamId);		
	}

	public static ArrayList LoadByCriteria(
    ProjectDataSet pvcAchieveDatabase,
		RecordSelectCriteria pvcSelectCriteria) {
    return pvcAchieveDatabase.Dreams.SelectBase(pvcSelectCriteria);
  }

  //************************************************************************
  //*	Returns a System.Reflection information block associated with specified 
  //*	database column name.
  //************************************************************************
	public override PropertyInfo GetProperty(string szPropertyName) {
		ProjectDataSet pvcDatabase =
      Database;
		return pvcDatabase.Dreams.GetPropertyInfo(szPropertyName);
	}

  //************************************************************************
  //*	Returns an array of System.Reflection information blocks associated with 
  //*	specified database column names.
  //************************************************************************
  public override PropertyInfo[] GetProperties(params string[] szPropertyNames) {
    ProjectDataSet pvcDatabase =
      Database;
    return pvcDatabase.Dreams.GetPropertyInfos(szPropertyNames);
  }
  //************************************************************************
  //*	Returns a value indicating that a specified field value indicates a 
  //*	null database field.
  //************************************************************************
  public static object ReadNullableValue(DataRow pvcDataRow) {
    object pvcFieldValue =
      pvcDataRow["DreamId"];
    if (pvcFieldValue is System.DBNull) {
      return null;
    }
    else {
      return pvcFieldValue;
    }
  }

  //************************************************************************
  //*	Returns a value indicating that a specified field version value 
  //*	indicates a null database field.
  //************************************************************************
  public static object ReadNullableVersionedValue(DataRow pvcDataRow, DataRowVersion pvcDataRowVersion) {
    object pvcFieldValue =
      pvcDataRow["DreamId", pvcDataRowVersion];
    if (pvcFieldValue is System.DBNull) {
      return null;
    }
    else {
      return pvcFieldValue;
    }
  }

	public override bool HasPotentialParentInCollection() {
		return DataRecord.IsValidId(ParentDreamId);
	}
  //************************************************************************
  //*	Returns the collection of names of fields that comprise the natural 
  //*	key.
  //************************************************************************
  protected override ArrayList GetIDFieldNames() {
    // The natural key includes the parent and result area besides DreamId, so moving a dream
    // changes its key.
    string[] strs =
      new string[3];
    strs[0] = "DreamId";
    strs[1] = "ResultAreaId";
    strs[2] = "ParentDreamId";
    return new ArrayList(strs);
  }
  //************************************************************************
  //*	Replaces objects contained on this object with with copies of themselves.
  //************************************************************************
  private void ReplaceCopyReferences(DreamRecord copy, Hashtable replacements) {
		// Without a database no subordinate records can be found, so the copy stays shallow.
		ProjectDataSet database =
			Database;
		if (database != null) {
			RecordSelectCriteria selectCriteria;

			selectCriteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			selectCriteria.AddRecordIdFilter(
				"ParentDreamId",
				RecordFilterOperator.EqualTo,
				RecordId);
			// Child dreams are found by ParentDreamId, while impacts and team members below are
			// found by DreamId.
			foreach (DreamRecord record in database.Dreams.SelectBase(selectCriteria)) {
				DreamRecord recordCopy = (DreamRecord)CopyRelatedRecord(record, "ParentDreamId", replacements);
				// A null result means this record was already copied earlier through the
				// replacements table, so it is not re-parented again.
				if (recordCopy != null) {	//	Is it a fresh copy?
					recordCopy.ParentDreamId = copy.DreamId;
				}
			}

			selectCriteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			selectCriteria.AddRecordIdFilter(
				"DreamId",
				RecordFilterOperator.EqualTo,
				RecordId);
			foreach (ImpactSummaryRecord record in database.Impacts.SelectBase(selectCriteria)) {
				ImpactSummaryRecord recordCopy = (ImpactSummaryRecord)CopyRelatedRecord(record, "DreamId", replacements);
				if (recordCopy != null) {	//	Is it a fresh copy?
					recordCopy.DreamId = copy.DreamId;
				}
			}

			selectCriteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			selectCriteria.AddRecordIdFilter(
				"DreamId",
				RecordFilterOperator.EqualTo,
				RecordId);
			foreach (DreamTeamRole record in database.TeamRoles.SelectBase(selectCriteria)) {
				DreamTeamRole recordCopy = (DreamTeamRole)CopyRelatedRecord(record, "DreamId", replacements);
				if (recordCopy != null) {	//	Is it a fresh copy?
					recordCopy.DreamId = copy.DreamId;
				}
			}
		} 
  }

  //************************************************************************
  //*	Initiates a deep search within the present object.
  //************************************************************************
  protected override void DeepSearchHelper(
    SearchContext psiSearchInfo, string szClientRecordType,
    object valueContext1, object valueContext2) {
    ProjectDataSet database =
      Database;

    if (database != null) {
      // Each subordinate table is searched only while the search still asks to continue, so a hit
      // in child dreams can stop the impact and team searches.
      if (psiSearchInfo.ContinueSearch) {
        // Tables that are searched from the top level are skipped here, so their records are not
        // found twice.
        if (database.IsNotTopSearchableTable(database.Dreams)) {
          RecordSelectCriteria selectCriteria =
          new RecordSelectCriteria(true);	//	Sets inner joint mode.
          selectCriteria.AddRecordIdFilter(
            "ParentDreamId",
            RecordFilterOperator.EqualTo,
            RecordId);
          database.Dreams.Search(
            selectCriteria, psiSearchInfo, szClientRecordType,
            this, valueContext1, valueContext2);
        }
        if (psiSearchInfo.ContinueSearch) {
          if (database.IsNotTopSearchableTable(database.Impacts)) {
            RecordSelectCriteria selectCriteria =
            new RecordSelectCriteria(true);	//	Sets inner joint mode.
            selectCriteria.AddRecordIdFilter(
              "DreamId",
              RecordFilterOperator.EqualTo,
              RecordId);
            database.Impacts.Search(
              selectCriteria, psiSearchInfo, szClientRecordType,
              this, valueContext1, valueContext2);
          }
          if (psiSearchInfo.ContinueSearch) {
            if (database.IsNotTopSearchableTable(database.TeamRoles)) {
              RecordSelectCriteria selectCriteria =
              new RecordSelectCriteria(true);	//	Sets inner joint mode.
              selectCriteria.AddRecordIdFilter(
                "DreamId",
                RecordFilterOperator.EqualTo,
                RecordId);
              database.TeamRoles.Search(
                selectCriteria, psiSearchInfo, szClientRecordType,
                this, valueContext1, valueContext2);
            }
          }
        }
      }
    }
  } 

  public override void SetExpansionState(bool blnIsExpanded) {
    IsExpanded = blnIsExpanded;
  }

  public override bool GetExpansionState() {
    return IsExpanded;
  }

  //************************************************************************
  //*	Propagates inherited values from the parent record to the current
  //*	record.
  //************************************************************************
  public override void PropagateValues(DataRecord parentRecord) {
    DreamBase parentDream = parentRecord as DreamBase;
    if (parentDream == null) {
      return;
    }
    // Only writes when the value differs, which avoids running the ResultAreaId setter, and its
    // recursion into children, for nothing.
    if (!ResultAreaId.Equals(parentDream.ResultAreaId)) {
      ResultAreaId =
      parentDream.ResultAreaId;	//	Could be Guid.Empty
    }
  }

	/// <summary>
	/// Unlike PropagateValues, this always writes the parent's result area, even when it is
	/// unchanged.
	/// </summary>
	public override void PropagateRelatedProperties(DataRecord parentRecord) {
		DreamBase parentDream = parentRecord as DreamBase;
		if (parentDream != null) {
			ResultAreaId = parentDream.ResultAreaId;	//	Could be Guid.Empty
		}
	}

  //************************************************************************
  //*	Returns the record type-specific "Priority" value.
  //************************************************************************
	public override int GetPriority() {
		return Priority;
	}
  //************************************************************************
  //*	Returns the record type-specific "IsCompleted" value.
  //************************************************************************
	public override bool GetPriorityCompleted() {
		return IsCompleted;
	}

	/// <summary>
	/// With a table attached, children are queried by ParentDreamId; otherwise the base class
	/// decides.
	/// </summary>
	public override ArrayList GetChildRecords() {
		if (DatabaseTable != null) {
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter("ParentDreamId", RecordFilterOperator.EqualTo, DreamId);
			return DatabaseTable.SelectBase(criteria);
		}
		else {
			return base.GetChildRecords();
		}
	}

	protected override void InitializeDatabaseTable() {
		DataSet set = DataSet;
		if (set != null) {
			// The owning database is read from the DataSet's extended properties under "Database";
			// nothing is set when the record has no DataSet or that entry is missing.
			ProjectDataSet database = (ProjectDataSet)set.ExtendedProperties["Database"];
			if (database != null) {
				SetDatabaseTable(database.Dreams);
			}
		}
	}

	/// <summary>
	/// The base runs first so that ParentRecord already reflects the new parent before values are
	/// copied from it.
	/// </summary>
	protected override void ParentChanged() {
		base.ParentChanged();
		// The cast throws if the parent record is not a DreamBase; a null parent skips propagation.
		DreamBase parentDream = (DreamBase)ParentRecord;
		if (parentDream != null) {
			PropagateValues(parentDream);
		}
	}

	/// <summary>
	/// Related records are siblings: the same result area and the same parent dream, which matches
	/// DreamPrioritizer.AreRelated.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria() {
		RecordSelectCriteria criteria =
			new RecordSelectCriteria(true);	//	Sets inner joint mode.
		//	Only needed prioritization within the parent element.
		criteria.AddRecordIdFilter(
			"ResultAreaId",
			RecordFilterOperator.EqualTo,
			ResultAreaId);
		criteria.AddRecordIdFilter(
			"ParentDreamId",
			RecordFilterOperator.EqualTo,
			ParentDreamId);
		return criteria;
	}

	/// <summary>
	/// Relaxed mode drops the parent filter, so prioritization covers every dream in the result
	/// area rather than only siblings under one parent.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool relaxedMode) {
		RecordSelectCriteria criteria =
			new RecordSelectCriteria(true);	//	Sets inner joint mode.
		criteria.AddRecordIdFilter(
			"ResultAreaId",
			RecordFilterOperator.EqualTo,
			ResultAreaId);
		//	Only needed prioritization within the parent element.
		if (!relaxedMode) {
			criteria.AddRecordIdFilter(
				"ParentDreamId",
				RecordFilterOperator.EqualTo,
				ParentDreamId);
		}
		// A further filter on a boolean field equal to false narrows the set that is prioritized.
		criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"),
			RecordFilterOperator.EqualTo, false);
		return criteria;
	}

	protected class DreamPrioritizer : RecordPriorityManager {
    public DreamPrioritizer()
      : base() {
    }
		/// <summary>
		/// Two dreams are related only when both are DreamBase and share both result area and parent
		/// id; two top-level dreams with empty ids are related.
		/// </summary>
		public override bool AreRelated(DataRecord record1, DataRecord record2) {
			DreamBase theDream1 = record1 as DreamBase;
			DreamBase theDream2 = record2 as DreamBase;
			if (theDream1 == null || theDream2 == null) {
				return false;
			}
			Guid resultAreaId1 = theDream1.ResultAreaId;
			if (!resultAreaId1.Equals(theDream2.ResultAreaId)) {
				return false;
			}
			if (!theDream1.ParentDreamId.Equals(theDream2.ParentDreamId)) {
				return false;
			}
			return true;
		}

		protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record) {
			return ((DreamBase)record).GetPrioritizationRelatedRecordCriteria();
		}

		public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool relaxedMode) {
			return ((DreamBase)record).GetPrioritizationSelectCriteria(relaxedMode);
		}
	}

	//************************************************************************
	//*	Returns the record identifier for the present record.
	//************************************************************************
	[Label("RecordId")]
	public override object RecordId {
		get {
			return DreamId;
		}
		set {
			DreamId = (Guid)value;
		}
	}
	//************************************************************************
	//*	Returns the record parent record of the present record.
	//************************************************************************
	public virtual DreamRecord ParentDream {
		// The in-memory collection is asked first; the database is read only when no collection
		// exists or it has no parent, and both are skipped when ParentDreamId is empty.
		get {
			DataRecord parentDream = null;
			if (HasPotentialParentInCollection()) {
				if (Collection != null) {
					parentDream = Collection.GetParentRecord(this);
				}
				ProjectDataSet database = Database;
				if (parentDream == null && database != null) {
					parentDream = database.Dreams.FindById(ParentId);
				}
			}
			return (DreamRecord)parentDream;
		}
		set {
			SetParent(value);
		}
	}

  //************************************************************************
  //************************************************************************
	public override DataRecord ParentRecord {
		get {
			return ParentDream;
		}
	}
  //************************************************************************
  //************************************************************************
	public override object ParentId {
		get {
			return ParentDreamId;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's numeric identifier.
	//************************************************************************
  [Column("DreamId"),
	FieldName("DreamId")]
  public virtual Guid DreamId {
    get {
      return ScheduleRecordBase.ToGuid(this[0]);
    }
    // An empty Guid is stored as DBNull rather than as a zero Guid; ResultAreaId and ParentDreamId
    // follow the same rule.
    set {
      if (DataRecord.IsValidId(value)) {
        this[0] = value;
      }
      else {
        this[0] = System.DBNull.Value;
      }
    }
	}
  //************************************************************************
  //*	Returns or sets the dream subrecord's all-dream numeric identifier.  
  //*	It is shared on all dream subrecords.
  //************************************************************************
  [Column("UserId"),
  FieldName("UserId")]
  public virtual Guid UserId {
    get {
      return ScheduleRecordBase.ToGuid(this[1]);
    }
    set {
			Guid emptyId =
				Guid.Empty;
      // Guid.Empty is stored as DBNull, so a cleared user id reads back as empty through ToGuid.
      if (emptyId.Equals(value)) {
        this[1] = DBNull.Value;
      }
      else {
        this[1] = value;
      }
    }
  }
	//************************************************************************
	//*	Returns or sets the dream subrecord's result area identifier.
	//************************************************************************
  [FieldName("ResultAreaId"),
	Column("ResultAreaId")]
  public virtual Guid ResultAreaId {
    get {
      return ScheduleRecordBase.ToGuid(this[2]);
    }
    set { 
      if (DataRecord.IsValidId(value)) {
        this[2] = value;
      }
      else {
        this[2] = System.DBNull.Value;
      }
			// Children follow the new result area before the parent link is checked, so a whole
			// subtree keeps one result area; each child's setter recurses into its own children in
			// turn.
			ArrayList children =
				GetChildRecords();
			if (children != null) {
				foreach (DreamBase dream in children) {
					dream.ResultAreaId = value;
				}
			}
			// A dream whose result area no longer matches its parent's is detached from that
			// parent, so nesting never crosses result areas.
			DreamBase parentDream =
				(DreamBase)ParentRecord;
			if (parentDream != null) {
				// The raw value is compared, so setting Guid.Empty while the parent has no result
				// area keeps the link, because both read back as empty.
				if (!value.Equals(parentDream.ResultAreaId)) {
					SetParent(null);
				}
			}
		}
	}

  //************************************************************************
  //*	Returns or sets the dream subrecord's title.
  //************************************************************************
  [FieldName("Title"),
	SearchableField("Title", SearchableFieldType.GeneralizedString), 
  Column("Title")]
  public virtual string Title {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
    }
    set { 
      this[3] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	definition.
  //************************************************************************
  [Column("Definition"),
	FieldName("Definition"),
  SearchableField("Definition",
    SearchableFieldType.GeneralizedString)]
  public virtual string Definition {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
    }
    set { 
      this[4] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's priority of accomplishment.
  //************************************************************************
  [Column("Priority"),
	FieldName("Priority")]
  public virtual int Priority {
    get {
      object oPriority =
      this[5];
      // An unset priority reads as 100000, and stored values are capped there, so the getter never
      // returns more than 100000; for example, 250000 reads as 100000.
      if (oPriority is System.DBNull) {
        return 100000;
      }
      return Math.Min((int)oPriority, 100000);
    }
    set {
      // The setter stores the value as given, with no cap, so what is read back can differ from
      // what was written.
      this[5] = value;
    }
  }

	//************************************************************************
	//*	Returns or sets textual representation of Priority.
	//************************************************************************
  [FieldName("PriorityText")]
	[Label("PriorityText")]
  public virtual string PriorityText {
    get {
      int iPriority =
      Priority;
      return ScheduleRecordBase.PriorityToText(iPriority);
    }
    set { 
      Priority =
        ScheduleRecordBase.PriorityFromText(value);
    }
  }

  //************************************************************************
  //*	Returns or sets the dream subrecord's parent identifier.
  //************************************************************************
  [FieldName("ParentDreamId"),
	Column("ParentDreamId")]
  public virtual Guid ParentDreamId {
    get {
      return ScheduleRecordBase.ToGuid(this[6]);
    }
    set {
      if (DataRecord.IsValidId(value)) {
        this[6] = value;
      }
      else {
        this[6] = System.DBNull.Value;
      }
    }
  }

	//************************************************************************
	//*	Returns or sets the dream subrecord's display expansion state.
	//************************************************************************

  [Column("IsExpanded"),
	FieldName("IsExpanded")]
  public virtual bool IsExpanded {
    get {
      // An unset expansion flag reads as expanded.
      return ScheduleRecordBase.ValueOrDefault(this[7], true);
    }
    set {
      this[7] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's
  //*	overall purpose.
  //************************************************************************
  [Column("Purpose"),
	FieldName("Purpose"),
  SearchableField("Purpose",
    SearchableFieldType.GeneralizedString)]
  public virtual string Purpose {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[8], string.Empty);
    }
    set { 
      this[8] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets an indication that the dream subrecord has a 
  //*	definition date.
  //************************************************************************
  [FieldName("HasDefinitionDate")]
  public virtual bool HasDefinitionDate {
    get {
      // The date properties have no setter; these flags tell whether the column holds DBNull
      // before the date is read.
      return !(this[9] is System.DBNull);
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	definition date.
  //************************************************************************
  [FieldName("DefinitionDate"),
	Column("DefinitionDate"),
  SearchableField("DefinitionDate",
    SearchableFieldType.Date)]
  public virtual System.DateTime DefinitionDate {
    get {
      return ScheduleRecordBase.ToDateTime(this[9]);
    }
    set
    {
      this[9] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
    }
  }
	//************************************************************************
	//*	Returns or sets the dream subrecord's vision for the 
	//*	idealized outer experience.
	//************************************************************************
	[FieldName("OuterExperienceVision"),
	Column("OuterExperienceVision"),
	SearchableField("OuterExperienceVision",
	SearchableFieldType.GeneralizedString)]
	public virtual string OuterExperienceVision {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[10], string.Empty);
		}
		set {
			this[10] = value;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's vision for the 
	//*	idealized inner experience.
	//************************************************************************
	[FieldName("InnerExperienceVision"),
	Column("InnerExperienceVision"),
	SearchableField("InnerExperienceVision",
	SearchableFieldType.GeneralizedString)]
	public virtual string InnerExperienceVision {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[11], string.Empty);
		}
		set {
			this[11] = value;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's specification of the project's 
	//*	benefits in terms of outer experiences.
	//************************************************************************
	[FieldName("OuterExperienceBenefits"),
	Column("OuterExperienceBenefits"),
	SearchableField("OuterExperienceBenefits",
	SearchableFieldType.GeneralizedString)]
	public virtual string OuterExperienceBenefits {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[12], string.Empty);
		}
		set {
			this[12] = value;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's specification of the project's 
	//*	benefits in terms of inner experiences.
	//************************************************************************
	[FieldName("InnerExperienceBenefits"),
	Column("InnerExperienceBenefits"),
	SearchableField("InnerExperienceBenefits",
	SearchableFieldType.GeneralizedString)]
	public virtual string InnerExperienceBenefits {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[13], string.Empty);
		}
		set {
			this[13] = value;
		}
	}
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	idealized definition.
  //************************************************************************
  [Column("IdealizedDefinition"),
	FieldName("IdealizedDefinition"),
  SearchableField("IdealizedDefinition",
    SearchableFieldType.GeneralizedString)]
  public virtual string IdealizedDefinition {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[14], string.Empty);
    }
    set { 
      this[14] = value;
    }
  }
	//************************************************************************
	//*	Returns or sets the dream subrecord's general price.
	//************************************************************************
	[FieldName("PriceGeneral"),
	Column("PriceGeneral"),
	SearchableField("PriceGeneral",
	SearchableFieldType.GeneralizedString)]
	public virtual string PriceGeneral {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[15], string.Empty);
		}
		set {
			this[15] = value;
		}
	}
  //************************************************************************
  //*	Returns or sets the dream subrecord's sacrifices needed.
  //************************************************************************
  [FieldName("PriceSacrifices"),
	Column("PriceSacrifices"),
  SearchableField("PriceSacrifices",
    SearchableFieldType.GeneralizedString)]
  public virtual string PriceSacrifices {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[16], string.Empty);
    }
    set { 
      this[16] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	Commitment to pay the price.
  //************************************************************************
  [Column("PriceCommitment"),
	FieldName("PriceCommitment"),
  SearchableField("PriceCommitment",
    SearchableFieldType.GeneralizedString)]
  public virtual string PriceCommitment {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[17], string.Empty);
    }
    set { 
      this[17] = value;
    }
  }

	//************************************************************************
	//*	Returns or sets the dream subrecord's 
	//*	reason for paying the price.
	//************************************************************************
	[FieldName("PriceReason"),
	Column("PriceReason"),
	SearchableField("PriceReason",
	SearchableFieldType.GeneralizedString)]
	public virtual string PriceReason {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[18], string.Empty);
		}
		set {
			this[18] = value;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's 
	//*	strategy.
	//************************************************************************
	[Column("Strategy"),
	FieldName("Strategy"),
	SearchableField("Strategy",
	SearchableFieldType.GeneralizedString)]
	public virtual string Strategy {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[19], string.Empty);
		}
		set {
			this[19] = value;
		}
	}
	//************************************************************************
	//*	Returns or sets an indication that the dream subrecord has a 
	//*	completion date.
	//************************************************************************
	[FieldName("HasDateCompleted")]
	public virtual bool HasDateCompleted {
		get {
			return !(this[20] is System.DBNull);
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's 
	//*	completion date.
	//************************************************************************
	[FieldName("DateCompleted"),
	Column("DateCompleted"),
	SearchableField("DateCompleted",
	SearchableFieldType.Date)]
	public virtual System.DateTime DateCompleted {
		get {
			return ScheduleRecordBase.ToDateTime(this[20]);
		}
		set
		{
			this[20] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}
	//************************************************************************
	//*	Returns or sets the dream subrecord's 
	//*	status.
	//************************************************************************
  [FieldName("Status")]
  public virtual DreamGoalStatus Status {
    get {
      // An unset status reads as the zero value of DreamGoalStatus.
      return (DreamGoalStatus)ScheduleRecordBase.ValueOrDefault(this[21], (int)DreamGoalStatus.New);
    }
    set {
      this[21] =
        (int)value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's status encoded as an int.
  //************************************************************************
  [Column("Status")]
  public virtual int StatusAsint {
    get {
      return (int)Status;
    }
    set {
      Status =
        (DreamGoalStatus)value;
    }
  }
  //************************************************************************
  //*	Returns a string representing the specified DreamGoalStatus value.
  //************************************************************************
  public static string StatusToText(DreamGoalStatus eStatus) {
    string szDreamTypeString =
      EnumDescription.GetName(eStatus);
    return szDreamTypeString;
  }

  //************************************************************************
  //*	Returns a DreamGoalStatus value from the specified string value.
  //************************************************************************
  public static DreamGoalStatus StatusFromText(string szDreamTypeString) {
    DreamGoalStatus eStatus =
      (DreamGoalStatus)EnumDescription.GetValue(
        typeof(DreamGoalStatus), szDreamTypeString);
    return eStatus;
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	status in text form.
  //************************************************************************
  [FieldName("StatusText"),
	Label("StatusText")]
  public virtual string StatusText {
    get {
      return StatusToText(Status);
    }
    set { 
      Status = StatusFromText(value);
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	postponement reason.
  //************************************************************************
  [FieldName("PostponementReason"),
	Column("PostponementReason"),
  SearchableField("PostponementReason",
    SearchableFieldType.GeneralizedString)]
  public virtual string PostponementReason {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[22], string.Empty);
    }
    set { 
      this[22] = value;
    }
  }
  //************************************************************************
  //*	Returns or sets the dream subrecord's 
  //*	cancellation reason.
  //************************************************************************
  [FieldName("CancellationReason"),
	Column("CancellationReason"),
  SearchableField("CancellationReason",
    SearchableFieldType.GeneralizedString)]
  public virtual string CancellationReason {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[23], string.Empty);
    }
    set { 
      this[23] = value;
    }
  }
	//************************************************************************
	//*	Returns or sets an indication that the dream subrecord is completed.
	//************************************************************************
	[FieldName("IsCompleted"), Column("IsCompleted")]
	public virtual bool IsCompleted {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[24], false);
		}
		set {
			this[24] = value;
		}
	}

  //************************************************************************
  //*	Returns this object's result area.
  //************************************************************************
  protected ResultArea GetResultArea() {
    // The cached result area is reused only while ResultAreaId matches the id it was loaded for;
    // otherwise it is dropped and reloaded.
    object pvcId =
      ResultAreaId;
		if (m_ResultArea != null) {
			if (pvcId != null && pvcId.Equals(m_ResultAreaId)) {
				return m_ResultArea;
			}
			m_ResultArea = null;
			m_ResultAreaId =
				pvcId;
		}
		// With no database the cache stays cleared and null is returned, even though an id is
		// recorded.
		ProjectDataSet pvcDatabase =
      Database;
    if (pvcDatabase != null) {
      m_ResultArea =
        pvcDatabase.ResultAreas.FindById(pvcId);
			m_ResultAreaId =
				pvcId;
		}
    return m_ResultArea;
  }

  public virtual ResultArea ResultArea {
    get {
      return GetResultArea();
    }
  }
  //************************************************************************
  //*	Returns this object's parent.
  //************************************************************************
  protected DreamRecord GetMasterParentDream() {
    // Same caching rule as GetResultArea, keyed on ParentDreamId instead.
    object pvcId =
      ParentDreamId;
		if (m_MasterDream != null) {
			if (pvcId != null && pvcId.Equals(m_ParentDreamId)) {
				return m_MasterDream;
			}
			m_MasterDream = null;
			m_ParentDreamId =
				pvcId;
		}
		ProjectDataSet pvcDatabase =
      Database;
    if (pvcDatabase != null) {
      m_MasterDream =
        pvcDatabase.Dreams.FindById(pvcId);
			m_ParentDreamId = 
				pvcId;
		}			
    return m_MasterDream;
  }
	//************************************************************************
	public virtual DreamRecord MasterParentDream {
		get {
			return GetMasterParentDream();
		}
	}
	//	Embedded object access.

	//  Returns this object's ChildDreams object.
	public virtual ChildDreamCollection ChildDreams {
		get {
			// Created lazily on first use and then kept; CreateChildDreamsCollection can be
			// overridden to supply a different collection type.
			if (m_ChildDreams == null) {
				m_ChildDreams =
					CreateChildDreamsCollection();
			}
			return m_ChildDreams;
		}
	}

	protected virtual ChildDreamCollection CreateChildDreamsCollection() {
		return new ChildDreamCollection(this);
	}

	//	Embedded object access.

	//  Returns this object's DreamImpacts object.
	public virtual DreamImpactCollection DreamImpacts {
		get {
			if (m_DreamImpacts == null) {
				m_DreamImpacts =
					CreateDreamImpactsCollection();
			}
			return m_DreamImpacts;
		}
	}

	protected virtual DreamImpactCollection CreateDreamImpactsCollection() {
		return new DreamImpactCollection(this);
	}

	//	Embedded object access.

	//  Returns this object's DreamTeam object.
	public virtual DreamTeamCollection DreamTeam {
		get {
			if (m_DreamTeam == null) {
				m_DreamTeam =
					CreateDreamTeamCollection();
			}
			return m_DreamTeam;
		}
	}

	protected virtual DreamTeamCollection CreateDreamTeamCollection() {
		return new DreamTeamCollection(this);
	}

	/// <summary>
	/// Bound to the same "Title" column as Title, so setting this combo writes both the title and
	/// the expansion flag; a null combo resets them to an empty title and expanded.
	/// </summary>
	[Column("Title")]
	public virtual DreamExpansionCombo NameLevelExpansionCombo {
		get {
			return new DreamExpansionCombo(this);
		}
		set {
			if (value != null) {
				Title =
					value.Name;
				IsExpanded =
					value.IsExpanded;
			}
			else {
				Title = string.Empty;
				IsExpanded = true;
			}
		}
	}

	public class DreamExpansionCombo : DataRecord.GridRecord {
		public DreamExpansionCombo(DreamBase pvcDreamSubRecord) 
			: base(
				pvcDreamSubRecord.IsExpanded,
				pvcDreamSubRecord.Title,
				pvcDreamSubRecord) {
		}
	}

  //************************************************************************
  //*	Returns record's identifier (Database thru-put).
  //************************************************************************
  public override int RecordType {
    get {
      return 30;
    }
  }
  //************************************************************************
  public static int GetRecordType() {
    return 30;
  }
  //************************************************************************
  //************************************************************************
  public virtual DreamRecordList Collection {
    get {
      return (DreamRecordList)ParentCollection;
    }
    set {
      ParentCollection = value;
    }
  }
  //************************************************************************
  public virtual ProjectDataSet Database {
    get {
      return (ProjectDataSet)DatabaseBase;
    }
  }
  //************************************************************************
  //*	Returns a instance of the RecordPrioritizer class, if one exists,
  //*	that provides goal related magic for this class.
  //************************************************************************
	public override ITaskPriorityRules RecordPrioritizer {
		get {
			// A new prioritizer is returned on every read.
			return new DreamPrioritizer();
		}
	}
  //************************************************************************
  //*	Returns the record type display name.
  //************************************************************************
  public override string RecordTypeDisplayName {
    get {
      return "Dream";
    }
  }
  //************************************************************************
  //*	Returns the record display name.
  //************************************************************************
  public override string RecordDisplayName {
		get {
			// A new combo is built on each read, so the display name always reflects the current
			// Title.
			return NameLevelExpansionCombo.Name;
		}
  }

	public class DreamPlaceholder {
		public DreamPlaceholder() {
		}
	}

	//************************************************************************
	//*	Collection of the dreams subordinate to a dream.
	//************************************************************************
	public partial class ChildDreamCollection : RecordCollection {
		private ProjectDataSet m_Database;
		private DreamBase m_Dream;
		public ChildDreamCollection(DreamBase dream) {
			// The database is captured when the collection is created, so it is the one the dream
			// had at that time.
			this.m_Database = dream.Database;
			m_Dream = dream;
		}

		public override RecordSelectCriteria GetSelectCriteria() {
			RecordSelectCriteria criteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			criteria.AddRecordIdFilter(
				"ParentDreamId",
				RecordFilterOperator.EqualTo,
				m_Dream.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable() {
			return this.m_Database.Dreams;
		}

		/// <summary>
		/// Adding a record sets its link to this dream and clears the collection cache so that the
		/// next read sees it.
		/// </summary>
		protected override void AssociateRecord(DataRecord record) {
			DreamRecord childDream = (DreamRecord)record;
			childDream.ParentDreamId = m_Dream.DreamId;
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			DreamRecord childDream = (DreamRecord)record;
			childDream.ParentDreamId = Guid.Empty;
			InvalidateCache();
		}
	}

	//************************************************************************
	//*	Collection of the impacts belonging to a dream.
	//************************************************************************
	public partial class DreamImpactCollection : RecordCollection {
		private ProjectDataSet m_Database;
		private DreamBase m_Dream;
		public DreamImpactCollection(DreamBase dream) {
			this.m_Database = dream.Database;
			m_Dream = dream;
		}

		public override RecordSelectCriteria GetSelectCriteria() {
			RecordSelectCriteria criteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			criteria.AddRecordIdFilter(
				"DreamId",
				RecordFilterOperator.EqualTo,
				m_Dream.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable() {
			return this.m_Database.Impacts;
		}

		protected override void AssociateRecord(DataRecord record) {
			ImpactSummaryRecord impact = (ImpactSummaryRecord)record;
			impact.DreamId = m_Dream.DreamId;
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			ImpactSummaryRecord impact = (ImpactSummaryRecord)record;
			impact.DreamId = Guid.Empty;
			InvalidateCache();
		}
	}

	//************************************************************************
	//*	Collection of the team members belonging to a dream.
	//************************************************************************
	public partial class DreamTeamCollection : RecordCollection {
		private ProjectDataSet m_Database;
		private DreamBase m_Dream;
		public DreamTeamCollection(DreamBase dream) {
			this.m_Database = dream.Database;
			m_Dream = dream;
		}

		public override RecordSelectCriteria GetSelectCriteria() {
			RecordSelectCriteria criteria =
				new RecordSelectCriteria(true);	//	Sets inner joint mode.
			criteria.AddRecordIdFilter(
				"DreamId",
				RecordFilterOperator.EqualTo,
				m_Dream.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable() {
			return this.m_Database.TeamRoles;
		}

		protected override void AssociateRecord(DataRecord record) {
			DreamTeamRole teamMember = (DreamTeamRole)record;
			teamMember.DreamId = m_Dream.DreamId;
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			DreamTeamRole teamMember = (DreamTeamRole)record;
			teamMember.DreamId = Guid.Empty;
			InvalidateCache();
		}
	}
}
