/*
 * Event signature carrying the sender and a RecordEventArgs, used by IModel.Updated.
 */
using System.Windows.Forms;

public delegate void ModelUpdatedHandler(object sender, RecordEventArgs args);
