/*
 * Converts a list field to and from an object array for persistence. SetRealObject takes the live
 * list, GetFieldData hands it out as an array, and LoadFieldData turns a stored array back into a
 * list. Only array-of-Object field types are accepted. Any other field type, or a value that is
 * not a list, raises PersistenceException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalriza.Model.Persistence;

public class ListStorage : IFieldDataStore, IFieldDataLoader {
  IList mValue;
  public ListStorage() {}

  virtual public void SetRealObject(object obj) {
    if (obj is IList) {
      mValue = (IList)obj;
    }
    else if (obj == null) {
      mValue = null;
    }
    else {
      throw new PersistenceException(StringDecryptor.Decrypt("ᒼᓝᓘᓛᓎᒵᓒᓜᓝᒼᓞᓛᓛᓘᓐᓊᓝᓎᒉᓌᓊᓗᒉᓘᓗᓕᓢᒉᓜᓊᓟᓎᒉᒲᒵᓒᓜᓝᒉᓘᓋᓓᓎᓌᓝᓜ"));
    }
  }

  virtual public StoreFieldType GetStoreFieldType() {
    StoreFieldType storeFieldType = StoreFieldType.Object;
    storeFieldType.IsArray = true;
    return storeFieldType;
  }

  virtual public object GetFieldData(String name, int fieldTitle, StoreFieldType fieldType) {
    if (fieldType.IsArray && fieldType.BaseType == StoreFieldType.Object) {
      if (mValue == null) {
        return null;
      }
      // The array is a separate snapshot, so adding or removing list items later leaves it
      // unchanged. A null list gives null, not an empty array.
      object[] array = new object[mValue.Count];
      mValue.CopyTo(array, 0);
      return array;
    }
    throw new PersistenceException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓏᓒᓎᓕᓍᒉᓝᓢᓙᓎᒉᓏᓘᓛᒉᓜᓞᓛᓛᓘᓐᓊᓝᓎ"));
  }

  object IFieldDataLoader.LoadFieldData(object fieldData, String name, int fieldTitle,
      StoreFieldType fieldType, object currentInstance, System.Type currentClosedType, bool currentNotNull) {
    IList list = null;
    // An existing instance is reused and emptied. Otherwise a concrete list type is built through
    // its parameterless constructor, public or not. An abstract or non-list type falls back to
    // ArrayList.
    if (currentNotNull) {
      list = (IList)currentInstance;
    } else if (typeof(IList).IsAssignableFrom(currentClosedType) && !currentClosedType.IsAbstract) {
      list = Activator.CreateInstance(currentClosedType, true) as IList;
    } else {
      list = new ArrayList();
    }
    list.Clear();
    if (fieldType.IsArray && fieldType.BaseType == StoreFieldType.Object) {
      object[] usedData = (object[])fieldData;
      foreach(object value in usedData) {
        list.Add(value);
      }
    }
    else {
      throw new PersistenceException(StringDecryptor.Decrypt("ᒮᓡᓙᓎᓌᓝᓎᓍᒉᓘᓋᓓᓎᓌᓝᒉᓄᓆᒉᓒᓗᒉᓝᓑᓎᒉᓜᓝᓛᓎᓊᓖ"));
    }
    return list;
  }
}
