/*
 * Drives the appointment wizard dialog: it routes commands, lays out eight tabs, moves between
 * pages and saves when the form closes. Commands go first to a static router shared by all
 * instances, and only then to the base form. Closing runs through OnClosing, which saves and keeps
 * the form open if the save fails. OnClosed then gives focus back to the form that opened the
 * wizard.
 */
using Dalriza.Command;

public partial class AppointmentWizardForm : WizardForm
{
	protected override bool RouteFormCommand( CommandInfo sender, CommandHandleCode HandleCode, object argument )
	{
		// The type-wide router gets the first chance at each command, and the base form is asked
		// only when the router reports it unhandled.
		bool handled = commandRouter.Handle( this, sender, HandleCode, argument );

		if (!handled)
			handled = base.RouteFormCommand( sender, HandleCode, argument );

		return handled;
	}

	public AppointmentWizardForm( DocumentModel session, object initialRecordUid, System.Windows.Forms.Form parentForm  )
		: base( session, false )
	{
		DialogHelper.TrackForm();

		// Kept so OnClosed can activate and focus this form again once the wizard closes.
		this.owner = parentForm;
		this.InitializeComponent();
		this.RequiresDatabaseClone = false;
		this.CommonInitialization();
	}

	public static void OpenHelpDocument()
	{
		System.String filePath = System.IO.Path.Combine( System.Windows.Forms.Application.StartupPath, Resources.GetString( "AppointmentHelpFileName" ) );

		// A missing help file does nothing, and any exception from starting the file is swallowed.
		if( System.IO.File.Exists( filePath ) )
		{
			try
			{
				System.Diagnostics.Process.Start( filePath );
			}
			catch
			{
			}
		}
	}

	protected override void OnLoad(System.EventArgs e)
	{
		DialogHelper.TrackForm();

		base.OnLoad (e);

		DialogHelper.UntrackForm( "AppointmentForm.OnLoad" );
	}

	protected override void CommonInitialization()
	{
		base.CommonInitialization();
		if (this.TabStrip != null)
		{
			// Only the VisualStudio2005 document-window renderer gets the window-colored
			// selected-tab fill; other renderers are left unchanged.
			if (this.TabStrip.Renderer is ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer)
			{
				((ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer)this.TabStrip.Renderer).TabStripTabSelectedBackgroundFill = new ActiproSoftware.Drawing.SolidColorBackgroundFill(System.Drawing.SystemColors.Window);
			}
		}
	}

	protected override void InitializeFormControls()
	{
		// Tabs are registered at indexes 0 to 7, and the general tab is made active before the
		// base initialization runs.
		this.RegisterTab(0, this.generalTab);
		this.RegisterTab(1, this.detailsTab);
		this.RegisterTab(2, this.recurrenceTab);
		this.RegisterTab(3, this.reminderTab);
		this.RegisterTab(4, this.attendeesTab);
		this.RegisterTab(5, this.notesTab);
		this.RegisterTab(6, this.evaluationTab);
		this.RegisterTab(7, this.billingTab);
		
		this.SetActiveTab( this.generalTab );
		
		base.InitializeFormControls ();
		
	}

	protected override System.Windows.Forms.DialogResult VerifyClose()
	{
		// Always answers Yes, so no prompt appears at this level; OnClosing still attempts the
		// save.
		return System.Windows.Forms.DialogResult.Yes;
	}

	protected override bool LoadFormGeneralData()
	{
		base.LoadFormGeneralData();
		return true;
	}

	protected override void SaveFormGeneralData()
	{
		base.SaveFormGeneralData();
	}

	protected override void UpdateDocumentViews()
	{
		if(this.Document != null)
		{
			this.Document.UpdateAllViews();
		}	
	}
	
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null ) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{

		base.OnClosing (e);

		// A save is tried only when the base has not already cancelled the close; a failed save
		// cancels it.
		if (!e.Cancel)
		{
			bool success = this.Save();

			if (!success)
				e.Cancel = true;
		}
	}
	
	protected override void OnClosed( System.EventArgs e )
	{
		base.OnClosed (e);
		if(owner != null && !owner.IsDisposed)
		{
			owner.Activate();
			owner.Focus();
			// Only an owner that is also a ResourceCategoryRecord gets its view container
			// activated.
			if((object)owner is ResourceCategoryRecord)
			{
				((ResourceCategoryRecord)(object)owner).ActivateViewContainer();
			}
			// Clearing the owner stops a later close from activating it again.
			owner = null;
		}
	}

	/// <summary>
	/// Gets the form's toolbars manager
	/// </summary>
	protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return this.toolbarsManager;
		}
	}

	/// <summary>
	/// Gets the form's status bar
	/// </summary>
	
	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{
		get
		{

			return this.statusBar;
		}
	}

	/// <summary>
	/// Gets the form's tab strip
	/// </summary>
	protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{
		get
		{
			return this.tabStrip;
		}
	}

	/// <summary>
	/// Gets the (internal) form id.
	/// </summary>
	protected override int ApplicationFormId
	{
		get
		{
			return 240;
		}
	}
	
	private void m_appointmentCancelButton_Click ( object sender, System.EventArgs e )
	{
		this.Close();
	}

	private void m_appointmentBackButton_Click ( object sender, System.EventArgs e )
	{
		this.PreviousPage();
	}

	private void m_appointmentNextButton_Click ( object sender, System.EventArgs e )
	{
		// On the last page, Next finishes the wizard by closing it, which saves through OnClosing.
		if( this.CanMoveToNextPage )
		{
			this.NextPage();
		}
		else
		{
			this.Close();
		}
	}

	static AppointmentWizardForm()
	{
		// Built once for the type, so every instance shares the same router.
		commandRouter = new AttributeCommandRouter( typeof(AppointmentWizardForm), null, null );
	}

	public class FormAccessor : WizardForm.WizardPage
	{
		protected AppointmentWizardForm DetailSyncEnabled
		{
			get
			{
				// Throws if the page's InformationForm is not an AppointmentWizardForm.
				return (AppointmentWizardForm)base.InformationForm;
			}
		}

		public FormAccessor()
		{
		}
	}
}
