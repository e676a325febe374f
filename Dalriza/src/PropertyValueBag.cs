/*
 * Backs a PropertyBag with a hashtable keyed by spec name, and a missing name reads as null.
 * OnGetValue fills the event from the table, and OnSetValue stores the value after the base
 * handler. GetValue and SetValue bypass OnSetValue.
 */
using System.Collections;

[System.Reflection.DefaultMember("Item")]	
public class PropertyValueBag : PropertyBag	{
	protected Hashtable values;

	public PropertyValueBag()
	{
		values = new Hashtable();
	}

	public object GetValue(string name)
	{
		return values[name];
	}

	public void SetValue(string name, object value)
	{
		values[name] = value;
	}
	
	protected override void OnGetValue(ViewEventArgs e)
	{
		e.SetValue(values[e.GetPropertySpec().GetName()]);
		base.OnGetValue (e);
	}

	protected override void OnSetValue(ViewEventArgs e)
	{
		base.OnSetValue (e);
		values[e.GetPropertySpec().GetName()] = e.GetValue();
	}
}
