using System;

/// <summary>
/// Names the data column a record property reads and writes. Written on the records as
/// [Column("...")] and [ColumnAttribute("...")].
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class ColumnAttributeAttribute : Attribute
{
	private string name;

	public ColumnAttributeAttribute(string name)
	{
		this.name = name;
	}

	public string Name
	{
		get { return name; }
	}
}

/// <summary>
/// The [Column("...")] form of ColumnAttributeAttribute.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Column : ColumnAttributeAttribute
{
	public Column(string name) : base(name)
	{
	}
}
