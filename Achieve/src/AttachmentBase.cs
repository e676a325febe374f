using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;


/// <summary>
/// Record that one can use to examine/change an attachment
/// within the project database.
/// </summary>
public class AttachmentBase : ScheduleRecordBase
{
   /// <summary>
   /// Initializes an instance of this type of record for the indicated database.
   /// </summary>
   ///
   /// <param name="database">Database object that the record will belong to.</param>
   public AttachmentBase(ProjectDataSet database)
   {
      // Initialize the database table
      database.Attachments.InitializeRecord(this);

      // Initialize some fields to default values
      if (!DataRecord.IsValidId(AttachmentId))
      {
         // A record whose row holds no valid id gets a fresh Guid, so every instance leaves
         // construction with a usable key.
         AttachmentId = System.Guid.NewGuid();
      }
   }

   /// <summary>
   /// Copy constructor.
   /// </summary>
   /// <param name="other">Record to copy into this one.</param>
   public AttachmentBase(AttachmentBase other)
   {
      // The copy goes through the source's database table, so a source not bound to a database
      // cannot be copied.
      ProjectDataSet database = other.Database;
      if (database != null)
      {
         database.Attachments.CopyRecord(other, this);

         // Initialize some fields to default values
         if (!DataRecord.IsValidId(AttachmentId))
         {
            // Runs after the copy, so an id the source carried is kept and a new one is made only
            // when the copied id is invalid.
            AttachmentId = System.Guid.NewGuid();
         }
      }
      else
      {
         throw new ArgumentException("Copy constructor requires database connection");
      }
   }


   /// <summary>
   /// Constructor used in the creation of RecordViews.
   /// </summary>
   /// <param name="rowView">DataRowView containing the data.</param>
   /// <param name="owner">The collection from which this record comes.</param>
   public AttachmentBase(DataRowView rowView, DataViewRecordList owner)
      : base(rowView, owner)
   {
      // Initialize some fields to default values
      if (!DataRecord.IsValidId(AttachmentId))
      {
         AttachmentId = System.Guid.NewGuid();
      }
   }


   /// <summary>
   /// Constructor used to convert from a DataRow into a complete record object.
   /// </summary>
   /// <param name="row">DataRow containing the data.</param>
   public AttachmentBase(DataRow row)
      : base(row)
   {
      // Initialize some fields to default values
      if (!DataRecord.IsValidId(AttachmentId))
      {
         AttachmentId = System.Guid.NewGuid();
      }
   }


   /// <summary>
   /// Create a copy of the record that holds no references to other records.
   /// </summary>
   /// <returns>Copy of the record without record references.</returns>
   public override DataRecord CopyShallow()
   {
      // The cast succeeds only when this instance is an AttachmentDraft; on a plain AttachmentBase it
      // throws InvalidCastException.
      return new AttachmentDraft((AttachmentDraft)this);
   }


   /// <summary>
   /// Creates a copy of the record and any records that it references.
   /// </summary>
   /// <param name="replacements">Hash of original records to replacements to be used when repairing.</param>
   /// <returns>Copy of this record and any referenced records.</returns>
   public override DataRecord CopyDeep(Hashtable replacements)
   {
      if (replacements == null)
      {
         // A null map is replaced so the helper always has a table to record original-to-copy
         // pairs in.
         replacements = new Hashtable();
      }

      DataRecord copy = CopyShallow();
      CopyDeepHelper((AttachmentDraft)copy, replacements);

      return copy;
   }


   /// <summary>
   /// Search the record by the specified search context and return the value(s) located in their respective records.
   /// </summary>
   /// <param name="stack">Initialized stack.</param>
   /// <param name="locatedValues">An ArrayList containing copies of the results.</param>
   /// <param name="recordName">The current record name.</param>
   /// <param name="recordType">The current record-type name.</param>
   /// <param name="recordId">The current record ID.</param>
   /// <param name="fieldValues">The current record fields and their corresponding search values.</param>
   /// <param name="searchResult">The result record.</param>
   /// <param name="mappedField">The record which maps to the currently examined search field.</param>
   public override void PerformSearch(SearchContext stack, System.Collections.ArrayList locatedValues, string recordName, string recordType, string recordId, object fieldValues, object searchResult, object mappedField)
   {
      string rName = recordName;
      string rType = recordType;
      object sResult = searchResult;
      object fValues = fieldValues;
      if (rName == null)
      {
         // Only a missing record name is filled in; a caller's name is kept.
         rName = this.RecordDisplayName;
      }
      // The type name is always this record's own, whatever the caller passed.
      rType = this.RecordTypeDisplayName;
      if (sResult == null)
      {
         // With no result or field holder given, this record serves as both.
         sResult = this;
      }
      if (fValues == null)
      {
         fValues = this;
      }

      base.PerformSearch(stack, locatedValues, rName, rType, recordId, fValues, sResult, mappedField);
   }


