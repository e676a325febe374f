/*
 * Class attribute, not inherited and allowed once per class, holding a record id string, a row
 * size (default 1) and a sort order (default -1). The string constructors set the id and leave
 * sort order at -1; the int constructor sets only the sort order, so HasRecordID is false for it.
 */
using System;
using Dalriza;

//Attach model properties
[AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
public sealed class StoreClassAttribute: System.Attribute {
    private string value;
    private int rowSize = 1;
    private int sortOrder = -1;
    public StoreClassAttribute(string value) {
        this.value = value;
    }
    public StoreClassAttribute(string value, int RowSize) {
        this.value = value;
        this.rowSize = RowSize;
    }
    public StoreClassAttribute(int SortOrder) {
        sortOrder = SortOrder;
    }

    #region HasRecordID
    public bool HasRecordID {
        get {
            return value != null;
        }
    }
    #endregion

    #region RecordID
    public string RecordID {
        get {
            return value;
        }
    }
    #endregion

    #region RowSize
    public int RowSize {
        get {
            return rowSize;
        }
    }
    #endregion

    #region SortOrder
    public int SortOrder {
        get {
            return sortOrder;
        }
    }
    #endregion
}
