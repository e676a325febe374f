/*
 * Orders ProjectScheduleEntry objects by descending BlockSchedulePriority, placing entries before
 * non-entries and treating two non-entries as equal.
 */
using System.Collections;

public class BlockPriorityComparer : IComparer
{
    public BlockPriorityComparer()
    {
    }

    /// <summary>
    /// Example: priorities 5 and 2 give -1, so 5 sorts first; an entry compared with null also
    /// gives -1.
    /// </summary>
    public int Compare(object aObj, object abObj)
    {
        ProjectScheduleEntry left = aObj as ProjectScheduleEntry;
        ProjectScheduleEntry right = abObj as ProjectScheduleEntry;
        if ((right != null) && (left != null))
        {
            int blockSchedulePriority = left.BlockSchedulePriority;
            int priority2 = right.BlockSchedulePriority;
            if (blockSchedulePriority > priority2)
            {
                return -1;
            }
            if (priority2 > blockSchedulePriority)
            {
                return 1;
            }
            return 0;
        }
        if (right != null)
        {
            return 1;
        }
        if (left != null)
        {
            return -1;
        }
        return 0;
    }
}
