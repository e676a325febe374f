using System;
using System.Collections;
using System.ComponentModel;
using Dalriza.Common;

/// <summary>
/// Shows a set of PropertySpecs as the properties of one object in a property grid; reading and
/// writing a property goes through OnGetValue and OnSetValue.
/// </summary>
public class PropertyBag : ICustomTypeDescriptor
{
	private PropertySpecCollection properties = new PropertySpecCollection();
	private string text = string.Empty;

	/// <summary>
	/// The specs of the bag's properties.
	/// </summary>
	public PropertySpecCollection a()
	{
		return properties;
	}

	/// <summary>
	/// The text the grid shows for the bag itself.
	/// </summary>
	public string b()
	{
		return text;
	}

	public void b(string value)
	{
		text = value != null ? value : string.Empty;
	}

	protected virtual void OnGetValue(ViewEventArgs e)
	{
	}

	protected virtual void OnSetValue(ViewEventArgs e)
	{
	}

	private class PropertySpecDescriptor : PropertyDescriptor
	{
		private PropertyBag bag;
		private PropertySpec spec;

		public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag, Attribute[] attributes)
			: base(spec.GetName(), attributes)
		{
			this.bag = bag;
			this.spec = spec;
		}

		public override Type ComponentType
		{
			get { return bag.GetType(); }
		}

		public override bool IsReadOnly
		{
			get { return spec.GetIsReadOnly(); }
		}

		public override Type PropertyType
		{
			get { return spec.GetTypeName() != null ? Type.GetType(spec.GetTypeName(), false) ?? typeof(object) : typeof(object); }
		}

		public override bool CanResetValue(object component)
		{
			return spec.GetHasValue() && !object.Equals(GetValue(component), spec.GetValue());
		}

		public override object GetValue(object component)
		{
			ViewEventArgs e = new ViewEventArgs(spec, null);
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
			return !spec.GetHasValue() || !object.Equals(GetValue(component), spec.GetValue());
		}
	}

	#region ICustomTypeDescriptor

	public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
	{
		ArrayList descriptors = new ArrayList();
		foreach (PropertySpec spec in properties)
		{
			ArrayList specAttributes = new ArrayList();
			if (spec.GetCategory() != null)
			{
				specAttributes.Add(new CategoryAttribute(spec.GetCategory()));
			}
			if (spec.GetDescription() != null)
			{
				specAttributes.Add(new DescriptionAttribute(spec.GetDescription()));
			}
			if (spec.GetEditorTypeName() != null)
			{
				specAttributes.Add(new EditorAttribute(spec.GetEditorTypeName(), typeof(System.Drawing.Design.UITypeEditor)));
			}
			if (spec.GetConverterTypeName() != null)
			{
				specAttributes.Add(new TypeConverterAttribute(spec.GetConverterTypeName()));
			}
			if (spec.GetAttributes() != null)
			{
				specAttributes.AddRange(spec.GetAttributes());
			}
			descriptors.Add(new PropertySpecDescriptor(spec, this, (Attribute[])specAttributes.ToArray(typeof(Attribute))));
		}
		return new PropertyDescriptorCollection((PropertyDescriptor[])descriptors.ToArray(typeof(PropertyDescriptor)));
	}

	public PropertyDescriptorCollection GetProperties()
	{
		return GetProperties(new Attribute[0]);
	}

	public AttributeCollection GetAttributes()
	{
		return TypeDescriptor.GetAttributes(this, true);
	}

	public string GetClassName()
	{
		return TypeDescriptor.GetClassName(this, true);
	}

	public string GetComponentName()
	{
		return TypeDescriptor.GetComponentName(this, true);
	}

	public TypeConverter GetConverter()
	{
		return TypeDescriptor.GetConverter(this, true);
	}

	public EventDescriptor GetDefaultEvent()
	{
		return TypeDescriptor.GetDefaultEvent(this, true);
	}

	public PropertyDescriptor GetDefaultProperty()
	{
		return properties.Count > 0 ? GetProperties()[0] : null;
	}

	public object GetEditor(Type editorBaseType)
	{
		return TypeDescriptor.GetEditor(this, editorBaseType, true);
	}

	public EventDescriptorCollection GetEvents(Attribute[] attributes)
	{
		return TypeDescriptor.GetEvents(this, attributes, true);
	}

	public EventDescriptorCollection GetEvents()
	{
		return TypeDescriptor.GetEvents(this, true);
	}

	public object GetPropertyOwner(PropertyDescriptor pd)
	{
		return this;
	}

	#endregion ICustomTypeDescriptor
}
