using System.Data;
using Dalriza;

public class ShortcutRecord : ShortcutRecordBase {
    #region Field Filters
    public class ShortcutRecordDefaults : ShortcutRecordBase.ShortcutRecordBaseDefaults {
        public ShortcutRecordDefaults() {
        }
    }

    #endregion Field Filters

    #region Constructors
    public ShortcutRecord(ProjectDataSet database) : base(database) {
        Initialize();
    }

    public ShortcutRecord(ShortcutRecord record) : base(record) {
        Initialize();
    }

    public ShortcutRecord(DataRowView dataRowView, DataViewRecordList recordCollection) : base(dataRowView, recordCollection) {
        Initialize();
    }

    public ShortcutRecord(DataRow dataRow) : base(dataRow) {
    }
    #endregion Constructors

    #region Field Filter Handling

    private void Initialize() {
        
    }

    /// <summary>
    /// Copies the nine shortcut slots in from the shortcut set, slot numbers 1 to 9 matching
    /// FilterShortcut1 to FilterShortcut9.
    /// </summary>
    public void LoadShortcuts(FilterShortcutSet o) {
        FilterShortcut1 = o.Get(1);
        FilterShortcut2 = o.Get(2);
        FilterShortcut3 = o.Get(3);
        FilterShortcut4 = o.Get(4);
        FilterShortcut5 = o.Get(5);
        FilterShortcut6 = o.Get(6);
        FilterShortcut7 = o.Get(7);
        FilterShortcut8 = o.Get(8);
        FilterShortcut9 = o.Get(9);
    }

    /// <summary>
    /// Writes the nine shortcut slots back to the shortcut set, using the same slot numbers that
    /// LoadShortcuts reads.
    /// </summary>
    public void SaveShortcuts(FilterShortcutSet o) {
        o.Set(FilterShortcut1, 1);
        o.Set(FilterShortcut2, 2);
        o.Set(FilterShortcut3, 3);
        o.Set(FilterShortcut4, 4);
        o.Set(FilterShortcut5, 5);
        o.Set(FilterShortcut6, 6);
        o.Set(FilterShortcut7, 7);
        o.Set(FilterShortcut8, 8);
        o.Set(FilterShortcut9, 9);
        // Runs after all nine slots have been written: the set now matches the stored slots.
        o.Set(false);
    }
    #endregion Field Filter Handling
}
