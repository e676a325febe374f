/// <summary>
/// Shows and edits one record of a document's data set, either as a master form or as a dependent
/// of another form of this kind. The MasterInformationForm setter keeps the master's list of
/// dependents, and closing the master asks each dependent to close first, with a save prompt for
/// unsaved edits. Loading can work against a fresh cloned data set. Saving wraps the record edit in
/// the document's quiet editing scope for forms without a master, then runs a consistency check and
/// merges the clone into the main data set before the views update. Change events from the main
/// record table reach SpecificRecordInformationChangedHandler, which closes the form when its
/// record is deleted and otherwise passes the change to the detail controllers.
/// </summary>
public class DocumentInformationForm : BaseDocumentForm
{
	/// <summary>
	/// Shared by all instances and built once by the static constructor from this type. It is
	/// consulted before the base class's command routing.
	/// </summary>
	private static AttributeCommandRouter ClientCommandTable;

	/// <summary>
	/// Holds the dependent forms whose MasterInformationForm is this form. It is filled and emptied
	/// only through AddDependent and RemoveDependent, which the MasterInformationForm setter calls.
	/// </summary>
	private System.Collections.ArrayList SubFormInformationCollection;
	private System.ComponentModel.Container components;
	private DocumentModel doc;
	private ProjectDataSet mainDatabase;
	protected object recordId;
	private DataRecord recordReference;
	private bool requireDatabaseClone;
	private ProjectDataSet clonedDatabase;
	private Dalriza.Record.RecordSelectCriteria detailRecordCriteria;
	private DocumentInformationForm masterInformationForm;
	private bool isMasterInformationForm;
	/// <summary>
	/// Set by DetailSyncEnabled and read when a record change reaches the update step of
	/// SpecificRecordInformationChangedHandler.
	/// </summary>
	private bool isNotifyDependentsOfContactAccountChange;
	private bool isFrirstTimeResizing;
	private bool isChildWindowsEmpty;
	/// <summary>
	/// Set to true once SaveFormData has ended the edit, run the consistency check and merged
	/// without an exception.
	/// </summary>
	private bool savedSuccessful;
	private IRecordTable mainRecordTable;
	/// <summary>
	/// True while SaveFormData runs. This lets SpecificRecordInformationChangedHandler ignore
	/// change notifications raised by this form's own save instead of reloading its data.
	/// </summary>
	private bool editingCached;

	static DocumentInformationForm()
	{
		ClientCommandTable = new AttributeCommandRouter(typeof(DocumentInformationForm), null, null);
	}

	/// <summary>
	/// Commands go first to this type's attribute table. Only those it does not handle fall through
	/// to the base form's routing.
	/// </summary>
	protected override bool RouteFormCommand(CommandInfo commandTarget, Dalriza.Command.CommandHandleCode handleCode, object data)
	{			
		bool handled = ClientCommandTable.Handle(this, commandTarget, handleCode, data);
		if (!handled)
			handled = base.RouteFormCommand(commandTarget, handleCode, data);
		return handled;
	}



	#region Constructors for Detail Form

	/// <summary>
	/// Master-form constructor. The data set is taken from the document itself. A null document
	/// throws ArgumentException, but only after InitializeComponent has already run.
	/// </summary>
	public DocumentInformationForm(DocumentModel informationViewerDocument, bool isMasterType) : base()
	{
		SubFormInformationCollection = new System.Collections.ArrayList();

		InitializeComponent();
		
		if (informationViewerDocument == null)
			throw new System.ArgumentException(StringDecoder.Decode("ᒭᓘᓌᓞᓖᓎᓗᓝᒉᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓗᓞᓕᓕ"), StringDecoder.Decode("ᓍᓘᓌᓞᓖᓎᓗᓝ"));

		this.Document = informationViewerDocument;
		this.mainDatabase = this.Document.GetDatabase();
		this.isMasterInformationForm = isMasterType;
	}

