/*
 * Wraps one row of the project's Notes table as a schedule record: typed properties read and write
 * fixed column slots through the base indexer, turning DBNull into an empty string, Guid.Empty or
 * a default. Notes form a tree through ParentNoteId, and child lookups, deep copy, deep search and
 * the ChildNotes collection select rows whose ParentNoteId equals this note's id. A constructor
 * either binds the record to a table, row view, row or source copy and then replaces an invalid
 * NoteItemId with a new Guid, or throws. Priority ordering goes through the nested prioritizer,
 * which treats notes with the same parent as related.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Achieve.EFL;
using Dalriza.Record;

public class Note : ScheduleRecordBase
{
	/// <summary>
	/// Parent found by the last GetCachedParentNoteItem lookup, kept with the ParentNoteId value it
	/// was looked up for; the pair is compared on each read to notice a changed parent.
	/// </summary>
	private NoteItem m_CachedParentNote;
	private object m_CachedParentNoteId;
	/// <summary>
	/// Built on the first read of ChildNotes and reused after that.
	/// </summary>
	private ChildNoteCollection m_ChildNotes;

	/// <summary>
	/// The Notes table initializes the record before the id check, so a missing or invalid id left
	/// by that step is replaced with a new Guid.
	/// </summary>
	public Note(ProjectDataSet database)
	{
		database.Notes.InitializeRecord(this);

		if (!DataRecord.IsValidId(NoteItemId))
		{
			NoteItemId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Column values are copied through the source's database. A source without a database throws
	/// ArgumentException, because no table is available to do the copy.
	/// </summary>
	public Note(Note copy)
	{
		ProjectDataSet database = copy.Database;
		if (database != null)
		{
			database.Notes.CopyRecord(copy, this);

			if (!DataRecord.IsValidId(NoteItemId))
			{
				NoteItemId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	/// <summary>
	/// The list is also stored as ParentCollection, which lets Collection and the parent lookup in
	/// ParentNoteItem use it.
	/// </summary>
	public Note(DataRowView dataRowView, DataViewRecordList baseCollection) : base(dataRowView, baseCollection)
	{
		ParentCollection = baseCollection;
		if (!DataRecord.IsValidId(NoteItemId))
		{
			NoteItemId = Guid.NewGuid();
		}
	}

	public Note(DataRow dataRow) : base(dataRow)
	{
		if (!DataRecord.IsValidId(NoteItemId))
		{
			NoteItemId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copies only this record's own fields; CopyDeep adds the children afterwards.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new NoteItem((NoteItem)this);
	}

	/// <summary>
	/// Copies this note, then its child notes through CopyDeepHelper. A null relationship table is
	/// replaced with a new one, so callers can start a deep copy without building one themselves.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable relationShipTable)
	{
		if (relationShipTable == null)
			relationShipTable = new Hashtable();

		DataRecord newRecord = CopyShallow();

		CopyDeepHelper((NoteItem)newRecord, relationShipTable);

		return newRecord;
	}

	/// <summary>
	/// Defaults are filled in before delegating: the display name only when null, record and
	/// collection fall back to this note, while displayType is replaced by RecordTypeDisplayName
	/// whatever the caller passed.
	/// </summary>
	public override void PerformSearch(SearchContext searchResults, ArrayList searchStrings, string displayName, string displayType, string fieldName, object collection, object record, object fieldSource)
	{
		if (displayName == null)
			displayName = RecordDisplayName;
		displayType = RecordTypeDisplayName;
		if (record == null)
			record = this;
		if (collection == null)
			collection = this;

		base.PerformSearch(searchResults, searchStrings, displayName, displayType, fieldName, collection, record, fieldSource);
	}

	/// <summary>
	/// Looks the id up in the Notes table of the given database rather than in any list.
	/// </summary>
	public static NoteItem LoadById(ProjectDataSet database, Guid noteItemId)
	{
		return database.Notes.FindById(noteItemId);
	}

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.Notes.SelectBase(selectCriteria);
	}

	public override System.Reflection.PropertyInfo GetProperty(string propertyName)
	{
		return Database.Notes.GetPropertyInfo(propertyName);
	}

	public override PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.Notes.GetPropertyInfos(propertyNames);
	}

	/// <summary>
	/// Reads the id column by name, so it works on any row with a NoteItemId column; DBNull comes
	/// back as null.
	/// </summary>
	public static object ReadNullableValue(DataRow dataRow)
	{
		object value = dataRow["NoteItemId"];
		if (value is DBNull)
		{
			return null;
		}
		return value;
	}

	/// <summary>
	/// Same as ReadNullableValue for a chosen row version, for example DataRowVersion.Original to
	/// read the id as it was before an edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion)
	{
		object value = dataRow["NoteItemId", dataRowVersion];
		if (value is DBNull)
		{
			return null;
		}
		return value;
	}

	public override bool HasPotentialParentInCollection()
	{
		// A note counts as possibly having a parent only when ParentNoteId passes the DataRecord.IsValidId
		// check; the ParentNoteItem getter relies on this to skip lookups for top-level notes.
		return DataRecord.IsValidId(ParentNoteId);
	}

	/// <summary>
	/// Names the two Guid columns that hold record ids: this note's own and its parent's.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] { "NoteItemId", "ParentNoteId" });
	}

	/// <summary>
	/// Selects the source note's children by ParentNoteId equal to this note's RecordId and copies
	/// each through CopyRelatedRecord. Each non-null copy is re-pointed at the new note's
	/// NoteItemId, so the copied children hang under the copy instead of the original. With no
	/// database nothing is copied.
	/// </summary>
	private void CopyDeepHelper(NoteItem note, Hashtable relationshipTable)
	{
		ProjectDataSet database = Database;
		if (database != null)
		{
			RecordSelectCriteria childNotesCriteria = new RecordSelectCriteria(true);
			childNotesCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, RecordId);
			foreach (NoteItem childNote in database.Notes.SelectBase(childNotesCriteria))
			{
				NoteItem copyRecord = (NoteItem)CopyRelatedRecord(childNote, "ParentNoteId", relationshipTable);
				if (copyRecord != null)
				{
					copyRecord.ParentNoteId = note.NoteItemId;
				}
			}
		}
	}

	/// <summary>
	/// Child notes are searched only while the context says to continue and the database reports
	/// Notes as not the top searchable table; this note is passed in as the parent of any match.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext searchResults, string propertyName, object ancestorSourceField, object ancestorRecord)
	{
		ProjectDataSet database = Database;
		if (database != null && searchResults.ContinueSearch && database.IsNotTopSearchableTable(database.Notes))
		{
			RecordSelectCriteria childNotesCriteria = new RecordSelectCriteria(true);
			childNotesCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, RecordId);
			database.Notes.Search(childNotesCriteria, searchResults, propertyName, this, ancestorSourceField, ancestorRecord);
		}
	}

	/// <summary>
	/// Expansion state is kept in the Expanded column of the row, not in a separate field.
	/// </summary>
	public override void SetExpansionState(bool expanded)
	{
		Expanded = expanded;
	}

	public override bool GetExpansionState()
	{
		return Expanded;
	}

	public override void PropagateValues(DataRecord fromRecord)
	{
		Note fromNote = fromRecord as Note;
	}

	public override int GetPriority()
	{
		return Priority;
	}

	/// <summary>
	/// With a bound table the children are the rows whose ParentNoteId equals NoteItemId; without
	/// one the base result is returned.
	/// </summary>
	public override ArrayList GetChildRecords()
	{
		if (DatabaseTable != null)
		{
			RecordSelectCriteria childNotesCriteria = new RecordSelectCriteria(true);
			childNotesCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, NoteItemId);
			return DatabaseTable.SelectBase(childNotesCriteria);
		}
		return base.GetChildRecords();
	}

	/// <summary>
	/// Finds the owning ProjectDataSet through the DataSet's ExtendedProperties entry "Database"
	/// and binds its Notes table; with no DataSet or no entry the table is left unset.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet guarded = DataSet;
		if (guarded != null)
		{
			ProjectDataSet database = (ProjectDataSet)guarded.ExtendedProperties["Database"];
			if (database != null)
			{
				SetDatabaseTable(database.Notes);
			}
		}
	}

	/// <summary>
	/// Related records for prioritization are siblings, the notes whose ParentNoteId equals this
	/// note's ParentNoteId.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		RecordSelectCriteria recordCriteria = new RecordSelectCriteria(true);
		recordCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, ParentNoteId);
		return recordCriteria;
	}

	/// <summary>
	/// When above is true no parent filter is added; otherwise the criteria are limited to siblings
	/// under the same parent.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool above)
	{
		RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
		if (!above)
			selectCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, ParentNoteId);
		return selectCriteria;
	}

    /// <summary>
    /// Exposes NoteItemId as the generic record id; the setter unboxes, so only a boxed Guid can be
    /// assigned.
    /// </summary>
    [Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return NoteItemId;
		}
		set
		{
			NoteItemId = (Guid)value;
		}
	}

	/// <summary>
	/// Top-level notes skip both lookups and yield null. Otherwise the owning list's parent lookup
	/// is tried first, and the Notes table is searched by ParentId only when that finds nothing.
	/// </summary>
	public virtual NoteItem ParentNoteItem
	{
		get
		{
			DataRecord parentRecord = null;
			if (HasPotentialParentInCollection())
			{
				if (Collection != null)
				{
					parentRecord = Collection.GetParentRecord(this);
				}
				ProjectDataSet database = Database;
				if (parentRecord == null && database != null)
				{
					parentRecord = database.Notes.FindById(ParentId);
				}
			}
			return (NoteItem)parentRecord;
		}
		set
		{
			SetParent(value);
		}
	}

	public override DataRecord ParentRecord
	{
		get
		{
			return ParentNoteItem;
		}
	}

	public override object ParentId
	{
		get
		{
			return ParentNoteId;
		}
	}

    /// <summary>
    /// Stored in column slot 0 of the record's indexer.
    /// </summary>
    [FieldNameAttribute("NoteItemId")]
    [ColumnAttribute("NoteItemId")]
	public virtual Guid NoteItemId
	{
		get
		{
			object value = this[0];
			if (value is DBNull)
			{
				// A DBNull id reads as Guid.Empty, and a value that fails the DataRecord.IsValidId check is
				// written back as DBNull, so the two forms map onto each other.
				return Guid.Empty;
			}
			return (Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = DBNull.Value;
		}
	}

    /// <summary>
    /// Column slot 1, read and written with the same DBNull mapping as NoteItemId.
    /// </summary>
    [ColumnAttribute("ParentNoteId")]
    [FieldNameAttribute("ParentNoteId")]
	public virtual Guid ParentNoteId
	{
		get
		{
			object value = this[1];
			if (value is DBNull)
			{
				return Guid.Empty;
			}
			return (Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[1] = value;
			else
				this[1] = DBNull.Value;
		}
	}

    /// <summary>
    /// Text columns such as this one read as an empty string when null; setters store the value as
    /// given.
    /// </summary>
    [FieldNameAttribute("Title")]
    [ColumnAttribute("Title")]
    [SearchableField("Title", SearchableFieldType.Default)]
	public virtual string Title
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
		}
		set
		{
			this[2] = value;
		}
	}

    [ColumnAttribute("Notes")]
    [FieldNameAttribute("Notes")]
	public virtual string Notes
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}

    [ColumnAttribute("Keywords")]
    [FieldNameAttribute("Keywords")]
    [SearchableField("Keywords", SearchableFieldType.Default)]
	public virtual string Keywords
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
		}
		set
		{
			this[4] = value;
		}
	}

    [FieldNameAttribute("Subject")]
    [ColumnAttribute("Subject")]
    [SearchableField("Subject", SearchableFieldType.Default)]
	public virtual string Subject
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
		}
		set
		{
			this[5] = value;
		}
	}

    /// <summary>
    /// Date has no setter; HasDate reports whether column 6 holds a non-null value.
    /// </summary>
    [FieldNameAttribute("HasDate")]
	public virtual bool HasDate
	{
		get
		{
			return (!(this[6] is DBNull));
		}
	}

    [ColumnAttribute("Date")]
    [SearchableField("Date", SearchableFieldType.DateTime)]
    [FieldNameAttribute("Date")]
	public virtual DateTime Date
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[6]);
		}
	}

    /// <summary>
    /// A null column reads as true, so a note without a stored state shows expanded.
    /// </summary>
    [FieldNameAttribute("Expanded")]
    [ColumnAttribute("Expanded")]
	public virtual bool Expanded
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[7], true);
		}
		set
		{
			this[7] = value;
		}
	}

    /// <summary>
    /// Stored as an int in column 8; a null column reads as NoteFlag.None. FlagAsint is the
    /// column-bound int view of the same value.
    /// </summary>
    [FieldNameAttribute("Flag")]
	public virtual NoteFlag Flag
	{
		get
		{
			return (NoteFlag)ScheduleRecordBase.ValueOrDefault(this[8], (int)NoteFlag.None);
		}
		set
		{
			this[8] = (int)value;
		}
	}

    [ColumnAttribute("Flag")]
	public virtual int FlagAsint
	{
		get
		{
			return (int)Flag;
		}
		set
		{
			Flag = (NoteFlag)value;
		}
	}

	/// <summary>
	/// FlagToText and TextToFlag convert between flag values and their EnumDescription names, which
	/// FlagText uses in both directions.
	/// </summary>
	public static string FlagToText(NoteFlag noteFlag)
	{
		return EnumDescription.GetName(noteFlag);
	}

	public static NoteFlag TextToFlag(string noteFlagText)
	{
		return (NoteFlag)EnumDescription.GetValue(typeof(NoteFlag), noteFlagText);
	}

    [FieldNameAttribute("FlagText")]
    [Label("FlagText")]
	public virtual string FlagText
	{
		get
		{
			return FlagToText(Flag);
		}
		set
		{
			Flag = TextToFlag(value);
		}
	}

    [ColumnAttribute("Attachment")]
    [SearchableField("Attachment", SearchableFieldType.Default)]
    [FieldNameAttribute("Attachment")]
	public virtual string Attachment
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty);
		}
		set
		{
			this[9] = value;
		}
	}

    [FieldNameAttribute("NoteText")]
    [ColumnAttribute("NoteText")]
    [SearchableField("NoteText", SearchableFieldType.Default)]
	public virtual string NoteText
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[10], string.Empty);
		}
		set
		{
			this[10] = value;
		}
	}

    /// <summary>
    /// A null column reads as 100000 and larger stored values are capped: a stored 250000 reads
    /// back as 100000, a stored 42 as 42. The setter stores the value without capping it.
    /// </summary>
    [ColumnAttribute("Priority")]
    [FieldNameAttribute("Priority")]
	public virtual int Priority
	{
		get
		{
			object value = this[11];
			if (value is DBNull)
			{
				return 100000;
			}
			return Math.Min((int)value, 100000);
		}
		set
		{
			this[11] = value;
		}
	}

    [FieldNameAttribute("PriorityText")]
    [Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(Priority);
		}
		set
		{
			Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}

	/// <summary>
	/// Returns the cached parent while ParentNoteId still equals the id it was cached for;
	/// otherwise clears the cache and looks the parent up again in the Notes table. A lookup that
	/// finds nothing leaves the cache empty, so the next read searches again. Without a database
	/// the result is null.
	/// </summary>
	protected NoteItem GetCachedParentNoteItem()
	{
		object parentNoteIdRef = ParentNoteId;
		if (m_CachedParentNote != null)
		{
			if (parentNoteIdRef != null && parentNoteIdRef.Equals(m_CachedParentNoteId))
			{
				return m_CachedParentNote;
			}
			else
			{
				m_CachedParentNote = null;
				m_CachedParentNoteId = parentNoteIdRef;
			}
		}
		ProjectDataSet database = Database;
		if (database != null)
		{
			m_CachedParentNote = database.Notes.FindById(parentNoteIdRef);
			m_CachedParentNoteId = parentNoteIdRef;
		}
		return m_CachedParentNote;
	}

	public virtual NoteItem ParentNote
	{
		get
		{
			return GetCachedParentNoteItem();
		}
	}

	public virtual ChildNoteCollection ChildNotes
	{
		get
		{
			if (m_ChildNotes == null)
			{
				m_ChildNotes = CreateChildNotesCollection();
			}
			return m_ChildNotes;
		}
	}

	protected virtual ChildNoteCollection CreateChildNotesCollection()
	{
		return new ChildNoteCollection(this);
	}

    /// <summary>
    /// Combines Title and Expanded into one grid value bound to the Title column; assigning null
    /// resets the title to empty and the note to expanded.
    /// </summary>
    [ColumnAttribute("Title")]
	public virtual NoteExpansionCombo NameLevelExpansionCombo
	{
		get
		{
			return new NoteExpansionCombo(this);
		}
		set
		{
			if (value != null)
			{
				Title = value.Name;
				Expanded = value.IsExpanded;
			}
			else
			{
				Title = string.Empty;
				Expanded = true;
			}
		}
	}

	public override int RecordType
	{
		get
		{
			// RecordType must equal GetRecordType; both return 60.
			return 60;
		}
	}

	public static int GetRecordType()
	{
		return 60;
	}

	/// <summary>
	/// Typed view of ParentCollection; the cast requires that collection to be a NoteList or null.
	/// </summary>
	public virtual NoteList Collection
	{
		get
		{
			return (NoteList)this.ParentCollection;
		}
		set
		{
			this.ParentCollection = value;
		}
	}

	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)this.DatabaseBase;
		}
	}

	/// <summary>
	/// Each read builds a new NotePrioritizer.
	/// </summary>
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			return new NotePrioritizer();
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return "Note";
		}
	}

	/// <summary>
	/// Reads the name through a new NoteExpansionCombo built from Expanded and Title.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return NameLevelExpansionCombo.Name;
		}
	}

	public class NotePlaceholder
	{
		public NotePlaceholder()
		{
		}
	}

	/// <summary>
	/// Hands the note's Expanded and Title, with the note itself, to the grid record base.
	/// </summary>
	public class NoteExpansionCombo : DataRecord.GridRecord
	{
		public NoteExpansionCombo(Note note) : base(note.Expanded, note.Title, note)
		{
		}
	}

	/// <summary>
	/// Two records are related only when both are Notes with equal ParentNoteId values; the select
	/// criteria come from the note's own virtual criteria methods.
	/// </summary>
	protected class NotePrioritizer : RecordPriorityManager
	{
		public NotePrioritizer()
		{
		}

		public override bool AreRelated(DataRecord record1, DataRecord record2)
		{
			Note record = record1 as Note;
			Note record2_ = record2 as Note;
			if (record == null || record2_ == null)
				return false;

			if (!record.ParentNoteId.Equals(record2_.ParentNoteId))
			{
				return false;
			}

			return true;
		}

		protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
		{
			return ((Note)record).GetPrioritizationRelatedRecordCriteria();
		}

		public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool above)
		{
			return ((Note)record).GetPrioritizationSelectCriteria(above);
		}
	}

	/// <summary>
	/// Children of one note: selects rows whose ParentNoteId equals the owner's RecordId, using the
	/// database captured when the collection was built.
	/// </summary>
	public class ChildNoteCollection : RecordCollection
	{
		private Note note;
		private ProjectDataSet database;

		public ChildNoteCollection(Note note)
		{
			this.database = note.Database;
			this.note = note;
		}

		public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria childNotesCriteria = new RecordSelectCriteria(true);
			childNotesCriteria.AddRecordIdFilter("ParentNoteId", RecordFilterOperator.Equal, note.RecordId);

			return childNotesCriteria;
		}

		public override IRecordTable GetTable()
		{
			return database.Notes;
		}

		/// <summary>
		/// Links an added record to the owner by setting its ParentNoteId, then invalidates the
		/// cached contents so the next read reselects.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			NoteItem childNote = (NoteItem)record;
			childNote.ParentNoteId = note.NoteItemId;
			InvalidateCache();
		}
	}
}
