using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using Dalriza.Common;

/// <summary>
/// A set of properties described by PropertySpecs rather than by a class, shown in a property
/// grid through ICustomTypeDescriptor. Reading a property asks OnGetValue and writing one goes
/// through OnSetValue; subclasses keep the values. A nested bag shows as one line of text
/// (its values, separated by the list separator) and expands into its own properties.
/// </summary>
[TypeConverter(typeof(PropertySpecConverter))]
public class PropertyBag : ICustomTypeDescriptor
{
	private PropertySpecCollection properties = new PropertySpecCollection();

	public event ViewEventHandler2 GetValueRequested;
	public event ViewEventHandler2 SetValueRequested;

	public PropertyBag()
	{
	}

	/// <summary>
	/// The specs of the bag's properties.
	/// </summary>
	public PropertySpecCollection GetPropertySpecs()
	{
		return properties;
	}

	/// <summary>
	/// The bag as one line of text: each property's value as its converter writes it.
	/// </summary>
	public string GetValuesText()
	{
		string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ";
		string text = "";
		PropertyDescriptorCollection descriptors = GetProperties(null);
		for (int i = 0; i < descriptors.Count; i++)
		{
			object value = descriptors[i].GetValue(this);
			if (i > 0)
				text += separator;
			if (value != null)
				text += descriptors[i].Converter.ConvertToString(value);
		}
		return text;
	}

	/// <summary>
	/// Sets the properties from text in the form GetValuesText() gives, one value per property in order.
	/// Read-only properties and values the text leaves out are skipped.
	/// </summary>
	public void SetValuesFromText(string text)
	{
		if (text == null)
			return;
		string[] parts = text.Split(CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray());
		PropertyDescriptorCollection descriptors = GetProperties(null);
		for (int i = 0; i < descriptors.Count && i < parts.Length; i++)
		{
			PropertyDescriptor descriptor = descriptors[i];
			if (descriptor.IsReadOnly || descriptor.PropertyType == typeof(object))
				continue;
			descriptor.SetValue(this, descriptor.Converter.ConvertFromString(parts[i].Trim()));
		}
	}

	/// <summary>
	/// Raised when a property is read; handlers may set the value the grid shows.
	/// </summary>
	protected virtual void OnGetValue(ViewEventArgs e)
	{
		if (GetValueRequested != null)
			GetValueRequested(this, e);
	}

	/// <summary>
	/// Raised when a property is written; handlers may change the value that is stored.
	/// </summary>
	protected virtual void OnSetValue(ViewEventArgs e)
	{
		if (SetValueRequested != null)
			SetValueRequested(this, e);
	}

	#region ICustomTypeDescriptor

	AttributeCollection ICustomTypeDescriptor.GetAttributes()
	{
		return TypeDescriptor.GetAttributes(this, true);
	}

	string ICustomTypeDescriptor.GetClassName()
	{
		return TypeDescriptor.GetClassName(this, true);
	}

	string ICustomTypeDescriptor.GetComponentName()
	{
		return TypeDescriptor.GetComponentName(this, true);
	}

	TypeConverter ICustomTypeDescriptor.GetConverter()
	{
		return TypeDescriptor.GetConverter(this, true);
	}

	EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
	{
		return TypeDescriptor.GetDefaultEvent(this, true);
	}

	PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
	{
		return properties.Count > 0 ? new SpecDescriptor(this, properties[0]) : null;
	}

	object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
	{
		return TypeDescriptor.GetEditor(this, editorBaseType, true);
	}

	EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
	{
		return TypeDescriptor.GetEvents(this, true);
	}

	EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
	{
		return TypeDescriptor.GetEvents(this, attributes, true);
	}

	PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
	{
		return GetProperties(null);
	}

	PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
	{
		return GetProperties(attributes);
	}

	object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
	{
		return this;
	}

	#endregion

	private PropertyDescriptorCollection GetProperties(Attribute[] attributes)
	{
		ArrayList list = new ArrayList();
		foreach (PropertySpec spec in properties)
		{
			list.Add(new SpecDescriptor(this, spec));
		}
		PropertyDescriptorCollection all = new PropertyDescriptorCollection((PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)));
		return attributes == null ? all : new PropertyDescriptorCollection(Filter(all, attributes));
	}

	private static PropertyDescriptor[] Filter(PropertyDescriptorCollection all, Attribute[] attributes)
	{
		ArrayList list = new ArrayList();
		foreach (PropertyDescriptor descriptor in all)
		{
			bool matches = true;
			foreach (Attribute attribute in attributes)
			{
				Attribute own = descriptor.Attributes[attribute.GetType()];
				if (own == null ? !attribute.IsDefaultAttribute() : !attribute.Match(own))
				{
					matches = false;
					break;
				}
			}
			if (matches)
				list.Add(descriptor);
		}
		return (PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor));
	}

	/// <summary>
	/// One spec as a grid property: type, category, description, editor and converter come from
	/// the spec; reading and writing go through the bag's OnGetValue and OnSetValue.
	/// </summary>
	private class SpecDescriptor : PropertyDescriptor
	{
		private PropertyBag bag;
		private PropertySpec spec;

		public SpecDescriptor(PropertyBag bag, PropertySpec spec)
			: base(spec.GetName(), BuildAttributes(spec))
		{
			this.bag = bag;
			this.spec = spec;
		}

		private static Attribute[] BuildAttributes(PropertySpec spec)
		{
			ArrayList attributes = new ArrayList();
			if (spec.GetCategory() != null)
				attributes.Add(new CategoryAttribute(spec.GetCategory()));
			if (spec.GetDescription() != null)
				attributes.Add(new DescriptionAttribute(spec.GetDescription()));
			if (spec.GetEditorTypeName() != null)
				attributes.Add(new EditorAttribute(spec.GetEditorTypeName(), typeof(UITypeEditor)));
			if (spec.GetConverterTypeName() != null)
				attributes.Add(new TypeConverterAttribute(spec.GetConverterTypeName()));
			if (spec.GetIsReadOnly())
				attributes.Add(ReadOnlyAttribute.Yes);
			if (spec.GetAttributes() != null)
				attributes.AddRange(spec.GetAttributes());
			return (Attribute[])attributes.ToArray(typeof(Attribute));
		}

		public override Type ComponentType
		{
			get { return bag.GetType(); }
		}

		public override bool IsReadOnly
		{
			get { return Attributes.Contains(ReadOnlyAttribute.Yes); }
		}

		public override Type PropertyType
		{
			get
			{
				Type type = spec.GetTypeName() != null ? Type.GetType(spec.GetTypeName(), false) : null;
				return type != null ? type : typeof(object);
			}
		}

		public override bool CanResetValue(object component)
		{
			if (!spec.GetHasValue())
				return false;
			return !Equals(GetValue(component), spec.GetValue());
		}

		public override object GetValue(object component)
		{
			ViewEventArgs e = new ViewEventArgs(spec, spec.GetHasValue() ? spec.GetValue() : null);
			bag.OnGetValue(e);
			return e.GetValue();
		}

		public override void ResetValue(object component)
		{
			SetValue(component, spec.GetValue());
		}

		public override void SetValue(object component, object value)
		{
			bag.OnSetValue(new ViewEventArgs(spec, value));
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return !spec.GetHasValue() || !Equals(GetValue(component), spec.GetValue());
		}
	}
}
