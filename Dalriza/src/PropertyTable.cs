/*
 * Builds a hierarchy of property bags. AddTable stores a nested PropertyTable as its spec's value
 * and also in tables, keyed by spec name. Each value set through the bag raises valueChanged with
 * the old and new values. A change inside a nested table is re-raised by its parent with the
 * parent's spec prepended, so root listeners see the full path. InitializeValues fills the
 * hierarchy from an object graph by reflection.
 */
using System;
using System.Reflection;
using System.Collections;

public class PropertyTable : PropertyValueBag 
{
	private Hashtable tables = new Hashtable();
	private ModelChangeHandler valueChanged = null;
	private string name;

	public PropertyTable() 
	{
	}
	
	public virtual void Clear()
	{
		this.GetPropertySpecs().Clear();
		values.Clear();
        tables.Clear();
	}
	
	public virtual void ClearValues()
	{
		values.Clear();

		// After the flat clear, each named sub-table is put back as its property's value so it
		// stays reachable, then cleared recursively.
		foreach(PropertyTable t in tables.Values)
		{
			if (t.GetName() != null)
			{
				base.SetValue(t.GetName(), t);
			}
			t.ClearValues();
		}
	}	

	public virtual void AddTable(PropertySpec psi, PropertyTable item)
	{
		// OnSubPropertyValueChange finds this spec again by the item's name, so the two names must
		// stay equal.
		item.SetName(psi.GetName());
		this.GetPropertySpecs().Add(psi);

        // base.SetValue writes straight to the hashtable, so registering a table raises no change
        // event.
        base.SetValue(psi.GetName(), item);
        tables[psi.GetName()] = item;

		// A private field of another instance is reachable within the same class. Each AddTable
		// call adds one more subscription.
		item.valueChanged += new ModelChangeHandler(OnSubPropertyValueChange);
	}

	public virtual PropertyTable GetTable(string name)
	{
		return (PropertyTable)tables[name];
	}

	public virtual void InitializeValues(object obj)
	{
		foreach(PropertySpec psi in this.GetPropertySpecs())
		{
			if (psi.PropertyInfo != null)
			{
				// For a nested table, the value read here is what the table initialises from,
				// while the table itself stays as the stored value.
				object val = psi.PropertyInfo.GetValue(obj, null);

                if (tables.ContainsKey(psi.GetName()))
                {
                    PropertyTable table = GetTable(psi.GetName());
                    base.SetValue(psi.GetName(), table);
                    table.InitializeValues(val);
                }
                else
                {
                    base.SetValue(psi.GetName(), val);
                }
			}
		}
	}

    public void AddValueChanged(ModelChangeHandler value)
    {
        valueChanged += value;
    }

    public void RemoveValueChanged(ModelChangeHandler value)
    {
        valueChanged -= value;
    }

	protected virtual void OnPropertyValueChanged(ModelChangeArgs e)
	{
        if (valueChanged != null)
        {
            valueChanged(this, e);
        }
    }

	protected override void OnSetValue(ViewEventArgs e)
	{
		// The old value must be read before base.OnSetValue stores the new one.
		object oldValue = base.GetValue(e.GetPropertySpec().GetName());
		base.OnSetValue (e);

		ModelChangeArgs vce = new ModelChangeArgs(e.GetPropertySpec(), oldValue, e.GetValue());

		OnPropertyValueChanged(vce);
	}

	protected string GetName()
	{
		return name;
	}

	protected void SetName(string value)
	{
		name = value;
	}

	/// <summary>
	/// For example, a Size change inside the table named Font arrives as [Size], leaves as [Font,
	/// Size], and is raised to this table's listeners. When no spec matches the table's name, the
	/// change stops here.
	/// </summary>
	private void OnSubPropertyValueChange(Object sender, ModelChangeArgs e)
	{
		PropertyTable table = (PropertyTable)sender;

		PropertySpec psi = this.GetPropertySpecs().GetPropertySpec(table.GetName());
		if (psi != null)
		{
			e.AddChange(psi);
			OnPropertyValueChanged(e);
		}
	}
}
