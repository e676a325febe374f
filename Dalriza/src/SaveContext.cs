using System;
using System.Collections;

/// <summary>
/// Collects the field values of one object while it is saved. ISaveHooks implementations add
/// their own fields by name and version.
/// </summary>
public class SaveContext {
    private StoreStructureDescriptor descriptor;
    private ArrayList fields = new ArrayList();

    public SaveContext(StoreStructureDescriptor descriptor) {
        this.descriptor = descriptor;
    }

    public StoreStructureDescriptor Descriptor { get { return descriptor; } }

    public void AddFieldData(StoreField field, object value) {
        fields.Add(new FieldData(field, value));
    }

    /// <summary>
    /// The field's type code is taken from the value; a null value is stored as Empty.
    /// </summary>
    public void AddFieldData(string name, int version, object value) {
        AddFieldData(new StoreField(name, version, StoreFieldType.FromValue(value)), value);
    }

    public FieldData[] GetInfo() {
        return (FieldData[])fields.ToArray(typeof(FieldData));
    }
}
