using System;
using System.Collections;
using Dalriza.Model.Persistence;

/// <summary>
/// Describes the stored structure of one persistent class: its structure id (Guid and version),
/// its layout and, for the Fixed layout, the fields that are saved. A descriptor
/// is written once per store pass; later records of the same class refer to it by its id.
/// </summary>
public class StoreStructureDescriptor : BindingContext {
    private StoreStructureDescriptorId descriptorId;
    private StoreStructureLayout layout;
    private Type objectType;
    private ArrayList fields = new ArrayList();

    /// <summary>
    /// An empty descriptor, filled by Load.
    /// </summary>
    public StoreStructureDescriptor() {}

    public StoreStructureDescriptor(object instance, StoreStructureDescriptorId descriptorId) {
        this.descriptorId = descriptorId;
        this.objectType = instance.GetType();
    }

    public StoreStructureDescriptorId DescriptorId { get { return descriptorId; } }
    public StoreStructureLayout Layout { get { return layout; } }
    public Type ObjectType { get { return objectType; } }
    public ArrayList Fields { get { return fields; } }

    /// <summary>
    /// Takes the structure id and layout from the instance's PersistentClass attribute and, for
    /// the Fixed layout, the instance's marked members sorted by name.
    /// </summary>
    public void Initialize(object instance, IStoreStructureSerializer storage) {
        PersistentClass pc = ObjectSerializer.FindStoreAttribute(instance);
        if (pc == null) {
            storage.GenerateException(new PersistenceException(instance.GetType().Name), false);
            return;
        }
        SetId(pc.StorageTypeId.Id, pc.StorageTypeId.Version);
        layout = pc.ApplyLayout ? pc.Layout : StoreStructureLayout.Variable;
        if (instance is ICustomSavable) {
            layout = StoreStructureLayout.VariableNonDescribed;
        }
        fields.Clear();
        if (layout == StoreStructureLayout.Fixed) {
            fields.AddRange(ObjectSerializer.GetSortedFields(instance));
        }
    }

    public void Save(IStoreStructureSerializer storage) {
        descriptorId.Write(storage);
        storage.WriteStoreStructureId(this);
        storage.Write((byte)layout);
    }

    public void Load(IStoreStructureSerializer storage) {
        descriptorId = StoreStructureDescriptorId.Read(storage);
        BindingContext id = storage.ReadStoreStructureId();
        SetId(id.Id, id.Version);
        layout = (StoreStructureLayout)storage.Byte();
        fields.Clear();
    }

    public void WriteNumFields(int count, IStoreStructureSerializer storage) {
        storage.WriteCount(count);
    }

    public int ReadNumFields(IStoreStructureSerializer storage) {
        return storage.ReadCount();
    }

    /// <summary>
    /// Reads field i's header (name, version, type code) from the stream, where SaveFieldData
    /// wrote it ahead of the value.
    /// </summary>
    public StoreField GetNextField(int i, IStoreStructureSerializer storage) {
        return StoreField.Read(storage);
    }
}
