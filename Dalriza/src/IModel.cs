/*
 * Contract for a model that raises update, modified, modified-cleared and save-view-data events,
 * and exposes its modified flag and parent model.
 */
using System;
using System.Windows.Forms;

public interface IModel {
    // Events
    event ModelUpdatedHandler Updated;
    event EventHandler Modified;
    event EventHandler ModifiedCleared;
    event EventHandler SaveViewDataRequested;

    // Properties
    bool IsModified { get; }
    IModel ParentModel { get; }
}