	/// <summary>
	/// Dependent-form constructor. Setting MasterInformationForm registers this form in the
	/// master's dependent list, and the caller supplies the data set. Only the master argument is
	/// null-checked.
	/// </summary>
	public DocumentInformationForm(DocumentInformationForm masterInformationForm,
					   DocumentModel informationViewerDocument, 
					   ProjectDataSet mainDatabase,
					   bool isMasterType)
	{
		SubFormInformationCollection = new System.Collections.ArrayList();

		InitializeComponent();
		if (masterInformationForm == null)
			throw new System.ArgumentException(StringDecoder.Decode("ᒶᓊᓜᓝᓎᓛᒉᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓗᓞᓕᓕ"), StringDecoder.Decode("ᓖᓊᓜᓝᓎᓛ"));

		MasterInformationForm = masterInformationForm;
        Document = informationViewerDocument;
		MainDatabase = mainDatabase;
		this.isMasterInformationForm = isMasterType;
	}

	/// <summary>
	/// If a form is already registered for the (formId, recordId) pair, it is brought to the front
	/// and returned, so a repeated request reuses the open form. Otherwise formType is created by
	/// reflection with the arguments (displayingForm, document, database, recordId, isMasterType).
	/// That type needs a public constructor of that shape, or CreateInstance throws
	/// MissingMethodException. The new form is shown before it is registered.
	/// </summary>
	public virtual System.Windows.Forms.Form OpenInformationForm(
		int formId, 
		object recordId,
		DocumentInformationForm displayingForm, 
		DocumentModel document, 
		ProjectDataSet database,
		System.Type formType,
		bool isMasterType) 
	{
		DocumentInformationForm informationForm = document.GetInformationForm(formId, recordId);
		if (informationForm != null) 
		{
			informationForm.Activate();
			return informationForm;
		}
		
		try
		{
			informationForm = (DocumentInformationForm)System.Activator.CreateInstance(
				formType, 
				new object[] {displayingForm, document, database, recordId, isMasterType});
			informationForm.Show();
				
			// register the new form
			document.RegisterInformationForm(formId, recordId, informationForm);
			return informationForm;
		}
		catch (System.MissingMethodException)
		{
			throw;
		}
		catch
		{
			throw;
		}
	}
	#endregion

	/// <summary>
	/// The grid style comes from the document settings and is applied after the base registration.
	/// </summary>
	public override void RegisterRecordGrid(RecordGrid recordGrid)
	{
		base.RegisterRecordGrid(recordGrid);
			    
		Document.GetSettings().ApplyGridStyle(recordGrid, System.Drawing.Color.Empty, false);
	}

	public System.Windows.Forms.ImageList FormImageList;

	/// <summary>
	/// Setting the flag to true also saves pending edits at once. Any exception from that save is
	/// swallowed here.
	/// </summary>
	public void DetailSyncEnabled(bool notificationStatus)
	{
		isNotifyDependentsOfContactAccountChange = notificationStatus;

		if (IsDirty)
			if (notificationStatus)				
				try{Save();}catch{}
	}

	/// <summary>
	/// Applies the document's toolbar and tab strip styles only to those of the two controls that
	/// exist.
	/// </summary>
	protected virtual void UpdateVisualStyles()
	{
		if(ToolbarsManager != null)
			this.Document.GetSettings().ApplyToolbarStyle(ToolbarsManager);

		if(TabStrip != null)
		{
			this.Document.GetSettings().ApplyTabStripRenderer(TabStrip);
			TabStrip.AutoInternalDragDrop = true;
		}
	}

	/// <summary>
	/// Minimizing sets isFrirstTimeResizing, and the next size change that leaves the form not
	/// minimized clears it.
	/// </summary>
	protected override void OnSizeChanged(System.EventArgs ea)
	{
		base.OnSizeChanged (ea);

		if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
		{
			isFrirstTimeResizing = true;
			return;
		}

		if (isFrirstTimeResizing)
		{
			isFrirstTimeResizing = false;						
		}
	}

	#region Window Layout Handling
	/// <summary>
	/// Layouts are stored in the document per ApplicationFormId. With the default id of 0, every
	/// form that does not override it shares one stored layout.
	/// </summary>
	protected override Dalriza.Common.FormLayout GetFormLayout()
	{
		return doc.GetFormLayout(ApplicationFormId);
	}

