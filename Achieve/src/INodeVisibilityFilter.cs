/// <summary>
/// Decides, node by node, whether a RecordNode shows, with two flags that govern showing its
/// parents and its children.
/// </summary>
public interface INodeVisibilityFilter
{

    bool IsNodeVisible(RecordNode node); 

	bool ShowParentsOfVisibleNodes{get;}

    bool ShowChildrenOfHiddenParents { get; }
}
