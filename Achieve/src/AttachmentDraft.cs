using System;
using System.Data;

/// <summary>
/// Attachment record that can take over the values of another attachment.
/// </summary>
public class AttachmentDraft : AttachmentBase
{

   /// <summary>
   /// Constructor used for communication with the database.
   /// </summary>
   /// <param name="database">The database that the record will be found within.</param>
   public AttachmentDraft(ProjectDataSet database)
      : base(database)
   {
   }


   /// <summary>
   /// Copy constructor.
   /// </summary>
   /// <param name="other">The record to copy into this one.</param>
   public AttachmentDraft(AttachmentDraft other)
      : base(other)
   {
   }


   /// <summary>
   /// Constructor used in the creation of RecordViews.
   /// </summary>
   /// <param name="rowView">DataRowView containing the data.</param>
   /// <param name="owner">The collection from which this record comes.</param>
   public AttachmentDraft(DataRowView rowView, DataViewRecordList owner)
      : base(rowView, owner)
   {
   }


   /// <summary>
   /// Constructor used to convert from a DataRow into a complete record object.
   /// </summary>
   /// <param name="row">DataRow containing the data.</param>
   public AttachmentDraft(DataRow row)
      : base(row)
   {
   }


   /// <summary>
   /// Copies description, name, priority and URL from another attachment.
   /// </summary>
   /// <param name="source">Attachment to copy from.</param>
   public void CopyFrom(TaskAttachment source)
   {
      // Copies only content fields; ids and the project link remain this record's own.
      Description = source.Description;
      Name = source.Name;
      Priority = source.Priority;
      URL = source.URL;
   }

   /// <summary>
   /// Type information for attachment draft records.
   /// </summary>
   public class AttachmentDraftInfo : AttachmentBase.AttachmentTypeInfo
   {
   }
}