	protected override void InitializeLayout(Dalriza.Common.FormLayout formLayout)
	{
		base.InitializeLayout(formLayout);
	}

	/// <summary>
	/// Builds a layout from the current bounds and the BoundsSaver options, and hands it to the
	/// document after the base class has saved its part.
	/// </summary>
	protected override void SaveFormLayout()
	{
		base.SaveFormLayout ();
		
		Dalriza.Common.FormLayout formLayout = new Dalriza.Common.FormLayout(
			ApplicationFormId, this, BoundsSaver.Enabled, BoundsSaver.AlwaysSaveSize, BoundsSaver.AlwaysSaveLocation);
		
		doc.SaveFormLayout(formLayout);
	}
	#endregion

    /// <summary>
    /// BeginLoadData and EndLoadData always pair, even when loading throws. A required clone is
    /// created before base loading so derived loaders can fill it. When no clone is required, the
    /// property is reset to null so a clone from an earlier load is not merged later. AcceptChanges
    /// afterwards marks the loaded rows as unchanged, so the clone starts with no pending changes.
    /// </summary>
    protected override bool LoadFormData()
    {
        BeginLoadData();

        try
        {
            // If this form requires a clone, then clone the database table
            if (RequiresDatabaseClone)
                ClonedDatabase = CloneDatabase();
            else
                ClonedDatabase = null;

            bool loadDataReturnValue = base.LoadFormData();

            // Discard Changes made to the cloned database since all
            // database changes are done using the database of the Main Document.
            if (ClonedDatabase != null)
                ClonedDatabase.GetDataSet().AcceptChanges();

            return loadDataReturnValue;
        }
        finally
        {
            EndLoadData();
        }
    }


	/// <summary>
	/// Sets the editing-cached flag for the whole save so the form ignores notifications its own
	/// save raises. The outer finally restores the earlier value, so a nested save keeps the outer
	/// state. Exceptions are reported, not rethrown, so callers learn the outcome from
	/// savedSuccessful.
	/// </summary>
	protected override void SaveFormData()
	{

		bool doCachedEdit = IsEditingCached();
		SetEditingCached(true);

		try
		{
			try
			{
				// Only a form without a master opens the document's quiet editing scope; a
				// dependent form saves without opening one.
				if (! TypedInformationForm())
				{
					if (Document != null)
					{
						Document.BeginQuietDatabaseOperation();
						Document.BeginEditing();
					}
				}
				try
				{
                    try
                    {
                        if (Record != null)
                            Record.BeginEdit();

                        base.SaveFormData();

                        // Notify the document of the update to this record before notification to the
                        // dependent forms.
                        if (Record != null)
                        {
                            Record.EndEdit();
                            Record.PerformConsistencyCheck();
                        }

                        // Merge database changes before other forms are supplied an information changed
                        // notification
                        MergeDatabaseChanges();

                        // Flag that the save was successful.
                        savedSuccessful = true;
                    }
                    catch (System.Exception e)
                    {
                        ModelApplication.GetInstance().ReportException(e, true);
                    }
                }
				finally
				{
					// Closes the quiet scope under the same condition that opened it, even when
					// the save threw.
					if (! TypedInformationForm())
					{
						if (Document != null)
						{
							Document.SetEditing(false);
							Document.EndQuietDatabaseOperation();
						}
					}
				}
				
				
				// Accepting the clone's changes after the merge means the clone starts the next
				// save with no pending changes.
				if (ClonedDatabase != null)
					ClonedDatabase.GetDataSet().AcceptChanges();

				// Runs even after a failed save, because that exception was already reported and
				// caught above. The base implementation does nothing.
				UpdateDocumentViews();

			}
			catch (System.Exception ex)
			{
				ModelApplication.GetInstance().ReportException(ex, true);
			}
		}
		finally
		{
			SetEditingCached(doCachedEdit);
		}
	}

	protected virtual void UpdateDocumentViews()
	{
	}

