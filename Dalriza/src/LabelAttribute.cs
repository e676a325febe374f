/*
 * Marks a property with one string, read back unchanged through Name.
 */
using System;

[AttributeUsage(AttributeTargets.Property,Inherited = true)]
public class LabelAttribute : Attribute
{
	string         name;
	public LabelAttribute(string uomCodename)
	{
		name = uomCodename;
	}

	public string Name 
	{
		get 
		{
			return name;
		}
	}
}
