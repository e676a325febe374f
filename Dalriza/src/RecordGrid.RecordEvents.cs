/*
 * Raises the grid's record-level events to subscribed handlers and reacts to grid callbacks for
 * filtering, edit errors, record positioning, caption display and sort setup. Before the commit
 * handlers run, pending cell edits are pushed into the bound record. Error handling depends on
 * three flags shared by OnError, OnCellDataError, OnCellChange and HandleRecordDataError. A data
 * error sets cellErrorPending or cancelPending so that repeats of the same bad value are dropped
 * quietly. A new keystroke in a cell clears both flags. Handler registration goes through
 * Synchronized add/remove pairs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Dalriza.Record;
using System.Text.RegularExpressions;

public partial class RecordGrid : UltraGrid
{
	/// <summary>
	/// Runs only when a commit handler is subscribed. It first leaves edit mode so the typed value
	/// reaches the row, then validates the row, then ends the edit on the bound record if it is new
	/// or being edited. Any exception from these steps is discarded, so the handler is still called
	/// after a failed validation.
	/// </summary>
	protected void OnRecordCommitting(RowOpenEventArgs e)
	{
		if (recordCommittingHandler!=null) {
			try {
				if (AcceptChangesAllowed())
					PerformAction(UltraGridAction.ExitEditMode);
				if (e.Row!=null) {
					ValidateRow(e.Row,false);
					DataRecord row=GetRecord(e.Row);
					if (row!=null) {
						if (row.IsNew||row.IsEdit) 
							row.EndEdit();
					}
				}
			}
			catch (System.Exception) {
			}	
			recordCommittingHandler(this,e);
		}
	}
	/// <summary>
	/// Each raiser here calls its handler field with this grid as sender, and only when at least
	/// one handler is subscribed.
	/// </summary>
	protected void OnRecordChanged(CellActivateEventArgs e)
	{
		if (recordChangedHandler!=null) {
			recordChangedHandler(this,e);
		}
	}
	protected void OnRecordsRefreshed(System.EventArgs e)
	{
		if (refreshedHandler!=null) {
			refreshedHandler(this,e);
		}
	}
	protected void OnRecordInserting(RecordInsertEventArgs e)
	{
		if (recordInsertHandler!=null) {
			recordInsertHandler(this,e);
		}
	}
	protected void OnRecordClosing(System.ComponentModel.CancelEventArgs e)
	{
		if (recordClosingHandler!=null) {
			recordClosingHandler(this,e);
		}
	}
	protected virtual void OnRecordInsertCompleted(System.EventArgs e)
	{
		if (recordInsertCompletedHandler!=null) {
			recordInsertCompletedHandler(this,e);
		}
	}
	protected void OnRecordValidating(ContextArgs e)
	{
		if (recordValidatingHandler!=null) {
			recordValidatingHandler(this,e);
		}
	}
	protected void OnRecordValidated(ContextArgs e)
	{
		if (recordValidatedHandler!=null) {
			recordValidatedHandler(this,e);
		}
	}
	/// <summary>
	/// The base class runs first. A filter that exists but has no conditions left has its stored
	/// conditions and logical operator from ColumnSettingsSet put back. Date columns then have
	/// string operands turned into dates. The grid recalculates and repaints only when
	/// SaveFilteredColumnsState returns false.
	/// </summary>
	protected override void OnAfterRowFilterChanged(Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e) 
	{
		base.OnAfterRowFilterChanged(e);
		if (e.Column.Band.ColumnFilters[e.Column]!=null && e.Column.Band.ColumnFilters[e.Column].FilterConditions.Count==0 && ColumnSettingsSet!=null) {
			ColumnSettings of=ColumnSettingsSet.GetSortField(e.Column.Key);
			if (of!=null && of.Conditions.Count>0) {
				foreach (ColumnSettings.ColumnFilterCondition oi in of.Conditions) {
					e.Column.Band.ColumnFilters[e.Column].FilterConditions.Add(oi.Operator,oi.CompareValue);
				}
				e.Column.Band.ColumnFilters[e.Column].LogicalOperator=of.LogicalOperator;
			}
		}
		// Only string operands are converted, and one reserved string is kept as text. A string
		// that DateTime.Parse rejects stays a string because the catch ignores the failure.
		if (e.Column.DataType==typeof(DateTime)) {
			Infragistics.Win.UltraWinGrid.ColumnFilter cf=e.Column.Band.ColumnFilters[e.Column];
			if (cf!=null && cf.FilterConditions.Count>0) {
				foreach (Infragistics.Win.UltraWinGrid.FilterCondition fc in cf.FilterConditions) {
					if (fc.CompareValue is string && !fc.CompareValue.Equals(StringDecryptor.Decrypt("ᒷᓘᓗᓎ"))) {
						try {
							fc.CompareValue=DateTime.Parse((string)fc.CompareValue);
						}
						catch (System.Exception) {
						}
					}
				}
			}
		}
		if (!SaveFilteredColumnsState()) {
			Recalculate(false);
			Refresh();
		}
	}
	/// <summary>
	/// Does nothing if a cell is already active. Otherwise it walks the top-level rows in order,
	/// skips hidden ones, and activates and selects the cell for the first configured column in the
	/// first row that has it. Errors are swallowed, which leaves no active cell.
	/// </summary>
	protected void SelectFirstEditableCell()
	{
		try {
			if (ActiveCell==null && Rows!=null) {
				foreach (UltraGridRow ugr in Rows) {
					UltraGridRow row=ugr;
					if (!row.Hidden) {
						// Descends through the first child of each group-by level. For example, a
						// row grouped by two columns takes Rows[0] twice to reach a data row. An
						// empty group ends the search for that top-level row, and the loop moves
						// on to the next one.
						while (IsGroupByRow(row)) {
							UltraGridGroupByRow rowGrouped=(UltraGridGroupByRow)row;
							if (rowGrouped.Rows.Count>0) {
								row=rowGrouped.Rows[0];
							} else {
								row=null;
								break;
							}
						}
						if (row!=null && ColumnSettingsSet!=null && ColumnSettingsSet.Columns.Count>0) {
							ColumnSettings first=(ColumnSettings)ColumnSettingsSet.Columns[0];
							if (row.Cells.Exists(first.GetKey())) {
								UltraGridCell cell=row.Cells[first.GetKey()];
								ActiveCell=cell;
								cell.Selected=true;
								return;
							}
						}
					}
				}
			}
		}
		catch (System.Exception) {
		}
	}
	/// <summary>
	/// While suppressRowChange is set, the row still changes but is not scrolled into view.
	/// </summary>
	protected override bool OnActiveRowChange(UltraGridRow row,bool scrollIntoView)
	{
		if (suppressRowChange)
			return base.OnActiveRowChange(row,false);
		return base.OnActiveRowChange(row,scrollIntoView);
	}
	protected virtual void OnDataSourceReset(System.EventArgs e)
	{
		if (dataSourceResetHandler!=null) {
			dataSourceResetHandler(this,e);
		}
	}
	/// <summary>
	/// Sets Cancel, which suppresses the grid's own error display, in several cases: row changes
	/// are suppressed, the grid lacks focus, or an error is already pending or suppressed.
	/// cancelPending is then set in every case, so a second error before the next OnCellChange is
	/// cancelled silently. HandleRecordDataError clears cancelPending only when the record error is
	/// handled.
	/// </summary>
	protected override void OnError(Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
	{
		if (suppressRowChange)
			e.Cancel=true;
		if (!ContainsFocus) {
			e.Cancel=true;
		} else if (cancelPending || errorSuppressed) {
			e.Cancel=true;
		}
		cancelPending=true;
		if (!e.Cancel && e.ErrorType == ErrorType.Data && e.DataErrorInfo!=null) {
			Exception xx=e.DataErrorInfo.Exception;
			DataFormatException se=xx as DataFormatException;
			// Walks the InnerException chain until a DataFormatException turns up or the chain
			// ends. For example, a wrapper exception whose inner exception is a
			// DataFormatException stops after one step. A chain without one leaves se null.
			while (xx!=null && se==null) {
				xx=xx.InnerException;
				se=xx as DataFormatException;
			}
			if (se!=null) {
				HandleRecordDataError(se);
				e.Cancel=true;
			} else {
				// Errors of other kinds are shown in a message box, and the event is cancelled so
				// the grid does not show a second one.
				AppInfo.ShowMessage(e.ErrorText,StringDecryptor.Decrypt("ᒭᓊᓝᓊᒉᒮᓛᓛᓘᓛ"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
				e.Cancel=true;
			}
		}
		base.OnError(e);
	}
	/// <summary>
	/// Raises OnRecordError and reads the three flags the handlers set, each independently.
	/// Continue shows the message. Retry clears cellErrorPending so the next cell data error is
	/// reported normally. Handled clears cancelPending so the next OnError is not cancelled.
	/// </summary>
	protected void HandleRecordDataError(DataFormatException se)
	{
		ExceptionEventArgs dea=new ExceptionEventArgs(se);
		OnRecordError(dea);
		if (dea.Continue) {
			AppInfo.ShowMessage(se.Message,StringDecryptor.Decrypt("ᒭᓊᓝᓊᒉᒮᓛᓛᓘᓛ"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
		}
		if (dea.Retry) {
			cellErrorPending=false;
		}
		if (dea.Handled) {
			cancelPending=false;
		}
	}
	/// <summary>
	/// When an error is already pending or errors are suppressed, the bad value is discarded: the
	/// original is restored, edit mode ends and no error event fires. Otherwise, if a column has an
	/// invalid message, that message replaces the grid's error. With focus, the message is shown.
	/// Without focus, the original value is restored instead.
	/// </summary>
	protected override void OnCellDataError(Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
	{
		if (cellErrorPending||errorSuppressed) {
			e.RestoreOriginalValue=true;
			e.RaiseErrorEvent=false;
			e.StayInEditMode=false;
		} else if (!e.ForceExit && AcceptChangesAllowed()) {
			// Reads the column of the grid's active cell, which is the cell being edited when this
			// fires.
			ColumnSettings ft=this.ActiveCell.Column.Tag as ColumnSettings;
			if (ft!=null) {
				string err=ft.InvalidMessage;
				if (err!=null && err.Length>0) {
					if (ContainsFocus) {
						AppInfo.ShowMessage(err,StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒬᓎᓕᓕᒉᒿᓊᓕᓞᓎ"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
					}
					else {
						e.RestoreOriginalValue=true;
						e.StayInEditMode=false;
					}
					e.RaiseErrorEvent=false;
				}
			}
		}
		// Set on every path. Only OnCellChange or a Retry from a record error handler clears it.
		cellErrorPending=true;
		base.OnCellDataError(e);
	}
	/// <summary>
	/// A new edit clears both pending flags, so the next bad value is reported again.
	/// </summary>
	protected override void OnCellChange(CellEventArgs e)
	{
		cellErrorPending=false;
		cancelPending=false;
		base.OnCellChange(e);
	}
	/// <summary>
	/// Returns null when editing is not allowed, when either record is null, or when the records
	/// have no prioritizer or are unrelated. frBuddy must be non-null even for MakeLast. For
	/// InsertBefore and InsertAfter, the undo steps are collected in a CompositeAction that is
	/// returned. The moved event is raised in a finally, so it follows the moving event even if the
	/// insert throws.
	/// </summary>
	protected IUndoableAction InsertRecord(DataRecord fr,DataRecord frBuddy,RecordGridInsertMode rgim) 
	{
		if (CanEditRecords() && fr!=null && frBuddy!=null) {
			if (rgim==RecordGridInsertMode.InsertBefore) {
				ITaskPriorityRules rc=GetRecordPrioritizer(fr);
				if (rc==null)
					return null;
				if (!rc.AreRelated(fr,frBuddy))
					return null;
				CompositeAction rp=new CompositeAction(StringDecryptor.Decrypt("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓊᓝᓒᓘᓗ"));
				OnRecordMoving(System.EventArgs.Empty);
				try {
					frBuddy.InsertBefore(fr,rp);
				}
				finally {
					OnRecordMoved(System.EventArgs.Empty);
				}
				return rp;
			} else if (rgim==RecordGridInsertMode.InsertAfter) {
				ITaskPriorityRules rc=GetRecordPrioritizer(fr);
				if (rc==null)
					return null;
				if (!rc.AreRelated(fr,frBuddy))
					return null;
				CompositeAction rp=new CompositeAction(StringDecryptor.Decrypt("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓊᓝᓒᓘᓗ"));
				OnRecordMoving(System.EventArgs.Empty);
				try {
					frBuddy.InsertAfter(fr,rp);
				}
				finally {
					OnRecordMoved(System.EventArgs.Empty);
				}
				return rp;
			} else if (rgim==RecordGridInsertMode.MakeLast) {
				// For example, with LargestOrdinal 7 the record gets ordinal 8 and the source's
				// LargestOrdinal becomes 8. This path still returns null, so no undo action comes
				// back.
				fr.SetOrdinal(GetRecordSource().LargestOrdinal+1,false);
				GetRecordSource().LargestOrdinal=GetRecordSource().LargestOrdinal+1;
			}
		}
		return null;
	}
	protected ITaskPriorityRules GetRecordPrioritizer(DataRecord fr)
	{
		return fr.RecordPrioritizer;
	}
	/// <summary>
	/// Acts only on a cell that is not being edited and whose column is writable. For text-style
	/// editors it empties the text through the editor. Check boxes get false or Indeterminate.
	/// Every other case sets the column's null representation.
	/// </summary>
	protected void ClearCellValue(Infragistics.Win.UltraWinGrid.UltraGridCell ugc,bool DelayedActivation)
	{
		if (ugc==null)
			return;
		if (!ugc.IsInEditMode && ugc.Column!=null && !ugc.Column.IsReadOnly) {
			bool bInitializedStringEditor=false;
			switch (ugc.Column.Style) {
					case Infragistics.Win.UltraWinGrid.ColumnStyle.Default:
					case Infragistics.Win.UltraWinGrid.ColumnStyle.Edit:
					case Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton:
					case Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown:
						Infragistics.Win.EmbeddableEditorBase it=ugc.Column.Editor;
						if (it==null && ugc.Column.EditorComponent is Infragistics.Win.IProvidesEmbeddableEditor) {
							it=((Infragistics.Win.IProvidesEmbeddableEditor)ugc.Column.EditorComponent).Editor;
						}
						if (it!=null && it.SupportsSelectableText && !(it is DateTimeInputEditor)) {
							try {
								// PerformAction works on the grid's active cell, which is why
								// IsInEditMode is checked before SelText is touched. With
								// DelayedActivation the cell is left in edit mode.
								PerformAction(UltraGridAction.EnterEditMode);
								if (ugc.IsInEditMode) {
									ugc.SelText="";
									bInitializedStringEditor=true;
									if (!DelayedActivation)
										PerformAction(UltraGridAction.ExitEditMode);
								}
							}
							catch (System.NotSupportedException) {
							}
						}
						break;
					case Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox:
						bInitializedStringEditor=true;
						ugc.Value=false;
						break;
					case Infragistics.Win.UltraWinGrid.ColumnStyle.TriStateCheckBox:
						bInitializedStringEditor=true;
						ugc.Value=CheckState.Indeterminate;
						break;
			}
			// Date columns always take the null representation, even after the editor path has
			// run.
			if (ugc.Column.DataType==typeof(DateTime))  {
				bInitializedStringEditor=false;
			}
			if (!bInitializedStringEditor) {
				// Nullable settings other than these three leave the value unchanged.
				switch (ugc.Column.Nullable) {
					case Infragistics.Win.UltraWinGrid.Nullable.Null:
						ugc.Value=System.DBNull.Value;
						break;
					case Infragistics.Win.UltraWinGrid.Nullable.EmptyString:
						ugc.Value="";
						break;
					case Infragistics.Win.UltraWinGrid.Nullable.Nothing:
						ugc.Value=null;
						break;
				}
			}
		}			
	}
	/// <summary>
	/// Walks group-by rows at every depth and assigns Expanded only when it differs. Data rows and
	/// their children are not visited.
	/// </summary>
	protected void SetGroupRowsExpanded(Infragistics.Win.UltraWinGrid.RowsCollection rowscoFrom,bool bExpanded)
	{
		foreach (UltraGridRow row in rowscoFrom) {
			UltraGridGroupByRow rowGrouped=row as UltraGridGroupByRow;
			if (rowGrouped!=null) {
				if (rowGrouped.Expanded!=bExpanded)
					rowGrouped.Expanded=bExpanded;
				SetGroupRowsExpanded(rowGrouped.Rows,bExpanded);
			}
		}			
	}
	protected void AddColumnKey(string sh)
	{
		columnKeys.Add(sh);
	}
	protected void RemoveColumnKey(string sh)
	{
		columnKeys.Remove(sh);
	}
	protected void ClearColumnKeys()
	{
		columnKeys.Clear();
	}
	/// <summary>
	/// isRefreshing blocks re-entry. hiddenChanged is reset before the first pass over the
	/// top-level rows. If the flag is true afterwards, a second pass runs, and never more than one.
	/// processedRows is cleared before and after, and errors are swallowed before FormatRows can
	/// run.
	/// </summary>
	protected void RefreshRowStates()
	{
		if (isRefreshing)
			return;
		isRefreshing=true;
		try {
			try {
				processedRows.Clear();
				hiddenChanged=false;
				foreach (UltraGridRow ugr in base.Rows) {
					IsFilteredOutRow(ugr);
				}
				if (hiddenChanged) {
					hiddenChanged=false;
					foreach (UltraGridRow ugr in base.Rows) {
						IsFilteredOutRow(ugr);
					}
				}
				FormatRows(base.Rows);
			}
			catch (System.Exception) {
			}
		}
		finally {
			isRefreshing=false;
			processedRows.Clear();
		}
	}
	/// <summary>
	/// The focused look applies when the form has focus, or when the grid contains focus and
	/// bForceInactive is false. For example, with focusedCaption empty and captionText "X", the
	/// text is blank while focused and "X" otherwise. Bold is set only when the resulting text is
	/// not empty.
	/// </summary>
	protected void UpdateCaptionText(bool bFormHasFocus,bool bForceInactive)
	{
		if (DisplayLayout!=null && DisplayLayout.CaptionAppearance!=null) {
			if (bFormHasFocus || (!bForceInactive && this.ContainsFocus)) {
				if (!StringUtil.IsNullOrEmpty(focusedCaption)) {
					if (!string.Equals(Text,focusedCaption))
						Text=focusedCaption;
				}
				else if (!StringUtil.IsNullOrEmpty(captionText)) {
					Text="";
				}
				if (!StringUtil.IsNullOrEmpty(Text) && DisplayLayout!=null) {
					DisplayLayout.CaptionAppearance.FontData.Bold=DefaultableBoolean.True;
				}
			}
			else {
				if (!StringUtil.IsNullOrEmpty(captionText)) {
					if (!string.Equals(Text,captionText))
						Text=captionText;
				}
				else if (!StringUtil.IsNullOrEmpty(focusedCaption)) {
					Text="";
				}
				if (!StringUtil.IsNullOrEmpty(Text) && DisplayLayout!=null) {
					DisplayLayout.CaptionAppearance.FontData.Bold=DefaultableBoolean.Default;
				}
			}
		}
		return;
	}
	/// <summary>
	/// Starts at the given row and follows FindNextVisibleRow, skipping group-by rows. The first
	/// key in alFields that the row has wins, so list order sets priority. Returns null when the
	/// rows run out.
	/// </summary>
	protected UltraGridCell FindFirstCellInKeys(UltraGridRow showme,ArrayList alFields)
	{
		UltraGridCell rtncolfound;
		while (showme!=null) {
			if (!IsGroupByRow(showme)) {
				foreach (string colname in alFields) {
					if (showme.Cells.Exists(colname)) {
						rtncolfound=showme.Cells[colname];
						return rtncolfound;
					}
				}
			}
			showme=FindNextVisibleRow(showme);
		}
		return null;
	}
	/// <summary>
	/// Tab-style move. With keys [A,B,C] and the current cell in B, it returns C if the row has C.
	/// From C, or from a column not in the list (index -1), it returns the first matching cell of
	/// the next visible row. ugc must not be null.
	/// </summary>
	protected UltraGridCell FindNextCell(UltraGridCell ugc,ArrayList als)
	{
		int tabindex=als.IndexOf(ugc.Column.Key);
		int ptindexcount=als.Count;
		if (tabindex>=0 && tabindex <ptindexcount-1) {
			tabindex++;
			while (tabindex<ptindexcount) {
				string key=(string)als[tabindex];
				if (ugc.Row.Cells.Exists(key)) {
					return ugc.Row.Cells[key];
				}
				++tabindex;
			}
		}
		UltraGridRow downto=FindNextVisibleRow(ugc.Row);
		if (downto==null)
			return null;
		return FindFirstCellInKeys(downto,als);
	}
	protected bool IsCellValueMatch(UltraGridCell ugc,System.Text.RegularExpressions.Regex rx)
	{
		object oValue=ugc.Value;
		// Null values never match. DBNull.Value turns into an empty string, so a pattern that
		// matches empty text matches it.
		return oValue!=null && rx.IsMatch(oValue.ToString());
	}
	/// <summary>
	/// Keys come out in visible-position order, with hidden and group-by columns left out and gaps
	/// skipped. For example, positions 0, 2 and 5 give three keys. Two columns at the same position
	/// keep only the one seen last.
	/// </summary>
	protected ArrayList GetVisibleColumnKeys(UltraGridBand bnd)
	{
		Hashtable ht=new Hashtable();
		ArrayList orderedcols=new ArrayList();
		int UpTo=0;
		foreach (UltraGridColumn ugc in bnd.Columns) {
			if (ugc.Hidden || ugc.IsGroupByColumn)
				continue;
			int ordinal=ugc.Header.VisiblePositionWithinBand;
			ht[ordinal]=ugc;
			UpTo=Math.Max(UpTo,ordinal);
		}
		UpTo=Math.Min(UpTo,10000);	// Never handle more than 10,000 visible columns
		for (int i=0;i <= UpTo;++i) {
			UltraGridColumn ugc=ht[i] as UltraGridColumn;
			if (ugc!=null)
				orderedcols.Add(ugc.Key);
		}
		return orderedcols;
	}
	/// <summary>
	/// Uses band 0 only. Each index is -1 when its column is absent. The expansion index is also -1
	/// when there is no record source or the source has no name-level expansion column.
	/// </summary>
	protected void ResolveColumnIndexes()
	{
		UltraGridBand bnd=DisplayLayout.Bands[0];
		if (bnd.Columns.Exists(StringDecryptor.Decrypt("ᒻᓎᓌᓘᓛᓍ")))
			keyColumnIndex=bnd.Columns[StringDecryptor.Decrypt("ᒻᓎᓌᓘᓛᓍ")].Index;
		else
			keyColumnIndex=-1;
		if (GetRecordSource()!=null && GetRecordSource().HasNameLevelExpansionColumn) {
			string str=GetRecordSource().GetNameLevelExpansionColumn();
			if (bnd.Columns.Exists(str))
				ExpansionColumnIndex=bnd.Columns[str].Index;
			else
				ExpansionColumnIndex=-1;
			return;
		}
		ExpansionColumnIndex=-1;
	}
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}
	/// <summary>
	/// Nothing happens when there is no active column scroll region or the band has no visible
	/// column.
	/// </summary>
	protected void ActivateRowFirstCell(UltraGridRow row)
	{
		if (row!=null && row.Band!=null && ActiveColScrollRegion!=null) {
			UltraGridColumn ugc=row.Band.GetFirstVisibleCol(this.ActiveColScrollRegion,false);
			if (ugc!=null) {
				ActiveCell=row.Cells[ugc];
			}
		}
	}
	/// <summary>
	/// The first group-by row or the first hidden, filtered-out row found decides the mode. Group
	/// levels recurse into their children. Otherwise, each visible row has its hidden parent chain
	/// shown, using RecordId to find parents among rows of the same collection.
	/// </summary>
	protected void ShowFilteredRows(RowsCollection rc)
	{
		bool bFilteredOut=false;
		bool bNameLevel=false;
		foreach (UltraGridRow iter in rc) {
			if (IsGroupByRow(iter)) {
				bNameLevel=true;
				break;
			}
			if (iter.Hidden && iter.IsFilteredOut) {
				bFilteredOut=true;
				break;
			}
		}
		if (bNameLevel) {
			foreach (UltraGridRow iter in rc) {
				if (iter.IsGroupByRow) {
					ShowFilteredRows(((UltraGridGroupByRow)iter).Rows);
				}
			}
		} else if (bFilteredOut) {
			Hashtable htParentCandidates=new Hashtable();
			// Shared across all visible rows, so each parent id is climbed at most once.
			Hashtable htTreatedKeys=new Hashtable();
			foreach (UltraGridRow forehandle in rc) {
				DataRecord gf=GetDataRecord(forehandle);
				if (gf!=null)
					htParentCandidates[gf.RecordId]=forehandle;
			}
			foreach (UltraGridRow handlemenow in rc) {
				if (handlemenow.Hidden)
					continue;
				ShowParentRows(handlemenow,htParentCandidates,htTreatedKeys);
			}
		}
	}
	/// <summary>
	/// Climbs the ParentId chain. For example, if C is visible and its parent B and grandparent A
	/// are hidden, B is shown, then A. The climb stops at an invalid id, at an id already treated,
	/// or at a parent that is not in the map. The id is marked treated even when no row is found.
	/// </summary>
	protected void ShowParentRows(UltraGridRow dominance,Hashtable hAccessibleCollections,Hashtable hTreatedKeys)
	{
		DataRecord gf=GetDataRecord(dominance);
		if (gf!=null) {
			object oParentId=gf.ParentId;
			if (DataRecord.IsValidId(oParentId) && !hTreatedKeys.ContainsKey(oParentId)) {
				hTreatedKeys[oParentId]=true;
				UltraGridRow ugrhit=hAccessibleCollections[oParentId] as UltraGridRow;
				if (ugrhit!=null) {
					ugrhit.Hidden=false;
					ShowParentRows(ugrhit,hAccessibleCollections,hTreatedKeys);
				}
			}
		}
	}
	protected ValueList GetOrCreateValueList(string sKeyOf,UltraGridLayout uLayout)
	{
		ValueList item=null;
		if (!uLayout.ValueLists.Exists(sKeyOf)) {
			item=uLayout.ValueLists.Add(sKeyOf);
		} else {
			item=uLayout.ValueLists[sKeyOf];
		}
		return item;
	}
	/// <summary>
	/// The base handler runs first. Then, for auto-complete columns only, the list is refilled from
	/// AutoCompleteColumns before it drops down.
	/// </summary>
	protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
	{
		base.OnBeforeCellListDropDown(e);
		if (e.Cell!=null && e.Cell.Column!=null) {
			ColumnSettings ftgInterpreted=e.Cell.Column.Tag as ColumnSettings;
			if (ftgInterpreted!=null && ftgInterpreted.UsesAutoComplete()) {
				PopulateValueList(e.Cell.Column,AutoCompleteColumns);
			}
		}
	}
	/// <summary>
	/// Existing items are cleared only when the column's list is a ValueList. Each entry is then
	/// added with the same string as value and display text. Entries must be strings or the foreach
	/// cast throws.
	/// </summary>
	protected void PopulateValueList(UltraGridColumn ugc,System.Collections.ArrayList avalue)
	{
		ValueList vl=ugc.ValueList as ValueList;
		if (vl!=null) {
			vl.ValueListItems.Clear();
		}
		foreach (string srch in avalue) {
			AddValueListItem(ugc,srch,srch);
		}
	}
	protected override void OnMouseWheel(MouseEventArgs mea)
	{
		try {
			// Any exception from the base wheel handling is discarded.
			base.OnMouseWheel(mea);
		}
		catch {}
	}
	/// <summary>
	/// Creates or reuses a layout list named from the column key plus a fixed suffix, sorts it
	/// ascending and assigns it. If the column already has a list that is not a ValueList, the
	/// method returns null.
	/// </summary>
	protected ValueList GetColumnValueList(UltraGridColumn ugc)
	{
		ValueList item=ugc.ValueList as ValueList;
		if (ugc.ValueList==null) {
			string sKeyOf=ugc.Key+StringDecryptor.Decrypt("ᒿᒵ");
			item=GetOrCreateValueList(sKeyOf,DisplayLayout);
			item.SortStyle=ValueListSortStyle.Ascending;
			ugc.ValueList=item;
		}
		return item;
	}
	protected HeaderClickAction GetHeaderClickAction()
	{
		// If there are no settings, or the action is Default, the grid uses ExternalSortMulti when
		// sorting is external and Select otherwise.
		if (ColumnSettingsSet==null || ColumnSettingsSet.HeaderClickAction==HeaderClickAction.Default) {
			if (UsesExternalSort())
				return HeaderClickAction.ExternalSortMulti;
			return HeaderClickAction.Select;
		}
		return ColumnSettingsSet.HeaderClickAction;
	}
	/// <summary>
	/// Stores up to four sort columns found by field name; names that match nothing give null
	/// columns, which the helpers skip. Outside a batch update, events are switched off, the old
	/// sorts are removed, and the new ones are added first to fourth so the first is the primary
	/// key. The previous event state is restored in the finally. During a batch update only the
	/// fields change.
	/// </summary>
	protected void SetDisplayColumns(string s1,bool b1,string s2,bool b2,string s3,bool b3,string s4,bool b4)
	{
		bool eae=EventManager.AllEventsEnabled;
		if (!isBatchUpdating) {
			EventManager.AllEventsEnabled=false;
		}
		try {
			if (!isBatchUpdating) {
				RemoveColumnSort(fourthColumn);
				RemoveColumnSort(thirdColumn);
				RemoveColumnSort(secondColumn);
				RemoveColumnSort(firstColumn);
			}
			firstColumn=FindColumnByKey(s1);
			firstColumnActive=b1;
			secondColumn=FindColumnByKey(s2);
			secondColumnActive=b2;
			thirdColumn=FindColumnByKey(s3);
			thirdColumnActive=b3;
			fourthColumn=FindColumnByKey(s4);
			fourthColumnActive=b4;
			if (!isBatchUpdating) {
				AddColumnSort(firstColumn,firstColumnActive);
				AddColumnSort(secondColumn,secondColumnActive);
				AddColumnSort(thirdColumn,thirdColumnActive);
				AddColumnSort(fourthColumn,fourthColumnActive);
			}
		}
		finally {
			if (!isBatchUpdating) {
				EventManager.AllEventsEnabled=eae;
			}
		}
	}
	/// <summary>
	/// Matches on the field name from each column's ColumnSettings, not on the column Key. Returns
	/// the first match in band 0.
	/// </summary>
	protected UltraGridColumn FindColumnByKey(string sh)
	{
		UltraGridColumn ugcRv;
		foreach (UltraGridColumn uigc in DisplayLayout.Bands[0].Columns) {
			ColumnSettings ftgReg=uigc.Tag as ColumnSettings;
			if (ftgReg!=null && ftgReg.GetFieldName()==sh) {
				ugcRv=uigc;
				return ugcRv;
			}
		}
		return null;
	}
	protected void RemoveColumnSort(UltraGridColumn pt)
	{
		if (pt!=null) {
			DisplayLayout.Bands[0].SortedColumns.Remove(pt);
		}
	}
	protected void AddColumnSort(UltraGridColumn pt,bool bAscending)
	{
		if (pt!=null) {
			// Passes !bAscending as the descending flag and adds the column as a sort, not a
			// group-by.
			DisplayLayout.Bands[0].SortedColumns.Add(pt,!bAscending,false);
		}
	}
	/// <summary>
	/// Includes only sorted columns that are also group-by columns, in SortedColumns order. A
	/// column without settings falls back to its Key, and any indicator other than Ascending counts
	/// as descending.
	/// </summary>
	protected ArrayList GetSortSelections()
	{
		ArrayList al=new ArrayList();
		foreach (UltraGridColumn ugc in DisplayLayout.Bands[0].SortedColumns) {
			if (ugc.IsGroupByColumn) {
				ColumnSettings ftgReg=GetColumnSettings(ugc);
				if (ftgReg!=null) {
					al.Add(new RecordSelectSort(ftgReg.GetFieldName(),ugc.SortIndicator==SortIndicator.Ascending));
				} else {
					al.Add(new RecordSelectSort(ugc.Key,ugc.SortIndicator==SortIndicator.Ascending));
				}
			}
		}
		return al;
	}
	/// <summary>
	/// Synchronized locks this instance while the delegate is combined. The raisers read the fields
	/// without that lock.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddBeforeRowFilterDropDownPopulateHandler(Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownPopulateEventHandler handler)
	{
		beforeRowFilterDropDownPopulateHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveBeforeRowFilterDropDownPopulateHandler(Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownPopulateEventHandler handler)
	{
		beforeRowFilterDropDownPopulateHandler-=handler;
	}
	protected void RaiseBeforeRowFilterDropDownPopulate(Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownPopulateEventArgs e)
	{
		if (beforeRowFilterDropDownPopulateHandler!=null) {
			beforeRowFilterDropDownPopulateHandler(this,e);
		}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRecordLoadHandler(RecordLoadEventHandler handler)
	{
		recordLoadHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRecordLoadHandler(RecordLoadEventHandler handler)
	{
		recordLoadHandler-=handler;
	}
	protected void RaiseRecordLoad(RecordLoadEventArgs e)
	{
		if (recordLoadHandler!=null) {
			recordLoadHandler(this,e);
		}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDataSourceResetHandler(System.EventHandler handler)
	{
		dataSourceResetHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDataSourceResetHandler(System.EventHandler handler)
	{
		dataSourceResetHandler-=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDataSourceChangedHandler(DataSourceChangedEventHandler handler)
	{
		dataSourceChangedHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDataSourceChangedHandler(DataSourceChangedEventHandler handler)
	{
		dataSourceChangedHandler-=handler;
	}
	protected void RaiseDataSourceChanged(DataSourceChangedEventArgs e)
	{
		if (dataSourceChangedHandler!=null) {
			dataSourceChangedHandler(this,e);
		}
	}
	/// <summary>
	/// Subscribes to activatedHandler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddExtraEventHandler(System.EventHandler handler)
	{
		activatedHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveExtraEventHandler(System.EventHandler handler)
	{
		activatedHandler-=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRecordCommittingHandler(RecordCommittingEventHandler handler)
	{
		recordCommittingHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRecordCommittingHandler(RecordCommittingEventHandler handler)
	{
		recordCommittingHandler-=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRecordChangedHandler(RecordChangedEventHandler handler)
	{
		recordChangedHandler+=handler;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRecordChangedHandler(RecordChangedEventHandler handler)
	{
		recordChangedHandler-=handler;
	}
}
