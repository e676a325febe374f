using System.Collections;
using Infragistics.Win;

/// <summary>
/// Named value lists for the record grid's columns: a column whose settings name a value list
/// gets that list's items. The lists are registered by name, each as value and display text
/// pairs in the order they are to be shown.
/// </summary>
public partial class DialogKeyHelper
{
	private static Hashtable valueLists = new Hashtable();

	public static void RegisterValueList(string name, IDictionary items)
	{
		valueLists[name] = items;
	}

	/// <summary>Fills the list with the items registered under the name; an unknown name leaves it empty.</summary>
	public static void FillValueList(string name, ValueList valueList)
	{
		valueList.ValueListItems.Clear();
		IDictionary items = name == null ? null : (IDictionary)valueLists[name];
		if (items == null)
			return;
		foreach (DictionaryEntry item in items)
			valueList.ValueListItems.Add(item.Key, item.Value == null ? string.Empty : item.Value.ToString());
	}
}
