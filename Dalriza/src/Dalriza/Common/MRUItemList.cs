/*
 * Keeps a most-recently-used list of MRUListItem entries, newest at index 0 and capped at
 * mMaxItems. Insert removes earlier matching entries, puts the new one at the front and trims the
 * tail. Lowering MaxItems trims the same way. The attributes mark the limit and the items for the
 * persistence layer.
 */
using System;

namespace Dalriza.Common
{
  [PersistentClass("{54C16327-9C14-42c6-8665-A0E92A4F0AEB}", 0, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
  [Serializable]
  public class MRUItemList
  {
    [PersistedField("MaxItems", 0)]
    private int mMaxItems;

    [ElementType(typeof(ListStorage))]
    [Persisted]
    [PersistedField("Items", 0)]
    private System.Collections.ArrayList mItems = new System.Collections.ArrayList();

    protected MRUItemList()
    {
    }
    
    public MRUItemList(int pMaxItems)
    {
      mMaxItems = pMaxItems;
      mItems.Clear();
    }

    public virtual void Clear()
    {
      mItems.Clear();
    }

    /// <summary>
    /// pMatchKey chooses whether an earlier entry counts as a duplicate by value alone or by key
    /// and value together (see MRUListItem.Matches); the tag is never compared.
    /// </summary>
    public virtual void Insert(string pKey, string pValue, object pTag, bool pMatchKey)
    {
      MRUListItem nItem = new MRUListItem(pKey, pValue, pTag);
      
      System.Collections.ArrayList deleteList = null;

      // Matches are gathered first and removed afterward, because removing from an ArrayList while
      // a foreach enumerates it throws.
      foreach (MRUListItem item in mItems)
      {
        if (nItem.Matches(item, pMatchKey))
        {
          if (deleteList == null)
            deleteList = new System.Collections.ArrayList();
          deleteList.Add(item);
        }
      }

      if (deleteList != null)
      {
        foreach (MRUListItem item in deleteList)
        {
          mItems.Remove(item);
        }
      }

      mItems.Insert(0, nItem);

      // Example: with mMaxItems 3 and four entries after the insert, RemoveRange(3, 1) drops the
      // oldest entry, at index 3.
      if (mItems.Count > mMaxItems)
      {
        mItems.RemoveRange(mMaxItems, mItems.Count - mMaxItems);
      }
    }

    public virtual void Remove(MRUListItem pRow)
    {
      mItems.Remove(pRow);
    }

    public virtual void RemoveAt(int pIndex)
    {
      mItems.RemoveAt(pIndex);
    }

    public MRUListItem this[int pIndex]
    {
      get
      {
        return (MRUListItem)mItems[pIndex];
      }
    }

    public int Count
    {
      get
      {
        return mItems.Count;
      }
    }

    public System.Collections.ICollection Items
    {
      get
      {
        return mItems;
      }
    }

    public int MaxItems
    {
      get
      {
        return mMaxItems;
      }
      set
      {
        // Only lowering the limit trims entries; raising it leaves the list as it is.
        if (value != mMaxItems)
        {
          mMaxItems = value;

          if (mItems.Count > mMaxItems)
          {
            mItems.RemoveRange(mMaxItems, mItems.Count - mMaxItems);
          }
        }
      }
    }
  }

}
