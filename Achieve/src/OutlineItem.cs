/*
 * Wraps a data record as a grid row in an outline, taking its outline level and child flag from
 * the record's template and ordering rows by name.
 */
using System;
using System.Windows.Forms;

using Dalriza;
using Dalriza.Achieve;

public class OutlineItem : DataRecord.GridRecord, IComparable
{
	public OutlineItem(
		bool isExpanded, 
		string projName,
		DataRecord project) 
		: base(isExpanded,projName,project) 

	{}

	public void Apply(bool isExpanded, string projName)
	{
		this.Name = projName;
		this.IsExpanded = isExpanded;
		// Recomputed from the template on every Apply, so the expander reflects the record's
		// current children.
		this.HasChildren = this.Template.HasChildren();
	}

	public override int OutlineLevel
	{
		get
		{
			return Template.GetOutlineLevel(true);
		}
		set
		{
			base.OutlineLevel = value;
		}
	}

	#region IComparable Members
	/// <summary>
	/// A null or non-OutlineItem argument returns -1, which places this row first. Names are
	/// compared with String.CompareTo, which is culture-sensitive and throws if this row's Name is
	/// null.
	/// </summary>
	int IComparable.CompareTo(object obj)
	{
		OutlineItem other = obj as OutlineItem;
		if (other == null)
		{
			return -1;
		}
		return this.Name.CompareTo(other.Name);
	}
	#endregion IComparable Members

}
