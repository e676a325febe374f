using System;

/// <summary>
/// Marks a field or property to be written to the object store under a name and a version.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class PersistedField : System.Attribute {
    private string name;
    private int version;
    private bool isOptional;

    public PersistedField(string name, int version) {
        this.name = name;
        this.version = version;
    }

    public string Name { get { return name; } }
    public int Version { get { return version; } }

    /// <summary>
    /// An optional member is read with its current value passed to the loader.
    /// </summary>
    public bool IsOptional { get { return isOptional; } set { isOptional = value; } }
}

/// <summary>
/// Names the type that stores a member in place of its own: a type implementing IFieldDataStore
/// and IFieldDataLoader (ListStorage, HashtableObjectStore) converts the value on save and load.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class ElementType : System.Attribute {
    private Type targetType;

    public ElementType(Type targetType) {
        this.targetType = targetType;
    }

    public Type TargetType { get { return targetType; } }
}
