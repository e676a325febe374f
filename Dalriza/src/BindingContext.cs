using System;

/// <summary>
/// Identifies a stored structure (a persistent class): its Guid and its version. Two ids with the
/// same Guid and version are equal, so the id serves as a Hashtable key for type lookups.
/// </summary>
public class BindingContext {
    private Guid id;
    private int version;

    protected BindingContext() {}

    public BindingContext(Guid id, int version) {
        this.id = id;
        this.version = version;
    }

    public Guid Id { get { return id; } }
    public int Version { get { return version; } }

    protected void SetId(Guid id, int version) {
        this.id = id;
        this.version = version;
    }

    public void Write(IBinarySerializer w) {
        w.Write(id);
        w.Write(version);
    }

    public static BindingContext Read(IBinarySerializer r) {
        Guid g = r.Guid();
        int v = r.Int();
        return new BindingContext(g, v);
    }

    public override bool Equals(object obj) {
        BindingContext other = obj as BindingContext;
        return other != null && other.id == id && other.version == version;
    }

    public override int GetHashCode() {
        return id.GetHashCode() ^ version;
    }

    public override string ToString() {
        return id.ToString("B") + "/" + version.ToString();
    }
}
