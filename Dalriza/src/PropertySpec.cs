/*
 * Describes one property for a PropertyBag: its name, type, category, description, editor and
 * converter type names, default value, attributes, read-only flag, tag and optional PropertyInfo.
 * Type, editor and converter are stored as assembly-qualified name strings, so each Type overload
 * converts its arguments and forwards to a string overload. Every constructor chain ends in the
 * five-argument string constructor, which sets hasValue to true. The calling constructor's body
 * runs afterwards and sets the final flag.
 */
using System;
using System.Reflection;

public class PropertySpec
{
	private Attribute[] attributes;
	private string category;
	private bool hasValue;
	private object defaultValue;
	private string description;
	private string editor;
	private string name;
	private string typeName;
	private string converterTypeName;
	private bool isReadOnly;
	private object tag;
	private PropertyInfo propertyInfo;

	/// <summary>
	/// Chains with a null default, then resets hasValue to false, since a chained body runs after
	/// its callee's.
	/// </summary>
	public PropertySpec(string name, string type)
		: this(name, type, null, null, null)
	{
		hasValue = false;
	}
	/// <summary>
	/// AssemblyQualifiedName is read before any field is set, so a null Type throws
	/// NullReferenceException.
	/// </summary>
	public PropertySpec(string name, Type type)
		: this(name, type.AssemblyQualifiedName, null, null, null)
	{
		hasValue = false;
	}

	public PropertySpec(string name, string type, string category)
		: this(name, type, category, null, null)
	{
		hasValue = false;
	}
	public PropertySpec(string name, Type type, string category)
		: this(name, type.AssemblyQualifiedName, category, null, null)
	{
		hasValue = false;
	}

	public PropertySpec(string name, string type, string category, string description)
		: this(name, type, category, description, null)
	{
		hasValue = false;
	}
	public PropertySpec(string name, Type type, string category, string description)
		: this(name, type.AssemblyQualifiedName, category, description, null)
	{
		hasValue = false;
	}

	/// <summary>
	/// The only constructor that assigns name, type, category, description and defaultValue; all
	/// others reach it.
	/// </summary>
	public PropertySpec(string name, string type, string category, string description, object defaultValue)
	{
		this.name = name;
		typeName = type;
		this.category = category;
		this.description = description;
		this.defaultValue = defaultValue;

		attributes = null;
		// Provisional: overloads without a default-value parameter overwrite this with false.
		hasValue = true;
	}

	public PropertySpec(string name, Type type, string category, string description, object defaultValue)
		: this(name, type.AssemblyQualifiedName, category, description, defaultValue)
	{
		hasValue = true;
	}

	public PropertySpec(string name, string type, string category, string description, object defaultValue, string editor, string converter)
		: this(name, type, category, description, defaultValue)
	{
		this.editor = editor;
		converterTypeName = converter;
		hasValue = true;
	}

	/// <summary>
	/// Has no default parameter, so it ends with hasValue false. The seven-argument string form
	/// keeps true even when the default passed is null.
	/// </summary>
	public PropertySpec(string name, string type, string category, string description, string editor, string converter)
		: this(name, type, category, description, null)
	{
		this.editor = editor;
		converterTypeName = converter;
		hasValue = false;
	}

	public PropertySpec(string name, Type type, string category, string description, object defaultValue, string editor, string converter)
		: this(name, type.AssemblyQualifiedName, category, description, defaultValue, editor, converter)
	{
		hasValue = true;
	}

	public PropertySpec(string name, string type, string category, string description, object defaultValue, Type editor, string converter)
		: this(name, type, category, description, defaultValue, editor.AssemblyQualifiedName, converter)
	{
		hasValue = true;
	}

	public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type editor, string converter)
		: this(name, type.AssemblyQualifiedName, category, description, defaultValue, editor.AssemblyQualifiedName, converter)
	{
		hasValue = true;
	}

	public PropertySpec(string name, string type, string category, string description, object defaultValue, string editor, Type converter)
		: this(name, type, category, description, defaultValue, editor, converter.AssemblyQualifiedName)
	{
		hasValue = true;
	}

	public PropertySpec(string name, Type type, string category, string description, object defaultValue, string editor, Type converter)
		: this(name, type.AssemblyQualifiedName, category, description, defaultValue, editor, converter.AssemblyQualifiedName)
	{
		hasValue = true;
	}

	public PropertySpec(string name, string type, string category, string description, Object defaultValue, Type editor, Type converter)
		: this(name, type, category, description, defaultValue, editor.AssemblyQualifiedName, converter.AssemblyQualifiedName)
	{
		hasValue = true;
	}

	public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type editor, Type converter)
		: this(name, type.AssemblyQualifiedName, category, description, defaultValue, editor.AssemblyQualifiedName, converter.AssemblyQualifiedName)
	{
		hasValue = true;
	}

	/// <summary>
	/// Same pattern with Type arguments. All three Types must be non-null, and hasValue ends false.
	/// </summary>
	public PropertySpec(string name, Type pType, string category, string description, Type editor, Type converter)
		: this(name, pType.AssemblyQualifiedName, category, description, null, editor.AssemblyQualifiedName, converter.AssemblyQualifiedName)
	{
		hasValue = false;
	}

	public Attribute[] GetAttributes() { return attributes; }
	public void SetAttributes(Attribute[] z) { attributes = z; }

	public string GetCategory() { return category; }
	public void SetCategory(string z) { category = z; }

	public string GetConverterTypeName() { return converterTypeName; }
	public void SetConverterTypeName(string z) { converterTypeName = z; }

	public bool GetHasValue() { return hasValue; }
	public void SetHasValue(bool z) { hasValue = z; }

	public object GetValue() { return defaultValue; }
	/// <summary>
	/// Setting any value, even null, marks it present; SetHasValue(false) clears the flag.
	/// </summary>
	public void SetValue(object z) { defaultValue = z; hasValue = true; }

	public string GetDescription() { return description; }
	public void SetDescription(string z) { description = z; }

	public string GetEditorTypeName() { return editor; }
	public void SetEditorTypeName(string z) { editor = z; }

	public string GetName() { return name; }
	public void SetName(string z) { name = z; }

	public string GetTypeName() { return typeName; }
	public void SetTypeName(string z) { typeName = z; }

	public bool GetIsReadOnly() { return isReadOnly; }
	public void SetIsReadOnly(bool z) { isReadOnly = z; }

	/// <summary>
	/// PropertyTable.InitializeValues reads values only for specs whose PropertyInfo is set.
	/// </summary>
	public virtual object Tag
	{
		get
		{
			return tag;
		}

		set
		{
			tag = value;
		}
	}

	public virtual System.Reflection.PropertyInfo PropertyInfo
	{
		get
		{
			return propertyInfo;
		}

		set
		{
			propertyInfo = value;
		}
	}
}

/// <summary>
/// Passes a spec and its value through the PropertyBag get and set hooks. The value is mutable, so
/// an OnGetValue override can fill it in, as PropertyValueBag does.
/// </summary>
public class ViewEventArgs : EventArgs
{
	private PropertySpec propertySpec;
	private object value;

	public ViewEventArgs(PropertySpec psi, object value)
	{
		propertySpec = psi;
		this.value = value;
	}

	public PropertySpec GetPropertySpec()
	{
		return propertySpec;
	}

	public object GetValue()
	{
		return value;
	}

	public void SetValue(object value)
	{
		this.value = value;
	}
}
