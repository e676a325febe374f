/*
 * Attribute that records a persistent type's storage identity, a Guid and version wrapped in a
 * BindingContext, together with an optional structure layout and a flag for storing in subclasses.
 * The constructors that take a layout set ApplyLayout to true; the two-argument form leaves Layout
 * at its default and ApplyLayout false. It may be applied several times and is inherited.
 */
using System;
using Dalriza.Model.Persistence;

/// <summary>
/// Maintains storage information about persistent classes
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct,
       AllowMultiple = true,
       Inherited = true)]
public class PersistentClass : System.Attribute {
    private BindingContext m_storageTypeId;
    private StoreStructureLayout m_layout;
    private bool m_applyLayout;
    /// <summary>
    /// True unless the four-argument constructor passes false.
    /// </summary>
    private bool m_storeInSubclass = true;

    /// <summary>
    /// Constructor to allow you to define on the Class level:
    /// the Class UID
    /// the Class Version
    /// the Layout, which is applied
    /// </summary>
    public PersistentClass(string Id, int version, StoreStructureLayout layout) {
      // new Guid throws FormatException when Id is not a valid Guid string.
      m_storageTypeId = new BindingContext(new Guid(Id), version);
      m_layout = layout;
      m_applyLayout=true;
      m_storeInSubclass=true;
    }
    /// <summary>
    /// Constructor to allow you to define on the Class level:
    /// the Class UID
    /// the Class Version
    /// the Layout, which is applied
    /// Storing in Subclasses
    /// </summary>
    public PersistentClass(string Id, int version, StoreStructureLayout layout, bool store) {
      m_storageTypeId = new BindingContext(new Guid(Id), version);
      m_layout = layout;
      m_applyLayout=true;
      m_storeInSubclass=store;
    }
    /// <summary>
    /// Constructor to allow you to define on the Class level:
    /// the Class UID
    /// the Class Version
    /// </summary>
    public PersistentClass(string Id, int version) {
      m_storageTypeId = new BindingContext(new Guid(Id), version);
      // Layout is left at its default value, so readers should check ApplyLayout before using it.
      m_applyLayout=false;
      m_storeInSubclass=true;
    }

    public bool ApplyLayout { get { return m_applyLayout; } set { m_applyLayout = value; } }
    public BindingContext StorageTypeId { get { return m_storageTypeId; } set { m_storageTypeId = value; } }
    public StoreStructureLayout Layout {get { return m_layout; } set { m_layout = value; }}
    public bool StoreInSubclass { get { return m_storeInSubclass; } set { m_storeInSubclass = value; } }
}