	/// <summary>
	/// A change naming another record id returns at once. A delete of this record clears the dirty
	/// flag, so closing will not prompt to save, and closes the form unless isChildWindowsEmpty is
	/// set. Any other change, unless this form is saving, goes to UpdateFormData. If a controller
	/// could not apply it, FormInformationChanged is set. recordId must be non-null whenever a
	/// record is named, because Equals is called on it.
	/// </summary>
	protected virtual void SpecificRecordInformationChangedHandler(object sender, RecordChangeArgs recordEventArgs)
	{
		bool isDeleteAction = false;

		// A change that names no record concerns the whole table.
		if (recordEventArgs.GetRecord() != null)
		{
			if (!recordId.Equals(recordEventArgs.GetRecord().RecordId))
				return;

			isDeleteAction = recordEventArgs.GetAction() == System.Data.DataRowAction.Delete;

			if (recordEventArgs.GetAction() == System.Data.DataRowAction.Delete)
			{
				SetDirty(false);
				isMasterInformationForm = false;
				
				if (! isChildWindowsEmpty)
					Close();

				return;
			}

		}

		// Update only if needed.
		if (! IsEditingCached())
		{
			bool needsRefresh = false;

			if (this.isNotifyDependentsOfContactAccountChange)
			{
				if (isDeleteAction)
					return;
			}

			if (! UpdateFormData(recordEventArgs, isDeleteAction, needsRefresh))
				FormInformationChanged = true;

		}
	}

	/// <summary>
	/// Offers the change to each data-update target that is a DetailRecordController and skips all
	/// other targets. The dirty state is read once, before the loop. Returns false for null input
	/// or when any controller refuses; with no controllers it returns true.
	/// </summary>
	protected virtual bool UpdateFormData(RecordChangeArgs affectedInfo, bool isDelete, bool needsRefresh)
	{
		if (affectedInfo == null)
			return false;

		bool isAllUpdate = true;
		bool formIsDirty = IsDirty;
		
		foreach (IDataForm page in base.GetDataUpdateTargets())
		{	
			DetailRecordController subInformationFormInfo = page as DetailRecordController;
			if (subInformationFormInfo != null && ! subInformationFormInfo.UpdateData(
				affectedInfo, isDelete, formIsDirty, needsRefresh))
				isAllUpdate = false;
		}

		return isAllUpdate;
	}

	/// <summary>
	/// Needs both a clone and a main data set; without either, nothing is merged.
	/// </summary>
	protected virtual void MergeDatabaseChanges()
	{
		if (ClonedDatabase != null)
			if (MainDatabase != null)
				MainDatabase.MergeFrom(ClonedDatabase);
    }

	#region Close direction messages
	
	/// <summary>
	/// Dependents are asked first, in list order. The first one that refuses stops the close: this
	/// form and the remaining dependents stay open, while earlier dependents have already closed.
	/// Returns true only after Close has been called on this form.
	/// </summary>
	protected virtual bool CancellableClose()
	{
		// Closing events may fire a GUI event, cache the array
		// to avoid exceptions due to changes on the array.

		System.Collections.ArrayList cachedArray = (System.Collections.ArrayList) SubFormInformationCollection.Clone();
		foreach (DocumentInformationForm subInformationForm in cachedArray)
		{
			if (! subInformationForm.CancellableClose())
				return false;
		}
		// Then this form: unsaved edits are saved, dropped or keep the form open, as the user says.
		if (IsDirty)
		{
			System.Windows.Forms.DialogResult result = VerifyClose();
			if (result == System.Windows.Forms.DialogResult.Cancel)
				return false;
			if (result == System.Windows.Forms.DialogResult.Yes && ! Save())
				return false;
			if (result == System.Windows.Forms.DialogResult.No)
				SetDirty(false);
		}
		Close();
		return true;
	}

