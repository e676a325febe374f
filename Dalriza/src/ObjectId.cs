/*
 * Wraps a long identifier as a value type, with Unassigned at -1, equality and hashing by the
 * wrapped value, and binary I/O through IBinarySerializer's WriteID and ReadID.
 */
using System;

public struct ObjectId {
    private long value;

    public static readonly ObjectId Unassigned = new ObjectId(-1);

    public ObjectId(long id) {
        value = id;
    }

    public override bool Equals(Object obj) {
        // Only boxed ObjectId values can be equal; a boxed long with the same value is not.
        if (obj is ObjectId) {
            ObjectId ID_obj = (ObjectId) obj;
            return this.GetId() == ID_obj.GetId();
        }
        return false;
    }

    public override int GetHashCode() {
        return this.GetId().GetHashCode();
    }

    public void Write(IBinarySerializer w) {
        w.WriteID(value);
    }

    public static ObjectId Read(IBinarySerializer r) {
        return new ObjectId(r.ReadID());
    }

    public override string ToString() {
        return value.ToString(StringDecryptor.Decrypt("ᓁ"));
    }

    #region Value
    public long GetId() {
        return value;
    }
    #endregion
}
