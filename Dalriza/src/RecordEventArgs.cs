/*
 * Event data carrying a view, a changed record id and an arbitrary payload; values come only from
 * the constructors, and the one later change is ClearValue, which drops the payload but keeps the
 * view and id.
 */
using System;

public class RecordEventArgs: System.EventArgs {
    private IView aaoObject;
    private System.Int64 changedID;
    private System.Object passData;

    public RecordEventArgs() {
    }

    public RecordEventArgs(IView obj) {
        aaoObject = obj;
    }

    public RecordEventArgs(IView obj,System.Int64 ChangedID,System.Object PassData) {
        aaoObject = obj;
        changedID = ChangedID;
        passData = PassData;
    }

    public void ClearValue() {
        passData = null;
    }

    #region Object
    public IView GetObject() {
        return aaoObject;
    }
    #endregion

    #region ChangedID
    public System.Int64 GetChangedID() {
        return changedID;
    }
    #endregion

    #region PassData
    public System.Object GetPassData() {
        return passData;
    }
    #endregion
}
