/*
 * Wraps one row of the ContactDiscussions table in ProjectDataSet and exposes its columns by index
 * as typed properties, with null columns read back as defaults. Discussions form a tree through
 * ParentContactDiscussionId, and each one belongs to a contact through ContactId. Setting
 * ContactId pushes the value down to every descendant and drops the parent link if the parent's
 * contact differs. ParentChanged and the propagate methods pull the contact from the parent. Deep
 * copy, deep search, child listing and prioritization all find a discussion's children by
 * selecting rows whose ParentContactDiscussionId equals its id.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Achieve.CRM;
using Dalriza.Record;

/// <summary>
/// Every constructor ends by giving the record a new Guid when DataRecord.IsValidId rejects the current
/// DiscussionId, so a record always leaves construction with an id.
/// </summary>
public class ContactDiscussion : ScheduleRecordBase {
    // Constructors
    public ContactDiscussion(ProjectDataSet db) { db.ContactDiscussions.InitializeRecord(this); if (!DataRecord.IsValidId(DiscussionId)) DiscussionId = Guid.NewGuid(); }
    /// <summary>
    /// Throws ArgumentException before copying if the source has no database, so the new record is
    /// never left half-filled; the message text is decoded at run time.
    /// </summary>
    public ContactDiscussion(ContactDiscussion source) { ProjectDataSet db = source.Database; if (db == null) throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ")); db.ContactDiscussions.CopyRecord(source, this); if (!DataRecord.IsValidId(DiscussionId)) DiscussionId = Guid.NewGuid(); }
    /// <summary>
    /// Binds to an existing row view; only the id check runs here, because the base constructor
    /// does the binding.
    /// </summary>
    public ContactDiscussion(DataRowView rowView, DataViewRecordList dac) : base(rowView, dac) { if (!DataRecord.IsValidId(DiscussionId)) DiscussionId = Guid.NewGuid(); }
    /// <summary>
    /// Binds directly to a DataRow; an empty or invalid DiscussionId in that row is replaced at
    /// once, which writes a new Guid into the row.
    /// </summary>
    public ContactDiscussion(DataRow row) : base(row) { if (!DataRecord.IsValidId(DiscussionId)) DiscussionId = Guid.NewGuid(); }

    // Copying
    public override DataRecord CopyShallow() { DataRowRecordView result = new DataRowRecordView((DataRowRecordView)this); return result; }

    /// <summary>
    /// Builds a shallow copy and then copies the subtree into it. A null table is replaced by a new
    /// one, and the same table is handed to every CopyRelatedRecord call in the copy.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable hashTable) { if (hashTable == null) hashTable = new Hashtable(); DataRecord result = CopyShallow(); this.CopyChildren((DataRowRecordView)result, hashTable); return result; }

    // Additional methods

    public override void PerformSearch(SearchContext searchHelper, ArrayList resultsList, String fieldPath, String fieldName, String key, object valueObj, object defaultValueObj, object patternFlagObject) { if (fieldPath == null) fieldPath = RecordDisplayName; fieldName = RecordTypeDisplayName; if (defaultValueObj == null) defaultValueObj = this; if (valueObj == null) valueObj = this; base.PerformSearch(searchHelper, resultsList, fieldPath, fieldName, key, valueObj, defaultValueObj, patternFlagObject); }

    /// <summary>
    /// Captures both the parent discussion id and the contact id, so a later restore can put back
    /// both links together.
    /// </summary>
    public override object SaveParentState() { return new ParentState(ParentContactDiscussionId, this); }

    /// <summary>
    /// Only a ParentState can be restored here; any other state object is passed on to the base
    /// implementation.
    /// </summary>
    public override void RestoreParentState(object state) { ParentState pState = state as ParentState; if (pState != null) { pState.RestoreState(this); return; } base.RestoreParentState(state); }

    /// <summary>
    /// Holds the parent id through the base class and the contact id in its own field.
    /// </summary>
    public class ParentState : RecordParentState {
        private Guid contactId;
        /// <summary>
        /// The parent id goes to the base constructor, and SaveState then sets it again along with
        /// the contact id.
        /// </summary>
        public ParentState(object id, ContactDiscussion record) : base(id) { SaveState(record); }
        public virtual void SaveState(ContactDiscussion parent) { SetParentId(parent.ParentContactDiscussionId); this.contactId = parent.ContactId; }
        /// <summary>
        /// The parent id is written before ContactId. The ContactId setter then cascades to the
        /// children and detaches the record if the restored parent's contact does not match.
        /// </summary>
        public virtual void RestoreState(ContactDiscussion parent) { parent.ParentContactDiscussionId = (Guid)ParentId; parent.ContactId = this.contactId; }
    }

    /// <summary>
    /// Looks the record up by primary key in the ContactDiscussions table of the given dataset.
    /// </summary>
    public static DataRowRecordView LoadById(ProjectDataSet db, Guid id) { return db.ContactDiscussions.FindById(id); }

    /// <summary>
    /// Returns every ContactDiscussions row that matches the criteria, as an ArrayList.
    /// </summary>
    public static ArrayList LoadByCriteria(ProjectDataSet db, RecordSelectCriteria criteria) { return db.ContactDiscussions.SelectBase(criteria); }

    /// <summary>
    /// Property metadata comes from this record's own database table, so Database must not be null.
    /// </summary>
    public override System.Reflection.PropertyInfo GetProperty(string name) { ProjectDataSet db = Database; return db.ContactDiscussions.GetPropertyInfo(name); }

    /// <summary>
    /// Resolves several property names at once against the same table as GetProperty.
    /// </summary>
    public override System.Reflection.PropertyInfo[] GetProperties(params string[] names) { ProjectDataSet db = Database; return db.ContactDiscussions.GetPropertyInfos(names); }

    /// <summary>
    /// Reads the raw DiscussionId column and turns DBNull into null instead of Guid.Empty, unlike
    /// the DiscussionId property.
    /// </summary>
    public static object ReadNullableValue(DataRow row) { object value = row["DiscussionId"]; if (value is DBNull) value = null; return value; }

    /// <summary>
    /// Same as ReadNullableValue, but reads the requested row version, for example the original
    /// value before an edit.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version) { object value = row["DiscussionId", version]; if (value is DBNull) value = null; return value; }

    /// <summary>
    /// A stored DBNull parent id reads back as Guid.Empty, which IsValidId rejects, so top-level
    /// discussions report no possible parent.
    /// </summary>
    public override bool HasPotentialParentInCollection() { return DataRecord.IsValidId(ParentContactDiscussionId); }

    // Virtual methods
    protected override ArrayList GetIDFieldNames() { String[] names = { "DiscussionId", "ContactId", "ParentContactDiscussionId" }; return new ArrayList(names); }

    /// <summary>
    /// Copies only the direct children; each copied child is re-pointed at the new parent's
    /// DiscussionId. Nothing is copied when the record has no database.
    /// </summary>
    private void CopyChildren(DataRowRecordView parent, Hashtable hashTable) { ProjectDataSet db = Database; if (db != null) { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, RecordId); foreach (DataRowRecordView child in db.ContactDiscussions.SelectBase(criteria)) { DataRowRecordView newChild = (DataRowRecordView)CopyRelatedRecord(child, "ParentContactDiscussionId", hashTable); if (newChild != null) { newChild.ParentContactDiscussionId = parent.DiscussionId; } } } }

    /// <summary>
    /// Searches the direct child discussions only while the search context says to continue and the
    /// table is not a top searchable table.
    /// </summary>
    protected override void DeepSearchHelper(SearchContext searchHelper, String key, Object valueObj, Object defaultValueObj) { ProjectDataSet db = Database; if (db != null && searchHelper.ContinueSearch && db.IsNotTopSearchableTable(db.ContactDiscussions)) { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, RecordId); db.ContactDiscussions.Search(criteria, searchHelper, key, this, valueObj, defaultValueObj); } }

    // Prioritization methods
    public override void SetExpansionState(bool state) { IsExpanded = state; }

    /// <summary>
    /// Backed by the IsExpanded column, which reads as true when the column is null.
    /// </summary>
    public override bool GetExpansionState() { return IsExpanded; }

    /// <summary>
    /// Copies the parent's ContactId only when it differs. The matching contact means the setter's
    /// cascade runs but does not detach the record from this parent.
    /// </summary>
    public override void PropagateValues(DataRecord rec) { ContactDiscussion parent = rec as ContactDiscussion; if (parent == null) return; if (!ContactId.Equals(parent.ContactId)) ContactId = parent.ContactId; }

    /// <summary>
    /// Assigns the parent's ContactId even when it is equal, so the setter's cascade to the
    /// children always runs.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord rec) { ContactDiscussion parent = rec as ContactDiscussion; if (parent != null) ContactId = parent.ContactId; }

    // New property methods
    public override int GetPriority() { return Priority; }
    /// <summary>
    /// A discussion counts as completed for prioritization when it is resolved.
    /// </summary>
    public override bool GetPriorityCompleted() { return Resolved; }

    // Other methods

    public override ArrayList GetChildRecords() { if (DatabaseTable != null) { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, DiscussionId); return DatabaseTable.SelectBase(criteria); } return base.GetChildRecords(); }

    /// <summary>
    /// The owning ProjectDataSet is found in the DataSet's ExtendedProperties under "Database". If
    /// the row is not in a dataset or that entry is missing, no table is set.
    /// </summary>
    protected override void InitializeDatabaseTable() { System.Data.DataSet ds = DataSet; if (ds != null) { ProjectDataSet db = (ProjectDataSet)ds.ExtendedProperties["Database"]; if (db != null) SetDatabaseTable(db.ContactDiscussions); } }

    /// <summary>
    /// After the base work, the record takes on the new parent's contact so that parent and child
    /// share a ContactId.
    /// </summary>
    protected override void ParentChanged() { base.ParentChanged(); ContactDiscussion parent = (ContactDiscussion)ParentRecord; if (parent != null) PropagateValues(parent); }

    /// <summary>
    /// Has no members; it only provides a constructible type.
    /// </summary>
    public class ContactDiscussionPlaceholder {
        public ContactDiscussionPlaceholder() {
        }
    }

    /// <summary>
    /// Matches the siblings: discussions with the same contact and the same parent id. Two
    /// top-level discussions of one contact both have an empty parent id, so they match.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria() { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equals, ContactId); criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, ParentContactDiscussionId); return criteria; }

    /// <summary>
    /// With sameLevel true, only the contact filter applies, so discussions at any depth under that
    /// contact are selected. With sameLevel false, the parent filter is added as well. In both
    /// cases a field whose name is decoded at run time must equal false.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool sameLevel) { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equals, ContactId); if (!sameLevel) criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, ParentContactDiscussionId); criteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓕᓟᓎᓍ"), RecordFilterOperator.Equals, false); return criteria; }

    // Record ID
    [Label("RecordId")]
    public override object RecordId { get { return DiscussionId; } set { DiscussionId = (Guid)value; } }

    // Parent
    public virtual DataRowRecordView ParentContactDiscussion { get { DataRecord result = null; if (HasPotentialParentInCollection()) { if (Collection != null) result = Collection.GetParentRecord(this); ProjectDataSet db = Database; if (result == null && db != null) result = db.ContactDiscussions.FindById(ParentId); } return (DataRowRecordView)result; } set { SetParent(value); } }
    /// <summary>
    /// Resolves through ParentContactDiscussion, which tries the owning collection first and then
    /// the database.
    /// </summary>
    public override DataRecord ParentRecord { get { return ParentContactDiscussion; } }
    /// <summary>
    /// Returns Guid.Empty, boxed, when there is no parent.
    /// </summary>
    public override object ParentId { get { return ParentContactDiscussionId; } }

    /* Field: DiscussionId: This field holds the ID for this record. */
    [FieldNameAttribute("DiscussionId"), ColumnAttribute("DiscussionId")]
    public virtual Guid DiscussionId { get { object value = this[0]; if (value is DBNull) return Guid.Empty; return (Guid)value; } set { if (DataRecord.IsValidId(value)) this[0] = value; else this[0] = DBNull.Value; } }

    /* Field: ContactId: This field holds the ID for the Contact associated with this discussion */
    [ColumnAttribute("ContactId"), FieldNameAttribute("ContactId")]
    public virtual Guid ContactId { get { object value = this[1]; if (value is DBNull) return Guid.Empty; return (Guid)value; } set { if (DataRecord.IsValidId(value)) this[1] = value; else this[1] = DBNull.Value; ArrayList children = GetChildRecords(); if (children != null) foreach (ContactDiscussion child in children) child.ContactId = value; { ContactDiscussion p = (ContactDiscussion)ParentRecord; if (p != null && !value.Equals(p.ContactId)) SetParent(null); } } }

    /* Field: Priority: This field indicates the relative priority of this discussion. */
    [ColumnAttribute("Priority"), FieldNameAttribute("Priority")]
    public virtual Int32 Priority { get { object value = this[2]; if (value is DBNull) return 100000; return Math.Min((int)value, 100000); } set { this[2] = value; } }
    /// <summary>
    /// Shows the capped Priority: a stored 250000, or a null column, both read as 100000 before
    /// conversion to text.
    /// </summary>
    [FieldNameAttribute("PriorityText"), Label("PriorityText")]
    public virtual String PriorityText { get { int priority = Priority; return ScheduleRecordBase.PriorityToText(priority); } set { Priority = ScheduleRecordBase.PriorityFromText(value); } }

    /* Field: Title: The title of this discussion */
    [SearchableField("Title", SearchableFieldType.String), ColumnAttribute("Title"), FieldNameAttribute("Title")]
    public virtual String Title { get { return ScheduleRecordBase.ValueOrDefault(this[3], String.Empty); } set { this[3] = value; } }

    /* Field: Type: This field indicates the Type of this discussion. */
    [FieldNameAttribute("Type")]
    public virtual ContactDiscussType Type { get { return (ContactDiscussType)ScheduleRecordBase.ValueOrDefault(this[4], (int)ContactDiscussType.Other); } set { this[4] = (int)value; } }
    /// <summary>
    /// Integer form of Type, bound to the Type column. A null column reads as Other.
    /// </summary>
    [ColumnAttribute("Type")]
    public virtual int TypeAsint { get { return (int)Type; } set { Type = (ContactDiscussType)value; } }
    /// <summary>
    /// Turns the enum value into its descriptive name through EnumDescription.
    /// </summary>
    public static String TypeToText(ContactDiscussType value) { return EnumDescription.GetName(value); }

    /// <summary>
    /// Reverses TypeToText by finding the enum value for a name through EnumDescription.
    /// </summary>
    public static ContactDiscussType ParseType(String value) { return (ContactDiscussType)EnumDescription.GetValue(typeof(ContactDiscussType), value); }

    /// <summary>
    /// Round-trips Type through its text name, so a set with an unknown name depends on what
    /// EnumDescription.GetValue does.
    /// </summary>
    [FieldNameAttribute("TypeText"), Label("TypeText")]
    public virtual String TypeText { get { return ContactDiscussion.TypeToText(Type); } set { Type = ContactDiscussion.ParseType(value); } }

    /* Field: Context: This field indicates the Context of this discussion. */
    [FieldNameAttribute("Context")]
    public virtual ContactDiscussContext Context { get { return (ContactDiscussContext)ScheduleRecordBase.ValueOrDefault(this[5], (int)ContactDiscussContext.Any); } set { this[5] = (int)value; } }
    /// <summary>
    /// Integer form of Context, bound to the Context column. A null column reads as Any.
    /// </summary>
    [ColumnAttribute("Context")]
    public virtual int ContextAsint { get { return (int)Context; } set { Context = (ContactDiscussContext)value; } }
    /// <summary>
    /// Gives the descriptive name of a Context value.
    /// </summary>
    public static String ContextToText(ContactDiscussContext value) { return EnumDescription.GetName(value); }

    /// <summary>
    /// Gives the Context value for a descriptive name.
    /// </summary>
    public static ContactDiscussContext ParseContext(String value) { return (ContactDiscussContext)EnumDescription.GetValue(typeof(ContactDiscussContext), value); }

    /// <summary>
    /// Text view of Context, converted in both directions by the two helpers above.
    /// </summary>
    [FieldNameAttribute("ContextText"), Label("ContextText")]
    public virtual String ContextText { get { return ContactDiscussion.ContextToText(Context); } set { Context = ContactDiscussion.ParseContext(value); } }

    /* Field: Description: The description of the discussion */
    [SearchableField("Description", SearchableFieldType.String), FieldNameAttribute("Description"), ColumnAttribute("Description")]
    public virtual String Description { get { return ScheduleRecordBase.ValueOrDefault(this[6], String.Empty); } set { this[6] = value; } }

    /* Field: Resolved: This field indicates whether the discussion has been resolved. */
    [ColumnAttribute("Resolved"), FieldNameAttribute("Resolved")]
    public virtual Boolean Resolved { get { return ScheduleRecordBase.ValueOrDefault(this[7], false); } set { this[7] = value; } }

    /* Field: HasDeadline: This field indicates whether the discussion has Deadline. */
    [FieldNameAttribute("HasDeadline")]
    public virtual Boolean HasDeadline { get { return !(this[8] is DBNull); } }

    /* Field: Deadline: The deadline of this discussion. */
    [ColumnAttribute("Deadline"), SearchableField("Deadline", SearchableFieldType.DateTime), FieldNameAttribute("Deadline")]
    public virtual System.DateTime Deadline { get { return ScheduleRecordBase.ToDateTime(this[8]); } }

    /* Field: Resolution: This field holds a description of the resolution of this discussion. */
    [SearchableField("Resolution", SearchableFieldType.String), FieldNameAttribute("Resolution"), ColumnAttribute("Resolution")]
    public virtual String Resolution { get { return ScheduleRecordBase.ValueOrDefault(this[9], String.Empty); } set { this[9] = value; } }

    /* Field: ParentContactDiscussionId: This is the Id of the parent discussion of this Record */
    [FieldNameAttribute("ParentContactDiscussionId"), ColumnAttribute("ParentContactDiscussionId")]
    public virtual Guid ParentContactDiscussionId { get { object value = this[10]; if (value is DBNull) return Guid.Empty; return (Guid)value; } set { if (DataRecord.IsValidId(value)) this[10] = value; else this[10] = DBNull.Value; } }

    /* Field: IsExpanded: This flag indicates whether the outline item is expanded */
    [ColumnAttribute("IsExpanded"), FieldNameAttribute("IsExpanded")]
    public virtual Boolean IsExpanded { get { return ScheduleRecordBase.ValueOrDefault(this[11], true); } set { this[11] = value; } }

    // One-to-one relations

    private Contact cachedContact;
    /// <summary>
    /// Holds the ContactId that cachedContact was loaded for; it is compared against the current
    /// ContactId on each access.
    /// </summary>
    private object cachedContactId;

    /// <summary>
    /// Returns the cached contact while ContactId is unchanged, and looks it up again otherwise. A
    /// lookup that found nothing leaves the cache null, so the next call queries again.
    /// </summary>
    protected Contact LoadContact() { Object id = ContactId; if (cachedContact != null) { if (id != null && id.Equals(cachedContactId)) return cachedContact; cachedContact = null; cachedContactId = id; } ProjectDataSet db = Database; if (db != null) { cachedContact = db.Contacts.FindById(id); cachedContactId = id; } return cachedContact; }
    /// <summary>
    /// Read-only; it follows ContactId changes through the id check in LoadContact.
    /// </summary>
    public virtual Contact Contact { get { return LoadContact(); } }

    // One-to-many relations

    private DataRowRecordView cachedMasterParent;
    /// <summary>
    /// Holds the ParentContactDiscussionId that cachedMasterParent was loaded for.
    /// </summary>
    private object cachedMasterParentId;

    /// <summary>
    /// Uses the same caching as LoadContact but keys on the parent id. It always reads the database
    /// table and never consults the owning collection, unlike ParentContactDiscussion.
    /// </summary>
    protected DataRowRecordView LoadMasterParent() { Object id = ParentContactDiscussionId; if (cachedMasterParent != null) { if (id != null && id.Equals(this.cachedMasterParentId)) return cachedMasterParent; cachedMasterParent = null; this.cachedMasterParentId = id; } ProjectDataSet db = Database; if (db != null) { cachedMasterParent = db.ContactDiscussions.FindById(id); this.cachedMasterParentId = id; } return cachedMasterParent; }
    /// <summary>
    /// Can return a different object than ParentRecord when the collection holds its own copy of
    /// the parent.
    /// </summary>
    public virtual DataRowRecordView MasterParentDiscussion { get { return LoadMasterParent(); } }

    /// <summary>
    /// Supplies the sibling rules that the priority manager uses, delegating criteria to the
    /// record's virtual methods.
    /// </summary>
    protected class ContactDiscussionPrioritizer : RecordPriorityManager {
        /// <summary>
        /// Holds no state, so a new instance per RecordPrioritizer access is enough.
        /// </summary>
        public ContactDiscussionPrioritizer() {
        }
        /// <summary>
        /// Two records are related only when both are discussions with the same contact and the
        /// same parent id, that is, when they are siblings at one level.
        /// </summary>
        public override Boolean AreRelated(DataRecord parent, DataRecord child) { ContactDiscussion prt = parent as ContactDiscussion; ContactDiscussion chld = child as ContactDiscussion; if (prt == null || chld == null) { return false; } Guid parentId = prt.ContactId; if (!parentId.Equals(chld.ContactId)) return false; if (!prt.ParentContactDiscussionId.Equals(chld.ParentContactDiscussionId)) return false; return true; }
        /// <summary>
        /// Delegates so that a subclass can override the sibling criteria.
        /// </summary>
        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord rec) { return ((ContactDiscussion)rec).GetPrioritizationRelatedRecordCriteria(); }
        /// <summary>
        /// Delegates the sameLevel choice to the record's own criteria method.
        /// </summary>
        public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord rec, Boolean sameLevel) { return ((ContactDiscussion)rec).GetPrioritizationSelectCriteria(sameLevel); }
    }
    /// <summary>
    /// Pairs the expansion flag with the title for a grid cell, keeping a reference to the record.
    /// </summary>
    public class ExpansionCombo : DataRecord.GridRecord {
        /// <summary>
        /// Takes a snapshot of IsExpanded and Title at construction; later changes to the record do
        /// not update it.
        /// </summary>
        public ExpansionCombo(ContactDiscussion record) : base(record.IsExpanded, record.Title, record) {
        }
    }

    /// <summary>
    /// Created on first use by Children; null until then.
    /// </summary>
    protected ChildrenCollection children;

    /// <summary>
    /// Built once and then reused for the life of this record.
    /// </summary>
    public virtual ChildrenCollection Children { get { if (children == null) children = CreateChildrenCollection(); return children; } }
    /// <summary>
    /// Virtual so a subclass can supply its own child collection.
    /// </summary>
    protected virtual ChildrenCollection CreateChildrenCollection() { return new ChildrenCollection(this); }

    /// <summary>
    /// The getter builds a new combo on each call. Setting null resets the title to empty and the
    /// flag to expanded, which matches the column defaults.
    /// </summary>
    [ColumnAttribute("Title")]
    public virtual ExpansionCombo NameLevelExpansionCombo { get { return new ExpansionCombo(this); } set { if (value != null) { Title = value.Name; IsExpanded = value.IsExpanded; } else { Title = String.Empty; IsExpanded = true; } } }

    /// <summary>
    /// GetRecordType returns the same type number, 53; the two must stay equal.
    /// </summary>
    public override int RecordType { get { return 53; } }
    /// <summary>
    /// Gives the type number without needing an instance.
    /// </summary>
    public static int GetRecordType() { return 53; }

    /// <summary>
    /// Casts the base ParentCollection, so assigning any other collection type fails on the next
    /// read.
    /// </summary>
    public virtual ContactDiscussionList Collection { get { return (ContactDiscussionList)ParentCollection; } set { ParentCollection = value; } }

    /// <summary>
    /// Casts the base database object to the project dataset type.
    /// </summary>
    public virtual ProjectDataSet Database { get { return (ProjectDataSet)DatabaseBase; } }

    /// <summary>
    /// Returns a new prioritizer on each access.
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer { get { ContactDiscussionPrioritizer result = new ContactDiscussionPrioritizer(); return result; } }

    /// <summary>
    /// The display text is decoded at run time on each call.
    /// </summary>
    public override String RecordTypeDisplayName { get { return StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗ"); } }
    /// <summary>
    /// Gives the title through the combo; PerformSearch uses it as the default field path.
    /// </summary>
    public override String RecordDisplayName { get { return NameLevelExpansionCombo.Name; } }

    /// <summary>
    /// Lists the direct child discussions of one parent, selecting by parent id.
    /// </summary>
    public class ChildrenCollection : RecordCollection {
        /// <summary>
        /// The parent whose id defines the selection and is stamped onto added records.
        /// </summary>
        private ContactDiscussion parentDiscussion;
        /// <summary>
        /// Captured at construction, so the collection keeps using this database even if the parent
        /// later moves to another.
        /// </summary>
        private ProjectDataSet database;
        /// <summary>
        /// Reads parent.Database at once, so the parent should already belong to a database.
        /// </summary>
        public ChildrenCollection(ContactDiscussion parent) {
            this.database = parent.Database;
            parentDiscussion = parent;
        }
        /// <summary>
        /// Builds the criteria from the parent's current RecordId at each call, so a changed id is
        /// picked up.
        /// </summary>
        public override RecordSelectCriteria GetSelectCriteria() { RecordSelectCriteria criteria = new RecordSelectCriteria(true); criteria.AddRecordIdFilter("ParentContactDiscussionId", RecordFilterOperator.Equals, parentDiscussion.RecordId); return criteria; }
        /// <summary>
        /// Always reads from the database captured at construction.
        /// </summary>
        public override IRecordTable GetTable() { return this.database.ContactDiscussions; }
        /// <summary>
        /// Linking a record sets its parent id to this parent's DiscussionId. The cache is then
        /// invalidated so the next read includes the new child.
        /// </summary>
        protected override void AssociateRecord(DataRecord rec) { DataRowRecordView childRec = (DataRowRecordView)rec; childRec.ParentContactDiscussionId = parentDiscussion.DiscussionId; InvalidateCache(); }
    }
}
