/*
 * Holds a saved filter-and-sort setup for a record grid's first band and moves it between the
 * grid, a Base64 string and a nested preferences object. CaptureFilters copies the band's
 * non-empty column filters, its And/Or operator and, when the grid has sort keys, four
 * operand/flag pairs; ApplyFiltersToGrid pushes them back. SerializeFilters and DeserializeFilters
 * carry only the filter snapshots, after a format version. Dirty tracking combines a local flag
 * with the nested preferences' own flag. Two helper classes compare and group cells by their
 * display text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record.RecordGridFilters;

public class GridFilterState {
    private bool isDirty;
    private Guid id;
    private string name;
    private GridLayout engine;
    private ArrayList filters = new ArrayList();
    private RGFilterLogicalOperator logicalOperator;
    /// <summary>
    /// Created lazily by GetNestedState, so it can be null; IsDirty and SetDirty check for that.
    /// </summary>
    private Dalriza.Model.Preferences nestedState;
    /// <summary>
    /// The four operand/flag pairs are filled by LoadColumnSettings and passed back in the same
    /// order to ApplySortKeys.
    /// </summary>
    private string firstOperand;
    private bool firstFlag;
    private string secondOperand;
    private bool secondFlag;
    private string thirdOperand;
    private bool thirdFlag;
    private string fourthOperand;
    private bool fourthFlag;

    public GridFilterState(GridLayout
    _engine) {
        engine = _engine;
        id = Guid.NewGuid();
    }

    public GridFilterState(GridLayout
    _engine, System.Guid Id) {
        engine = _engine;
        id = Id;
    }

    public void CaptureFilters(RecordGrid recGrid) {
        filters.Clear();
        foreach (ColumnFilter cf in recGrid.DisplayLayout.Bands[0].ColumnFilters) {
            // Filters without conditions are dropped, so an unfiltered column leaves no snapshot.
            if (cf.FilterConditions.Count > 0) {
                filters.Add(new ColumnFilterSnapshot(cf));
            }
        }
        // Any other grid operator value leaves the previous logicalOperator unchanged.
        switch (recGrid.DisplayLayout.Bands[0].ColumnFilters.LogicalOperator) {
        case FilterLogicalOperator.And:
            logicalOperator = RGFilterLogicalOperator.And;
            break;
        case FilterLogicalOperator.Or:
            logicalOperator = RGFilterLogicalOperator.Or;
            break;
        }
        // Without sort keys the eight sort fields keep what they held before, so an earlier sort
        // survives a new capture.
        if (recGrid.HasSortKeys()) {
            recGrid.LoadColumnSettings(ref firstOperand, ref firstFlag, ref secondOperand, ref secondFlag, ref thirdOperand, ref thirdFlag, ref fourthOperand, ref fourthFlag);
        }
        isDirty = true;
    }

    public void ApplyFiltersToGrid(RecordGrid recGrid) {
        ColumnFiltersCollection cfsc = recGrid.DisplayLayout.Bands[0].ColumnFilters;
        // Clearing first means columns with no snapshot end up unfiltered instead of keeping old
        // conditions.
        cfsc.ClearAllFilters();
        ColumnFilter cf;
        switch (logicalOperator) {
        case RGFilterLogicalOperator.And:
            cfsc.LogicalOperator = FilterLogicalOperator.And;
            break;
        case RGFilterLogicalOperator.Or:
            cfsc.LogicalOperator = FilterLogicalOperator.Or;
            break;
        }
        foreach (ColumnFilterSnapshot rgfc in filters) {
            // Snapshots whose key matches no column in the band are skipped.
            cf = cfsc[rgfc.GetKey()];
            if (cf != null) {
                rgfc.ApplyTo(cf);
            }
        }
        // Sort keys are applied even if they were never captured, in which case null operands and
        // false flags are passed.
        recGrid.ApplySortKeys(GetFirstOperand(), GetFirstFlag(), GetSecondOperand(), GetSecondFlag(), GetThirdOperand(), GetThirdFlag(), GetFourthOperand(), GetFourthFlag());
    }

    public string SerializeFilters() {
        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(ms);
        try {
            // Layout is format version 0, snapshot count, then each snapshot; DeserializeFilters
            // reads the same header and hands the version to ColumnFilterSnapshot.Read.
            bw.Write(0);
            bw.Write(filters.Count);
            foreach (ColumnFilterSnapshot rgfc in filters) {
                rgfc.Write(bw);
            }
            bw.Flush();
            bw.Close();
        } catch (Exception Exc) {
            // The partial stream is discarded and replaced by a version-0, zero-count payload, so
            // the returned string still decodes to an empty filter list.
            ErrorReporter.Log(Exc, StringDecryptor.Decrypt("ᒹᓛᓘᓋᓕᓎᓖᒉᓜᓊᓟᓒᓗᓐᒉᓌᓘᓕᓞᓖᓗᒉᓏᓒᓕᓝᓎᓛ"));
            ms = new MemoryStream();
            bw = new BinaryWriter(ms);
            bw.Write(0);
            bw.Write(0);
        }
        return StringUtil.ToBase64(ms.ToArray());
    }

    public void DeserializeFilters(string Data) {
        try {
            //Binary decode
            byte[] data = StringUtil.FromBase64OrNull(Data);
            // A null decode result makes the MemoryStream constructor throw, which the catch logs
            // with the old filters intact.
            MemoryStream ms = new MemoryStream(data, false);
            BinaryReader br = new BinaryReader(ms);
            int sv = br.ReadInt32();
            int count = br.ReadInt32();
            // The list is cleared only after both header ints are read, so a bad header keeps the
            // old filters, while a failure mid-list leaves the snapshots read so far.
            filters.Clear();
            for (int i = 0;i < count; i++) {
                filters.Add(ColumnFilterSnapshot.Read(br, sv));
            }
            br.Close();
        } catch (Exception Exc) {
            // Errors are logged and swallowed; callers get no signal that decoding failed.
            ErrorReporter.LogTransientPseudoException(Exc, false);
        }
    }

    #region Properties

    public System.Guid GetId() {
        return id;
    }

    #region Name

    public string GetDisplayName() {
        return name;
    }

    public void SetDisplayName(string value) {
        name = value;
        isDirty = true;
    }
    #endregion

    #region Engine

    public GridLayout GetOwner() {
        return engine;
    }

    public void SetOwner(GridLayout value) {
        engine = value;
    }
    #endregion

    public bool IsDirty() {
        return isDirty || nestedState != null && nestedState.IsDirty;
    }

    public void SetDirty(bool value) {
        isDirty = value;
        // Clearing also resets the nested preferences; setting true leaves them as they are.
        if (!value && nestedState != null) {
            nestedState.ResetDirty();
        }
    }

    public RGFilterLogicalOperator GetLogicalOperator() {
        return logicalOperator;
    }

    public void SetLogicalOperator(RGFilterLogicalOperator value) {
        logicalOperator = value;
        SetDirty(true);
    }

    #region FlagPersisted
    public bool IsFlagPersisted() {
        // Needs both the property's presence and a true value; a missing property reads as false.
        // Calling this creates the nested state if it is absent.
        return this.GetNestedState().HasProperty(StringDecryptor.Decrypt("ᒲᓜᒯᓊᓟᓘᓛᓒᓝᓎ")) && this.GetNestedState().Boolean(StringDecryptor.Decrypt("ᒲᓜᒯᓊᓟᓘᓛᓒᓝᓎ"));
    }

    public void SetFlagPersisted(bool value) {
        this.GetNestedState().SetProperty(StringDecryptor.Decrypt("ᒲᓜᒯᓊᓟᓘᓛᓒᓝᓎ"), value, true);
    }
    #endregion

    public bool IsOrOperator() {
        return logicalOperator == RGFilterLogicalOperator.Or;
    }

    /// <summary>
    /// Unlike SetLogicalOperator, this does not mark the state dirty.
    /// </summary>
    public void SetOrOperator(bool value) {
        if (value) {
            logicalOperator = RGFilterLogicalOperator.Or;
        } else {
            logicalOperator = RGFilterLogicalOperator.And;
        }
    }

    #region NestedState
    public Dalriza.Model.Preferences GetNestedState() {
        if (nestedState == null) {
            nestedState = new Dalriza.Model.Preferences();
        }
        return nestedState;
    }

    public void SetNestedState(Dalriza.Model.Preferences value) {
        nestedState = value;
    }
    #endregion

    #region FirstOperand
    public string GetFirstOperand() {
        return firstOperand;
    }

    public void SetFirstOperand(string value) {
        firstOperand = value;
    }
    #endregion

    #region FirstFlag
    public bool GetFirstFlag() {
        return firstFlag;
    }

    public void SetFirstFlag(bool value) {
        firstFlag = value;
    }
    #endregion

    #region SecondOperand
    public string GetSecondOperand() {
        return secondOperand;
    }

    public void SetSecondOperand(string value) {
        secondOperand = value;
    }
    #endregion

    #region SecondFlag
    public bool GetSecondFlag() {
        return secondFlag;
    }

    public void SetSecondFlag(bool value) {
        secondFlag = value;
    }
    #endregion

    #region ThirdOperand
    public string GetThirdOperand() {
        return thirdOperand;
    }

    public void SetThirdOperand(string value) {
        thirdOperand = value;
    }
    #endregion

    #region ThirdFlag
    public bool GetThirdFlag() {
        return thirdFlag;
    }

    public void SetThirdFlag(bool value) {
        thirdFlag = value;
    }
    #endregion

    #region FourthOperand
    public string GetFourthOperand() {
        return fourthOperand;
    }

    public void SetFourthOperand(string value) {
        fourthOperand = value;
    }
    #endregion

    #region FourthFlag
    public bool GetFourthFlag() {
        return fourthFlag;
    }

    public void SetFourthFlag(bool value) {
        fourthFlag = value;
    }
    #endregion

    #endregion
}

/// <summary>
/// Orders cells by display text; if either argument is not an UltraGridCell it returns -1 whatever
/// the order.
/// </summary>
class CellTextComparer : IComparer {
    internal CellTextComparer() {
    }

    int IComparer.Compare(Object LHS, Object RHS) {
        UltraGridCell LHSCell = LHS as UltraGridCell;
        UltraGridCell RHSCell = RHS as UltraGridCell;
        if (LHSCell == null || RHSCell == null) {
            return -1;
        }
        return LHSCell.Text.CompareTo(RHSCell.Text);
    }
}

class CellGroupByEvaluator : IGroupByEvaluatorEx, IGroupByEvaluator {
    internal CellGroupByEvaluator() {
    }

    /// <summary>
    /// A null group value counts as empty text, so it matches rows whose cell text is empty; the
    /// comparison is culture-aware invariant, not ordinal.
    /// </summary>
    bool IGroupByEvaluator.DoesGroupContainRow(UltraGridGroupByRow
    _row, UltraGridRow row) {
        string val = string.Empty;
        if (_row.Value != null) {
            val = _row.Value.ToString();
        }
        UltraGridColumn column = _row.Column;
        string cellVal = string.Empty;
        if (column != null) {
            cellVal = row.GetCellText(column);
        }
        return string.Equals(val, cellVal, StringComparison.InvariantCulture);
    }

    /// <summary>
    /// The group key is the cell's display text, or an empty string when the group row has no
    /// column.
    /// </summary>
    Object IGroupByEvaluator.GetGroupByValue(UltraGridGroupByRow
    _row, UltraGridRow row) {
        string val = string.Empty;
        UltraGridColumn column = _row.Column;
        if (column != null) {
            val = row.GetCellText(column);
        }
        return val;
    }

    int IGroupByEvaluatorEx.Compare(UltraGridCell LHS, UltraGridCell RHS) {
        return LHS.Text.CompareTo(RHS.Text);
    }
}
