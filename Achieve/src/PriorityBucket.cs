using System;
using System.Collections;

/// <summary>
/// The schedulable tasks of one project, in blocks of equal priority, the most urgent block
/// first.
/// </summary>
public class PriorityBucket
{
	private ArrayList sources = new ArrayList();
	private ArrayList blocks = new ArrayList();

	public PriorityBucket()
	{
	}

	public void Add(AssignmentSource source)
	{
		sources.Add(source);
	}

	/// <summary>
	/// Orders the tasks by priority value (lowest, the most urgent, first) and cuts them into
	/// blocks of one priority value each.
	/// </summary>
	public void Sort()
	{
		sources.Sort(new SourceComparer());
		blocks.Clear();
		PriorityBlock block = null;
		foreach (AssignmentSource source in sources)
		{
			if (block == null || block.Priority != source.Priority)
			{
				block = new PriorityBlock(source.Priority);
				blocks.Add(block);
			}
			block.Add(source);
		}
	}

	public PriorityBlock GetBlock(int index)
	{
		return (PriorityBlock)blocks[index];
	}

	public ArrayList Blocks
	{
		get { return blocks; }
	}

	/// <summary>
	/// By priority value.
	/// </summary>
	private class SourceComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			AssignmentSource left = (AssignmentSource)x;
			AssignmentSource right = (AssignmentSource)y;
			return left.Priority.CompareTo(right.Priority);
		}
	}
}
