using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common;

/// <summary>
/// The application: one instance per process. It loads the preferences and the registration,
/// raises the start-up events the program answers, opens a main form for each model through a
/// ModelFormManager, routes the file commands and runs the message loop until the last model is
/// gone.
/// </summary>
public class ModelApplication
{
    public delegate bool QueryHandler();
    public delegate void ActionHandler();

    /// <summary>
    /// Raised after the preferences of a first start are loaded; false stops the start.
    /// </summary>
    public event QueryHandler FirstUseStartUp;
    public event ActionHandler CreateNewModel;
    public event ActionHandler HelpRequested;
    public event ActionHandler TopicsRequested;
    public event ActionHandler SettingsRequested;
    /// <summary>
    /// Opens the first document; false means no document could be opened, and the start stops.
    /// </summary>
    public event QueryHandler StartupDocumentRequested;
    /// <summary>
    /// False means the registration does not allow the program to run.
    /// </summary>
    public event QueryHandler SplashRequested;
    public event ActionHandler GetAllFormSettings;
    public event ActionHandler SaveAllFormSettings;
    public event ActionHandler MainFormRequested;

    private static ModelApplication instance;

    private ModelFormManager formManager;
    private Dalriza.Model.Preferences preferences = new Dalriza.Model.Preferences();
    private string preferencesFile;
    private bool firstTimeUse;
    private PreferenceSet registration;
    private CommandLineOptions startupOptions = new CommandLineOptions(new string[0]);
    private string contentPath;
    private bool singleInstance;
    private Mutex instanceMutex;
    private Form hiddenForm;
    private EventHandler changed;
    private IModel routingModel;

    public ModelApplication()
    {
        instance = this;
    }

    public static ModelApplication Instance
    {
        get { return instance; }
    }

