/*
 * Base options dialog in which a tree of option elements picks which of several page controls is
 * shown. A subclass supplies the tree control, status bar and help topic, and fills
 * InitializeOptionTree by calling RegisterOptionTree, which fills the shared page list that every
 * load, save, validate and show loop walks. On load the saved layout is read from the application
 * preferences and restored, then every page loads its data. Tree activation and clicks both go
 * through SetActivePage, and closing writes the layout back unless the close was cancelled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;

using Dalriza.Common;
using Dalriza.Command;
using Dalriza.Model;

/// <summary>
/// This class defines an Options dialog that uses an options tree to
/// show different options dialog pages.
/// </summary>
public class OptionsDialogForm : System.Windows.Forms.Form, ICommandRouter
{
	private System.ComponentModel.Container components = null;
	private OptionTree optionsTree;

	private StatusBarController statusTextManager = null;
	private FormBoundsTracker boundsSaver;

	private IOptionsPage activePage;
	private OptionsPageNode activePageNode;

	/// <summary>
	/// One static router serves every instance; RouteCommand passes this form as the target, so the
	/// CommandAttribute handlers below, such as OnHelpRequested, run against the current dialog.
	/// </summary>
	private static AttributeCommandRouter rtr = new AttributeCommandRouter(typeof(OptionsDialogForm), null, null);
	public virtual bool RouteCommand(
		CommandInfo command, CommandHandleCode handleCode, object param)
	{
		return rtr.Handle(this, command, handleCode, param);
	}

	private ArrayList optionsDialogPages = new ArrayList();

	public OptionsDialogForm()
	{
		Text	= StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᓜ");
	}

	public virtual void LoadPreferences()
	{
	}

	public virtual void SavePreferences()
	{
	}

	override protected void OnLoad(EventArgs e)
	{
		base.OnLoad (e);
		InitialUpdate();
	}
	/// <summary>
	/// Order matters: the status bar controller is created before the tree and controls exist, and
	/// InitializeFrom runs only after InitializeFormControls has built them.
	/// </summary>
	protected virtual void CommonInitialization()
	{
		boundsSaver	= new FormBoundsTracker(this);

		if (StatusBar != null)
			statusTextManager = new StatusBarController(StatusBar, null);

		InitializeOptionTree();

		InitializeFormControls();

		if (statusTextManager != null)
			statusTextManager.InitializeFrom(this);
	}
	protected virtual void InitializeOptionTree()
	{
	}
	/// <summary>
	/// The page list is cleared before refilling, so registering a second tree replaces the pages
	/// rather than appending duplicates; each page then gets a back-reference to this dialog.
	/// </summary>
	protected virtual void RegisterOptionTree(OptionTree optInTree)
	{
		optionsTree = optInTree;

		OptionsTreeControl.SetOptionTree(optInTree);
		optionsDialogPages.Clear();
		optInTree.GetDialogPages(optionsDialogPages);

		foreach (IOptionsPage optionsDialogPageInPages in optionsDialogPages)
			optionsDialogPageInPages.OptionsDialog = this;
	}
	protected virtual void InitialUpdate()
	{
		FormLayout formLayout = GetFormLayout();

		InitializeLayout(formLayout);

		// If general data fails to load, the dialog closes itself right after opening, and no page
		// data is loaded.
		if (!LoadFormData())
			base.Close();
	}
	protected virtual FormLayout GetFormLayout()
	{
		Preferences modelPrefs = ModelApplication.Instance.Preferences;
		// Returns null when there are no preferences or no stored layout under this key, which
		// InitializeLayout treats as first use.
		if (modelPrefs != null &&
			modelPrefs.HasProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᓜᒭᓒᓊᓕᓘᓐᒭᓊᓝᓊᒘᒵᓊᓢᓘᓞᓝ")))
		{
			FormLayout layoutProperty =
				(FormLayout)modelPrefs.GetProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᓜᒭᓒᓊᓕᓘᓐᒭᓊᓝᓊᒘᒵᓊᓢᓘᓞᓝ"));

			return layoutProperty;
		}

		return null;
	}
	protected virtual void InitializeLayout(FormLayout formLayout)
	{			
		// The active page is restored only when the stored layout holds both the expansion state
		// and an active element id, and that id is still found in the tree; any other case falls
		// back to the first root node.
		bool activePageSet = false;

		if (formLayout != null)
		{
			formLayout.RestoreLayout(this);

			if (formLayout.HasChildLayoutData)
			{
				if (formLayout.ChildLayoutData.HasProperty(
					StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒮᓡᓙᓊᓗᓜᓒᓘᓗᒼᓝᓊᓝᓎ"))
					&& OptionsTreeControl != null)
				{
					OptionsTreeControl.RestoreNodeExpansionState(
						formLayout.ChildLayoutData.GetProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒮᓡᓙᓊᓗᓜᓒᓘᓗᒼᓝᓊᓝᓎ")));

				    if (formLayout.ChildLayoutData.HasProperty(
				        StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒪᓌᓝᓒᓟᓎᒮᓕᓎᓖᓎᓗᓝ")))
					{
						Guid activePageID = formLayout.ChildLayoutData.Guid(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒪᓌᓝᓒᓟᓎᒮᓕᓎᓖᓎᓗᓝ"));

						OptionElement activeNode = OptionsTreeControl.OptionTree.GetElement(
							activePageID);
						if (activeNode != null)
						{
							// Marks that the child layout was restored; subclasses read this
							// through IsChildLayoutRestored.
							autoExpanding	= true;
							activePageSet	= true;
							SetActivePage(activeNode);
						}
					}
				}
			}
		}

		if (!activePageSet && OptionsTreeControl != null
			&& OptionsTreeControl.Nodes.Count > 0)
		{
			OptionsTreeControl.ActiveNode =
				OptionsTreeControl.Nodes[0];
		}
	}
	protected virtual void SaveFormLayout()
	{
		// Both the tree expansion state and the active element id are stored in ChildLayoutData,
		// under the same keys InitializeLayout reads back.
		FormLayout formLayout = new FormLayout(
			0, this,
			boundsSaver.Enabled, boundsSaver.AlwaysSaveSize, boundsSaver.AlwaysSaveLocation);

		if (OptionsTreeControl != null)
		{
			formLayout.ChildLayoutData.SetProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒮᓡᓙᓊᓗᓜᓒᓘᓗᒼᓝᓊᓝᓎ"),
				OptionsTreeControl.SaveNodeExpansionState());

			OptionElement activeDialogNode	= OptionsTreeControl.SelectedOption;
			if (activeDialogNode != null)
			{
				formLayout.ChildLayoutData.SetProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒪᓌᓝᓒᓟᓎᒮᓕᓎᓖᓎᓗᓝ"),
					activeDialogNode.GetGuid());
			}
			else
				formLayout.ChildLayoutData.RemoveProperty(StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᒽᓛᓎᓎᒪᓌᓝᓒᓟᓎᒮᓕᓎᓖᓎᓗᓝ"), true);
		}

		SaveChildCustomLayoutData(formLayout);

		if (ModelApplication.Instance.Preferences != null)
			ModelApplication.Instance.Preferences.SetProperty(
				StringDecryptor.Decrypt("ᒸᓙᓝᓒᓘᓗᓜᒭᓒᓊᓕᓘᓐᒭᓊᓝᓊᒘᒵᓊᓢᓘᓞᓝ"), formLayout);
	}

	protected virtual void SaveChildCustomLayoutData(FormLayout formLayout)
	{
	}

	protected virtual void InitializeFormControls()
	{
		if (OptionsTreeControl != null)
		{
			// The tree is used only for navigation, so keyboard search, selection, label editing
			// and clipboard actions are all turned off.
			OptionsTreeControl.AllowKeyboardSearch	= false;
			OptionsTreeControl.HideSelection		= false;
			OptionsTreeControl.NodeConnectorStyle	= NodeConnectorStyle.None;
			OptionsTreeControl.ShowLines			= false;
			OptionsTreeControl.ShowRootLines		= false;

			// CheckOnDisplay shows an expander only on nodes that have children, so plain pages
			// show no expand glyph.
			OptionsTreeControl.Override.ShowExpansionIndicator	= ShowExpansionIndicator.CheckOnDisplay;
			OptionsTreeControl.Override.AllowAutoDragExpand		= AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible;

			OptionsTreeControl.Override.AllowCopy			= DefaultableBoolean.False;
			OptionsTreeControl.Override.AllowCut			= DefaultableBoolean.False;
			OptionsTreeControl.Override.AllowDelete			= DefaultableBoolean.False;
			OptionsTreeControl.Override.AllowPaste			= DefaultableBoolean.False;
			OptionsTreeControl.Override.LabelEdit			= DefaultableBoolean.False;

			OptionsTreeControl.Override.SelectionType		= SelectType.None;

			OptionsTreeControl.AfterActivate += new AfterNodeChangedEventHandler(
				onOptionsTreeControlAfterActivate);

			OptionsTreeControl.Click += new System.EventHandler(
				OnOptionsTreeControlClick);
		}
		// Pages build their controls after the tree is configured; page data is loaded later in
		// LoadFormData.
		foreach (IOptionsPage optionsDialogPage in optionsDialogPages)
			optionsDialogPage.InitializeControls();
	}
	protected virtual bool LoadFormData()
	{
		if (!LoadFormGeneralData())
			return false;

		LoadPageData();

		return true;
	}
	protected virtual bool LoadFormGeneralData()
	{
		return true;
	}
	protected virtual void LoadPageData()
	{
		foreach (IOptionsPage optionsDialogPage in optionsDialogPages)
			optionsDialogPage.LoadData();
	}
	protected virtual void SaveFormData()
	{
		// Pages save before the general data, so the SaveFormGeneralData override can rely on
		// values the pages have just written.
		SavePageData();
		SaveFormGeneralData();
	}
	protected virtual void SaveFormGeneralData()
	{
	}
	protected virtual void SavePageData()
	{
		foreach (IOptionsPage optionsDialogPage in optionsDialogPages)
			optionsDialogPage.SaveData();
	}
	protected virtual bool ValidateFormData()
	{
		// Stops at the first page whose ValidateData returns false; an empty page list counts as
		// valid.
		foreach (IOptionsPage optionsDialogPage in optionsDialogPages)
			if (!optionsDialogPage.ValidateData())
				return false;

		return true;
	}
	protected virtual void SetActivePage(OptionElement optPageNode)
	{
		if (optPageNode == null)
			return;

		// A folder is not shown itself; it resolves to its ActiveElement, and that element is then
		// shown if it is a page.
		if (optPageNode.IsFolder)
			optPageNode = optPageNode.ActiveElement;

		if (optPageNode.IsPage)
		{
			activePageNode		= (OptionsPageNode)optPageNode;
			IOptionsPage newActivePage = activePageNode.DialogPage;
			// activePageNode is updated on every call, but the page is shown and the tree resynced
			// only when the page changes. If ActivateOption raises AfterActivate again, the repeat
			// call finds the same page and stops here.
			if (newActivePage != activePage)
			{
				activePage = newActivePage;
				ShowPage(newActivePage);
				// this keeps the active node synchronized with the active page
				OptionsTreeControl.ActivateOption(optPageNode);
			}
		}
	}
	private void onOptionsTreeControlAfterActivate(object sender,
		NodeEventArgs nodeEventArgs)
	{
		SetActivePage(OptionsTreeControl.SelectedOption);
	}

	protected virtual void ShowPage(IOptionsPage optDlgPage)
	{
		// The chosen page is enabled and brought to the front, and every other page is hidden,
		// sent back and disabled, so only one page takes input. Passing null hides all pages.
		if (optDlgPage != null && optDlgPage.PageControl != null)
		{
			optDlgPage.PageControl.Enabled	= true;
			optDlgPage.PageControl.BringToFront();
			optDlgPage.PageControl.Show();
		}
		foreach (IOptionsPage anOptDlgPage in optionsDialogPages)
		{
			if (optDlgPage != anOptDlgPage &&
				anOptDlgPage.PageControl != null)
			{
				anOptDlgPage.PageControl.Hide();
				anOptDlgPage.PageControl.SendToBack();
				anOptDlgPage.PageControl.Enabled	= false;
			}
		}
	}
	private void OnOptionsTreeControlClick(object sender, System.EventArgs e)
	{
		// Relies on the tree having an ActiveNode whose Tag is an OptionElement; clicking a folder
		// toggles its expansion before the active page is updated.
		UltraTreeNode activeNode	= OptionsTreeControl.ActiveNode;
		OptionElement activePageTempNode		= (OptionElement)
			activeNode.Tag;

		if (activePageTempNode.IsFolder)
			activeNode.Toggle();

		SetActivePage(OptionsTreeControl.SelectedOption);
	}
	protected override bool ProcessDialogKey(Keys keyData)
	{
		// Enter and Escape style keys go to the default button helper first; other keys fall
		// through to the normal dialog handling.
		if (DialogKeyHelper.ProcessDefaultButtonKey(this, keyData))
			return true;

		return base.ProcessDialogKey (keyData);
	}
	protected override void OnClosing(CancelEventArgs e)
	{
		// Base handlers run first, so the layout is saved only when no handler cancelled the
		// close.
		base.OnClosing (e);

		if (!e.Cancel)
			SaveFormLayout();
	}
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
			// Handlers are detached only while the subclass's tree control still exists and is not
			// disposed.
			if (OptionsTreeControl != null && !OptionsTreeControl.IsDisposed)
			{
				OptionsTreeControl.AfterActivate -= new AfterNodeChangedEventHandler(
					onOptionsTreeControlAfterActivate);
				OptionsTreeControl.Click -= new System.EventHandler(
					OnOptionsTreeControlClick);
			}
		}
		base.Dispose( disposing );
	}

	protected virtual void ShowHelp()
	{
		// A help topic on the active page node takes precedence; the form-level HelpTopicId is
		// used only when the page gives none.
		if (activePageNode != null && activePageNode.HelpTopicID != null)
			ModelApplication.Instance.ShowApplicationHelp(activePageNode.HelpTopicID);
		else if (HelpTopicId != null)
			ModelApplication.Instance.ShowApplicationHelp(HelpTopicId.ToString());
	}

	[CommandAttribute((long)StandardCommands.HelpHelp)]
	protected void OnHelpRequested(CommandInfo command)
	{
		ShowHelp();
	}

	public virtual Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{
		// Returns null here; subclasses that have a status bar override it, and
		// CommonInitialization then creates the controller.
		get
		{
			return null;
		}
	}
	public virtual StatusBarController StatusTextManager
	{
		get
		{
			return statusTextManager;
		}
	}
	public virtual OptionTreeControl OptionsTreeControl
	{
		// Null in this class; every tree step above is skipped until a subclass returns its
		// control.
		get
		{
			return null;
		}
	}

	public IOptionsPage GetActiveDialogPage()
	{
		return activePage;
	}

	public OptionsPageNode GetActivePage()
	{
		return activePageNode;
	}

	public virtual object HelpTopicId
	{
		get
		{
			return null;
		}
	}

	protected virtual FormBoundsTracker BoundsSaver
	{
		get
		{
			return boundsSaver;
		}
	}

	protected bool IsChildLayoutRestored()
	{
		return autoExpanding;
	}

	protected void SetChildLayoutRestored(bool value)
	{
		autoExpanding	= value;
	}
	/// <summary>
	/// True only after InitializeLayout restored a saved active page, or after a subclass sets it
	/// through SetChildLayoutRestored.
	/// </summary>
	bool		autoExpanding;
}