   /// <summary>
   /// Finds a record of this type that exists in the database.
   /// </summary>
   /// <param name="database">database to search</param>
   /// <param name="id">primary key to locate</param>
   /// <returns>Found Record or null</returns>
   public static AttachmentDraft LoadById(ProjectDataSet database,
      Guid id)
   {
      return database.Attachments.FindById(id);
   }


   /// <summary>
   /// Locates all records of this type that were selected
   /// according to the SelectCriteria.
   /// </summary>
   /// <param name="database">Database to search.</param>
   /// <param name="criteria">Search criteria to use.</param>
   /// <returns>ArrayList of matching Records</returns>
   public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database,
      RecordSelectCriteria criteria)
   {
      return database.Attachments.SelectBase(criteria);
   }


   /// <summary>
   /// Locates the named property of this record type.
   /// </summary>
   /// <param name="name">Name to locate.</param>
   /// <returns>PropertyInfo object for the name.</returns>
   public override PropertyInfo GetProperty(string name)
   {
      return this.Database.Attachments.GetPropertyInfo(name);
   }

   /// <summary>
   /// Locates all specified properties.
   /// </summary>
   /// <param name="names">Names to locate</param>
   /// <returns>PropertyInfo objects for each name.</returns>
   public override PropertyInfo[] GetProperties(params string[] names)
   {
      return this.Database.Attachments.GetPropertyInfos(names);
   }

   /// <summary>
   /// Gets the Attachment Id from the data row.
   /// Is null if there isn't one.
   /// </summary>
   /// <param name="dataRow">Data row to examine.</param>
   /// <returns>ID of record, or null if it doesn't exist.</returns>
   public static object ReadNullableValue(DataRow dataRow)
   {
      object id = dataRow["attachment_id"];
      // DBNull becomes null so callers test one empty value instead of two.
      return id is System.DBNull ? null : id;
   }


   /// <summary>
   /// Gets the Attachment Id from the specified data row version.
   /// Returns null if the Attachment Id cannot be located.
   /// </summary>
   /// <param name="dataRow">Data row to examine.</param>
   /// <param name="dataRowVersion">Data row version to examine.</param>
   /// <returns>ID of record, or null if it doesn't exist.</returns>
   public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion)
   {
      object id = dataRow["attachment_id", dataRowVersion];
      // Reads the given version, so the Original value of a changed row can be read as well as the
      // Current one.
      return id == System.DBNull.Value ? null : id;
   }


   /// <summary>
   /// Returns an ArrayList of the names of the fields that
   /// identify the Record in the database.
   /// </summary>
   ///
   /// <returns>ArrayList of all fields that identify records uniquely.</returns>
   protected override ArrayList GetIDFieldNames()
   {
      // Both the attachment id and the project id make up the identity.
      return new ArrayList(new string[] { "attachment_id",
         "ProjectId"
      });
   }


   /// <summary>
   /// Sets up the copied record's references.
   /// </summary>
   /// <param name="copy">Record that will be changed.</param>
   /// <param name="replacements">Structure that holds of original records to their replacements.</param>
   private void CopyDeepHelper(AttachmentDraft copy, Hashtable replacements)
   {
   }

   /// <summary>
   /// Copies the related properties of the specified record into this one.
   /// </summary>
   public override void PropagateRelatedProperties(DataRecord frmV)
   {
      AttachmentBase froms = frmV as AttachmentBase;
      if (froms != null)
      {
         // Only the project link is carried over, which places this attachment in the same project
         // as the source.
         this.ProjectId = froms.ProjectId;
      }
   }

   public override int GetPriority()
   {
      // Goes through the Priority getter, so the clipped value is returned.
      return this.Priority;
   }

	#region Database Table

   /// <summary>
   /// Binds the record to its database table.
   /// </summary>
   protected override void InitializeDatabaseTable()
   {
      DataSet db = DataSet;
      if (db != null)
      {
		// The dataset keeps its owning ProjectDataSet under the "Database" extended property;
		// without it the record stays unbound.
		ProjectDataSet Db = (ProjectDataSet)db.ExtendedProperties["Database"];
		if (Db != null)
		{
			SetDatabaseTable(Db.Attachments);
		}
      }
   }
	#endregion // Database Table

   protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
   {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      // Related records are the attachments of the same project, matching
      // AttachmentPrioritizer.AreRelated.
      criteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.ProjectId);
      return criteria;
   }

   protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool bIncrement)
   {
      RecordSelectCriteria criteria = new RecordSelectCriteria(true);
      // The increment flag is not used; both directions pick the same project's attachments.
      criteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, this.ProjectId);
      return criteria;
   }

   #region Fields

   /// <summary>
   /// Gets/Sets the value of attachment_id.
   /// </summary>
   [Label("RecordId")]
   public override object RecordId
   {
      get
      {
         return AttachmentId;
      }
      set
      {
         AttachmentId = (System.Guid)value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of attachment_id.
   /// </summary>
   [FieldName("AttachmentId")]
   [Column("AttachmentId")]
   public virtual System.Guid AttachmentId
   {
      // xlat guid from db
      get
      {
         // Column 0 holds the id; the setter stores DBNull for an invalid Guid instead of keeping
         // it.
         return ScheduleRecordBase.ToGuid(this[0]);
      }

      // xlat guid to db
      set
      {
         if (DataRecord.IsValidId(value))
         {
            this[0] = value;
         }
         else
         {
            this[0] = DBNull.Value;
         }
      }
   }
   /// <summary>
   /// Gets/Sets the value of project_id.
   /// </summary>
   [Column("ProjectId")]
   [FieldName("ProjectId")]
   public virtual System.Guid ProjectId
   {
      // xlat guid from db
      get
      {
         return ScheduleRecordBase.ToGuid(this[1]);
      }

      // xlat guid to db
      set
      {
         if (DataRecord.IsValidId(value))
         {
            this[1] = value;
         }
         else
         {
            this[1] = DBNull.Value;
         }
      }
   }
   /// <summary>
   /// Gets/Sets the value of name.
   /// </summary>
   [Column("Name")]
   [SearchableField("Name", SearchableFieldType.String)]
   [FieldName("Name")]
   public virtual string Name
   {
      // xlat string from db
      get
      {
         // A DBNull name reads as an empty string, never null.
         return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
      }

      // No need to translate string for db
      set
      {
         this[2] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of description.
   /// </summary>
   [SearchableField("Description", SearchableFieldType.String)]
   [Column("Description")]
   [FieldName("Description")]
   public virtual string Description
   {
      // xlat string from db
      get
      {
         return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
      }

      // No need to translate string for db
      set
      {
         this[3] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of url.
   /// </summary>
   [SearchableField("URL", SearchableFieldType.String)]
   [Column("URL")]
   [FieldName("URL")]
   public virtual string URL
   {
      // xlat string from db
      get
      {
         return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
      }

      // No need to translate string for db
      set
      {
         this[4] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of priority.
   /// </summary>
   [Column("Priority")]
   [FieldName("Priority")]
   public virtual int Priority
   {
      // xlat int from db
      get
      {
		 // Clipping priority at known value to prevent insert errors in db
         object priority = this[5];
		// A missing priority reads as the maximum, 100000, so unset attachments sort at that cap.
		if (priority is System.DBNull)
		{
			return 100000;
		}
		// Stored values above the cap are read as 100000, e.g. 250000 gives 100000; lower values
		// pass unchanged.
		return Math.Min((int)priority, 100000);
      }
      set
      {
         // The setter does not clip; only reads are limited.
         this[5] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the visual value of the Priority.
   /// </summary>
   [FieldName("PriorityText")]
   [Label("PriorityText")]
   public virtual string PriorityText
   {
      get
      {
         return ScheduleRecordBase.PriorityToText(this.Priority);
      }
      set
      {
         // Round-trips through the text form, so the priority stored is what PriorityFromText
         // makes of the text.
         Priority = ScheduleRecordBase.PriorityFromText(value);
      }
   }
   #endregion // Fields

   #region RelatedObject Lookups

   /// <summary>
   /// Project Related object lookup cache
   /// </summary>
   ProjectEntity _ProjectCache = null;
   /// <summary>
   /// Project cache record id 
   /// </summary>
   object _ProjectCacheV = null;
   /// <summary>
   /// Accesses the Project related record.
   /// </summary>
   protected ProjectEntity LoadProject()
   {
      // Check cache
      object id = this.ProjectId;
      // The cache answers only while the id matches the one it was loaded for; a changed ProjectId
      // forces a new lookup.
      if (_ProjectCache != null)
      {
         if (id != null && id.Equals(_ProjectCacheV))
         {
            return _ProjectCache;
         }
         // Remove invalid cache reference to allow lookup
         _ProjectCache = null;
         _ProjectCacheV = id;
      }

      // Cache miss; find result
      ProjectDataSet database = Database;
      // Without a database nothing is looked up and the cleared cache gives null.
      if (database != null)
      {
         _ProjectCache = database.Projects.FindById(id);
         _ProjectCacheV = id;
      }
      return _ProjectCache;
   }
   /// <summary>
   /// Accesses the Project related record.
   /// </summary>
   public virtual ProjectEntity Project
   {
      get
      {
         return LoadProject();
      }
   }
   #endregion // RelatedObject Lookups

   #region Record Info

   /// <summary>
   /// Gets the type associated with the record.
   /// </summary>
   public override int RecordType
   {
      get
      {
         // Must match the number returned by GetRecordType.
         return 14;
      }
   }

   /// <summary>
   /// Gets the type number of this kind of record.
   /// </summary>
   [System.Runtime.CompilerServices.SpecialName]
   public static int GetRecordType()
   {
      // Same type number as RecordType, 14, offered without an instance.
      return 14;
   }

   /// <summary>
   /// Gets/Sets the Collection for this record.
   /// </summary>
   public virtual AttachmentCollection Collection
   {
      get { return (AttachmentCollection)ParentCollection; }
      set { ParentCollection = value; }
   }

   /// <summary>
   /// Gets the database for this record.
   /// </summary>
   public virtual ProjectDataSet Database
   {
      get { return (ProjectDataSet)DatabaseBase; }
   }

   /// <summary>
   /// Creates the prioritizer that relates attachments of the same project.
   /// </summary>
   public override ITaskPriorityRules RecordPrioritizer
   {
      get
      {
         // Each read builds a new prioritizer instance.
         return new AttachmentPrioritizer();
      }
   }

   /// <summary>
   /// Gets the type name for this type of record.
   /// </summary>
   public override string RecordTypeDisplayName
   {
      get
      {
         return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝ");
      }
   }

   /// <summary>
   /// Gets the display name for the tab control.
   /// </summary>
   public override string RecordDisplayName
   {
      get
      {
         return string.Empty;
      }
   }
   #endregion // Record Info

   /// <summary>
   /// Type information for attachment records.
   /// </summary>
   public class AttachmentTypeInfo
   {
   }

   /// <summary>
   /// Prioritizer that treats attachments of the same project as related.
   /// </summary>
   protected class AttachmentPrioritizer : RecordPriorityManager
   {
      public AttachmentPrioritizer()
         : base()
      {
      }


      public override bool AreRelated(DataRecord recA, DataRecord recB)
      {
         AttachmentBase a = recA as AttachmentBase, b = recB as AttachmentBase;
         if (a == null || b == null)
         {
            return false;
         }
         // Records count as related only when both are attachments with the same ProjectId.
         if (!a.ProjectId.Equals(b.ProjectId))
         {
            return false;
         }
         return true;
      }


      protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord recA)
      {
         AttachmentBase self = (AttachmentBase)recA;
         // Throws InvalidCastException unless recA is an AttachmentBase.
         return self.GetPrioritizationRelatedRecordCriteria();
      }


      public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord recA, bool isIncrement)
      {
         AttachmentBase self = (AttachmentBase)recA;
         return self.GetPrioritizationSelectCriteria(isIncrement);
      }
   }
}