    public static ModelApplication GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// The folder of the user's preferences, registration and layouts; it is created when missing.
    /// </summary>
    public static string GetDataFolder()
    {
        string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName), Application.ProductName);
        Directory.CreateDirectory(folder);
        return folder;
    }

    public void SetContentPath(string path)
    {
        contentPath = path;
    }

    public void SetSingleInstance(bool value)
    {
        singleInstance = value;
    }

    /// <summary>
    /// Start-up, message loop and shut-down. Models are created as modelType and shown in forms
    /// of mainFormType.
    /// </summary>
    public virtual void Run(string[] args, Type modelType, Type mainFormType)
    {
        Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
        startupOptions = new CommandLineOptions(args);
        if (singleInstance)
        {
            bool created;
            instanceMutex = new Mutex(true, Application.CompanyName + "." + Application.ProductName, out created);
            if (!created)
            {
                // Another copy runs already; this one stops.
                return;
            }
        }
        try
        {
            string file = Path.Combine(GetDataFolder(), Application.ProductName + ".prefs");
            firstTimeUse = !File.Exists(file);
            LoadPreferences(file, false);
            registration = new PreferenceSet(LicenseToken.LoadFromDisk(PreferenceSet.StorageId));
            if (firstTimeUse && FirstUseStartUp != null && !FirstUseStartUp())
            {
                return;
            }
            if (GetAllFormSettings != null)
            {
                GetAllFormSettings();
            }
            if (SplashRequested != null && !SplashRequested())
            {
                ShowNotRegistered();
                return;
            }
            if (MainFormRequested != null)
            {
                MainFormRequested();
            }
            formManager = new ModelFormManager(hiddenForm, modelType, mainFormType);
            formManager.AddModelRemovedHandler(new ModelFormManager.ModelRemovedHandler(OnModelRemoved));
            formManager.AddRemovingModelHandler(new ModelFormManager.RemovingModelHandler(OnRemovingModel));
            if (StartupDocumentRequested != null && !StartupDocumentRequested())
            {
                ShowNotRegistered();
                return;
            }
            foreach (string fileName in startupOptions.Files())
            {
                OpenDocument(fileName, null, null);
            }
            if (formManager.ModelCount > 0)
            {
                Application.Run();
            }
        }
        catch (Exception e)
        {
            HandleMainException(e);
        }
        finally
        {
            if (SaveAllFormSettings != null)
            {
                SaveAllFormSettings();
            }
            SavePreferences();
            if (instanceMutex != null)
            {
                // Closed with the run, so a later run in the same process (the tests) may start.
                instanceMutex.ReleaseMutex();
                instanceMutex.Close();
            }
        }
    }

    private void ShowNotRegistered()
    {
        AppInfo.ShowMessage("The registration of this copy is missing, not valid or has expired. The program stops.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
    }

    /// <summary>
    /// The loop ends once the message loop is idle again: an exit asked while the last window
    /// closes after a message box (the question on unsaved changes) is lost under Mono.
    /// </summary>
    private void OnModelRemoved(object sender, ModelFormManager.ModelRemovedEventArgs e)
    {
        if (formManager.ModelCount == 0)
        {
            Application.Idle += new EventHandler(OnIdleAfterLastModel);
        }
    }

    private void OnIdleAfterLastModel(object sender, EventArgs e)
    {
        Application.Idle -= new EventHandler(OnIdleAfterLastModel);
        if (formManager.ModelCount == 0)
        {
            Application.ExitThread();
        }
    }

    /// <summary>
    /// The last window of a document with unsaved changes asks before it closes: Yes saves the
    /// document (Save As where it has no file), No drops the changes, Cancel keeps the window.
    /// </summary>
    private void OnRemovingModel(object sender, ModelFormManager.RemovingModelEventArgs e)
    {
        IDocumentFile document = e.Model as IDocumentFile;
        if (document == null || !e.Model.IsModified)
        {
            return;
        }
        string name = document.FileName != null ? Path.GetFileName(document.FileName) : "the new document";
        DialogResult answer = AppInfo.ShowMessage("Save the changes to " + name + "?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        e.Cancel = answer == DialogResult.Cancel || (answer == DialogResult.Yes && !SaveDocument(document, false));
    }

    #region Models and documents

    public IModel CreateModel(Type modelType)
    {
        return Activator.CreateInstance(modelType) as IModel;
    }

    /// <summary>
    /// Opens a main form of formType (the default main form when null) on the model.
    /// </summary>
    public void AddModel(IModel model, Type formType)
    {
        OpenMainForm(model, formType, 0);
    }

    public Form OpenMainForm(IModel model, Type formType, int layout)
    {
        Form form = formManager.CreateModelForm(model, formType);
        if (form is DocumentMainForm)
            ((DocumentMainForm)form).SetLayout(layout);
        if (form != null)
        {
            form.Show();
            form.Activate();
        }
        return form;
    }

    /// <summary>
    /// A file that is open already gets its form activated; otherwise a new model opens it.
    /// </summary>
    public virtual bool OpenDocument(string fileName, Type modelType, Type formType)
    {
        IModel model = formManager.FindModelAssociatedWithFile(fileName);
        if (model != null)
        {
            ArrayList forms = new ArrayList();
            formManager.GetFormList(model, forms);
            if (forms.Count > 0)
            {
                ((Form)forms[0]).Activate();
            }
            return true;
        }
        model = modelType != null ? CreateModel(modelType) : formManager.CreateModel();
        IModelFile file = model as IModelFile;
        if (file == null || !file.OpenModel(fileName))
        {
            formManager.RemoveModelIfNotDisplayed(model);
            return false;
        }
        AddModel(model, formType);
        return true;
    }

    /// <summary>
    /// File New, Open, Save, Save As and Exit, and the help, options and keyboard commands.
    /// </summary>
    public virtual bool RouteCommand(CommandInfo command, CommandHandleCode code, object data)
    {
        long id = command.GetId();
        if (id != (long)StandardCommands.FileNew && id != (long)StandardCommands.FileOpen && id != (long)StandardCommands.FileSave
            && id != (long)StandardCommands.FileSaveAs && id != (long)StandardCommands.FileExit && id != (long)StandardCommands.HelpContents
            && id != (long)StandardCommands.HelpIndex && id != (long)StandardCommands.ToolsOptions
            && id != (long)StandardCommands.ToolsCustomizeKeyboard)
        {
            return false;
        }
        if (code != CommandHandleCode.Execute)
        {
            return true;
        }
        IModelFile active = ActiveModel() as IModelFile;
        if (id == (long)StandardCommands.FileNew)
        {
            if (CreateNewModel != null)
            {
                CreateNewModel();
            }
        }
        else if (id == (long)StandardCommands.FileOpen)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK && !OpenDocument(dialog.FileName, null, null))
                {
                    AppInfo.ShowMessage(dialog.FileName + " could not be opened.", Application.ProductName);
                }
            }
        }
        else if (id == (long)StandardCommands.FileSave || id == (long)StandardCommands.FileSaveAs)
        {
            IDocumentFile document = active as IDocumentFile;
            if (document != null)
            {
                SaveDocument(document, id == (long)StandardCommands.FileSaveAs);
            }
        }
        else if (id == (long)StandardCommands.FileExit)
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                // A main window closed by Exit closes for good rather than to the tray; its view
                // windows close with it.
                if (form.IsDisposed || form.IsMdiChild)
                {
                    continue;
                }
                if (form is DocumentMainForm)
                {
                    ((DocumentMainForm)form).Close(true);
                }
                else if (form != hiddenForm)
                {
                    form.Close();
                }
            }
        }
        else if (id == (long)StandardCommands.HelpContents && HelpRequested != null)
        {
            HelpRequested();
        }
        else if (id == (long)StandardCommands.HelpIndex && TopicsRequested != null)
        {
            TopicsRequested();
        }
        else if (id == (long)StandardCommands.ToolsOptions && SettingsRequested != null)
        {
            SettingsRequested();
        }
        else if (id == (long)StandardCommands.ToolsCustomizeKeyboard)
        {
            ShortcutRouter.GetInstance().RefreshAll();
        }
        return true;
    }

    /// <summary>
    /// Saves the document to its file, or to the file the user chooses under Save As or where it
    /// has none; false when no file was chosen or the save failed.
    /// </summary>
    private bool SaveDocument(IDocumentFile document, bool saveAs)
    {
        string fileName = document.FileName;
        if (fileName == null || saveAs)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                fileName = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
        return fileName != null && document.SaveModel(fileName);
    }

    /// <summary>
    /// Routes a command of the model's own window: the file commands act on that model.
    /// </summary>
    public bool RouteCommand(IModel model, CommandInfo command, CommandHandleCode code, object data)
    {
        IModel previous = routingModel;
        routingModel = model;
        try
        {
            return RouteCommand(command, code, data);
        }
        finally
        {
            routingModel = previous;
        }
    }

    /// <summary>
    /// The model of the window that routes the command; else the active window's, else the first.
    /// </summary>
    protected IModel ActiveModel()
    {
        if (routingModel != null)
        {
            return routingModel;
        }
        Form form = Form.ActiveForm;
        IModel model = form != null ? formManager.GetFormModel(form) : null;
        if (model == null && formManager.ModelCount > 0)
        {
            model = (IModel)formManager.Models[0];
        }
        return model;
    }

    #endregion

    #region Preferences

    public Dalriza.Model.Preferences Preferences
    {
        get { return preferences; }
    }

    public bool FirstTimeUse
    {
        get { return firstTimeUse; }
    }

    /// <summary>
    /// Loads the preferences from the file; with zap, or when the file is missing, they start
    /// empty. Later saves go to the same file.
    /// </summary>
    public virtual void LoadPreferences(string szFileName, bool bZap)
    {
        preferencesFile = szFileName;
        if (bZap || !File.Exists(szFileName))
        {
            preferences.Clear();
            return;
        }
        preferences.Load(szFileName, true, null);
    }

    public void SavePreferences()
    {
        if (preferencesFile != null)
        {
            preferences.Save(preferencesFile, true);
        }
    }

    public CommandLineOptions StartupOptions
    {
        get { return startupOptions; }
    }

    public string GetLayoutFileName()
    {
        return Path.Combine(GetDataFolder(), Application.ProductName + ".layout");
    }

    #endregion

    #region Registration

    /// <summary>
    /// The registration stored for this user; it is never null after Run has loaded it.
    /// </summary>
    public PreferenceSet Registration
    {
        get { return registration; }
    }

    public PreferenceSet Settings
    {
        get { return registration; }
    }

    /// <summary>
    /// Replaces the stored registration and tells the changed handlers.
    /// </summary>
    public void SetRegistration(PreferenceSet value)
    {
        registration = value;
        if (changed != null)
        {
            changed(this, EventArgs.Empty);
        }
    }

    public void AddChangedHandler(EventHandler handler)
    {
        changed += handler;
    }

    public void RemoveChangedHandler(EventHandler handler)
    {
        changed -= handler;
    }

    /// <summary>
    /// Whether window titles name whom the program is registered to: only under a purchased
    /// registration.
    /// </summary>
    public bool IsTitleInfoEnabled()
    {
        return registration != null && !registration.IsTemporary();
    }

    public bool IsRegistered()
    {
        return registration != null && registration.IsValid();
    }

    /// <summary>
    /// A purchased registration restricts the program to its edition; a temporary one shows all
    /// of it.
    /// </summary>
    public bool IsEditionRestricted()
    {
        return registration != null && !registration.IsTemporary();
    }

    /// <summary>
    /// The build key the registration was issued for; 0 without one.
    /// </summary>
    public int GetBuildKey()
    {
        return registration != null ? registration.GetBuildKey() : 0;
    }

    #endregion

    #region Forms, dialogs and help

    public Form HiddenForm
    {
        get { return hiddenForm; }
        set { hiddenForm = value; }
    }

    /// <summary>
    /// Shows the model's values in a modal property dialog.
    /// </summary>
    public void ShowModelDialog(object model)
    {
        using (Form dialog = new Form())
        {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = model;
            dialog.Controls.Add(grid);
            dialog.Text = Application.ProductName;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
        }
    }

    public void ShowApplicationHelp(string topic)
    {
        if (contentPath != null && File.Exists(contentPath))
        {
            Help.ShowHelp(Form.ActiveForm, contentPath, HelpNavigator.Topic, topic);
        }
    }

    public void ShowHelpTableOfContents()
    {
        if (contentPath != null && File.Exists(contentPath))
        {
            Help.ShowHelp(Form.ActiveForm, contentPath, HelpNavigator.TableOfContents);
        }
    }

    /// <summary>
    /// Plain stand-in for sending a report to the maker: the report server can't be had, so the
    /// report is written to a file in the data folder and the user is told where. No address is called.
    /// </summary>
    public void SendReport(string report)
    {
        SendReport(report, null);
    }

    /// <summary>
    /// As SendReport(report); the message (the sender's contact and comments) goes first in the file.
    /// </summary>
    public void SendReport(string report, string message)
    {
        string folder = Path.Combine(GetDataFolder(), "Reports");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "Report-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt");
        using (StreamWriter writer = new StreamWriter(file, false))
        {
            if (message != null)
            {
                writer.WriteLine(message);
                writer.WriteLine();
            }
            writer.Write(report);
        }
        AppInfo.ShowMessage("The report could not be sent; it was saved to " + file + ".", Application.ProductName);
    }

    #endregion

    #region Exceptions

    private void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
        HandleThreadException(sender, e);
    }

    /// <summary>
    /// Reports an exception of the message loop; true when it was reported.
    /// </summary>
    protected virtual bool HandleThreadException(object sender, ThreadExceptionEventArgs e)
    {
        ReportException(e.Exception, true);
        return true;
    }

    protected virtual void HandleMainException(Exception e)
    {
        ReportException(e, false);
    }

    /// <summary>
    /// Logs the exception and shows the exception dialog; canContinue shows its details.
    /// </summary>
    public void ReportException(Exception e, bool canContinue)
    {
        LogException(e, canContinue);
        AppInfo.ShowMessageBox(Application.ProductName, Application.CompanyName, AppInfo.FormatExceptionMessage(e), e, canContinue);
    }

    public void LogException(Exception e, bool canContinue)
    {
        ErrorHandler.RecordFailure(e);
    }

    #endregion

    /// <summary>
    /// The command line: "/new" asks for a new document; other arguments are files to open.
    /// </summary>
    public class CommandLineOptions
    {
        private bool createNew;
        private ArrayList files = new ArrayList();

        public CommandLineOptions(string[] args)
        {
            foreach (string arg in args)
            {
                if (string.Compare(arg, "/new", true) == 0 || string.Compare(arg, "-new", true) == 0)
                {
                    createNew = true;
                }
                else
                {
                    files.Add(arg);
                }
            }
        }

        public bool CreateNew()
        {
            return createNew;
        }

        public string[] Files()
        {
            return (string[])files.ToArray(typeof(string));
        }
    }
}

/// <summary>
/// A model whose file can be saved: the application's File Save and Save As use it.
/// </summary>
public interface IDocumentFile
{
    string FileName { get; }
    bool SaveModel(string fileName);
}
