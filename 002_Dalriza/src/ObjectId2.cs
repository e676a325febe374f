using System;

/// <summary>
/// Id of a structure descriptor within one store pass. Equality and hashing use only the number.
/// </summary>
public struct ObjectId2 {
    private long id;

    public ObjectId2(long id) {
        this.id = id;
    }

    public long Id { get { return id; } }

    public void Write(IBinarySerializer w) {
        w.WriteID(id);
    }

    public static ObjectId2 Read(IBinarySerializer r) {
        return new ObjectId2(r.ReadID());
    }

    public override bool Equals(object obj) {
        return (obj is ObjectId2) && ((ObjectId2)obj).id == id;
    }

    public override int GetHashCode() {
        return id.GetHashCode();
    }

    public override string ToString() {
        return id.ToString();
    }
}
