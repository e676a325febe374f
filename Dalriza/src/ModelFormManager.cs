/*
 * Tracks which forms display which model, and the file extensions the application can open.
 * CreateModel and CreateModelForm build instances by reflection and pass them to
 * AssociateModelForm, which subscribes to each form's Closing and Closed events. When the last
 * form of a model starts closing, RemovingModel handlers may veto the close. When a form has
 * closed, it is dropped, and once a model has no forms left it is removed and ModelRemoved is
 * raised. Extension entries feed CanOpenFileFromName and RegisterShellFileTypes, which writes to
 * HKEY_CLASSES_ROOT.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dalriza;
using Microsoft.Win32;

public class ModelFormManager
{
    public ModelFormManager( Form mainForm, Type modelType, Type defaultModelFormType )
    {
        this.mMainForm = mainForm;
        this.mModelType = modelType;
        this.mDefaultModelFormType = defaultModelFormType;
    }


    /// <summary>
    /// Needs a public parameterless constructor on the model type. An instance that is not an
    /// IModel yields null and is not tracked, and null is also returned when no model type was
    /// given.
    /// </summary>
    public virtual IModel CreateModel()
    {
        if ( mModelType != null )
        {
            IModel model = Activator.CreateInstance( this.mModelType ) as IModel;
            if ( model != null )
            {
                mModelList.Add( model );
            }

            return model;
        }

        return null;
    }


    /// <summary>
    /// The form type needs a constructor that takes the model. Without an explicit type the default
    /// is used, and null is returned when neither exists.
    /// </summary>
    public virtual Form CreateModelForm( IModel model, Type modelFormType )
    {
        if ( modelFormType == null )
        {
            modelFormType = mDefaultModelFormType;
        }

        if ( modelFormType != null )
        {
            Form form = Activator.CreateInstance( modelFormType, new object[] { model } ) as Form;

            if ( form != null )
            {
                AssociateModelForm( model, form );
            }

            return form;
        }

        return null;
    }


    public virtual Form CreateModelForm( IModel model, Type modelFormType, IViewContainer pViewContainer )
    {
        if ( modelFormType == null )
        {
            modelFormType = mDefaultModelFormType;
        }

        if ( modelFormType != null )
        {
            Form form = Activator.CreateInstance( modelFormType, new object[] { model } ) as Form;

            if ( form != null )
            {
                // A form may act as a view, a nested container, or both; each role is linked to
                // the supplied container.
                var viewer = form as IView;
                if (viewer != null)
                {
                    viewer.ViewContainer = pViewContainer;
                }

                var container = form as IViewContainer;
                if (container != null)
                {
                    container.ParentViewContainer = pViewContainer;
                }

                AssociateModelForm( model, form );
            }

            return form;
        }

        return null;
    }


    /// <summary>
    /// Re-associating a form already in the list adds no second event subscription. Every
    /// IModelFormHost in the list is still notified, and the form-to-model entry is overwritten
    /// with this model.
    /// </summary>
    public virtual void AssociateModelForm( IModel model, Form form )
    {
        if ( !mModelList.Contains( model ) )
        {
            mModelList.Add( model );
        }

        ArrayList modelFormList = GetFormList( model );
        if ( !modelFormList.Contains( form ) )
        {
            form.Closing += FormClosingEH;
            form.Closed += FormClosedEH;

            modelFormList.Add( form );
        }

        foreach ( Form modelForm in modelFormList )
        {
            IModelFormHost notifiedPanel = modelForm as IModelFormHost;
            if ( notifiedPanel != null )
            {
                notifiedPanel.ModelFormListChanged( modelFormList );
            }
        }

        mFormToModelMap[form] = model;
    }


    public virtual bool RemoveModelIfNotDisplayed(IModel model)
    {
        if (model == null)
        {
            return false;
        }

        // GetFormList creates an empty list for an unknown model, so a model that never had a form
        // is removed here and ModelRemoved is raised.
        ArrayList modelFormList = GetFormList(model);
        if (modelFormList.Count == 0)
        {
            RemoveModel(model);
            return true;
        }

        return false;
    }


    public bool IsModelTypeCompatible( Type modelFormType )
    {
        return mModelType.IsAssignableFrom( modelFormType );
    }


    public virtual bool ContainsModel( IModel model )
    {
        return mModelList.Contains( model );
    }


    /// <summary>
    /// Returns null for a form that was never associated or has already closed, because the
    /// Hashtable indexer yields null for missing keys.
    /// </summary>
    public virtual IModel GetFormModel( Form form )
    {
        return ( IModel )mFormToModelMap[form];
    }


    #region Event Handlers
    /// <summary>
    /// Lazily creates and stores the list. Calling it for any model therefore leaves an entry in
    /// the map even if that model is not in the model list.
    /// </summary>
    protected virtual ArrayList GetFormList( IModel model )
    {
        ArrayList formList = ( ArrayList )mModelToFormListMap[model];
        if ( formList == null )
        {
            formList = new StrictArrayList( typeof( Form ) );
            mModelToFormListMap[model] = formList;
        }

        return formList;
    }


    /// <summary>
    /// Copies into the caller's list without creating map entries, and only for models the manager
    /// still tracks.
    /// </summary>
    public virtual void GetFormList( IModel model, ArrayList formList )
    {
        if ( mModelList.Contains( model ) )
        {
            ArrayList internalList = ( ArrayList )mModelToFormListMap[model];
            if ( internalList != null )
            {
                formList.AddRange( internalList );
            }
        }
    }


    /// <summary>
    /// Returns the first match in creation order.
    /// </summary>
    public virtual IModel FindModelAssociatedWithFile( string filePath )
    {
        foreach ( IModel model in mModelList )
        {
            IModelFile fileModel = model as IModelFile;
            if (fileModel != null)
            {
                if (fileModel.IsAssociatedWithFile( filePath ))
                {
                    return model;
                }
            }
        }

        return null;
    }


    public class ModelRemovedEventArgs : EventArgs
    {
        public ModelRemovedEventArgs( IModel model )
        {
            mModel = model;
        }


        public IModel Model
        {
            get
            {
                return mModel;
            }
        }
        private IModel mModel;
    }
    public delegate void ModelRemovedHandler( object sender, ModelRemovedEventArgs e );

    /// <summary>
    /// Synchronized locks the manager instance, so concurrent add/remove calls do not lose
    /// handlers.
    /// </summary>
    [MethodImpl( MethodImplOptions.Synchronized )]
    public void AddModelRemovedHandler( ModelRemovedHandler handler )
    {
        mModelRemoved += handler;
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    public void RemoveModelRemovedHandler( ModelRemovedHandler handler )
    {
        mModelRemoved -= handler;
    }


    public class RemovingModelEventArgs : CancelEventArgs
    {
        public RemovingModelEventArgs(IModel model)
        {
            mModel = model;
            this.Cancel = false;
        }
        public IModel Model
        {
            get
            {
                return mModel;
            }
        }
        private IModel mModel;
    }
    public delegate void RemovingModelHandler(object sender, RemovingModelEventArgs e);

    [MethodImpl( MethodImplOptions.Synchronized )]
    public void AddRemovingModelHandler( RemovingModelHandler handler )
    {
        mRemovingModel += handler;
    }

    [MethodImpl( MethodImplOptions.Synchronized )]
    public void RemoveRemovingModelHandler( RemovingModelHandler handler )
    {
        mRemovingModel -= handler;
    }


    /// <summary>
    /// Only the closing of a model's last form asks RemovingModel handlers; a handler that sets
    /// Cancel keeps that form open. Closes that are already canceled are ignored.
    /// </summary>
    protected virtual void FormClosingEH( object sender, CancelEventArgs e )
    {
        if ( !e.Cancel )
        {
            Form form = ( Form )sender;
            IModel model = GetFormModel( form );
            if ( model != null )
            {
                ArrayList formList = GetFormList( model );
                if ( formList.Count == 1 )
                {
                    RemovingModelEventArgs e1 = new RemovingModelEventArgs(model);
                    OnRemovingModel(e1);

                    if (e1.Cancel)
                    {
                        e.Cancel = e1.Cancel;
                    }
                }
            }
        }
    }


    /// <summary>
    /// The form is removed from both maps and unsubscribed before any model removal, so a closed
    /// form is never notified or counted again.
    /// </summary>
    protected virtual void FormClosedEH( object sender, EventArgs e )
    {
        Form form = ( Form )sender;
        IModel model = GetFormModel( form );
        if ( model != null )
        {
            ArrayList formList = GetFormList( model );
            formList.Remove( form );
            mFormToModelMap.Remove( form );
            form.Closing -= FormClosingEH;
            form.Closed -= FormClosedEH;

            if ( formList.Count == 0 )
            {
                RemoveModel( model );
            }
            else
            {
                foreach ( Form modelForm in formList )
                {
                    IModelFormHost notifiedPanel = modelForm as IModelFormHost;
                    if ( notifiedPanel != null )
                    {
                        notifiedPanel.ModelFormListChanged( formList );
                    }
                }
            }
        }
    }


    /// <summary>
    /// The event is raised after the model leaves both the list and the form map, so handlers
    /// already see it as gone.
    /// </summary>
    protected virtual void RemoveModel( IModel model )
    {
        mModelList.Remove( model );
        mModelToFormListMap.Remove( model );

        OnModelRemoved( new ModelRemovedEventArgs( model ) );
    }


    protected virtual void OnModelRemoved( ModelRemovedEventArgs e )
    {
        if ( mModelRemoved != null )
        {
            mModelRemoved( this, e );
        }
    }

    protected virtual void OnRemovingModel(RemovingModelEventArgs e)
    {
        if (mRemovingModel != null)
        {
            mRemovingModel(this, e);
        }
    }

    #endregion

    #region File Extension Logic
    /// <summary>
    /// A later call with the same extension replaces the earlier entry. Keys are compared with the
    /// Hashtable's default string equality, which is case-sensitive.
    /// </summary>
    public virtual void AssociateFileExtension(string extension, string friendlyName, string progId, bool isEnabled, bool isDefaultHandler)
    {
        FileAssociation fileAssociation = new FileAssociation(extension);

        fileAssociation.Description = friendlyName;
        fileAssociation.ProgId = progId;
        fileAssociation.IsEnabled = isEnabled;
        fileAssociation.IsDefaultHandler = isDefaultHandler;

        mFileExtensionMap[extension] = fileAssociation;
    }


    public virtual void DisassociateFileExtension(string extension)
    {
        mFileExtensionMap.Remove(extension);
    }


    public virtual bool IsFileExtenstionAssociated(string extension)
    {
        return mFileExtensionMap.ContainsKey(extension);
    }


    public virtual bool CanOpenFileFromName(string fileName)
    {
        // Path.GetExtension keeps the leading dot, so "a.xyz" is looked up as ".xyz" and entries
        // must be stored with the dot. The model type must also implement IModelFile.
        return (typeof(IModelFile).IsAssignableFrom(mModelType) && 
            fileName != null &&
            fileName.Length > 0 && 
            this.IsFileExtenstionAssociated(Path.GetExtension(fileName)));
    }


    /// <summary>
    /// For each association that CanRegisterShellType accepts, up to three default values are set:
    /// the extension key gets the ProgId, the ProgId key gets the description, and the open-command
    /// key gets ShellOpenCommand. Returns true if any value was written. Registry exceptions are
    /// not caught here.
    /// </summary>
    public virtual bool RegisterShellFileTypes(bool register)
    {
        bool success = false;

        bool handleSubkey;

        string openCommand;

        foreach (FileAssociation fileAssociation in mFileExtensionMap.Values)
        {
            if (fileAssociation.CanRegisterShellType)
            {
                handleSubkey = ShouldWriteSubKey(register, Registry.ClassesRoot, fileAssociation.Extension);

                if (handleSubkey)
                {
                    using (RegistryKey extensionHandleSubKey = Registry.ClassesRoot.CreateSubKey(fileAssociation.Extension))
                    {
                        extensionHandleSubKey.SetValue(null, fileAssociation.ProgId);
                        success = true;
                    }
                }

                handleSubkey = ShouldWriteSubKey(register, Registry.ClassesRoot, fileAssociation.ProgId);
                
                if (handleSubkey)
                {
                    using (RegistryKey progIDSubKey = Registry.ClassesRoot.CreateSubKey(fileAssociation.ProgId))
                    {
                        progIDSubKey.SetValue(null, fileAssociation.Description);
                        success = true;
                    }
                }

                // For example, ProgId "App.Doc" gives "App.Doc\shell\open\command".
                string openCommandSubKeyPath = fileAssociation.ProgId + "\\shell\\open\\command";

                handleSubkey = ShouldWriteSubKey(register, Registry.ClassesRoot, openCommandSubKeyPath);
                
                openCommand = this.ShellOpenCommand;

                if (handleSubkey && openCommand != null && openCommand.Length > 0)
                {
                    using (RegistryKey openCommandSubKey = Registry.ClassesRoot.CreateSubKey(openCommandSubKeyPath))
                    {
                        openCommandSubKey.SetValue(null, openCommand);
                        success = true;
                    }
                }
            }
        }

        return success;
    }


    /// <summary>
    /// With register true the key is always written. With false, it is written only when the subkey
    /// does not already exist, so existing entries keep their values.
    /// </summary>
    protected bool ShouldWriteSubKey(bool register, RegistryKey baseKey, string subKeyPath)
    {
        bool handleSubKey = register;

        if (!register)
        {
            using (RegistryKey subKey = baseKey.OpenSubKey(subKeyPath))
            {
                if (subKey == null)
                {
                    handleSubKey = true;
                }
            }
        }

        return handleSubKey;
    }
    #endregion

    public virtual int ModelCount
    {
        get
        {
            return mModelList.Count;
        }
    }

    public string DisplayName
    {
        get { return mDisplayName; }
        set { mDisplayName = value; }
    }

    /// <summary>
    /// By default this is the quoted executable path followed by a quoted "%1", which the shell
    /// replaces with the opened file's path. Setting null restores that default on the next read.
    /// </summary>
    public virtual string ShellOpenCommand
    {
        get
        {
            if (mShellOpenCommand == null)
            {
                mShellOpenCommand = String.Format("\"{0}\" \"%1\"", Application.ExecutablePath);
            }

            return mShellOpenCommand;
        }

        set
        {
            mShellOpenCommand = value;
        }
    }

    /// <summary>
    /// Exposes the internal list itself, not a copy, so changes made through it bypass the
    /// manager's bookkeeping.
    /// </summary>
    public ArrayList Models
    {
        get
        {
            return mModelList;
        }
    }

    private ModelRemovedHandler mModelRemoved;
    private RemovingModelHandler mRemovingModel;
    private string mDisplayName = "Model";
    private Form mMainForm;
    private Type mModelType;
    private Type mDefaultModelFormType;
    private string mShellOpenCommand;
    /// <summary>
    /// Lists are created with a fixed element type, IModel here and Form per model in GetFormList.
    /// </summary>
    private ArrayList mModelList = new StrictArrayList( typeof( IModel ) );
    /// <summary>
    /// Maps each model to its list of forms.
    /// </summary>
    private Hashtable mModelToFormListMap = new Hashtable();
    /// <summary>
    /// Maps each form back to its model; entries leave only when the form closes.
    /// </summary>
    private Hashtable mFormToModelMap = new Hashtable();
    /// <summary>
    /// Maps an extension string, including its dot, to its FileAssociation.
    /// </summary>
    private Hashtable mFileExtensionMap = new Hashtable(); 
}
