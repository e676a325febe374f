/*
 * Holds one MRU entry: a key, a value and an arbitrary tag, all marked for persistence. Matches
 * decides which entries MRUItemList.Insert treats as duplicates.
 */
using System;

namespace Dalriza.Common
{
  [PersistentClass("{1370DCCE-3D32-4a53-A9E9-63DF6A00D4F3}", 0, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
  [Serializable]
  public class MRUListItem
  {
    [PersistedField("Key", 0)]
    private string mKey;

    [PersistedField("Value", 0)]
    private string mValue;

    [PersistedField("Tag", 0)]
    private object mTag;
  
    protected MRUListItem()
    {
    }
    
    public MRUListItem(string pKey, string pValue)
    {
      mKey = pKey;
      mValue = pValue;
      mTag = null;
    }

    public MRUListItem(string pKey, string pValue, object pTag)
    {
      mKey = pKey;
      mValue = pValue;
      mTag = pTag;
    }

    /// <summary>
    /// When pMatchKey is false only values are compared, so ("a","x") matches ("b","x"); when it is
    /// true, both must be equal. String == is ordinal and case-sensitive, and two null values
    /// match.
    /// </summary>
    public bool Matches(MRUListItem pItem, bool pMatchKey)
    {
      if (!pMatchKey || mKey == pItem.Key)
      {
        if (mValue == pItem.Value)
          return true;
      }

      return false;
    }

    public string Key
    {
      get
      {
        return mKey;
      }

      set
      {
        mKey = value;
      }
    }

    public string Value
    {
      get
      {
        return mValue;
      }

      set
      {
        mValue = value;
      }
    }

    public object Tag
    {
      get
      {
        return mTag;
      }

      set
      {
        mTag = value;
      }
    }
  }

}