	/// <summary>
	/// Unlike CancellableClose, every dependent is asked even after one refuses, and any refusal
	/// cancels this form's close. The save prompt is skipped once the close is cancelled, including
	/// when it arrived already cancelled.
	/// </summary>
	protected override void OnClosing(System.ComponentModel.CancelEventArgs ea)
	{
		// Closing events may fire a GUI event, cache the array
		// to avoid exceptions due to changes on the array.

		System.Collections.ArrayList cachedArray = (System.Collections.ArrayList) SubFormInformationCollection.Clone();
		foreach (DocumentInformationForm subInformationForm in cachedArray)
		{
			if (! subInformationForm.CancellableClose())
				ea.Cancel = true;
		}
		// Then this form's unsaved edits: saved (a failed save keeps the form open), dropped or
		// kept with the form open, as VerifyClose answers.
		if (! ea.Cancel && IsDirty)
		{
			System.Windows.Forms.DialogResult result = VerifyClose();
			if (result == System.Windows.Forms.DialogResult.Cancel || (result == System.Windows.Forms.DialogResult.Yes && ! Save()))
				ea.Cancel = true;
			else if (result == System.Windows.Forms.DialogResult.No)
				SetDirty(false);
		}
		base.OnClosing(ea);
	}

	#endregion

	#region Main Record Table

	/// <summary>
	/// The table of the record this form shows: the form takes the record with the given id from it,
	/// and hears of that record's changes through SpecificRecordInformationChangedHandler.
	/// </summary>
	protected virtual void RegisterMainRecordTable(IRecordTable table, object recordId)
	{
		// Unhooks the previous table first, so registering again, or with another table, leaves a
		// single subscription. RecordId is updated even for a null table, but Record then keeps
		// its previous value.
		if (mainRecordTable != null)
			mainRecordTable.RecordChanged -= new RecordChangeHandler(SpecificRecordInformationChangedHandler);

		mainRecordTable = table;
		RecordId = recordId;
		if (table != null)
		{
			Record = table.GetBaseRecordWithId(recordId);
			table.RecordChanged += new RecordChangeHandler(SpecificRecordInformationChangedHandler);
		}
	}

	/// <summary>
	/// The working copy a form that RequiresDatabaseClone edits: an empty data set of the document's
	/// kind, which derived forms fill with the rows they show.
	/// </summary>
	protected virtual ProjectDataSet CloneDatabase()
	{
		return new ProjectDataSet();
	}

	protected bool IsEditingCached()
	{
		return editingCached;
	}

	protected void SetEditingCached(bool value)
	{
		editingCached = value;
	}

	/// <summary>
	/// Unsubscribes from the main record table so that table no longer calls into a closed form.
	/// </summary>
	protected override void OnClosed(System.EventArgs e)
	{
		if (mainRecordTable != null)
			mainRecordTable.RecordChanged -= new RecordChangeHandler(SpecificRecordInformationChangedHandler);
		base.OnClosed(e);
	}

	#endregion

	#region Sub Information Form Collection Management

	protected virtual void AddDependent(DocumentInformationForm subInformationForm)
	{
		SubFormInformationCollection.Add(subInformationForm);
	}

	protected virtual void RemoveDependent(DocumentInformationForm subInformationForm)
	{
		SubFormInformationCollection.Remove(subInformationForm);	
	}
	#endregion

