/*
 * Contract deciding whether a record is visible and whether children of hidden parents still show.
 */
using System.Windows.Forms;

public interface IRecordVisibilityFilter {
    bool IsRecordVisible(DataRecord record);
    bool ShowChildrenOfHiddenParents { get; }
}
