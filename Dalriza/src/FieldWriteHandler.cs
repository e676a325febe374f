/*
 * Delegate signature taking a TemplateRenderer, an owner string and a StringBuilder of field
 * names.
 */
using System.Text;

public delegate void FieldWriteHandler(TemplateRenderer storageManager, string owner, System.Text.StringBuilder fieldNames);