	/// <summary>
	/// The tool is added to the named toolbar only on master forms. It must be defined in the
	/// manager and missing from that toolbar, so repeated calls do not add it twice.
	/// </summary>
	protected override void AddStandardMenus(bool addStandardToolbars, int billOutTenthsLimit, bool addAddContactMenu, bool addConnectionManagerMenu, bool addSyncMenu, bool addQuickBooksMenu)
	{
		base.AddStandardMenus (addStandardToolbars, billOutTenthsLimit, addAddContactMenu, addConnectionManagerMenu, addSyncMenu, addQuickBooksMenu);
		
		Infragistics.Win.UltraWinToolbars.UltraToolbarsManager uiManager = ToolbarsManager;
		if (uiManager != null)
		{
				if (uiManager.Toolbars.Exists(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ")))
				{
					if (isMasterInformationForm)
					{
						if (uiManager.Tools.Exists(StringDecoder.Decode("ᒲᒯᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ")))
						{
							Infragistics.Win.UltraWinToolbars.UltraToolbar tool = uiManager.Toolbars[StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ")];
							if (! tool.Tools.Exists(StringDecoder.Decode("ᒲᒯᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ")))
							{
								tool.Tools.AddTool(StringDecoder.Decode("ᒲᒯᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ"));
							}
						}
					}					
				}
		}
	}

	/// <summary>
	/// The form's tools reach its commands (the program's as well as the standard ones), with this
	/// form as their handler, as the main window's tools reach the main window.
	/// </summary>
	protected override void RegisterToolbarsManager()
	{
		base.RegisterToolbarsManager();
		if (ToolbarsManager != null)
			DocumentMainForm.RegisterToolbarCommands(ToolbarsManager, this);
	}

	#region Old Help Mechanism

	protected override bool ShowHelp()
	{

		return base.ShowHelp();
		
	}

	#endregion

	/// <summary>
	/// Clears the master flag before the base handling, as a delete of this form's record also
	/// does.
	/// </summary>
	protected override void HandleFormInformationChanged()
	{
		isMasterInformationForm = false;
		base.HandleFormInformationChanged();
	}

	/// <summary>
	/// The image list and icon are read from this type's resources. FormImageList is created here,
	/// so the constructors call this before anything uses it.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentInformationForm));
		FormImageList = new System.Windows.Forms.ImageList(this.components);
		FormImageList.ImageSize = new System.Drawing.Size(16, 16);

		FormImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringDecoder.Decode("ᓖᒼᓝᓊᓗᓍᓊᓛᓍᒲᓖᓊᓐᓎᒵᓒᓜᓝᒗᒲᓖᓊᓐᓎᒼᓝᓛᓎᓊᓖ"))));
		FormImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(292, 263);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
		this.Name = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");

	}
	#region Declarations

	public virtual DocumentModel Document 
	{
		get 
		{
			return doc;
		}
		set 
		{
			doc = value;
		}
	}
	
	public virtual ProjectDataSet MainDatabase 
	{
		get 
		{
			return mainDatabase;
		}
		set 
		{
			mainDatabase = value;
		}
	}

	public virtual object RecordId 
	{
		get 
		{
			return recordId;
		}
		set 
		{
			recordId = value;
		}
	}

	public virtual DataRecord Record 
	{
		get 
		{
			return recordReference;
		}
		set 
		{
			recordReference = value;
		}
	}

	/// <summary>
	/// Read by LoadFormData on each load to decide whether a fresh clone is made.
	/// </summary>
	public virtual bool RequiresDatabaseClone
	{
		get
		{
			return requireDatabaseClone;
		}
		set
		{
			requireDatabaseClone = value;
		}
	}

	public virtual ProjectDataSet ClonedDatabase 
	{
		get
		{
			return clonedDatabase;
		}
		set
		{
			clonedDatabase = value;
		}
	}

	public virtual Dalriza.Record.RecordSelectCriteria DetailRecordCriteria 
	{
		get 
		{
			return detailRecordCriteria;
		}
		set 
		{
			detailRecordCriteria = value;
		}
	}

	/// <summary>
	/// True exactly when a master is set. Such forms do not open the document's quiet editing scope
	/// in SaveFormData.
	/// </summary>
	public bool TypedInformationForm()
	{
		return (masterInformationForm != null);
	}

	/// <summary>
	/// The setter keeps the master's dependent list in step: the form leaves the old master's list
	/// and joins the new one's, and setting null only detaches it. Assigning the same master again
	/// removes and re-adds the form, so it appears once.
	/// </summary>
	public virtual DocumentInformationForm MasterInformationForm
	{
		get
		{
			return masterInformationForm;
		}
		set
		{
			if (masterInformationForm != null)
				masterInformationForm.RemoveDependent(this);

			masterInformationForm = value;
			
			if (masterInformationForm != null)
				masterInformationForm.AddDependent(this);
		}
	}

	/// <summary>
	/// Key under which layouts are stored; it is 0 unless a derived form overrides it.
	/// </summary>
	protected virtual int ApplicationFormId 
	{
		get 
		{
			return 0;
		}
	}

	#endregion
}
