using System.Collections;

/// <summary>
/// Orders the child nodes of an outline node (RecordSorter is the outline's own).
/// </summary>
public interface OutlineSorter : IComparer
{
}
