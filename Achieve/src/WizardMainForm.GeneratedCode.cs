/*
 * The wizard's main command form. Commands go first to a router built once per type from
 * WizardMainForm's attributes, then to the base form. The constructor creates the pending-records
 * list before InitializeComponent, then calls CommonInitialization and clears the dirty flag last.
 * The remaining members hand the base class this form's toolbar, status bar, tab strip and fixed
 * identifiers.
 */
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Infragistics.Win.UltraWinToolbars;
using System.Collections;

// A form used as the primary command window for the wizard
public partial class
WizardMainForm
: WizardForm
{
	protected override bool RouteFormCommand(CommandInfo command, CommandHandleCode handleCode, object data)
	{
		// The attribute router gets the first chance; the base form sees the command only when the
		// router does not handle it.
		bool handled = commandRouter.Handle(this, command, handleCode, data);
		if (!handled)
		{
			handled = base.RouteFormCommand(command, handleCode, data);
		}
		return handled;
	}
	public override long GetCommandContextId()
	{
		return (long)Dalriza.Achieve.CommandContexts.NextActionCaptureWizard;
	}
	public WizardMainForm(DocumentModel document, object initializer)
		: base(document, false)
	{
		// Created before InitializeComponent and the other setup calls, which run next.
		pendingRecords = new ArrayList();
		InitializeComponent();
		RequiresDatabaseClone = false;
		CommonInitialization();
		// Called last, so setup that runs during construction does not leave the form marked as
		// modified.
		SetDirty(false);
	}

	// Form initialization and termination
	protected override void InitializeFormControls()
	{
		AddStandardMenus(false, -1, false, false, false, false);
		AddWizardMenu(2, false, true);
		RegisterTab(0, mainTabControl);
		SetActiveTab(mainTabControl);
		base.InitializeFormControls();
	}
	protected override void UpdateDocumentViews()
	{
		if (null != Document)
		{
			// The finally block guarantees EndUpdate matches BeginUpdate even if a view update
			// throws.
			Document.BeginUpdate();
			try
			{
				Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
				Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
			}
			finally
			{
				Document.EndUpdate();
			}
		}
	}
	protected override void Dispose(bool disposing)
	{
		// The owned resource is released only on explicit disposal, and it is released before the
		// base form disposes its own parts.
		if (disposing && null != ownedResource)
		{
			ownedResource.Dispose();
		}
		base.Dispose(disposing);
	}

	// Internationalization accessors
	protected override string ItemName
	{
		get
		{
			return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ");
		}
	}
	protected override string SubItemName
	{
		get
		{
			return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ");
		}
	}
	protected override UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return toolbarsManagerControl;
		}
	}
	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{
		get
		{
			return statusBarControl;
		}
	}
	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{
		get
		{
			return tabStripControl;
		}
	}
	protected override int ApplicationFormId
	{
		get
		{
			return 260;
		}
	}
	static WizardMainForm()
	{
		// Runs once for the type, so every instance shares the same router.
		commandRouter = new AttributeCommandRouter(typeof(WizardMainForm), null, null);
	}

	public class WizardFormAccessor : WizardForm.WizardPage
	{
		/// <summary>
		/// Returns the page's InformationForm, cast to this form type.
		/// </summary>
		protected WizardMainForm DetailSyncEnabled
		{
			get
			{
				return (WizardMainForm)base.InformationForm;
			}
		}
		public WizardFormAccessor()
		{
		}
	}
}
