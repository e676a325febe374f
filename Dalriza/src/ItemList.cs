/*
 * An untyped ArrayList subclass that adds only a parameterless constructor.
 */
using System.Collections;

public class ItemList: System.Collections.ArrayList
{
	public ItemList()
	{

	}
}
