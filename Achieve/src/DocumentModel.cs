using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Achieve.Model;
using Dalriza.Record;

/// <summary>
/// The open document: one ProjectDataSet, the file it was read from and written to, and the
/// events its forms listen to. Commands its forms do not handle go on to the application.
/// </summary>
public partial class DocumentModel : IDocumentModel, IModelFile, IDocumentFile, ICommandRouter
{
    private ProjectDataSet database;
    private string fileName;
    private string password;
    private bool loaded;

    public event ModelUpdatedHandler Updated;
    public event EventHandler Modified;
    public event EventHandler ModifiedCleared;
    public event EventHandler SaveViewDataRequested;
    public event EventHandler DocumentNameChanged;
    private EventHandler hotKeyChanged;
    private UndoManager undoManager = new UndoManager();
    private int updateDepth;
    private bool updatePending;
    private object pendingSource;
    private DocumentChangeLevel pendingLevel;
    private int quietDepth;
    private bool editing;
    private Hashtable informationForms = new Hashtable();
    private Hashtable gridLayouts = new Hashtable();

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

    /// <summary>
    /// Lets the user pick keywords from the document's keyword list for a keyword box; gives back
    /// the box's new text (the old text when the user cancels).
    /// </summary>
    public string EditKeywords(string keywords)
    {
        // The document's keywords are those kept in Tools > Options, and any in the keyword table.
        ArrayList names = KeywordEditorDialog.SplitKeywords(Options.Keywords);
        foreach (KeywordRecord keyword in database.Keywords.SelectBase(null))
            names.Add(keyword.Name);
        using (KeywordEditorDialog dialog = new KeywordEditorDialog(names, keywords))
        {
            if (AppInfo.ShowDialog(dialog, null) == DialogResult.OK)
                return dialog.GetKeywords();
        }
        return keywords;
    }

    /// <summary>
    /// Whether the document holds a schedule (appointments), so lists rank records by it too.
    /// </summary>
    public bool HasSchedule()
    {
        return database.Appointments.Count > 0;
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

    /// <summary>
    /// The layout a form saved under its id, kept in the preferences; null when none was saved.
    /// </summary>
    public Dalriza.Common.FormLayout GetFormLayout(object token)
    {
        Dalriza.Model.Preferences preferences = ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
        string key = FormLayoutKey(token);
        if (preferences == null || !preferences.HasProperty(key))
        {
            return null;
        }
        return preferences.GetProperty(key) as Dalriza.Common.FormLayout;
    }

    public void SaveFormLayout(Dalriza.Common.FormLayout layout)
    {
        if (ModelApplication.Instance != null && layout != null)
        {
            ModelApplication.Instance.Preferences.SetProperty(FormLayoutKey(layout.Id), layout);
        }
    }

    /// <summary>
    /// The column layout of the grid with the id, made on first use with the grid's default
    /// columns and what the document's record view of the grid keeps of them (shown, order,
    /// width, caption), and kept while the document is open; the grid writes column size and
    /// order changes back to it.
    /// </summary>
    public GridLayout GetGridLayout(long gridId)
    {
        GridLayout layout = (GridLayout)gridLayouts[gridId];
        if (layout == null)
        {
            layout = new GridLayout();
            string[] keys = (string[])defaultGridColumns[gridId];
            if (keys != null)
            {
                layout.SetAutoFitColumns(true);
                foreach (string key in keys)
                {
                    layout.AddColumn(new ColumnSettings(key));
                }
            }
            LoadGridLayout(gridId, layout);
            gridLayouts[gridId] = layout;
        }
        return layout;
    }

    /// <summary>
    /// The record view the document keeps for the grid (its ViewId is the grid id), made as the
    /// grid's untitled one when asked to create it.
    /// </summary>
    private CustomRecordView FindGridRecordView(long gridId, bool create)
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddFilter("ViewId", RecordFilterOperator.Equal, gridId);
        ArrayList views = CustomRecordView.LoadByCriteria(database, criteria);
        if (views.Count > 0)
        {
            return (CustomRecordView)views[0];
        }
        if (!create)
        {
            return null;
        }
        CustomRecordViewData view = new CustomRecordViewData(database);
        view.ViewId = gridId;
        view.Name = string.Empty;
        view.Untitled = true;
        view.ViewType = RecordViewType.Grid;
        return view;
    }

