namespace Dalriza.Model.Persistence.Impl {
  /// <summary>
  /// The kind of one record in the object store. NewInstance refers to a descriptor that is
  /// already registered; NewInstanceWithDescriptor carries its descriptor inline.
  /// </summary>
  public enum StoreRecordType : byte {
    NullReference,
    Reference,
    NewInstance,
    NewInstanceWithDescriptor
  }

  /// <summary>
  /// Options of one store pass that ObjectRecord.Save and Load follow.
  /// </summary>
  public class StoreRecordOptions {
    private bool storeInstanceId = true;

    public StoreRecordOptions() {}
    public StoreRecordOptions(bool storeInstanceId) { this.storeInstanceId = storeInstanceId; }

    /// <summary>
    /// True when every object record carries its instance id, so later references to the same
    /// object can be resolved.
    /// </summary>
    public bool StoreInstanceId { get { return storeInstanceId; } set { storeInstanceId = value; } }
  }
}
