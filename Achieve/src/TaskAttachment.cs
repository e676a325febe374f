using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// An attachment of a task: an attachment record of the attachment table that also names the
/// task it belongs to.
/// </summary>
public class TaskAttachment : AttachmentDraft
{
   public TaskAttachment(ProjectDataSet database)
      : base(database)
   {
   }

   public TaskAttachment(DataRowView row, DataViewRecordList list)
      : base(row, list)
   {
   }

   public TaskAttachment(DataRow row)
      : base(row)
   {
   }

   [Column("TaskId")]
   [FieldName("TaskId")]
   public virtual Guid TaskId
   {
      get
      {
         return ScheduleRecordBase.ToGuid(this[6]);
      }
      set
      {
         this[6] = value;
      }
   }
}
