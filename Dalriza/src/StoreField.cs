using System;

/// <summary>
/// One stored field: its name, the version of its member, and the type code of its data.
/// Fields sort by name, so a type's sorted field list is the same on every run.
/// </summary>
public class StoreField : IComparable {
    private string name;
    private int version;
    private StoreFieldType fieldType = StoreFieldType.Empty;

    public StoreField(string name) {
        this.name = name;
    }

    public StoreField(string name, int version, StoreFieldType fieldType) {
        this.name = name;
        this.version = version;
        this.fieldType = fieldType;
    }

    public string Name { get { return name; } }
    public int Version { get { return version; } }
    public StoreFieldType FieldType { get { return fieldType; } }

    /// <summary>
    /// Takes the type code of the member's type and the member's version.
    /// </summary>
    public void SetType(Type type, int version) {
        this.fieldType = StoreFieldType.FromType(type);
        this.version = version;
    }

    /// <summary>
    /// Used when an ElementType converter stores the member under its own type code.
    /// </summary>
    public void ChangeType(StoreFieldType fieldType) {
        this.fieldType = fieldType;
    }

    public void Write(IBinarySerializer w) {
        w.Write(name);
        w.Write(version);
        fieldType.WriteTo(w);
    }

    public static StoreField Read(IStoreStructureSerializer r) {
        string name = r.String();
        int version = r.Int();
        StoreFieldType type = StoreFieldType.ReadFrom(r);
        return new StoreField(name, version, type);
    }

    public int CompareTo(object obj) {
        return string.CompareOrdinal(name, ((StoreField)obj).name);
    }

    public override string ToString() {
        return name;
    }
}

/// <summary>
/// One field's value as collected for saving.
/// </summary>
public class FieldData {
    private StoreField field;
    private object value;

    public FieldData(StoreField field, object value) {
        this.field = field;
        this.value = value;
    }

    public StoreField Field { get { return field; } }
    public object Value { get { return value; } }
}
