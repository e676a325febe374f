/*
 * Presents three string lists as one indexed sequence: fixed items first, then the list of the
 * currently selected owner, then shared items. Per-owner lists are created on demand by GetListFor
 * and kept in a hashtable. SetCurrentKey chooses which of them, if any, sits in the middle, so
 * Count and GetItem change after it is called.
 */
using System;
using System.Collections;
using Dalriza;

public class CompletionSource : ICountable
{
  private ArrayList currentList;
  private object currentKey;
  private Hashtable lists = new Hashtable();
  private ArrayList fixedItems = new StrictArrayList(typeof(string));
  private ArrayList sharedItems = new StrictArrayList(typeof(string));

  public CompletionSource()
  {
  }

  public ArrayList GetListFor(object owner)
  {
    ArrayList arrayList = (ArrayList)lists[owner];
    if (arrayList == null) {
      arrayList = new StrictArrayList(typeof(string));
      lists[owner] = arrayList;
    }
    return arrayList;
  }

  public void SetCurrentKey(object owner)
  {
    // An owner whose list was never created through GetListFor is treated as null, so no middle
    // list is shown.
    if (owner != null && !lists.Contains(owner)) {
      owner = null;
    }
    if (currentKey == null || !currentKey.Equals(owner)) {
      currentKey = owner;
      if (owner == null) {
        currentList = null;
      } else {
        currentList = this.GetListFor(owner);
      }
    }
  }

  public string GetItem(int index)
  {
    // Example: with 2 fixed, 3 current and 1 shared items, index 5 becomes 3, then 0, and reads
    // sharedItems[0]; indexes past the end return an empty string.
    if (index < fixedItems.Count) {
      return (string)fixedItems[index];
    }
    index -= fixedItems.Count;
    if (currentList != null) {
      if (index < currentList.Count) {
        return (string)currentList[index];
      }
      index -= currentList.Count;
    }
    if (index < sharedItems.Count) {
      return (string)sharedItems[index];
    }
    return string.Empty;
  }

  public ArrayList FixedItems
  {
    get {
      return fixedItems;
    }
  }

  public ArrayList SharedItems
  {
    get {
      return sharedItems;
    }
  }

  public int Count {
    get {
      int num = fixedItems.Count + sharedItems.Count;
      if (currentList != null) {
        num += currentList.Count;
      }
      return num;
    }
  }
}
