/*
 * Reads and writes a store stream's header: a store Guid followed by an int version, always in
 * that order, through a BinaryFormatterWrapper that both methods return. It also decides whether a
 * value can be persisted, using a shared default formatter that Initialize rebuilds along with
 * ObjectSerializer's caches.
 */
using System;
using Dalriza.Model.Persistence;

public class StoreHeader {
  private Guid StoreID;
  private int Version;

  public StoreHeader() {}
  public StoreHeader(Guid g, int i) { SetStoreId(g); SetVersion(i); }
  
  static private BinaryFormatterWrapper mDefaultFormatter = new BinaryFormatterWrapper();
  static public void Initialize() {
    ObjectSerializer.ClearCaches();
    mDefaultFormatter = new BinaryFormatterWrapper();
  }

  virtual public IStreamSerializer SaveBinary(System.IO.Stream s) {
     BinaryFormatterWrapper formatter = CreateBinaryFormatter();
     formatter.Save(s, StoreID);
     formatter.Save(s, Version);
     return formatter;
  }
  virtual public IStreamSerializer LoadBinary(System.IO.Stream s) {
     BinaryFormatterWrapper formatter = CreateBinaryFormatter();
     try {
        // Load the store ID.
        StoreID = (Guid)formatter.Load(s);

        // Load the version of the sream preferences.
        Version = (int)formatter.Load(s);
     } catch(System.InvalidCastException e) {
       throw new PersistenceException(StringDecryptor.Decrypt("ᒾᓗᓛᓎᓌᓘᓐᓗᓒᓣᓎᓍᒉᓏᓒᓕᓎᒉᓝᓢᓙᓎᒗᒉᒮᓡᓙᓎᓌᓝᓎᓍᒉᒼᓝᓘᓛᓎᒉᒲᒭᒉᓊᓗᓍᒉᒿᓎᓛᓜᓒᓘᓗ"), e);
     } catch(PersistenceException e) {
       throw new PersistenceException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒼᓝᓘᓛᓎᒉᒯᓘᓛᓖᓊᓝ"), e);
     }
     return formatter;
  }

  static public bool IsPersistable(object o) { return IsPersistable(o, null); }
  static public bool IsPersistable(object o, IStreamSerializer f) {
     // Checks go in order: null, primitive, array and string values pass at once, then a
     // PersistentClass attribute. Only after that comes a surrogate lookup, on the given formatter
     // or, with none, the shared default.
     if (o == null) { return true; }
     StoreFieldType t = StoreFieldType.FromValue(o);
     if (t.IsPrimitive || t.IsArray || t.IsString) { return true; }
     PersistentClass pa = ObjectSerializer.FindStoreAttribute(o);
     if (pa != null) { return true; }
     if (f == null) { return mDefaultFormatter.HasSurrogate(o.GetType()); }
     return f.HasSurrogate(o.GetType());
  }

  public virtual BinaryFormatterWrapper CreateBinaryFormatter() { return new BinaryFormatterWrapper(); }
  public Guid GetStoreId() { return StoreID; }
  public void SetStoreId(Guid g) { StoreID = g; }
  public int GetVersion() { return Version; }
  public void SetVersion(int i) { Version = i; }
}
