/*
 * Holds the settings for one file extension: its description, program identifier, enabled flag and
 * default-handler flag. It also decides whether the extension is complete enough to be written to
 * the shell's file-type registry.
 */
using System;

public class FileAssociation
{
    public FileAssociation(string extension)
    {
        this.Extension = extension;
    }

    public string Extension
    {
        get { return mExtension; }
        set { mExtension = value; }
    }
    private string mExtension;

    
    public string Description
    {
        get { return mDescription; }
        set { mDescription = value; }
    }
    private string mDescription;


    public string ProgId
    {
        get { return mProgId; }
        set { mProgId = value; }
    }
    private string mProgId;


    public bool IsEnabled
    {
        get { return mIsEnabled; }
        set { mIsEnabled = value; }
    }
    private bool mIsEnabled = true;


    public bool IsDefaultHandler
    {
        get { return mIsDefaultHandler; }
        set { mIsDefaultHandler = value; }
    }
    private bool mIsDefaultHandler;


    /// <summary>
    /// True only when enabled, ProgId is non-empty and Extension begins with a dot; for example
    /// ".txt" with ProgId "App.Doc" qualifies, while "txt" does not.
    /// </summary>
    public bool CanRegisterShellType
    {
        get
        {
            return (
                this.IsEnabled &&
                this.ProgId != null &&
                this.ProgId.Length > 0 &&
                this.Extension.StartsWith("."));
        }
    }
}
