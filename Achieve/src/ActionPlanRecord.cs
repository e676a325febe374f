using System;
using System.Data;

#region Records
/// <summary>
/// A record that is linked to an action plan.
/// </summary>
public partial class ActionPlanRecord : MappingRecord
{
    #region Constructors
    /// <summary>
    /// Create a new row for a particular Data Set.
    /// </summary>
    /// <param name="data">Data Set</param>
    public ActionPlanRecord(ProjectDataSet data) : base(data)
    {
        // The new-row, copy and view constructors run Initialize, but the DataRow constructor
        // skips it.
        Initialize();
    }

    /// <summary>
    /// Create a new row as a copy of an existing one.
    /// </summary>
    /// <param name="source">Row to copy</param>
    public ActionPlanRecord(ActionPlanRecord source) : base(source)
    {
        Initialize();
    }

    /// <summary>
    /// Create a new row from an existing Data Row View and a record.
    /// </summary>
    /// <param name="r">DataRowView to use as prototype.</param>
    /// <param name="record">Record to pass on.</param>
    public ActionPlanRecord(DataRowView r, DataViewRecordList record) : base(r, record)
    {
        Initialize();
    }

    /// <summary>
    /// Create a new row based on an existing Row.
    /// </summary>
    /// <param name="r">Data Row</param>
    public ActionPlanRecord(DataRow r) : base(r)
    {
    }
    #endregion

    #region Initializers
    /// <summary>
    /// Have the record do things it may need to do to complete its initialization.
    /// </summary>
    private void Initialize()
    {
    }
    #endregion

    #region Undo
    /// <summary>
    /// Put the action plan id of the record back when we hit undo.
    /// </summary>
    public partial class ActionPlanIdUndoCommand : UndoAction
    {
        private ActionPlanRecord target;
        private Guid initialApId;
        private Guid savedApId;

        /// <summary>
        /// Remember the record and its current action plan id.
        /// </summary>
        /// <param name="i">Record that is changed</param>
        public ActionPlanIdUndoCommand(ActionPlanRecord i) 
        {
            // The command holds the main instance rather than the record passed in, so undo acts
            // on the main record.
            target = (ActionPlanRecord)i.MainInstance;
            // The id is captured at construction, so the command must be created before the action
            // plan id changes.
            initialApId = i.APId;
        }

        /// <summary>
        /// We can always undo.
        /// </summary>
        /// <returns>'true'</returns>
        public override bool CanUndo()
        {
            return (true);
        }

        /// <summary>
        /// Undo the change to the action plan id, and keep the changed value for a redo.
        /// </summary>
        /// <returns>'false'</returns>
        public override bool Undo()
        {
            // The value in place before undo is stored here, so a redo restores what undo
            // replaced. Nothing happens if the target is missing or invalid.
            if (CanUndo() && target != null && target.IsValid)
            {
                savedApId = target.APId;
                target.APId = initialApId;
            }
            // This returns false whether or not the id was restored.
            return (false);
        }

        /// <summary>
        /// We can always redo.
        /// </summary>
        /// <returns>'true'</returns>
        public override bool CanRedo()
        {
            return (true);
        }

        /// <summary>
        /// Redo the change to the action plan id.
        /// </summary>
        /// <returns>'false'</returns>
        public override bool Redo()
        {
            // savedApId is set only by Undo, so a Redo with no earlier Undo writes its default
            // value.
            if (CanRedo() && target != null && target.IsValid)
            {
                target.APId = savedApId;
            }
            // Like Undo, this always returns false.
            return (false);
        }
    }
    #endregion

    #region Defaults
    /// <summary>
    /// Defaults of the record.
    /// </summary>
    public class ActionPlanRecordBaseDefaults : MappingRecord.MappingTag
    {
        public ActionPlanRecordBaseDefaults()
        {
        }
    }
    #endregion
}
#endregion
