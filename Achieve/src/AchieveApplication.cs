/*
 * Application object for the program, built on ModelApplication. The constructor subscribes
 * handlers to the base class's start-up, document, help, settings, splash and form-settings
 * events, then sets the content path and single-instance mode. Commands go first to a static
 * attribute-based router over this type and only then to the base class. At start-up the
 * registration is seeded or checked, and TryOpenStartupDocument chooses between a new document and
 * the stored default file. A recent-file list and a default-file preference live in Preferences;
 * LoadFormSettings reads and seeds them and SaveFormSettings writes them back. The edition
 * properties mask the low byte of the edition value to gate command groups and choose the product
 * title.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dalriza.Common;

public partial class AchieveApplication : ModelApplication
{
    /// <summary>
    /// Built once in the static constructor for this type, and shared by every instance;
    /// RouteCommand asks it before the base class.
    /// </summary>
    private static AttributeCommandRouter commandHandler;
    private static string settingsFile;
    private static int launchCount;
    /// <summary>
    /// Shared by both exception handlers and never reset here, so only the first exception whose
    /// Source holds the marker, from either path, reaches the base handlers.
    /// </summary>
    static bool mIsThreadExceptionSent;

    /// <summary>
    /// Placeholder list with capacity 9; LoadFormSettings replaces it with the stored list or a
    /// fresh one.
    /// </summary>
    private MRUItemList recentFiles = new MRUItemList(9);
    /// <summary>
    /// Holds only the last path the user refused as default, so reopening that same file does not
    /// prompt again; it is cleared when a path is accepted or set silently.
    /// </summary>
    private string declinedDefaultFile = string.Empty;

    static AchieveApplication()
    {
        commandHandler = new AttributeCommandRouter(typeof(AchieveApplication), null, null);
    }

    public AchieveApplication()
    {
        this.FirstUseStartUp += new ModelApplication.QueryHandler(this.OnFirstUseStartUp);
        this.CreateNewModel += new ModelApplication.ActionHandler(this.OnCreateNewModel);
        this.HelpRequested += new ModelApplication.ActionHandler(this.ShowHelp);
        this.TopicsRequested += new ModelApplication.ActionHandler(this.ShowTopics);
        this.SettingsRequested += new ModelApplication.ActionHandler(this.OpenSettings);
        this.StartupDocumentRequested += new ModelApplication.QueryHandler(this.TryOpenStartupDocument);
        this.SplashRequested += new ModelApplication.QueryHandler(this.ShowSplash);
        this.GetAllFormSettings += new ModelApplication.ActionHandler(this.LoadFormSettings);
        this.SaveAllFormSettings += new ModelApplication.ActionHandler(this.SaveFormSettings);
        this.MainFormRequested += new ModelApplication.ActionHandler(this.EnsureHiddenForm);
        base.SetContentPath(Path.Combine(Application.StartupPath, StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒱᓎᓕᓙᒗᓌᓑᓖ")));
        base.SetSingleInstance(true);
    }

    /// <summary>
    /// Because the router runs first, a [Command] method on this class, such as OnHelpAbout, wins
    /// over any base handling of the same command.
    /// </summary>
    public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode code, object data)
    {
        bool handled = commandHandler.Handle(this, command, code, data);
        if (!handled)
        {
            handled = base.RouteCommand(command, code, data);
        }
        return handled;
    }

    /// <summary>
    /// A new user without a stored registration gets a temporary one for this build. A stored one,
    /// expired or not, is kept, so the checks after this refuse an expired copy.
    /// </summary>
    private bool OnFirstUseStartUp()
    {
        if (!base.IsRegistered())
        {
            // Uses the same CreateKey(516, 13400) arguments that TryOpenStartupDocument compares
            // with the build key.
            PreferenceSet registration = PreferenceSet.CreateTemporary(ViewFactory.CreateKey(516, 13400));
            // If no temporary registration can be made, the application stays unregistered, yet
            // start-up still continues because true is returned.
            if (registration != null)
            {
                base.SetRegistration(registration);
            }
        }
        return true;
    }

    private void OnCreateNewModel()
    {
        CreateNewDocument();
    }

    public static void InitializeEngine() 
    {
        ReportEditorForm.RegisterCommands();
        BaseDocumentForm.RegisterCommandBindings(true, true);
    }

    /// <summary>
    /// The `as` cast yields null when the factory returns nothing or another type; the method then
    /// returns false, and TryOpenStartupDocument passes that result on.
    /// </summary>
    public virtual bool CreateNewDocument()
    {
        DocumentModel model = base.CreateModel(typeof(DocumentModel)) as DocumentModel;
        if (model != null)
        {
            base.AddModel(model, null);
            return true;
        }
        return false;
    }

    /// <summary>
    /// A data file the user opens goes on the recent list and may become the default file.
    /// </summary>
    public override bool OpenDocument(string fileName, Type modelType, Type formType)
    {
        // When the base open fails, the file is neither added to the recent list nor offered as
        // the default.
        if (!base.OpenDocument(fileName, modelType, formType))
        {
            return false;
        }
        OpenDocumentFile(fileName, null);
        return true;
    }

    /// <summary>
    /// Adds the file to the recent list under its name without extension. If no default file is
    /// stored yet, the path becomes the default silently and is saved. Otherwise the user is asked,
    /// unless the path is already the default or was the last one refused. Example: default A, open
    /// B, answer No, so declined = B; opening B again gives no prompt; opening C prompts again.
    /// </summary>
    public void OpenDocumentFile(string path, object tag)
    {
        string title = Path.GetFileNameWithoutExtension(path);
        this.RecentFiles.Insert(title, path, tag, false);
        if (base.Preferences.HasProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ")))
        {
            string defaultFile = base.Preferences.String(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ"));
            // String != is an ordinal, case-sensitive comparison, so the same path written with
            // different case counts as a different file and prompts again.
            if (defaultFile != path && path != declinedDefaultFile)
            {
                // The path fills the {0} slot of the message; Yes is the default button.
                DialogResult result = AppInfo.ShowMessage(string.Format(StringDecoder.Decode("ᓀᓘᓞᓕᓍᒉᓢᓘᓞᒉᓕᓒᓔᓎᒉᓝᓘᒉᓞᓜᓎᒉᓤᒙᓦᒉᓊᓜᒉᓢᓘᓞᓛᒉᓍᓎᓏᓊᓞᓕᓝᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎᒉᓝᓘᒉᓘᓙᓎᓗᒉᓠᓑᓎᓗᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓒᓜᒉᓕᓊᓞᓗᓌᓑᓎᓍᒨ"), path), StringDecoder.Decode("ᒾᓜᓎᒉᒪᓜᒉᒭᓎᓏᓊᓞᓕᓝᒉᒭᓊᓝᓊᒉᒯᓒᓕᓎᒨ"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    base.Preferences.SetProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ"), path);
                    declinedDefaultFile = string.Empty;
                    base.SavePreferences();
                    // Returning here leaves the No branch below unreached, so an accepted path is
                    // not recorded as declined.
                    return;
                }
                declinedDefaultFile = path;
            }
        }
        else
        {
            base.Preferences.SetProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ"), path);
            declinedDefaultFile = string.Empty;
            base.SavePreferences();
        }
    }

    /// <summary>
    /// Any exception from opening the URL is swallowed, so callers never see a launch failure.
    /// </summary>
    public void OpenManual()
    {
        try
        {
            AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓕᓒᓌᓎᓗᓜᓎᒖᓎᓡᓙᓒᓛᓎᓍᒗᓑᓝᓖ"));
        }
        catch
        {
        }
    }

    /// <summary>
    /// The URL opens only on Yes; errors while opening it are ignored.
    /// </summary>
    public static void ConfirmResetSettings()
    {
        DialogResult result = AppInfo.ShowMessage(StringDecoder.Decode("ᒽᓑᓊᓝᒉᓏᓎᓊᓝᓞᓛᓎᒉᓒᓜᒉᓘᓗᓕᓢᒉᓊᓟᓊᓒᓕᓊᓋᓕᓎᒉᓒᓗᒉᓝᓑᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᒼᓞᓒᓝᓎᒉᓎᓍᓒᓝᓒᓘᓗᒗᑳᓀᓘᓞᓕᓍᒉᓢᓘᓞᒉᓕᓒᓔᓎᒉᓝᓘᒉᓟᓒᓜᓒᓝᒉᓝᓑᓎᒉᓞᓙᓐᓛᓊᓍᓎᒉᓛᓎᓚᓞᓎᓜᓝᒉᓏᓘᓛᓖᒨ"), StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᒼᓞᓒᓝᓎ"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        if (result == DialogResult.Yes)
        {
            try
            {
                AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓞᓙᓐᓛᓊᓍᓎᒖᓛᓎᓚᓞᓎᓜᓝᒖᓏᓘᓛᓖᒗᓑᓝᓖ"));
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Creates a new modeless About box on every call; Activate brings it to the front.
    /// </summary>
    public void ShowAbout()
    {
        AboutBox form = new AboutBox();
        form.Show();
        form.Activate();
    }

    /// <summary>
    /// Help > About of the windows that leave it to the application (the information forms).
    /// </summary>
    [Command((long)StandardCommands.HelpAbout)]
    protected void OnHelpAbout(CommandInfo command)
    {
        ShowAbout();
    }

    /// <summary>
    /// Process.Start hands the string to the shell; any failure is swallowed.
    /// </summary>
    public static void OpenSupportSite()
    {
        try
        {
            Process.Start(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓜᓞᓛᓟᓎᓢᒘ"));
        }
        catch
        {
        }
    }

    public void SaveStorage()
    {
        base.SavePreferences();
    }

    /// <summary>
    /// On first use, when the preferences file is missing, the file name with one substring
    /// replaced is tried as a source and copied into place before the base load. If the substring
    /// does not occur, Replace returns the same missing path and nothing is copied.
    /// </summary>
    public override void LoadPreferences(string szFileName, bool bZap)
    {
        if (this.FirstTimeUse && !File.Exists(szFileName))
        {
            string path = szFileName.Replace(StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒛ"), StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎ"));
            if (File.Exists(path))
            {
                File.Copy(path, szFileName);
            }
        }
        base.LoadPreferences(szFileName, bZap);
    }

    /// <summary>
    /// Exceptions whose Source does not contain the marker always go to the base handler. Matching
    /// ones go only once; later ones return false without reaching the base.
    /// </summary>
    protected override bool HandleThreadException(object sender, ThreadExceptionEventArgs e)
    {
        if ((((e != null) && (e.Exception != null)) && (e.Exception.Source != null)) && (e.Exception.Source.IndexOf(StringDecoder.Decode("ᒾᓕᓝᓛᓊᓀᓒᓗᒽᓘᓘᓕᓋᓊᓛᓜ")) >= 0))
        {
            if (mIsThreadExceptionSent)
            {
                return false;
            }
            mIsThreadExceptionSent = true;
        }
        return base.HandleThreadException(sender, e);
    }

    /// <summary>
    /// Matching exceptions are passed on only if neither handler has passed one yet; later ones are
    /// dropped silently. All others always reach the base handler.
    /// </summary>
    protected override void HandleMainException(Exception e)
    {
        if (((e != null) && (e.Source != null)) && (e.Source.IndexOf(StringDecoder.Decode("ᒾᓕᓝᓛᓊᓀᓒᓗᒽᓘᓘᓕᓋᓊᓛᓜ")) >= 0))
        {
            if (!mIsThreadExceptionSent)
            {
                mIsThreadExceptionSent = true;
                base.HandleMainException(e);
            }
        }
        else
        {
            base.HandleMainException(e);
        }
    }

    private void ShowHelp()
    {
        this.ShowApplicationHelp(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓒᓗᓐᒽᓑᓎᒪᓙᓙᓕᓒᓌᓊᓝᓒᓘᓗ"));
    }

    private void ShowTopics()
    {
        this.ShowApplicationHelp(StringDecoder.Decode("ᒻᓎᓐᓒᓜᓝᓎᓛᓒᓗᓐᓝᓑᓎᒼᓘᓏᓝᓠᓊᓛᓎ"));
    }

    /// <summary>
    /// ActiveModel may be null or not a DocumentModel; the options dialog then receives null.
    /// </summary>
    protected void OpenSettings()
    {
        SettingsDialog.ShowOptions(base.ActiveModel() as DocumentModel);
    }

    /// <summary>
    /// Returns false, opening nothing, when unregistered or when the build key differs. A temporary
    /// registration may show an expiry warning and ensures a marker file exists. After that, a new
    /// document is made if the start-up options ask for one; otherwise the default file is opened
    /// when allowed and present, with a new document as the fallback.
    /// </summary>
    protected bool TryOpenStartupDocument()
    {
        if (!base.IsRegistered())
        {
            return false;
        }
        if (base.GetBuildKey() != ViewFactory.CreateKey(516, 13400))
        {
            return false;
        }
        if (base.Registration.IsTemporary())
        {
            int daysLeft = base.Registration.DaysLeft();
            // Warns only for 1 to 9 days left: 9 shows the message, while 10 or 0 shows nothing.
            if (daysLeft > 0 && daysLeft < 10)
            {
                AppInfo.ShowMessage(string.Format(StringDecoder.Decode("ᓂᓘᓞᓛᒉᓝᓎᓖᓙᓘᓛᓊᓛᓢᒉᓛᓎᓐᓒᓜᓝᓛᓊᓝᓒᓘᓗᒉᓌᓘᓍᓎᒉᓠᓒᓕᓕᒉᓎᓡᓙᓒᓛᓎᒉᓒᓗᒉᓤᒙᓦᒉᓍᓊᓢᓜᒗᑳᒹᓕᓎᓊᓜᓎᒉᓛᓎᓐᓒᓜᓝᓎᓛᒉᓠᓒᓝᓑᒉᓢᓘᓞᓛᒉᓙᓎᓛᓖᓊᓗᓎᓗᓝᒉᓌᓘᓍᓎᒉᒑᓛᓎᓌᓎᓒᓟᓎᓍᒉᓟᓒᓊᒉᓎᓖᓊᓒᓕᒒᒉᓝᓘᒉᓊᓟᓘᓒᓍᒉᓍᓎᓕᓊᓢᓜᒗᑳᒲᓏᒉᓢᓘᓞᒉᓌᓊᓗᒐᓝᒉᓏᓒᓗᓍᒉᓢᓘᓞᓛᒉᓙᓎᓛᓖᓊᓗᓎᓗᓝᒉᓌᓘᓍᓎᒉᓙᓕᓎᓊᓜᓎᒉᓌᓘᓗᓝᓊᓌᓝᒉᒮᓏᓏᓎᓡᓒᓜᒉᒼᓞᓙᓙᓘᓛᓝᒉᓊᓝᒉᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓜᓞᓙᓙᓘᓛᓝ"), daysLeft), StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒽᓎᓖᓙᓘᓛᓊᓛᓢᒉᒻᓎᓐᓒᓜᓝᓛᓊᓝᓒᓘᓗᒉᒬᓘᓍᓎᒉᓀᓒᓕᓕᒉᒮᓡᓙᓒᓛᓎᒉᒼᓘᓘᓗ"));
            }
            try
            {
                // The marker file is created empty in the data folder only if missing; any IO
                // error is ignored and start-up goes on.
                string markerPath = Path.Combine(GetDataFolder(), StringDecoder.Decode("ᓊᓛᓎᓐᒗᓍᓊᓝ"));
                if (!File.Exists(markerPath))
                {
                    FileStream stream = File.Create(markerPath);
                    stream.Close();
                }
            }
            catch
            {
            }
        }
        if (base.StartupOptions.CreateNew())
        {
            return CreateNewDocument();
        }
        if (base.Preferences.Boolean(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒸᓙᓎᓗᒵᓊᓜᓝᒯᓒᓕᓎ")))
        {
            // With no default stored, the newest recent entry becomes the default. SetProperty
            // alone does not save it; it is saved whenever preferences are next saved.
            if (!base.Preferences.HasProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ")) && this.RecentFiles.Count > 0)
            {
                MRUListItem lastItem = this.RecentFiles[0];
                base.Preferences.SetProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ"), lastItem.Value);
            }
            if (base.Preferences.HasProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ")))
            {
                string defaultFile = base.Preferences.String(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒭᓎᓏᓊᓞᓕᓝᒯᓒᓕᓎᒵᓘᓌᓊᓝᓒᓘᓗᒛ"));
                // This calls base.OpenDocument, not the override, so the start-up open does not
                // touch the recent list and never prompts about the default file.
                if (File.Exists(defaultFile) && base.OpenDocument(defaultFile, null, null))
                {
                    return true;
                }
            }
        }
        return CreateNewDocument();
    }

    /// <summary>
    /// Loads the recent list, or a new one with capacity 9, and seeds three preferences only when
    /// they are absent: the open-last-file flag as true, a timestamp from DateTime.Now, and a new
    /// Guid. Because they are seeded only once, later loads keep the first values.
    /// </summary>
    private void LoadFormSettings()
    {
        if (base.Preferences.HasProperty(StringDecoder.Decode("ᒻᓎᓌᓎᓗᓝᒯᓒᓕᓎᓜᒛ")))
        {
            // The direct cast throws if the stored value is not an MRUItemList.
            this.recentFiles = (MRUItemList) base.Preferences.GetProperty(StringDecoder.Decode("ᒻᓎᓌᓎᓗᓝᒯᓒᓕᓎᓜᒛ"));
        }
        else
        {
            this.recentFiles = new MRUItemList(9);
        }
        if (!base.Preferences.HasProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒸᓙᓎᓗᒵᓊᓜᓝᒯᓒᓕᓎ")))
        {
            base.Preferences.SetProperty(StringDecoder.Decode("ᒼᓝᓊᓛᓝᓞᓙᒘᒸᓙᓎᓗᒵᓊᓜᓝᒯᓒᓕᓎ"), true);
        }
        if (!base.Preferences.HasProperty(StringDecoder.Decode("ᒮᓟᓊᓕᓞᓊᓝᓒᓘᓗᒘᒹᓎᓛᓒᓘᓍᒼᓝᓊᓛᓝ")))
        {
            base.Preferences.SetProperty(StringDecoder.Decode("ᒮᓟᓊᓕᓞᓊᓝᓒᓘᓗᒘᒹᓎᓛᓒᓘᓍᒼᓝᓊᓛᓝ"), DateTime.Now);
        }
        if (!base.Preferences.HasProperty(StringDecoder.Decode("ᒮᓟᓊᓕᓞᓊᓝᓒᓘᓗᒘᒾᓜᓎᓛᒾᓗᓒᓚᓞᓎᒲᓍ")))
        {
            base.Preferences.SetProperty(StringDecoder.Decode("ᒮᓟᓊᓕᓞᓊᓝᓒᓘᓗᒘᒾᓜᓎᓛᒾᓗᓒᓚᓞᓎᒲᓍ"), Guid.NewGuid());
        }
        // The keyboard schemes made in Tools > Customize Keyboard and the active one.
        if (base.Preferences.HasProperty(KeyboardSchemesKey))
        {
            // The stored value must be a byte[]; it is the array SaveFormSettings wrote from
            // SaveState.
            ShortcutRouter.Instance.LoadState((byte[]) base.Preferences.GetProperty(KeyboardSchemesKey));
        }
    }

    private const string KeyboardSchemesKey = "Keyboard/Schemes";

    /// <summary>
    /// Only writes into Preferences; persisting to disk is left to SavePreferences.
    /// </summary>
    private void SaveFormSettings()
    {
        base.Preferences.SetProperty(StringDecoder.Decode("ᒻᓎᓌᓎᓗᓝᒯᓒᓕᓎᓜᒛ"), this.recentFiles);
        base.Preferences.SetProperty(KeyboardSchemesKey, ShortcutRouter.Instance.SaveState());
    }

    /// <summary>
    /// Rebuilds the hidden form when it is missing or disposed. Show then Hide creates its window
    /// handle while leaving it invisible.
    /// </summary>
    private void EnsureHiddenForm()
    {
        if (base.HiddenForm == null || base.HiddenForm.IsDisposed)
        {
            base.HiddenForm = new AboutForm();
            base.HiddenForm.Show();
            base.HiddenForm.Hide();
        }
    }

    /// <summary>
    /// Unregistered gives false at once. A temporary registration shows the modal splash, which the
    /// using block disposes. Registration is checked again after the dialog closes, and that second
    /// result is returned.
    /// </summary>
    private bool ShowSplash()
    {
        if (!base.IsRegistered())
        {
            return false;
        }
        if (base.Registration.IsTemporary())
        {
            using (SplashForm splash = new SplashForm())
            {
                splash.ShowDialog();
            }
        }
        return base.IsRegistered();
    }

    /// <summary>
    /// The cast throws InvalidCastException if the running instance is another ModelApplication
    /// type.
    /// </summary>
    public static AchieveApplication GetApplication()
    {
        return (AchieveApplication)ModelApplication.Instance;
    }

    public MRUItemList RecentFiles
    {
        get { return this.recentFiles; }
    }

    /// <summary>
    /// Each edition property needs settings that are non-null, valid, activated and current, and
    /// the low byte of GetEdition equal to one code: 6 here, 2, 1, 4 or 8 below. Only the low byte
    /// counts, so edition 0x0106 gives 6. At most one of the five can be true.
    /// </summary>
    public bool CurrentRecord
    {
        get
        {
            PreferenceSet settings = base.Settings;
            return settings != null && settings.IsValid() && settings.IsActivated() && settings.IsCurrent() && (base.Settings.GetEdition() & 255) == 6;
        }
    }

    public bool DetailRecordSelectCriteria
    {
        get
        {
            PreferenceSet settings = base.Settings;
            return settings != null && settings.IsValid() && settings.IsActivated() && settings.IsCurrent() && (base.Settings.GetEdition() & 255) == 2;
        }
    }

    public bool MainDatabaseConnection
    {
        get
        {
            PreferenceSet settings = base.Settings;
            return settings != null && settings.IsValid() && settings.IsActivated() && settings.IsCurrent() && (base.Settings.GetEdition() & 255) == 1;
        }
    }

    public bool IsContactMode
    {
        get
        {
            PreferenceSet settings = base.Settings;
            return settings != null && settings.IsValid() && settings.IsActivated() && settings.IsCurrent() && (base.Settings.GetEdition() & 255) == 4;
        }
    }

    public bool CurrentDocument
    {
        get
        {
            PreferenceSet settings = base.Settings;
            return settings != null && settings.IsValid() && settings.IsActivated() && settings.IsCurrent() && (base.Settings.GetEdition() & 255) == 8;
        }
    }

    /// <summary>
    /// When the base reports no edition restriction, every Allows property is true. Example for
    /// restricted edition 4: tasks, contacts and projects are false, and notes are true.
    /// </summary>
    public bool AllowsTaskCommands
    {
        get { return !base.IsEditionRestricted() || (this.CurrentRecord || this.MainDatabaseConnection || this.DetailRecordSelectCriteria); }
    }

    public bool AllowsContactCommands
    {
        get { return !base.IsEditionRestricted() || (this.CurrentRecord || this.DetailRecordSelectCriteria); }
    }

    public bool AllowsNoteCommands
    {
        get { return !base.IsEditionRestricted() || (this.CurrentRecord || this.IsContactMode); }
    }

    public bool AllowsProjectCommands
    {
        get { return !base.IsEditionRestricted() || this.CurrentRecord; }
    }

    /// <summary>
    /// The first match wins, in the order codes 6, 1, 2, 4, 8; with no match the last string is
    /// returned.
    /// </summary>
    public string ProductTitle
    {
        get
        {
            if (this.CurrentRecord)
            {
                return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓛᓘᓍᓞᓌᓝᓒᓟᓒᓝᓢᒉᒼᓞᓒᓝᓎᒉᒛ");
            }
            if (this.MainDatabaseConnection)
            {
                return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒛ");
            }
            if (this.DetailRecordSelectCriteria)
            {
                return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒹᓛᓘᒉᒛ");
            }
            if (this.IsContactMode)
            {
                return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒰᓘᓊᓕᒉᒸᓛᓐᓊᓗᓒᓣᓎᓛᒉᒛ");
            }
            if (this.CurrentDocument)
            {
                return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒛ");
            }
            return StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒛᒉᒽᓛᓒᓊᓕ");
        }
    }

    public string TypedInformationForm
    {
        get { return base.Settings.GetOwnerName(); }
    }

    public string CurrentRecordId
    {
        get
        {
            string version = Application.ProductVersion;
            string[] parts = version.Split(new char[] { '.' }, 4);
            if (parts.Length > 2)
            {
                return string.Format(StringDecoder.Decode("ᓤᒙᓦᒗᓤᒚᓦᒗᓤᒛᓦ"), parts[0], parts[1], parts[2]);
            }
            return version;
        }
    }
}
