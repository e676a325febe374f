/*
 * Presents goal actions from the project data set as a record list whose goal and parent-action
 * filters also become the defaults for new records. The constructor passes the list to the
 * GoalActions table for setup, and then Initialize runs. Each filter method swaps one named select
 * criterion, stores the filter value as the matching default and refreshes the list.
 * AdjustNewRecord later copies those defaults into each newly created record. GetMatchingRecords
 * queries the table and keeps only rows this list already holds.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using ActiproSoftware.UIStudio.Dock;
using Google.GData.Calendar;
using Google.GData.Extensions;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using DDay.iCal;
using System.Linq;

using Dalriza.Achieve.DGP;
using Dalriza.Record;

public partial class GoalActionListBase : DataViewRecordList {
    private object m_DefaultGoalId;
    /// <summary>
    /// Backing store for DefaultParentActionId; nothing else in this class reads or writes it.
    /// </summary>
    private object rightDockArea;
    private ProjectDataSet m_Database;
    
    public GoalActionListBase(ProjectDataSet database, RecordSelectCriteria criteria) {
        // The table sets up this list from the criteria first, and Initialize runs afterwards.
        database.GoalActions.InitializeCollection(this, criteria);
        Initialize();
    }
            
    public virtual void FilterOnGoalId(object filter) {
        // The criterion is removed under the same name it is added under, so repeated calls
        // replace the goal filter instead of stacking it, and a null filter only clears it.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

        if (filter != null) {
            RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.EqualTo, filter);
            AddSelectCriteria(criteria);
        }
        
        // The default is stored even when it is null, so clearing the filter also stops new
        // records from getting a goal id.
        DefaultGoalId = filter;
        
        Refresh();
    }

    public virtual void FilterOnParentActionId(object filter) {
        // Works the same way as FilterOnGoalId, but on the parent action criterion and its
        // default.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"));

        if (filter != null) {
            RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"), true);
            criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.EqualTo, filter);
            AddSelectCriteria(criteria);
        }
        
        DefaultParentActionId = filter;
        
        Refresh();
    }

    public override string GetNameLevelExpansionColumn() {
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }
            
    public ArrayList GetMatchingRecords(RecordSelectCriteria criteria) {
        ArrayList dbRows = this.Database.GoalActions.SelectBase(criteria);
        ArrayList records = new ArrayList(dbRows.Count);

        foreach (DataRecord dbRow in dbRows) {
            // Each selected row is mapped to this list's own record for it, and rows the list does
            // not hold are dropped; 5 selected rows with 3 of them in the list give 3 records.
            DataRecord r = this.FindMatchingRecord(dbRow.DataRow);
            if (r != null) {
                records.Add(r);
            }
        }
                
        return records;
    }

    protected override DataRecord CreateRecord(DataRowView dataRowView) {
        return new GoalActionRecord(dataRowView, this);
    }

    protected override Type GetRecordComponentType() {
        return typeof(GoalActionRecord);
    }

    protected override void AdjustNewRecord(DataRecord r) {
        GoalAction timeline = (GoalAction) (object) r;

        // Only ids that IsValidId accepts are applied. The stored object is unboxed to Guid, so a
        // default that passes must hold a Guid. Both defaults are set before the base adjustment
        // runs.
        if (DataRecord.IsValidId(DefaultGoalId)) {
            timeline.GoalId = (System.Guid) DefaultGoalId;
        }

        if (DataRecord.IsValidId(DefaultParentActionId)) {
            timeline.ParentActionId = (System.Guid) DefaultParentActionId;
        }
        
        base.AdjustNewRecord(r);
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

    public virtual object DefaultGoalId {
        get {
            return m_DefaultGoalId;
        }

        set {
            m_DefaultGoalId = value;
        }
    }
    
    public virtual object DefaultParentActionId {
        get {
            return this.rightDockArea;
        }

        set {
            this.rightDockArea = value;
        }
    }
    
    public virtual ProjectDataSet Database {
        get {
            return this.m_Database;
        }

        set {
            this.m_Database = value;
        }
    }
    
    public override IRecordTable DatabaseTable {
        get {
            return this.m_Database.GoalActions;
        }
    }
}
