using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Command;

/// <summary>
/// The open document: one ProjectDataSet, the file it was read from and written to, and the
/// events its forms listen to. Commands its forms do not handle go on to the application.
/// </summary>
public class DocumentModel : IDocumentModel, IModelFile, IDocumentFile, ICommandRouter
{
    private ProjectDataSet database;
    private string fileName;
    private bool loaded;

    public event ModelUpdatedHandler Updated;
    public event EventHandler Modified;
    public event EventHandler ModifiedCleared;
    public event EventHandler SaveViewDataRequested;
    public event EventHandler DocumentNameChanged;
    private EventHandler hotKeyChanged;

    public DocumentModel()
    {
        database = new ProjectDataSet();
    }

    public ProjectDataSet Database
    {
        get { return database; }
    }

    public ProjectDataSet GetDatabase()
    {
        return database;
    }

    public bool IsModified
    {
        get { return database.IsDirty; }
    }

    public IModel ParentModel
    {
        get { return null; }
    }

    public string FileName
    {
        get { return fileName; }
    }

    /// <summary>
    /// The file's name without folder and extension; an unsaved document has the program's name.
    /// </summary>
    public string DocumentName
    {
        get { return fileName != null ? Path.GetFileNameWithoutExtension(fileName) : Application.ProductName; }
    }

    /// <summary>
    /// A document not yet read from or saved to a file.
    /// </summary>
    public bool IsDefaultModel
    {
        get { return fileName == null; }
    }

    public bool IsLoaded
    {
        get { return loaded; }
    }

    /// <summary>
    /// Called by the main form once it shows the document.
    /// </summary>
    public void Start()
    {
        loaded = true;
    }

    /// <summary>
    /// A document the program opened itself is never embedded in another program's window.
    /// </summary>
    public bool IsInEmbeddedMode()
    {
        return false;
    }

    /// <summary>
    /// The word the user chose for a dream, kept in the preferences; the program's own word
    /// otherwise.
    /// </summary>
    public string GetGoalWord()
    {
        Dalriza.Model.Preferences preferences = ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
        if (preferences != null && preferences.HasProperty(StringDecoder.Decode("ᒭᓛᓎᓊᓖ")))
        {
            return preferences.String(StringDecoder.Decode("ᒭᓛᓎᓊᓖ"));
        }
        return StringDecoder.Decode("ᒭᓛᓎᓊᓖ");
    }

    public Dalriza.Common.FormLayout GetFormLayout(object token)
    {
        return null;
    }

    public void UpdateAllViews()
    {
        if (Updated != null)
        {
            Updated(this, null);
        }
    }

    public void AddHotKeyChangedHandler(EventHandler handler)
    {
        hotKeyChanged += handler;
    }

    public void RemoveHotKeyChangedHandler(EventHandler handler)
    {
        hotKeyChanged -= handler;
    }

    /// <summary>
    /// Reads the data file into the data set. A file of another format, or one that needs a
    /// password, is not opened.
    /// </summary>
    public bool OpenModel(string fileName)
    {
        DataSetCacheFile file = new DataSetCacheFile();
        if (!file.Open(fileName) || file.IsPasswordProtected() || !file.LoadDefault())
        {
            return false;
        }
        database.LoadDataSet(file.GetDataSet());
        database.ClearDirty();
        this.fileName = fileName;
        if (DocumentNameChanged != null)
        {
            DocumentNameChanged(this, EventArgs.Empty);
        }
        return true;
    }

    public bool IsAssociatedWithFile(string fileName)
    {
        return this.fileName != null && string.Compare(Path.GetFullPath(this.fileName), Path.GetFullPath(fileName), true) == 0;
    }

    /// <summary>
    /// Writes the data set to the file, which from then on is the document's file.
    /// </summary>
    public bool SaveModel(string fileName)
    {
        if (SaveViewDataRequested != null)
        {
            SaveViewDataRequested(this, EventArgs.Empty);
        }
        using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        {
            new DataSetCacheFile().Save(stream, database.GetDataSet());
        }
        database.ClearDirty();
        bool renamed = this.fileName != fileName;
        this.fileName = fileName;
        if (ModifiedCleared != null)
        {
            ModifiedCleared(this, EventArgs.Empty);
        }
        if (renamed && DocumentNameChanged != null)
        {
            DocumentNameChanged(this, EventArgs.Empty);
        }
        return true;
    }

    public bool RouteCommand(CommandInfo command, CommandHandleCode code, object data)
    {
        return ModelApplication.Instance != null && ModelApplication.Instance.RouteCommand(command, code, data);
    }
}