    private ArrayList GetGridLayoutFields(CustomRecordView view)
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddFilter("RecordViewCustomizationEntryId", RecordFilterOperator.Equal, view.CustomRecordViewEntryId);
        return ViewFieldRecord.LoadByCriteria(database, criteria);
    }

    /// <summary>
    /// A column's field id in the record view: its own id, else one made from its key.
    /// </summary>
    private static Guid GetGridColumnId(ColumnSettings column)
    {
        if (column.GetId() != Guid.Empty)
        {
            return column.GetId();
        }
        using (MD5 md5 = MD5.Create())
        {
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(column.GetKey())));
        }
    }

    /// <summary>
    /// Takes what the document's record view of the grid keeps of each column into the layout.
    /// </summary>
    private void LoadGridLayout(long gridId, GridLayout layout)
    {
        CustomRecordView view = FindGridRecordView(gridId, false);
        if (view == null)
        {
            return;
        }
        Hashtable positions = new Hashtable();
        foreach (ViewFieldRecord field in GetGridLayoutFields(view))
        {
            foreach (ColumnSettings column in layout.GetColumns())
            {
                if (GetGridColumnId(column) == field.RecordViewFieldId)
                {
                    column.SetVisible(field.Visible);
                    column.SetWidth(field.Width);
                    if (field.Label.Length > 0)
                    {
                        column.SetCaption(field.Label);
                    }
                    positions[column.GetKey()] = field.VisiblePosition;
                }
            }
        }
        if (positions.Count > 0)
        {
            layout.SetPosition(positions);
        }
    }

    /// <summary>
    /// Writes the layouts of the grids shown while the document was open into their record
    /// views, one field per column, so they come back when the file is opened again.
    /// </summary>
    private void SaveGridLayouts()
    {
        foreach (DictionaryEntry entry in gridLayouts)
        {
            GridLayout layout = (GridLayout)entry.Value;
            if (layout.GetColumns().Count == 0)
            {
                continue;
            }
            CustomRecordView view = FindGridRecordView((long)entry.Key, true);
            ArrayList fields = GetGridLayoutFields(view);
            int position = 0;
            foreach (ColumnSettings column in layout.GetColumns())
            {
                Guid columnId = GetGridColumnId(column);
                ViewFieldRecord field = null;
                foreach (ViewFieldRecord kept in fields)
                {
                    if (kept.RecordViewFieldId == columnId)
                    {
                        field = kept;
                    }
                }
                if (field == null)
                {
                    field = new RecordCopy(database);
                    field.RecordViewCustomizationEntryId = view.CustomRecordViewEntryId;
                    field.RecordViewFieldId = columnId;
                }
                field.Visible = column.IsVisible();
                field.VisiblePosition = position++;
                field.Width = column.GetWidth();
                field.Label = column.GetCaption() != null ? column.GetCaption() : string.Empty;
            }
        }
    }

    /// <summary>
    /// The columns each list grid shows until its layout is changed, in order and sharing the
    /// grid's width: the keys of its records' fields, by grid id (the view's command context id,
    /// or the id the page gives).
    /// </summary>
    private static readonly Hashtable defaultGridColumns = CreateDefaultGridColumns();

    private static Hashtable CreateDefaultGridColumns()
    {
        Hashtable columns = new Hashtable();
        columns[2L] = new string[] { "Priority", "Name", "Description", "Place", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[3L] = new string[] { "Priority", "Name", "Description", "Place", "TargetStartDate", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[6L] = new string[] { "Priority", "Title", "Description", "Purpose" };
        columns[8L] = new string[] { "Priority", "Name", "Description", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[9L] = new string[] { "Title", "Location", "Categories", "Keywords", "ReviewDate" };
        columns[10L] = new string[] { "Title", "Subject", "Date", "Keywords" };
        columns[11L] = new string[] { "FirstName", "LastName", "Company", "JobTitle", "Department" };
        columns[12L] = new string[] { "Priority", "Title", "Category", "Units", "ObjectiveTarget", "Active" };
        columns[13L] = new string[] { "Priority", "Name", "Deadline", "Description" };
        // The task and project lists' views that show other columns of the same list, by their
        // command id (View > Task Schedule, Active Project Place and the like).
        columns[(long)Dalriza.Achieve.Commands.ViewTaskScheduleTasks] = new string[] { "Priority", "Name", "TargetStartDate", "TargetEndDate", "Deadline", "Duration", "PercentCompleted" };
        columns[(long)Dalriza.Achieve.Commands.ViewTaskEstimateTasks] = new string[] { "Priority", "Name", "ExpectedEffortLow", "ExpectedEffortBest", "ExpectedEffortHigh", "ExpectedCostLow", "ExpectedCostHigh" };
        columns[(long)Dalriza.Achieve.Commands.ViewTaskBudgetTasks] = new string[] { "Priority", "Name", "ExpectedCostLow", "ExpectedCostHigh", "ActualCost", "ActualEffort", "EffortLeft" };
        columns[(long)Dalriza.Achieve.Commands.ViewTaskActiveTaskDetails] = new string[] { "Priority", "Name", "Description" };
        columns[(long)Dalriza.Achieve.Commands.ViewTaskActiveTaskScheduleDetails] = new string[] { "Priority", "Name", "ActualStartDate", "TargetStartDate", "TargetEndDate", "ConstraintDate", "Deadline", "Duration", "EffortLeft", "PercentCompleted" };
        columns[(long)Dalriza.Achieve.Commands.ViewProjectActiveProjectPlace] = new string[] { "Priority", "Name", "Place" };
        columns[(long)Dalriza.Achieve.Commands.ViewProjectActiveProjectDescription] = new string[] { "Priority", "Name", "Description", "Purpose" };
        columns[(long)Dalriza.Achieve.Commands.ViewProjectActiveProjectSchedule] = new string[] { "Priority", "Name", "PlannedStartDate", "TargetEndDate", "Deadline", "Duration", "PercentCompleted" };
        columns[(long)Dalriza.Achieve.Commands.ViewProjectActiveProjectDelegation] = new string[] { "Priority", "Name", "Assigned", "AssignedTo" };
        columns[150L] = new string[] { "ResourceName", "MaxUnits", "Effectiveness", "Description" };
        columns[200L] = new string[] { "Priority", "Name", "Description", "Importance" };
        columns[11000L] = new string[] { "ScoreText", "PriorityText", "Name", "Deadline", "EffortLeftText", "StateText" };
        columns[210L] = new string[] { "Priority", "Title", "Description" };
        columns[220L] = new string[] { "Priority", "Title", "Description", "Purpose" };
        columns[500L] = new string[] { "Priority", "Title", "Description", "Purpose", "IsCompleted" };
        columns[520L] = new string[] { "Priority", "Title", "Description", "Purpose", "IsCompleted" };
        columns[530L] = new string[] { "Priority", "Title", "Description", "Evidence" };
        columns[550L] = new string[] { "Title", "Type", "Description" };
        columns[560L] = new string[] { "Title", "Description", "Reason" };
        columns[580L] = new string[] { "Priority", "Title", "Condition", "Awarded", "DateAwarded" };
        columns[590L] = new string[] { "Priority", "Title", "Description", "Received", "DateReceived" };
        columns[604L] = new string[] { "Date", "Text", "Score" };
        columns[605L] = new string[] { "Date", "Text", "Score" };
        columns[3000L] = new string[] { "Priority", "Title", "Description", "Stake" };
        columns[3010L] = new string[] { "Priority", "Title", "Description", "Criteria", "Stakeholders" };
        columns[3020L] = new string[] { "Priority", "Title", "Owners", "Probability", "Severity" };
        columns[3060L] = new string[] { "Priority", "Title", "PersonName", "IsFilled", "Description" };
        columns[3080L] = new string[] { "Priority", "Summary", "Description", "Source", "Resolved" };
        columns[4000L] = new string[] { "Name", "Street", "City", "PostalCode", "Country" };
        columns[4010L] = new string[] { "Type", "Address", "IsPrimary" };
        columns[4020L] = new string[] { "Name", "Street", "City", "PostalCode", "Country" };
        columns[4030L] = new string[] { "Name", "Address", "Notes" };
        columns[4040L] = new string[] { "Name", "Date", "Remind", "IsRecurring" };
        columns[4050L] = new string[] { "Priority", "Title", "Context", "Deadline", "Resolved" };
        columns[4060L] = new string[] { "StartDateTime", "Duration", "Subject", "Notes" };
        columns[5000L] = new string[] { "Priority", "Title", "Description", "Purpose" };
        columns[5010L] = new string[] { "Priority", "Title", "Description", "Purpose" };
        columns[5020L] = new string[] { "Priority", "Title", "Description", "Purpose" };
        columns[7000L] = new string[] { "Priority", "Name", "Description", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[7010L] = new string[] { "Priority", "Name", "Description", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[8000L] = new string[] { "Priority", "Name", "Description", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[8030L] = new string[] { "Priority", "Name", "Description", "TargetEndDate", "Deadline", "PercentCompleted" };
        columns[10030L] = new string[] { "Priority", "Title", "Category", "Units", "ObjectiveTarget", "Active" };
        return columns;
    }

    private static string FormLayoutKey(object token)
    {
        return "FormLayouts/" + Convert.ToString(token);
    }

    public UndoManager UndoManager
    {
        get { return undoManager; }
    }

    /// <summary>
    /// Carries out an edit of the document, keeps it for Undo when asked, and tells the views
    /// other than source.
    /// </summary>
    public void ExecuteCommand(IUndoableAction action, bool recordUndo, object source)
    {
        action.Execute();
        if (recordUndo)
        {
            undoManager.RecordAction(action);
        }
        UpdateDocumentViews(source, DocumentChangeLevel.Database);
    }

    /// <summary>
    /// Holds back the views' updates until the matching EndUpdate, which sends one update at the
    /// highest level asked for meanwhile.
    /// </summary>
    public void BeginUpdate()
    {
        updateDepth++;
    }

    public void EndUpdate()
    {
        if (updateDepth > 0 && --updateDepth == 0 && updatePending)
        {
            updatePending = false;
            UpdateDocumentViews(pendingSource, pendingLevel);
        }
    }

    /// <summary>
    /// Tells every view of this document but source (the view that made the change) that the
    /// document changed at the given level.
    /// </summary>
    public void UpdateDocumentViews(object source, DocumentChangeLevel level)
    {
        if (updateDepth > 0)
        {
            if (!updatePending || level > pendingLevel)
            {
                pendingLevel = level;
            }
            pendingSource = !updatePending || pendingSource == source ? source : null;
            updatePending = true;
            return;
        }
        foreach (Form form in new ArrayList(Application.OpenForms))
        {
            NotifyViews(form, source, level);
        }
        UpdateAllViews();
    }

    private void NotifyViews(Control parent, object source, DocumentChangeLevel level)
    {
        foreach (Control control in parent.Controls)
        {
            if (control is Form)
            {
                // An MDI child is reached as an open form of its own.
                continue;
            }
            ChildViewBase view = control as ChildViewBase;
            if (view != null && view != source && view.GetModel() == this)
            {
                view.NotifyModelUpdated(level);
            }
            NotifyViews(control, source, level);
        }
    }

    /// <summary>
    /// Saves of information forms run inside a quiet operation: the document's Modified event
    /// waits until the outermost one ends.
    /// </summary>
    public void BeginQuietDatabaseOperation()
    {
        quietDepth++;
    }

    public void EndQuietDatabaseOperation()
    {
        if (quietDepth > 0 && --quietDepth == 0 && database.IsDirty && Modified != null)
        {
            Modified(this, EventArgs.Empty);
        }
    }

    public void BeginEditing()
    {
        SetEditing(true);
    }

    public void SetEditing(bool value)
    {
        editing = value;
    }

    public bool IsEditing
    {
        get { return editing; }
    }

    /// <summary>
    /// The information form open on the record under the form id; null when none is.
    /// </summary>
    public DocumentInformationForm GetInformationForm(object formId, object recordId)
    {
        return informationForms[InformationFormKey(formId, recordId)] as DocumentInformationForm;
    }

    /// <summary>
    /// Keeps the form until it closes, so opening the same record again activates it.
    /// </summary>
    public void RegisterInformationForm(object formId, object recordId, DocumentInformationForm form)
    {
        string key = InformationFormKey(formId, recordId);
        informationForms[key] = form;
        form.Closed += delegate(object sender, EventArgs e)
        {
            if (informationForms[key] == sender)
            {
                informationForms.Remove(key);
            }
        };
    }

    private static string InformationFormKey(object formId, object recordId)
    {
        return Convert.ToString(formId) + "/" + Convert.ToString(recordId);
    }

    /// <summary>
    /// The document is initialized once its main form has started it.
    /// </summary>
    public bool IsInitialized()
    {
        return loaded;
    }

    public void Initialize()
    {
        Start();
    }

    /// <summary>
    /// Default managers (toolbars and panes lent by a host window) exist only in embedded mode.
    /// </summary>
    public bool UsesDefaultManagers()
    {
        return IsInEmbeddedMode();
    }

    public bool RestoreDefaultManagers()
    {
        return !UsesDefaultManagers() || IsInitialized();
    }

    public void DisplayDefaultManagersOnParent(Form parent)
    {
    }

    public void HideDefaultManagersOnParent()
    {
    }

    /// <summary>
    /// Which view containers the main form may open: 0 allows all of them.
    /// </summary>
    public int GetApplicationDesignability()
    {
        return 0;
    }

    /// <summary>
    /// The system-wide hot key that brings up the program (key code and HotKeyModifiers), kept
    /// in the preferences; 0 means none.
    /// </summary>
    public int GetHotKeyCode()
    {
        return GetHotKey(PrimaryHotKey).EIHKeyCode;
    }

    public int GetHotKeyModifiers()
    {
        return GetHotKey(PrimaryHotKey).EIHModifiers;
    }

    /// <summary>
    /// The hot key of quick entry.
    /// </summary>
    public HotKeySetting GetSecondaryHotKey()
    {
        return GetHotKey(SecondaryHotKey);
    }

    /// <summary>
    /// The theme settings (ThemeStyler): the Office look for toolbars, tabs and grids, within it the
    /// classic (XP) colours rather than the 2007 ones, and gradient grid backgrounds. Kept in the
    /// preferences; the Office look with 2007 colours and gradients by default.
    /// </summary>
    public bool UsesOfficeVisualStyle()
    {
        return GetThemeFlag(OfficeVisualStyleKey, true);
    }

    public bool UsesClassicOfficeColors()
    {
        return GetThemeFlag(ClassicOfficeColorsKey, false);
    }

    public bool UsesGridGradients()
    {
        return GetThemeFlag(GridGradientsKey, true);
    }

    public void SetThemeSettings(bool officeVisualStyle, bool classicOfficeColors, bool gridGradients)
    {
        if (ModelApplication.Instance != null)
        {
            ModelApplication.Instance.Preferences.SetProperty(OfficeVisualStyleKey, officeVisualStyle);
            ModelApplication.Instance.Preferences.SetProperty(ClassicOfficeColorsKey, classicOfficeColors);
            ModelApplication.Instance.Preferences.SetProperty(GridGradientsKey, gridGradients);
        }
        GetSettings().UpdateVisualStyle();
    }

    /// <summary>
    /// The user of the document (the first record of its Users table), whose work and personal
    /// resources the weekly planning wizard plans for; a new one when the document has none yet.
    /// </summary>
    public UserResourceRecord GetUserResources()
    {
        System.Collections.ArrayList users = GetDatabase().Users.SelectBase(null);
        return users.Count > 0 ? (UserResourceRecord)users[0] : new UserResourceRecord(GetDatabase());
    }

    /// <summary>
    /// The last day the weeks are planned through (the weekly planning wizard sets it on finish);
    /// kept in the preferences.
    /// </summary>
    public void SetPlannedUntil(DateTime date)
    {
        if (ModelApplication.Instance != null)
        {
            ModelApplication.Instance.Preferences.SetProperty(PlannedUntilKey, date.Date);
        }
    }

    public DateTime GetPlannedUntil()
    {
        Dalriza.Model.Preferences preferences = ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
        return preferences != null && preferences.HasProperty(PlannedUntilKey) ? preferences.DateTime(PlannedUntilKey) : DateTime.MinValue;
    }

    private const string PlannedUntilKey = "WeekPlan/PlannedUntil";

    private const string OfficeVisualStyleKey = "Theme/OfficeVisualStyle";
    private const string ClassicOfficeColorsKey = "Theme/ClassicOfficeColors";
    private const string GridGradientsKey = "Theme/GridGradients";

    private static bool GetThemeFlag(string key, bool defaultValue)
    {
        Dalriza.Model.Preferences preferences = ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
        return preferences != null && preferences.HasProperty(key) ? preferences.Boolean(key) : defaultValue;
    }

    private const string PrimaryHotKey = "HotKeys/Primary";
    private const string SecondaryHotKey = "HotKeys/QuickEntry";

    private static HotKeySetting GetHotKey(string key)
    {
        Dalriza.Model.Preferences preferences = ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
        HotKeySetting setting = preferences != null && preferences.HasProperty(key) ? preferences.GetProperty(key) as HotKeySetting : null;
        return setting != null ? setting : new HotKeySetting();
    }

    /// <summary>
    /// A hot key: the key code and the modifiers.
    /// </summary>
    [PersistentClass("{3E8D5C21-7A4B-4F90-B6D2-1C9E0A7F4B35}", 0, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
    [Serializable]
    public class HotKeySetting
    {
        [PersistedField("KeyCode", 0)]
        private int keyCode;
        [PersistedField("Modifiers", 0)]
        private int modifiers;

        public int EIHKeyCode
        {
            get { return keyCode; }
            set { keyCode = value; }
        }

        public int EIHModifiers
        {
            get { return modifiers; }
            set { modifiers = value; }
        }
    }

    public void UpdateAllViews()
    {
        if (Updated != null)
        {
            Updated(this, null);
        }
        // A change the views were told of is one of the document's changes (the project tree waits on them).
        if (database.IsDirty && Modified != null)
        {
            Modified(this, EventArgs.Empty);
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
    /// Reads the data file into the data set. A file of another format is not opened; a file
    /// with a password opens only when the password given in the prompt matches, and later
    /// saves keep that password.
    /// </summary>
    public bool OpenModel(string fileName)
    {
        DataSetCacheFile file = new DataSetCacheFile();
        string filePassword = null;
        try
        {
            if (!file.Open(fileName))
            {
                return false;
            }
            if (file.IsPasswordProtected())
            {
                using (PasswordPromptForm prompt = new PasswordPromptForm())
                {
                    prompt.SetFileMessage(fileName);
                    if (AppInfo.ShowDialog(prompt, null) != DialogResult.OK)
                    {
                        return false;
                    }
                    filePassword = prompt.Password;
                }
                if (!file.Load(DataSetCacheFile.ComputeFileHash(fileName, filePassword), false))
                {
                    return false;
                }
            }
            else if (!file.LoadDefault())
            {
                return false;
            }
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
            // The file holds no store header: it is of another format.
            return false;
        }
        catch (PersistenceException)
        {
            return false;
        }
        database.LoadDataSet(file.GetDataSet());
        TakeSettingsFromDataSet();
        database.ClearDirty();
        gridLayouts.Clear();
        this.fileName = fileName;
        password = filePassword;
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
        SaveGridLayouts();
        PutSettingsInDataSet();
        using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        {
            if (password != null)
            {
                new DataSetCacheFile().SaveWithEncryption(stream, database.GetDataSet(), true, DataSetCacheFile.ComputeFileHash(fileName, password), null);
            }
            else
            {
                new DataSetCacheFile().Save(stream, database.GetDataSet());
            }
        }
        database.ClearDirty();
        BackUpSavedFile(fileName);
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

    /// <summary>
    /// The password the data file is saved under from the next save on; null or empty saves it
    /// without one.
    /// </summary>
    public void SetPassword(string value)
    {
        password = value != null && value.Length > 0 ? value : null;
    }

    /// <summary>
    /// Writes the whole data set with its schema as XML (File > XML Dump).
    /// </summary>
    public void SaveXmlDump(string fileName)
    {
        // GetDataSet stamps the format version, so Open From XML reads a new document's dump as current.
        database.GetDataSet();
        database.SaveSchemaToFile(fileName);
    }

    /// <summary>
    /// Reads a data set written by SaveXmlDump (File > Open From XML); the document keeps no
    /// file name, so its first save asks for one.
    /// </summary>
    public void OpenModelFromXml(string fileName)
    {
        using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileName))
        {
            database.ReadSchemaXml(reader, false);
        }
        database.ClearDirty();
        gridLayouts.Clear();
    }

    public bool RouteCommand(CommandInfo command, CommandHandleCode code, object data)
    {
        return ModelApplication.Instance != null && ModelApplication.Instance.RouteCommand(this, command, code, data);
    }

    /// <summary>
    /// The project tree's choices (ProjectTreePanel) when it is given no preferences of its own:
    /// show completed items, group by result area, show tasks, sort by priority.
    /// </summary>
    public bool ShowCompletedProjects
    {
        get { return showCompletedProjects; }
        set { showCompletedProjects = value; }
    }

    public bool GroupProjectsByResultArea
    {
        get { return groupProjectsByResultArea; }
        set { groupProjectsByResultArea = value; }
    }

    public bool ShowProjectTasks
    {
        get { return showProjectTasks; }
        set { showProjectTasks = value; }
    }

    public bool SortProjectsByPriority
    {
        get { return sortProjectsByPriority; }
        set { sortProjectsByPriority = value; }
    }

    private bool showCompletedProjects;
    private bool groupProjectsByResultArea;
    private bool showProjectTasks;
    private bool sortProjectsByPriority;
}
