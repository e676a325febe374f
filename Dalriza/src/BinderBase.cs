/*
 * Binders that turn a BindingContext into a new object, plus scoped configuration.
 * BinderBase.CreateObject asks its ahead binders, then its own CreateObjectImpl, then its behind
 * binders, and returns the first non-null object. TypeRegistryBinder keeps one process-wide table
 * from storage ids to types. The table is filled directly, from the store attributes of a type, or
 * from every type of an assembly, and instances are made through Activator. ConfigScope holds
 * string, bool and FieldWriteHandler settings and falls back to its parent scope when a key is
 * missing.
 */
using System;
using System.Collections;
using Dalriza.Model.Persistence;

public abstract class BinderBase : IObjectBinder {
  /// <summary>
  /// Asked before CreateObjectImpl. New binders are inserted at the front, so the binder chained
  /// ahead last is asked first.
  /// </summary>
  private ArrayList mAheadOfBinders = new ArrayList();
  /// <summary>
  /// Asked after CreateObjectImpl, in the order the binders were chained.
  /// </summary>
  private ArrayList mBehindOfBinders= new ArrayList();
  public BinderBase() {}

  public virtual object CreateObject(BindingContext storeTypeID) {
     object temp = null;
     foreach(IObjectBinder binder in mAheadOfBinders) {
       temp = binder.CreateObject(storeTypeID);
       if (temp != null) { return temp; }
     }
     temp = CreateObjectImpl(storeTypeID);
     if (temp != null) { return temp; }
     foreach(IObjectBinder binder in mBehindOfBinders) {
       temp = binder.CreateObject(storeTypeID);
       if (temp != null) { return temp; } 
     }
     // Reached only when every binder returned null, so the result is null here.
     return temp;
  }

  public virtual void ChainBinder(IObjectBinder binder, bool ahead) {
     if (ahead) {
       // Chaining A and then B ahead gives the order B, A, so the later binder wins.
       mAheadOfBinders.Insert(0, binder);
     } else {
       mBehindOfBinders.Add(binder);
     }
  }

  /// <summary>
  /// Returning null lets the behind binders try.
  /// </summary>
  protected abstract object CreateObjectImpl(BindingContext storeTypeID);
}

public class TypeRegistryBinder : BinderBase {
  /// <summary>
  /// Both tables are static, so every TypeRegistryBinder instance shares one registry, and Reset
  /// empties it for all of them.
  /// </summary>
  static private Hashtable mAssemblies = new Hashtable();
  static private Hashtable mTypes = new Hashtable();
  public TypeRegistryBinder() {}
  
  static public void Reset() {
    mTypes.Clear();
    mAssemblies.Clear();
  }
  static public void RegisterAssembly(System.Reflection.Assembly assembly, bool reloadDuplicateClasses) {
      if (assembly == null) { return; }
      // Assemblies are keyed by full name. A second call with the same name returns without
      // scanning, whatever the second argument is.
      if (mAssemblies.ContainsKey(assembly.FullName)) { return; } // Already registered.
      mAssemblies[assembly.FullName] = true;
      foreach(System.Type type in assembly.GetTypes()) {
          RegisterType(type, reloadDuplicateClasses);
      }
  }
  
  static public void Register(BindingContext id, System.Type type) {
    // Replaces any type already registered under the same key.
    mTypes[id] = type;
  }
  static public void Unregister(BindingContext id) {
    mTypes.Remove(id);
  }
  static public void RegisterType(System.Type a) { RegisterType(a, false); }
  static public void RegisterType(System.Type t, bool b) {
     System.Collections.ArrayList bifmt = ObjectSerializer.GetStoreAttributes(t);
     // A type with several store attributes is registered under each of their ids. A later
     // registration under the same id replaces the earlier type.
     foreach(PersistentClass atb in bifmt){
       mTypes[atb.StorageTypeId] = t;
     }
  }
  
  protected override object CreateObjectImpl(BindingContext storeTypeID) {
    System.Type type = (System.Type)mTypes[storeTypeID];
    if (type != null) {
      // The true argument allows a non-public parameterless constructor to be used.
      return System.Activator.CreateInstance(type, true);
    }
    return null;
  }
}

public class ConfigScope {
  /// <summary>
  /// Null for a root scope, where lookups stop.
  /// </summary>
  readonly private ConfigScope mParent;
  readonly private Hashtable mStrings = new Hashtable();
  readonly private Hashtable mBools = new Hashtable();
  readonly private Hashtable mObjects = new Hashtable();

  public ConfigScope(ConfigScope parent) { mParent = parent; }

  public bool GetBool(string a) {
    if (!mBools.ContainsKey(a)) {
      if (mParent != null) { return mParent.GetBool(a); }
      // A key missing from this scope and from every ancestor throws NullReferenceException, with
      // StringDecryptor text placed around the key.
      throw new System.NullReferenceException(StringDecryptor.Decrypt("ᒯᓕᓊᓐᒉᓟᓊᓛᓒᓊᓋᓕᓎᒉᒐ") + a + StringDecryptor.Decrypt("ᒐᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍᒊ"));
    }
    return (bool)mBools[a];
  }
  public string GetString(string a) {
    if (!mStrings.ContainsKey(a)) {
      if (mParent != null) { return mParent.GetString(a); }
      throw new System.NullReferenceException(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎᒉᓟᓊᓛᓒᓊᓋᓕᓎᒉᒐ") + a + StringDecryptor.Decrypt("ᒐᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍᒊ"));
    }
    return (string)mStrings[a];
  }
  /// <summary>
  /// Follows the same parent chain as GetBool, so callers can test for a key before reading it.
  /// </summary>
  public bool HasBool(string a) {
    if (mBools.ContainsKey(a)) { return true; }
    return (mParent == null ? false : mParent.HasBool(a));
  }
  public FieldWriteHandler GetObject(string a) {
    if (!mObjects.ContainsKey(a)) {
      if (mParent != null) { return mParent.GetObject(a); }
      throw new System.NullReferenceException(StringDecryptor.Decrypt("ᒷᓘᓝᓒᓏᓒᓌᓊᓝᓒᓘᓗᒉᓟᓊᓛᓒᓊᓋᓕᓎᒉᒐ") + a + StringDecryptor.Decrypt("ᒐᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍᒊ"));
    }
    return (FieldWriteHandler)mObjects[a];
  }
  public bool HasObject(string a) {
    if (mObjects.ContainsKey(a)) { return true; }
    return (mParent == null ? false : mParent.HasObject(a));
  }
  public void SetString(string a, string b) {
    // A null value removes the key from this scope only, so a parent's value under the same key
    // shows through again.
    if (b == null) { mStrings.Remove(a); return; }
    mStrings[a] = b;
  }
  public void SetBool(string a, bool b) {
    // A child scope's value shadows the parent's without changing the parent.
    mBools[a] = b;
  }
  public void SetObject(string a, FieldWriteHandler b) {
    mObjects[a] = b;
  }

  public ConfigScope GetParent() { return mParent; }
}
