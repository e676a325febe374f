using System;

/// <summary>
/// Id of a structure descriptor within one store pass. Equality and hashing use only the number.
/// </summary>
public struct StoreStructureDescriptorId {
    private long id;

    public StoreStructureDescriptorId(long id) {
        this.id = id;
    }

    public long Id { get { return id; } }

    public void Write(IBinarySerializer w) {
        w.WriteID(id);
    }

    public static StoreStructureDescriptorId Read(IBinarySerializer r) {
        return new StoreStructureDescriptorId(r.ReadID());
    }

    public override bool Equals(object obj) {
        return (obj is StoreStructureDescriptorId) && ((StoreStructureDescriptorId)obj).id == id;
    }

    public override int GetHashCode() {
        return id.GetHashCode();
    }

    public override string ToString() {
        return id.ToString();
    }
}
