/*
 * Lets a client work with CustomRecordView views and their GridFilterState filters: list, select,
 * create, snapshot and delete them, bind a filter to a shortcut key, and hear of view changes
 * through CurrentRecordViewChanged.
 */
using System;
using System.Collections;

public interface IRecordViewSelector
{
	//Record Views
	void FocusViewSelectorClient();
    System.Collections.ArrayList GetRecordViewList();
    System.Collections.ArrayList GetRecordViewFilters( CustomRecordView viewSpecifyer );
    void SelectRecordView( CustomRecordView aRecordView );
    void SelectRecordViewFilter( GridFilterState viewFilter );
    /// <summary>
    /// Returns the current view as a long id, while selecting and deleting views take
    /// CustomRecordView objects.
    /// </summary>
    long GetCurrentRecordViewId();
    GridFilterState GetCurrentRecordViewFilter();
    GridFilterState CreateNewRecordViewFilter( CustomRecordView aRecordView );
    void SaveRecordViewFilterSnapshot ( GridFilterState filter );
    void DeleteRecordView( CustomRecordView aRecordView );
    void DeleteRecordViewFilter( GridFilterState viewFilter );
    void SetRecordViewFilterShortcut(GridFilterState aFilter, int shortcutKey);
	Hashtable GetRecordViewFilterShortcutTable();
	bool RecordViewSupportsOrColumnFilters( CustomRecordView aRecordView );
    event EventHandler CurrentRecordViewChanged;
}
