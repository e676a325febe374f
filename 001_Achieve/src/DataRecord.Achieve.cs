using System;

public partial class DataRecord
{
	/// <summary>
	/// The value of a record's name cell in an outline: the name together with whether the
	/// record's children are shown.
	/// </summary>
	public class ExpansionComboBase
	{
		private bool isExpanded;
		private string name;
		private DataRecord record;

		public ExpansionComboBase(bool isExpanded, string name, DataRecord record)
		{
			this.isExpanded = isExpanded;
			this.name = name;
			this.record = record;
		}

		public bool IsExpanded
		{
			get { return isExpanded; }
		}

		public string Name
		{
			get { return name; }
		}

		public DataRecord Record
		{
			get { return record; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
