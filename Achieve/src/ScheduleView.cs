/*
 * A week schedule document view that sends commands through one static router, opens appointment
 * and record editor windows on request, and keeps per-view preferences in the view container's
 * preference store. These preferences include page settings, visible hours, start and end times,
 * the active time chart and the dock layout. Activation and deactivation raise view events under
 * re-entry guards and keep the calendar's active time chart in step with the view. Handlers for
 * the month navigator, header buttons, time chart combo and schedule items all lead into the same
 * helpers: SetActiveDay for navigation, OpenAppointmentWindow and OpenViewForObject for editing,
 * and RefreshSchedule for data changes. Each preference getter returns a fixed default when
 * nothing is stored or there is no store.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Dalriza.Command;
using Dalriza.Achieve.Resources;
using Dalriza.Model.Persistence;

public partial class ScheduleView : DocumentFormBase, IView, ICommandRouter, ICommandContext, IFindObjectDisplay
{
	/// <summary>
	/// Every command goes to the static Router set up in the static constructor, with this view as
	/// the target, and the router's result is returned unchanged.
	/// </summary>
	public virtual bool RouteCommand( CommandInfo sender, Dalriza.Command.CommandHandleCode flags, object parameter )
	{
		return Router.Handle( this, sender, flags, parameter );
	}

	/// <summary>
	/// The context id is a fixed constant, the same for every instance of this view.
	/// </summary>
	long ICommandContext.GetCommandContextId()
	{
		return 0x04L;
	}

	public static void LoadIcons( System.Windows.Forms.ImageList pimgIcons, SchedulerView pSchedulerView )
	{
		// The index is taken before adding, so the four icons land at offsets 0 to 3 after any
		// images already in the list. The order of the Add calls must match the offsets used
		// below.
		int		iRemindIndex = pimgIcons.Images.Count;

		pimgIcons.Images.Add( AchieveResources.ReminderIcon.ToBitmap() );
		pimgIcons.Images.Add( AchieveResources.MVPIcon.ToBitmap() );
		pimgIcons.Images.Add( AchieveResources.RecurrenceIcon.ToBitmap() );
		pimgIcons.Images.Add( AchieveResources.BreakRecurrenceIcon.ToBitmap() );

		// Each scheduler slot takes the image at a fixed offset from the first added icon. For
		// example, if the list already held 6 images, the four slots get images 6, 7, 8 and 9.
		pSchedulerView.SetPrimaryImage( pimgIcons.Images[ iRemindIndex ] );
		pSchedulerView.SetSecondaryImage( pimgIcons.Images[ iRemindIndex + 1 ] );
		pSchedulerView.SetTertiaryImage( pimgIcons.Images[ iRemindIndex + 2 ] );
		pSchedulerView.SetQuaternaryImage( pimgIcons.Images[ iRemindIndex + 3 ] );
	}

	#region IView
	#region Properties
	/// <summary>
	/// Indicates whether the view is valid and can be used.
	/// </summary>
	public virtual bool IsViewValid
	{
		// A view stays usable until it is disposed.
		get { return !base.IsDisposed; }
	}
	#endregion

	#region Methods
	//
	// ActivateView
	//
	public void ActivateView()
	{
		// Focus moves to the schedule area only when neither it nor any child already has focus,
		// so a focused inner control keeps its focus.
		if ( !ScheduleArea.ContainsFocus )
			ScheduleArea.Focus();
		
		// The guard stops re-entry if activation is triggered again while it is still running. The
		// finally block clears the flag even when a handler throws.
		if (!isActivating)
		{
			isActivating	= true;
			try
			{
				OnViewActivated( new ItemEventArgs( this ) );
			}
			finally
			{
				isActivating	= false;   
			}
		}
	}

	/// <summary>
	/// The base handler runs first, then the calendar is told which view is now active. When
	/// calendar is null, only the base handler runs.
	/// </summary>
	protected override void OnViewActivated(ItemEventArgs e)
	{
		base.OnViewActivated(e);
		
		if ( calendar != null )
			calendar.ActiveTimeChartChangedHandler( e.Value );
	}
	//
	// Model
	//
	IModel IView.Model
	{
		get { return Model; }
	}
	public DocumentModel Model
	{
		get { return base.GetModel(); }
	}
	//
	// DeactivateView
	//
	public void DeactivateView()
	{
		// This uses the same re-entrancy guard as ActivateView, for deactivation.
		if (isDeactivating)
			return;
		
		isDeactivating	= true;
		try
		{
			OnViewDeactivated( new ItemEventArgs( this ) );
		}
		finally
		{
			isDeactivating	= false;   
		}
	}

	protected override void OnViewDeactivated(ItemEventArgs e)
	{
		base.OnViewDeactivated(e);
		
		// The calendar's active time chart is cleared only if this view is the one it currently
		// tracks. Otherwise deactivating a background view would reset another view's state.
		if ( calendar != null && calendar.ActiveView == e.Value )
			calendar.ActiveTimeChartChangedHandler( null );
	}
	//
	// ParentView
	//
	public IView ParentView
	{
		get
		{
			return parentView;
		}
		set
		{
			parentView	= value;
		}
	}
	//
	// ViewContainer
	//
	public IViewContainer ViewContainer
	{
		// The getter always returns this view itself, and the setter discards any value it is
		// given.
		get
		{
			return this;
		}
		set
		{
			// Nothing to do.
		}
	}
	public bool ShowFindObject( object objData )
	{
		AppointmentRecord	objAppointment	= objData as AppointmentRecord;

		// Anything other than an appointment is not handled here and returns false.
		if ( objAppointment != null )
		{
			// Only the start is used, so an appointment that spans several days is shown on its
			// first day.
			System.DateTime	dDate	= objAppointment.StartDateTime;

			ScheduleArea.SetActiveDay( dDate );
			
			return true;
		}
		return false;
	}
	#endregion

	#region Helpers
	//
	// CurrentRecordId
	//
	public bool CurrentRecordId()
	{
		// Only today's appointments are scanned. The first one covering the current moment and
		// linked to a project or task wins. Its task is preferred, and its project is used when
		// the task id is not significant. The method returns false when nothing matches or the
		// main form is not available.
		ArrayList	rcTasks	= calendar.GetAppointmentsInRange( DateTime.Today, DateTime.Today );
		
		// The foreach casts each ArrayList entry to ScheduleWeekViewItem, so every entry returned
		// for the range must be of that type or an InvalidCastException is thrown.
		foreach ( ScheduleWeekViewItem oPlanner in rcTasks )
		{
			if ( oPlanner.IsInContainer( System.DateTime.Now, 0 ) )
			{
				if ( oPlanner.HasProject || oPlanner.HasTask )
				{
					// The as-cast gives null for items that are not appointments. Such items, like
					// every item seen while the main form is unavailable, are skipped and the scan
					// goes on.
					AppointmentWeekViewItem	pExchange	= oPlanner as AppointmentWeekViewItem;
					AchieveMainForm	oSelector	= base.GetMainForm() as AchieveMainForm;

					if ( oSelector != null && pExchange != null )
					{
						if ( DataRecord.IsValidId( pExchange.DetailSyncEnabled.TaskId ) )
							oSelector.SelectTaskById( pExchange.DetailSyncEnabled.TaskId );
						else
							oSelector.OpenItemById( pExchange.DetailSyncEnabled.ProjectId );
						
						return true;
					}
				}
			}
		}
		return false;
	}
	//
	// ShowAppointment
	//
	protected void ShowAppointment( AppointmentWeekViewItem crow, bool fMVP )
	{
		// Null items and items whose DetailSyncEnabled is null are ignored without any message.
		if ( crow != null && crow.DetailSyncEnabled != null )
			OpenAppointmentWindow( crow.GetAppointmentId(), crow.DetailSyncEnabled, crow.GetStartDateTime(), crow.GetEndDateTime(), fMVP );
	}
	/// <summary>
	/// crow is used without a null check, so callers must pass a non-null instance.
	/// </summary>
	protected void ShowEvent( CalendarEventInstance crow, bool fMVP )
	{
		OpenAppointmentWindow( crow.GetEventId(), crow.GetAppointment(), crow.GetStartDate(), crow.GetEndDate(), fMVP );
	}

	/// <summary>
	/// An open window is found by form id plus a key built from pkey, and if found it is activated
	/// unchanged. In that case dStart, dEnd, fMVP and the recurrence choice apply only when a new
	/// form is created.
	/// </summary>
	protected void OpenAppointmentWindow( Dalriza.WeekView.CompositeKey pkey, AppointmentRecord parow, System.DateTime dStart, System.DateTime dEnd, bool fMVP )
	{
		// Nothing opens for a missing, invalid or unsaved appointment.
		if ( parow == null || !parow.IsValid || !DataRecord.IsValidId( parow.RecordId ) )
			return;

		// Let's see if it's already open.
		//
		AppointmentForm	pView	= ( AppointmentForm )Model.GetInformationForm( AppointmentFormId, AppointmentFormKey( pkey ) );
		
		if ( pView == null )
		{
			// This stays true for non-recurring rows. For a recurring row it takes the dialog's
			// answer, and cancelling the dialog aborts the open entirely.
			bool	fRow	= true;

			// If the row is recurring, we need to find-out whether the user wants
			// to edit the series or just this occurrence...
			if ( parow.IsRecurring )
			{
				// The using block disposes the dialog after its answer is read, on both the OK
				// path and the cancel path.
				using ( RecurringOpenDialog lCat	= new RecurringOpenDialog() )
				{
					if ( lCat.ShowDialog() == DialogResult.OK )
						fRow	= lCat.IsRow;
					else
						return;
				}
			}
			
			// New object.
			//
			pView	= new AppointmentForm( Model, pkey, parow, dStart, dEnd, fRow, fMVP );
			// The window is registered before it is shown, so a later request with the same key
			// reuses it instead of opening a duplicate.
			Model.RegisterInformationForm( AppointmentFormId, AppointmentFormKey( pkey ), pView );
			pView.Show();
		}
		else
		{
			// It's already open.
			//
			pView.Activate();
		}

	}

	protected void OpenViewForObject( object p_objTimeChartId, bool p_bShowPeek, bool p_bPersist )
	{
		if ( !DataRecord.IsValidId( p_objTimeChartId ) )
			return;

		// The factory result is cast straight to RecordEditorForm, so for this type argument the
		// factory must return that type or the cast throws.
		RecordEditorForm	vw	= ( RecordEditorForm )ViewFactory.OpenInformationForm( Model, 170, p_objTimeChartId, typeof( RecordEditorForm ), p_bPersist );
		
		// The editor is located or created first, and the peek form is shown only when requested.
		if ( p_bShowPeek )
			vw.TypedInformationForm();
	}
	/// <summary>
	/// Creates a time chart on the model's database and opens its editor with the peek form and
	/// persistence. It then runs a CreateItemCommand for that chart through the model, with this
	/// view as the source.
	/// </summary>
	protected void MainDatabaseConnection()
	{
		TimeChart	oTimeChartInfo		= new TimeChart( Model.GetDatabase() );
		OpenViewForObject( oTimeChartInfo.TimeChartId, true, true );
		CreateItemCommand	cmd		= new CreateItemCommand( StringDecoder.Decode("ᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝ"), oTimeChartInfo );
		Model.ExecuteCommand(cmd, true, this);
	}
	protected override void OnLeave( System.EventArgs e )
	{
		base.OnLeave(e);

		// The flag is reset before refocusing, so this happens once per pending request.
		if ( needsRefresh )
		{
			needsRefresh	= false;

			// ScheduleArea can be null at this point, so focus is restored only when it exists.
			if (ScheduleArea != null)
				ScheduleArea.SetFocus();
		}
	}

	/// <summary>
	/// Panel styling from the model settings is applied only when a model is present, but the
	/// highlight colour is set on the schedule area in every case.
	/// </summary>
	protected void ApplyHighlightColor()
	{
		if ( Model != null )
		{
			Model.GetSettings().ApplyPanelStyle( headerPanel );
		}
		
		ScheduleArea.SetHighlightColor( System.Drawing.Color.LightGoldenrodYellow );
	}

	#endregion
	#endregion

	#region IViewContainer

	//
	// ModelViewContainerId
	//
	public override object ModelViewContainerId
	{
		get
		{
			// The WeekSchedule member of DocumentViewContainerId is cast to int and returned boxed
			// as an object.
			return (int)DocumentViewContainerId.WeekSchedule;
		}
	}
	#endregion

	/// <summary>
	/// Reports whether the month navigator is visible, the state that DetailSyncEnabled switches.
	/// </summary>
	public bool CurrentDocument()
	{
		return monthView.Visible;
	}
	/// <summary>
	/// Without weekends the week leaves out Saturday and Sunday, as the work week mode does.
	/// </summary>
	public void ShowWeekends( bool bShow )
	{
		ScheduleArea.SetHideWeekends( !bShow );
	}
	/// <summary>
	/// The splitter is shown and hidden together with the month view, so no splitter is left in
	/// place when the navigator is hidden.
	/// </summary>
	public void DetailSyncEnabled( bool bShow )
	{
		if ( bShow )
		{
			monthView.Show();
			splitter.Show();
		}
		else
		{
			monthView.Hide();
			splitter.Hide();
		}
	}

	#region Printer
	protected System.Drawing.Printing.PageSettings GetPageSettings()
	{
		System.Drawing.Printing.PageSettings	settingsPage	= null;
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null && colData.HasProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓊᓐᓎᒼᓎᓝᓝᓒᓗᓐᓜ") ) )
		{
			// The stored object is cast to StorablePageSettings, the type that SetPageSettings
			// writes under the same key.
			StorablePageSettings	settings	= ( StorablePageSettings )colData.GetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓊᓐᓎᒼᓎᓝᓝᓒᓗᓐᓜ") );
			
			settingsPage	= settings.GetPageSettings( Model.PrinterSettings );
		}
		// When nothing is stored or the stored settings yield nothing, a clone of the default is
		// returned. Callers can then change it without altering the shared defaults.
		if ( settingsPage == null )
			settingsPage = ( System.Drawing.Printing.PageSettings )Model.PrinterSettings.DefaultPageSettings.Clone();
		
		return settingsPage;
	}

	/// <summary>
	/// The settings are wrapped in StorablePageSettings before storing, and nothing is saved when
	/// the view has no preference store.
	/// </summary>
	protected void SetPageSettings( System.Drawing.Printing.PageSettings pageSettings )
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null )
			colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓊᓐᓎᒼᓎᓝᓝᓒᓗᓐᓜ"), new StorablePageSettings( pageSettings ) );
	}

	protected System.DateTime GetStartTime()
	{
		// The default start is 08:00 when nothing is stored for this view.
		System.DateTime dtStartTime	= new System.DateTime( 2006, 1, 1, 8, 0, 0 );
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null && colData.HasProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒼᓝᓊᓛᓝᒽᓒᓖᓎ") ) )
			dtStartTime	= colData.DateTime( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒼᓝᓊᓛᓝᒽᓒᓖᓎ") );
		// Only the time of day is kept. The date is pinned to a fixed day so stored values compare
		// by time alone. Example: a stored 14:30:00 on any date comes back as 14:30:00 on the
		// fixed day.
		return new System.DateTime( 2006, 1, 1, dtStartTime.Hour, dtStartTime.Minute, dtStartTime.Second );
	}

	/// <summary>
	/// The full DateTime is stored, date included. GetStartTime drops the date when it reads the
	/// value back.
	/// </summary>
	protected void SetStartTime( System.DateTime dtTime )
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null )
			colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒼᓝᓊᓛᓝᒽᓒᓖᓎ"), dtTime );
	}

	protected System.DateTime GetEndTime()
	{
		// The default end is 18:00 when nothing is stored.
		System.DateTime dtStartTime	= new System.DateTime( 2006, 1, 1, 18, 0, 0 );
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null && colData.HasProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒮᓗᓍᒽᓒᓖᓎ") ) )
			dtStartTime	= colData.DateTime( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒮᓗᓍᒽᓒᓖᓎ") );
		// The same normalisation as GetStartTime, so start and end always share one date and
		// compare by clock time only.
		return new System.DateTime( 2006, 1, 1, dtStartTime.Hour, dtStartTime.Minute, dtStartTime.Second );
	}

	protected void SetEndTime( System.DateTime dtTime )
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null )
			colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒮᓗᓍᒽᓒᓖᓎ"), dtTime );
	}

	protected int GetViewHours()
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		// The stored integer is returned as it is, with no range check.
		if ( colData != null && colData.HasProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒭᓊᓢᒼᓙᓊᓗ") ) )
			return colData.Int( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒭᓊᓢᒼᓙᓊᓗ") );
		// Five is returned when no value has been stored for this view.
		return 5;
	}

	/// <summary>
	/// The value is written under the same key that GetViewHours reads. Without a preference store
	/// the call does nothing.
	/// </summary>
	protected void SetViewHours( int iDayCount )
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		if ( colData != null )
			colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒹᓛᓒᓗᓝᒘᒭᓊᓢᒼᓙᓊᓗ"), iDayCount );
	}
	#endregion

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒮᓍᓒᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓘᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒚᒭᓊᓢ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒜᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒞᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒠᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒚᒙᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒛᒙᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒻᓎᓖᓒᓗᓍᓎᓛᓜᒯᓘᓛᓖ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓀᓘᓛᓔᓠᓎᓎᓔᒶᓘᓍᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓘᓗᓝᓑᒬᓊᓕᓎᓗᓍᓊᓛᓜ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝᒮᓡᓙᓕᓘᓛᓎᓛ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒚᒭᓊᓢ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒜᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒞᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒠᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒚᒙᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒬᓊᓕᓎᓗᓍᓊᓛᒮᓟᓎᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒽᓘᓍᓊᓢ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒭᓊᓝᓎ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒜᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓀᓘᓛᓔᓠᓎᓎᓔᒶᓘᓍᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓘᓗᓝᓑᒬᓊᓕᓎᓗᓍᓊᓛᓜ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝᒮᓡᓙᓕᓘᓛᓎᓛ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓜᒶᒿᒹ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒼᓎᓝᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒿᓒᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒽᓊᓜᓔᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ"));
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleView));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒬᓊᓕᓎᓗᓍᓊᓛᒮᓟᓎᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒽᓘᓍᓊᓢ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒭᓊᓝᓎ"));
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒜᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎ"));
		Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒸᓙᓎᓗᒼᓎᓕᓎᓌᓝᓎᓍᒲᓝᓎᓖᓜ"));
		Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒯᓛᓎᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒫᓞᓜᓢ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒽᓎᓗᓝᓊᓝᓒᓟᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒸᓞᓝᒸᓏᒸᓏᓏᓒᓌᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒯᓛᓎᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒫᓞᓜᓢ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒽᓎᓗᓝᓊᓝᓒᓟᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒼᓑᓘᓠᒽᓒᓖᓎᒪᓜᒸᓞᓝᒸᓏᒸᓏᓏᓒᓌᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒷᓘᓗᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒮᓍᓒᓝ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒲᓜᒶᒿᒹ"), StringDecoder.Decode(""));
		Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓀᓘᓛᓔᓠᓎᓎᓔᒶᓘᓍᓎ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓘᓗᓝᓑᒬᓊᓕᓎᓗᓍᓊᓛᓜ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒻᓎᓖᓒᓗᓍᓎᓛᓜᒯᓘᓛᓖ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓘᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒽᓘᓍᓊᓢ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒰᓘᒽᓘᒭᓊᓝᓎ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒬᓊᓕᓎᓗᓍᓊᓛᒮᓟᓎᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒼᓎᓝᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒿᓒᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒽᓊᓜᓔᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎᒻᓊᓗᓐᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒛᒙᒭᓊᓢᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒼᓎᓝᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓀᒿᒿᓒᓎᓠᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒽᓊᓜᓔᓜ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝᒮᓡᓙᓕᓘᓛᓎᓛ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒾᓗᓜᓙᓎᓌᓒᓏᓒᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒷᓘᓝᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒷᓘᓝᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒾᓗᓜᓙᓎᓌᓒᓏᓒᓎᓍ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒭᓎᓕᓎᓝᓎᒻᓊᓗᓐᓎ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒮᓍᓒᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒮᓍᓒᓝ"));
		Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid(StringDecoder.Decode("ᒠᓎᒠᒛᒝᒝᒚᒢᒖᒛᒟᒢᓋᒖᒝᒞᒜᓏᒖᒢᒞᒡᓍᒖᒠᒠᓎᓏᒢᒜᒚᒙᒚᒞᒜᒜ")));
		Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid(StringDecoder.Decode("ᒠᒢᓊᓌᒠᒝᒞᒢᒖᒛᒜᓏᒠᒖᒝᒙᒢᓋᒖᒡᒜᒙᒢᒖᒙᒝᓋᓍᒡᓎᓌᒛᓏᓏᓏᒝ")), new System.Guid(StringDecoder.Decode("ᒙᒙᒙᒙᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙ")), -1, new System.Guid(StringDecoder.Decode("ᒠᓎᒠᒛᒝᒝᒚᒢᒖᒛᒟᒢᓋᒖᒝᒞᒜᓏᒖᒢᒞᒡᓍᒖᒠᒠᓎᓏᒢᒜᒚᒙᒚᒞᒜᒜ")), -1);
		navigatorPane = new ProjectTreePanel();
		imageList = new System.Windows.Forms.ImageList(components);
		toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);
		dockAreaLeft = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		dockAreaRight = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		dockAreaTop = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		dockAreaBottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		calendarPanel = new System.Windows.Forms.Panel();
		splitter = new System.Windows.Forms.Splitter();
		monthView = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
		calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(components);
		headerPanel = new System.Windows.Forms.Panel();
		todayButton = new Infragistics.Win.Misc.UltraButton();
		openButton = new Infragistics.Win.Misc.UltraButton();
		timeChartCombo = new AutoCompleteCombo();
		timeChartLabel = new System.Windows.Forms.Label();
		newTimeChartButton = new Infragistics.Win.Misc.UltraButton();
		dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(components);
		unpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
		unpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
		unpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
		unpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
		autoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
		dockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow();
		windowDockingArea = new Infragistics.Win.UltraWinDock.WindowDockingArea();
		((System.ComponentModel.ISupportInitialize)(toolbarsManager)).BeginInit();
		calendarPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(monthView)).BeginInit();
		headerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(timeChartCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
		dockableWindow.SuspendLayout();
		windowDockingArea.SuspendLayout();
		SuspendLayout();
		//
		// navigatorPane
		//
		navigatorPane.Location = new System.Drawing.Point(0, 18);
		navigatorPane.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕ");
		navigatorPane.Size = new System.Drawing.Size(150, 405);
		navigatorPane.TabIndex = 3;
		navigatorPane.Filter = null;
		//
		// imageList
		//
		imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
		imageList.ImageSize = new System.Drawing.Size(16, 16);
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		//
		// toolbarsManager
		//
		toolbarsManager.DesignerFlags = 1;
		toolbarsManager.DockWithinContainer = this;
		toolbarsManager.DockWithinContainerBaseType = typeof(DocumentFormBase);
		toolbarsManager.ShowFullMenusDelay = 500;
		ultraToolbar1.DockedColumn = 0;
		ultraToolbar1.DockedRow = 0;
		ultraToolbar1.IsMainMenuBar = true;
		ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool1,
			popupMenuTool2,
			popupMenuTool3,
			popupMenuTool4});
		ultraToolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		ultraToolbar2.DockedColumn = 0;
		ultraToolbar2.DockedRow = 1;
		ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool5,
			popupMenuTool6});
		ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
		ultraToolbar2.ShowInToolbarList = false;
		ultraToolbar2.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ");
		ultraToolbar2.Visible = false;
		toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			ultraToolbar1,
			ultraToolbar2});
		popupMenuTool7.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒿᓒᓎᓠ");
		popupMenuTool7.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool1.InstanceProps.IsFirstInGroup = true;
		buttonTool7.InstanceProps.IsFirstInGroup = true;
		stateButtonTool1.InstanceProps.IsFirstInGroup = true;
		stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool1,
			buttonTool2,
			buttonTool3,
			buttonTool4,
			buttonTool5,
			buttonTool6,
			buttonTool7,
			stateButtonTool1,
			stateButtonTool2,
			buttonTool8});
		buttonTool9.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒸᓗᓎᒉᒭᓊᓢ");
		buttonTool9.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool9.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒸᓗᓎᒉᒭᓊᓢ");
		buttonTool9.SharedPropsInternal.MergeOrder = 50;
		buttonTool10.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒽᓑᓛᓎᓎᒉᒭᓊᓢᓜ");
		buttonTool10.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool10.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒽᓑᓛᓎᓎᒉᒭᓊᓢᓜ");
		buttonTool10.SharedPropsInternal.MergeOrder = 50;
		buttonTool11.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒯᓒᓟᓎᒉᒭᓊᓢᓜ");
		buttonTool11.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool11.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒯᓒᓟᓎᒉᒭᓊᓢᓜ");
		buttonTool11.SharedPropsInternal.MergeOrder = 50;
		buttonTool12.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒼᓎᓟᓎᓗᒉᒭᓊᓢᓜ");
		buttonTool12.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool12.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒼᓎᓟᓎᓗᒉᒭᓊᓢᓜ");
		buttonTool12.SharedPropsInternal.MergeOrder = 50;
		buttonTool13.SharedPropsInternal.Caption = StringDecoder.Decode("ᒽᓎᒏᓗᒉᒭᓊᓢᓜ");
		buttonTool13.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool13.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒽᓎᓗᒉᒭᓊᓢᓜ");
		buttonTool13.SharedPropsInternal.MergeOrder = 50;
		popupMenuTool8.SharedPropsInternal.Caption = StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		popupMenuTool8.SharedPropsInternal.Category = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝ");
		popupMenuTool8.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		popupMenuTool8.SharedPropsInternal.ShowInCustomizer = false;
		buttonTool16.InstanceProps.IsFirstInGroup = true;
		buttonTool18.InstanceProps.IsFirstInGroup = true;
		stateButtonTool3.InstanceProps.IsFirstInGroup = true;
		stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool9.InstanceProps.IsFirstInGroup = true;
		stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool14,
			buttonTool15,
			buttonTool16,
			buttonTool17,
			buttonTool18,
			buttonTool19,
			stateButtonTool3,
			stateButtonTool4,
			stateButtonTool5,
			stateButtonTool6,
			stateButtonTool7,
			stateButtonTool8,
			stateButtonTool9,
			stateButtonTool10,
			buttonTool20});
		popupMenuTool9.SharedPropsInternal.Caption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		popupMenuTool9.SharedPropsInternal.Category = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝ");
		popupMenuTool9.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		popupMenuTool9.SharedPropsInternal.ShowInCustomizer = false;
		stateButtonTool11.InstanceProps.IsFirstInGroup = true;
		stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		buttonTool22.InstanceProps.IsFirstInGroup = true;
		buttonTool23.InstanceProps.IsFirstInGroup = true;
		popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool21,
			stateButtonTool11,
			popupMenuTool10,
			popupMenuTool11,
			popupMenuTool12,
			buttonTool22,
			buttonTool23,
			buttonTool24});
		appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
		buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
		buttonTool25.SharedPropsInternal.Caption = StringDecoder.Decode("ᒷᓎᓠᒉᒏᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒗᒗᒗ");
		buttonTool25.SharedPropsInternal.Category = StringDecoder.Decode("ᒯᓒᓕᓎ");
		buttonTool25.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒷᓎᓠᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		buttonTool25.SharedPropsInternal.MergeOrder = 3;
		buttonTool26.SharedPropsInternal.Caption = StringDecoder.Decode("ᒷᓎᓠᒉᒪᓕᓕᒉᒭᓊᓢᒉᒏᒮᓟᓎᓗᓝᒗᒗᒗ");
		buttonTool26.SharedPropsInternal.Category = StringDecoder.Decode("ᒯᓒᓕᓎ");
		buttonTool26.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒷᓎᓠᒉᒪᓕᓕᒉᒭᓊᓢᒉᒮᓟᓎᓗᓝ");
		buttonTool26.SharedPropsInternal.MergeOrder = 3;
		buttonTool27.SharedPropsInternal.Caption = StringDecoder.Decode("ᒽᒏᓘᓍᓊᓢ");
		buttonTool27.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool27.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒰᓘᒉᓝᓘᒉᒽᓘᓍᓊᓢ");
		buttonTool27.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
		buttonTool27.SharedPropsInternal.MergeOrder = 10;
		appearance2.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒛᒗᒲᓖᓊᓐᓎ"));
		buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
		buttonTool28.SharedPropsInternal.Caption = StringDecoder.Decode("ᒰᓘᒉᓝᓘᒉᒏᒭᓊᓝᓎᒗᒗᒗ");
		buttonTool28.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool28.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒰᓘᒉᓝᓘᒉᒭᓊᓝᓎ");
		buttonTool28.SharedPropsInternal.MergeOrder = 10;
		popupMenuTool13.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒰᓘᒉᒽᓘ");
		popupMenuTool13.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		popupMenuTool13.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒰᓘᒉᒽᓘᒉᒶᓎᓗᓞ");
		stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool12.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool12.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool12.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool12.SharedPropsInternal.MergeOrder = 20;
		stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool13.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒟᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool13.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool13.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒟᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool13.SharedPropsInternal.MergeOrder = 20;
		stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool14.SharedPropsInternal.Caption = StringDecoder.Decode("ᒚᒙᒉᒏᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool14.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool14.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒚᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool14.SharedPropsInternal.MergeOrder = 20;
		stateButtonTool15.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool15.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒚᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool15.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool15.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒚᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool15.SharedPropsInternal.MergeOrder = 20;
		stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool16.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒜᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool16.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool16.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒜᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool16.SharedPropsInternal.MergeOrder = 20;
		stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool17.SharedPropsInternal.Caption = StringDecoder.Decode("ᒟᒏᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool17.SharedPropsInternal.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠ");
		stateButtonTool17.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒟᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		stateButtonTool17.SharedPropsInternal.MergeOrder = 20;
		appearance3.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒜᒗᒲᓖᓊᓐᓎ"));
		buttonTool29.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
		buttonTool29.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒾᓗᓍᓘ");
		buttonTool29.SharedPropsInternal.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		buttonTool29.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒾᓗᓍᓘ");
		buttonTool29.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
		buttonTool29.SharedPropsInternal.ShowInCustomizer = false;
		appearance4.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒝᒗᒲᓖᓊᓐᓎ"));
		buttonTool30.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
		buttonTool30.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒻᓎᓍᓘ");
		buttonTool30.SharedPropsInternal.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		buttonTool30.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓍᓘ");
		buttonTool30.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
		buttonTool30.SharedPropsInternal.ShowInCustomizer = false;
		appearance5.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒞᒗᒲᓖᓊᓐᓎ"));
		buttonTool31.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
		buttonTool31.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
		buttonTool31.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		buttonTool31.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎ");
		appearance6.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒟᒗᒲᓖᓊᓐᓎ"));
		buttonTool32.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
		buttonTool32.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒸᓙᓎᓗᒉᒼᓎᓕᓎᓌᓝᓎᓍᒉᒲᓝᓎᓖᒑᓜᒒ");
		buttonTool32.SharedPropsInternal.Category = StringDecoder.Decode("ᒯᓒᓕᓎ");
		buttonTool32.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒸᓙᓎᓗᒉᒲᓝᓎᓖᓜ");
		buttonTool32.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
		buttonTool32.SharedPropsInternal.ShowInCustomizer = false;
		popupMenuTool14.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒼᓑᓘᓠᒉᒽᓒᓖᓎᒉᒪᓜ");
		popupMenuTool14.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		popupMenuTool14.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒽᓒᓖᓎᒉᒪᓜ");
		stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool19.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool21.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			stateButtonTool18,
			stateButtonTool19,
			stateButtonTool20,
			stateButtonTool21});
		stateButtonTool22.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool22.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒯᓛᓎᓎ");
		stateButtonTool22.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool22.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒯᓛᓎᓎ");
		stateButtonTool23.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool23.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒫᓞᓜᓢ");
		stateButtonTool23.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool23.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒫᓞᓜᓢ");
		stateButtonTool24.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool24.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒽᓎᓗᓝᓊᓝᓒᓟᓎ");
		stateButtonTool24.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool24.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒽᓎᓗᓝᓊᓝᓒᓟᓎ");
		stateButtonTool25.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool25.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒸᓞᓝᒉᓘᓏᒉᒸᓏᓏᓒᓌᓎ");
		stateButtonTool25.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool25.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᒸᓏᒸᓏᓏᓒᓌᓎ");
		popupMenuTool15.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒵᓊᓋᓎᓕ");
		popupMenuTool15.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		popupMenuTool15.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒵᓊᓋᓎᓕ");
		popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒷᓘᓗᓎ"), StringDecoder.Decode("")), new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒵᓊᓋᓎᓕᒮᓍᓒᓝ"))});
		stateButtonTool26.SharedPropsInternal.Caption = StringDecoder.Decode("ᒷᓘᓗᓎ");
		stateButtonTool26.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool26.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒷᓘᓗᓎ");
		buttonTool33.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒉᒵᓊᓋᓎᓕᓜᒗᒗᒗ");
		buttonTool33.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		buttonTool33.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒮᓍᓒᓝᒉᒵᓊᓋᓎᓕᓜ");
		buttonTool33.SharedPropsInternal.MergeOrder = 100;
		stateButtonTool27.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		appearance7.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒠᒗᒲᓖᓊᓐᓎ"));
		stateButtonTool27.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
		stateButtonTool27.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒶᒿᒹ");
		stateButtonTool27.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝ");
		stateButtonTool27.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓒᓜᒉᒶᒿᒹ");
		stateButtonTool28.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool28.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᓀᓘᓛᓔᒉᓀᓎᓎᓔᒉᒶᓘᓍᓎ");
		stateButtonTool28.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		stateButtonTool28.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᓀᓘᓛᓔᒉᓀᓎᓎᓔᒉᒶᓘᓍᓎ");
		stateButtonTool28.SharedPropsInternal.MergeOrder = 60;
		stateButtonTool29.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool29.SharedPropsInternal.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒶᓘᓗᓝᓑᒉᒬᓊᓕᓎᓗᓍᓊᓛᓜ");
		stateButtonTool29.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		stateButtonTool29.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒶᓘᓗᓝᓑᒉᒬᓊᓕᓎᓗᓍᓊᓛᓜ");
		stateButtonTool29.SharedPropsInternal.MergeOrder = 60;
		buttonTool34.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒻᓎᓖᓒᓗᓍᓎᓛᓜᒉᓀᓒᓗᓍᓘᓠ");
		buttonTool34.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool34.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒻᓎᓖᓒᓗᓍᓎᓛᓜᒉᓀᓒᓗᓍᓘᓠ");
		buttonTool34.SharedPropsInternal.MergeOrder = 55;
		popupMenuTool16.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒰᓘ");
		popupMenuTool16.SharedPropsInternal.Category = StringDecoder.Decode("ᒰᓘ");
		popupMenuTool16.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒰᓘ");
		buttonTool35.InstanceProps.IsFirstInGroup = true;
		popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool35,
			buttonTool36});
		popupMenuTool17.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool17.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool17.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool37,
			buttonTool38,
			buttonTool39,
			buttonTool40,
			buttonTool41});
		buttonTool42.SharedPropsInternal.Caption = StringDecoder.Decode("ᒽᓠᒏᓎᓗᓝᓢᒉᒭᓊᓢᓜ");
		buttonTool42.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool42.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓠᓎᓗᓝᓢᒉᒭᓊᓢᓜ");
		buttonTool42.SharedPropsInternal.MergeOrder = 50;
		buttonTool43.SharedPropsInternal.Caption = StringDecoder.Decode("ᒼᓎᓝᒉᒏᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
		buttonTool43.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		buttonTool43.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒼᓎᓝᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒹᓛᓘᓓᓎᓌᓝ");
		buttonTool43.SharedPropsInternal.MergeOrder = 4;
		buttonTool44.SharedPropsInternal.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒽᓊᓜᓔᓜ");
		buttonTool44.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		buttonTool44.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒽᓊᓜᓔᓜ");
		buttonTool44.SharedPropsInternal.MergeOrder = 4;
		buttonTool45.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒹᓛᓘᓓᓎᓌᓝᒉᒮᓡᓙᓕᓘᓛᓎᓛ");
		buttonTool45.SharedPropsInternal.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
		buttonTool45.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝᒉᒮᓡᓙᓕᓘᓛᓎᓛ");
		buttonTool45.SharedPropsInternal.MergeOrder = 60;
		popupMenuTool18.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗ");
		popupMenuTool18.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		popupMenuTool18.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒉᒶᓎᓗᓞ");
		stateButtonTool30.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool31.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool32.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			stateButtonTool30,
			stateButtonTool31,
			stateButtonTool32});
		stateButtonTool33.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool33.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᓍ");
		stateButtonTool33.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		stateButtonTool33.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ");
		stateButtonTool34.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool34.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒷᓘᓝᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ");
		stateButtonTool34.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		stateButtonTool34.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒷᓘᓝᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ");
		stateButtonTool35.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		stateButtonTool35.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒾᓗᓜᓙᓎᓌᓒᓏᓒᓎᓍ");
		stateButtonTool35.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		stateButtonTool35.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒉᒾᓗᓜᓙᓎᓌᓒᓏᓒᓎᓍ");
		buttonTool46.SharedPropsInternal.Caption = StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒻᓊᓗᓐᓎᒗᒗᒗ");
		buttonTool46.SharedPropsInternal.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		buttonTool46.SharedPropsInternal.CustomizerCaption = StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒻᓊᓗᓐᓎ");
		buttonTool46.SharedPropsInternal.MergeOrder = 4;
		popupMenuTool19.SharedPropsInternal.Caption = StringDecoder.Decode("ᒏᒮᓍᓒᓝ");
		popupMenuTool19.SharedPropsInternal.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		popupMenuTool19.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool47});
		toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool7,
			buttonTool9,
			buttonTool10,
			buttonTool11,
			buttonTool12,
			buttonTool13,
			popupMenuTool8,
			popupMenuTool9,
			buttonTool25,
			buttonTool26,
			buttonTool27,
			buttonTool28,
			popupMenuTool13,
			stateButtonTool12,
			stateButtonTool13,
			stateButtonTool14,
			stateButtonTool15,
			stateButtonTool16,
			stateButtonTool17,
			buttonTool29,
			buttonTool30,
			buttonTool31,
			buttonTool32,
			popupMenuTool14,
			stateButtonTool22,
			stateButtonTool23,
			stateButtonTool24,
			stateButtonTool25,
			popupMenuTool15,
			stateButtonTool26,
			buttonTool33,
			stateButtonTool27,
			stateButtonTool28,
			stateButtonTool29,
			buttonTool34,
			popupMenuTool16,
			popupMenuTool17,
			buttonTool42,
			buttonTool43,
			buttonTool44,
			buttonTool45,
			popupMenuTool18,
			stateButtonTool33,
			stateButtonTool34,
			stateButtonTool35,
			buttonTool46,
			popupMenuTool19});
		//
		// dockAreaLeft
		//
		dockAreaLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		dockAreaLeft.BackColor = System.Drawing.SystemColors.Control;
		dockAreaLeft.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		dockAreaLeft.ForeColor = System.Drawing.SystemColors.ControlText;
		dockAreaLeft.Location = new System.Drawing.Point(0, 24);
		dockAreaLeft.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		dockAreaLeft.Size = new System.Drawing.Size(0, 423);
		dockAreaLeft.ToolbarsManager = toolbarsManager;
		//
		// dockAreaRight
		//
		dockAreaRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		dockAreaRight.BackColor = System.Drawing.SystemColors.Control;
		dockAreaRight.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		dockAreaRight.ForeColor = System.Drawing.SystemColors.ControlText;
		dockAreaRight.Location = new System.Drawing.Point(776, 24);
		dockAreaRight.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		dockAreaRight.Size = new System.Drawing.Size(0, 423);
		dockAreaRight.ToolbarsManager = toolbarsManager;
		//
		// dockAreaTop
		//
		dockAreaTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		dockAreaTop.BackColor = System.Drawing.SystemColors.Control;
		dockAreaTop.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		dockAreaTop.ForeColor = System.Drawing.SystemColors.ControlText;
		dockAreaTop.Location = new System.Drawing.Point(0, 0);
		dockAreaTop.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		dockAreaTop.Size = new System.Drawing.Size(776, 24);
		dockAreaTop.ToolbarsManager = toolbarsManager;
		//
		// dockAreaBottom
		//
		dockAreaBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		dockAreaBottom.BackColor = System.Drawing.SystemColors.Control;
		dockAreaBottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		dockAreaBottom.ForeColor = System.Drawing.SystemColors.ControlText;
		dockAreaBottom.Location = new System.Drawing.Point(0, 447);
		dockAreaBottom.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		dockAreaBottom.Size = new System.Drawing.Size(776, 0);
		dockAreaBottom.ToolbarsManager = toolbarsManager;
		//
		// calendarPanel
		//
		calendarPanel.Controls.Add(splitter);
		calendarPanel.Controls.Add(monthView);
		calendarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		calendarPanel.Location = new System.Drawing.Point(0, 50);
		calendarPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓕᒹᓊᓗᓎᓕ");
		calendarPanel.Size = new System.Drawing.Size(621, 397);
		calendarPanel.TabIndex = 4;
		//
		// splitter
		//
		splitter.Dock = System.Windows.Forms.DockStyle.Right;
		splitter.Location = new System.Drawing.Point(476, 0);
		splitter.Name = StringDecoder.Decode("ᓖᒼᓙᓕᓒᓝᓝᓎᓛ");
		splitter.Size = new System.Drawing.Size(3, 397);
		splitter.TabIndex = 1;
		splitter.TabStop = false;
		//
		// monthView
		//
		monthView.BackColor = System.Drawing.SystemColors.Window;
		monthView.CalendarAlign = System.Drawing.ContentAlignment.TopLeft;
		monthView.CalendarLook = calendarLook;
		monthView.Dock = System.Windows.Forms.DockStyle.Right;
		monthView.Location = new System.Drawing.Point(479, 0);
		monthView.MonthDimensions = new System.Drawing.Size(1, 3);
		monthView.Name = StringDecoder.Decode("ᓖᒶᓘᓗᓝᓑᒿᓒᓎᓠᒶᓞᓕᓝᓒ");
		monthView.Size = new System.Drawing.Size(142, 372);
		monthView.TabIndex = 2;
		monthView.WeekNumbersVisible = true;
		monthView.DoubleClick += new System.EventHandler(OnMonthViewDoubleClick);
		monthView.Leave += new System.EventHandler(OnMonthViewLeave);
		monthView.KeyDown += new System.Windows.Forms.KeyEventHandler(OnMonthViewKeyDown);
		//
		// calendarLook
		//
		appearance8.BackColor = System.Drawing.SystemColors.Highlight;
		appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
		calendarLook.SelectedDayAppearance = appearance8;
		appearance9.BorderColor = System.Drawing.Color.Red;
		calendarLook.TodayAppearance = appearance9;
		calendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Office2003;
		//
		// headerPanel
		//
		headerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
		headerPanel.Controls.Add(todayButton);
		headerPanel.Controls.Add(openButton);
		headerPanel.Controls.Add(timeChartCombo);
		headerPanel.Controls.Add(timeChartLabel);
		headerPanel.Controls.Add(newTimeChartButton);
		headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		headerPanel.Location = new System.Drawing.Point(0, 24);
		headerPanel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒫᓊᓛᒹᓊᓗᓎᓕ");
		headerPanel.Size = new System.Drawing.Size(621, 26);
		headerPanel.TabIndex = 9;
		//
		// todayButton
		//
		appearance10.BackColor = System.Drawing.SystemColors.Control;
		appearance10.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		todayButton.Appearance = appearance10;
		todayButton.Location = new System.Drawing.Point(484, 4);
		todayButton.Name = StringDecoder.Decode("ᓖᒽᓘᓍᓊᓢᒫᓞᓝᓝᓘᓗ");
		todayButton.Size = new System.Drawing.Size(75, 23);
		todayButton.TabIndex = 3;
		todayButton.Text = StringDecoder.Decode("ᒽᒏᓘᓍᓊᓢ");
		todayButton.Click += new System.EventHandler(OnTodayButtonClick);
		//
		// openButton
		//
		appearance11.BackColor = System.Drawing.SystemColors.Control;
		appearance11.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		openButton.Appearance = appearance11;
		openButton.Location = new System.Drawing.Point(240, 4);
		openButton.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒮᓍᓒᓝᒫᓞᓝᓝᓘᓗ");
		openButton.Size = new System.Drawing.Size(112, 23);
		openButton.TabIndex = 2;
		openButton.Text = StringDecoder.Decode("ᒮᓍᓒᓝᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒗᒗᒗ");
		openButton.Click += new System.EventHandler(OnOpenButtonClick);
		//
		// timeChartCombo
		//
		timeChartCombo.AutoSize = true;
		timeChartCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		timeChartCombo.Location = new System.Drawing.Point(84, 4);
		timeChartCombo.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒹᓒᓌᓔᓎᓛ");
		timeChartCombo.Size = new System.Drawing.Size(144, 21);
		timeChartCombo.TabIndex = 1;
		timeChartCombo.TabStop = false;
		timeChartCombo.SelectionChanged += new System.EventHandler(OnTimeChartSelectionChanged);
		//
		// timeChartLabel
		//
		timeChartLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		timeChartLabel.ForeColor = System.Drawing.Color.White;
		timeChartLabel.Location = new System.Drawing.Point(8, 4);
		timeChartLabel.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒵᓊᓋᓎᓕ");
		timeChartLabel.Size = new System.Drawing.Size(76, 18);
		timeChartLabel.TabIndex = 0;
		timeChartLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒣ");
		timeChartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		// newTimeChartButton
		//
		appearance12.BackColor = System.Drawing.SystemColors.Control;
		appearance12.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		newTimeChartButton.Appearance = appearance12;
		newTimeChartButton.Location = new System.Drawing.Point(360, 4);
		newTimeChartButton.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒷᓎᓠᒫᓞᓝᓝᓘᓗ");
		newTimeChartButton.Size = new System.Drawing.Size(112, 23);
		newTimeChartButton.TabIndex = 2;
		newTimeChartButton.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒗᒗᒗ");
		newTimeChartButton.Click += new System.EventHandler(OnNewTimeChartButtonClick);
		//
		// dockManager
		//
		dockableControlPane1.Control = navigatorPane;
		dockableControlPane1.FlyoutSize = new System.Drawing.Size(150, -1);
		dockableControlPane1.Key = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕ");
		dockableControlPane1.MinimumSize = new System.Drawing.Size(150, 0);
		dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(64, 16, 216, 344);
		dockableControlPane1.Size = new System.Drawing.Size(100, 100);
		dockableControlPane1.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜ");
		dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
			dockableControlPane1});
		dockAreaPane1.Size = new System.Drawing.Size(150, 423);
		dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
			dockAreaPane1});
		dockManager.HostControl = this;
		//
		// unpinnedTabAreaLeft
		//
		unpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
		unpinnedTabAreaLeft.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		unpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 24);
		unpinnedTabAreaLeft.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒵᓎᓏᓝ");
		unpinnedTabAreaLeft.Owner = dockManager;
		unpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 407);
		unpinnedTabAreaLeft.TabIndex = 14;
		//
		// unpinnedTabAreaRight
		//
		unpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
		unpinnedTabAreaRight.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		unpinnedTabAreaRight.Location = new System.Drawing.Point(776, 24);
		unpinnedTabAreaRight.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒻᓒᓐᓑᓝ");
		unpinnedTabAreaRight.Owner = dockManager;
		unpinnedTabAreaRight.Size = new System.Drawing.Size(0, 407);
		unpinnedTabAreaRight.TabIndex = 15;
		//
		// unpinnedTabAreaTop
		//
		unpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
		unpinnedTabAreaTop.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		unpinnedTabAreaTop.Location = new System.Drawing.Point(0, 24);
		unpinnedTabAreaTop.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒽᓘᓙ");
		unpinnedTabAreaTop.Owner = dockManager;
		unpinnedTabAreaTop.Size = new System.Drawing.Size(776, 0);
		unpinnedTabAreaTop.TabIndex = 16;
		//
		// unpinnedTabAreaBottom
		//
		unpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		unpinnedTabAreaBottom.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		unpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 431);
		unpinnedTabAreaBottom.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒫᓘᓝᓝᓘᓖ");
		unpinnedTabAreaBottom.Owner = dockManager;
		unpinnedTabAreaBottom.Size = new System.Drawing.Size(776, 0);
		unpinnedTabAreaBottom.TabIndex = 17;
		//
		// autoHideControl
		//
		autoHideControl.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		autoHideControl.Location = new System.Drawing.Point(740, 24);
		autoHideControl.Name = StringDecoder.Decode("ᓈᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒪᓞᓝᓘᒱᓒᓍᓎᒬᓘᓗᓝᓛᓘᓕ");
		autoHideControl.Owner = dockManager;
		autoHideControl.Size = new System.Drawing.Size(15, 407);
		autoHideControl.TabIndex = 18;
		//
		// dockableWindow
		//
		dockableWindow.Controls.Add(navigatorPane);
		dockableWindow.Location = new System.Drawing.Point(5, 0);
		dockableWindow.Name = StringDecoder.Decode("ᓍᓘᓌᓔᓊᓋᓕᓎᓀᓒᓗᓍᓘᓠᒚ");
		dockableWindow.Owner = dockManager;
		dockableWindow.Size = new System.Drawing.Size(150, 423);
		dockableWindow.TabIndex = 33;
		//
		// windowDockingArea
		//
		windowDockingArea.Controls.Add(dockableWindow);
		windowDockingArea.Dock = System.Windows.Forms.DockStyle.Right;
		windowDockingArea.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		windowDockingArea.Location = new System.Drawing.Point(621, 24);
		windowDockingArea.Name = StringDecoder.Decode("ᓠᓒᓗᓍᓘᓠᒭᓘᓌᓔᓒᓗᓐᒪᓛᓎᓊᒛ");
		windowDockingArea.Owner = dockManager;
		windowDockingArea.Size = new System.Drawing.Size(155, 423);
		windowDockingArea.TabIndex = 28;
		//
		// ScheduleView
		//
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		ClientSize = new System.Drawing.Size(776, 447);
		Controls.Add(autoHideControl);
		Controls.Add(calendarPanel);
		Controls.Add(headerPanel);
		Controls.Add(unpinnedTabAreaRight);
		Controls.Add(unpinnedTabAreaLeft);
		Controls.Add(unpinnedTabAreaTop);
		Controls.Add(unpinnedTabAreaBottom);
		Controls.Add(windowDockingArea);
		Controls.Add(dockAreaLeft);
		Controls.Add(dockAreaRight);
		Controls.Add(dockAreaTop);
		Controls.Add(dockAreaBottom);
		Name = StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
		Text = StringDecoder.Decode("ᓀᓎᓎᓔᓕᓢᒉᒼᓌᓑᓎᓍᓞᓕᓎ");
		((System.ComponentModel.ISupportInitialize)(toolbarsManager)).EndInit();
		calendarPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(monthView)).EndInit();
		headerPanel.ResumeLayout(false);
		headerPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(timeChartCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
		dockableWindow.ResumeLayout(false);
		windowDockingArea.ResumeLayout(false);
		ResumeLayout(false);
	}
	#endregion

	#region Event handlers
	/// <summary>
	/// Double-clicking opens the item with fMVP false. Anything that is not an appointment is cast
	/// to CalendarEventInstance, so the item must be one or the cast throws.
	/// </summary>
	private void OnItemDoubleClicked( object sender, WeekViewItemEventArgs e )
	{
		if ( e.IsAppointment() )
			ShowAppointment( e.GetItem() as AppointmentWeekViewItem, false );
		else
			ShowEvent( ( CalendarEventInstance )e.GetItem(), false );
	}
	private void OnItemRightClicked( object sender, WeekViewItemEventArgs e )
	{
		// One of two context popups is shown, chosen by whether an appointment or event was
		// clicked. Each key passed must match a popup tool key registered in InitializeComponent.
		if ( e.IsAppointment() || e.IsEvent() )
			toolbarsManager.ShowPopup( StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this );
		else
			toolbarsManager.ShowPopup( StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this );
	}
	/// <summary>
	/// Double-clicking the month navigator moves the schedule to the navigator's active day but
	/// leaves focus where it is.
	/// </summary>
	private void OnMonthViewDoubleClick( object sender, System.EventArgs e )
	{
		ScheduleArea.SetActiveDay( monthView.CalendarInfo.ActiveDay.Date );
	}
	private void OnMonthViewKeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
	{
		switch ( e.KeyCode )
		{
			case System.Windows.Forms.Keys.Return:
				// Return both jumps to the chosen day and moves focus to the schedule. Escape only
				// moves focus.
				ScheduleArea.SetActiveDay( monthView.CalendarInfo.ActiveDay.Date );
				ScheduleArea.Focus();
				break;
			case System.Windows.Forms.Keys.Escape:
				ScheduleArea.Focus();
				break;
		}
	}
	private void OnTimeChartSelectionChanged( object sender, System.EventArgs e )
	{
		// Changes made while the list is being filled programmatically are ignored, so no time
		// chart is activated or saved.
		if ( suppressSelection )
			return;

		if ( timeChartCombo.HasSelectedItem() )
		{
			// The calendar switches charts before the choice is stored, so a missing preference
			// store still changes the displayed chart.
			calendar.SetActiveTimeChart( timeChartCombo.GetSelectedValue() );

			Dalriza.Model.Preferences	colData	= ViewContainerData;
			
			if ( colData != null )
				colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒪᓌᓝᓒᓟᓎᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ"), timeChartCombo.GetSelectedValue(), true );

			// The display is refreshed after the new chart is set and stored, so it shows the new
			// selection.
			ScheduleArea.RefreshDisplay( true );

			// Opening is allowed only when the calendar holds a significant time chart id.
			if ( DataRecord.IsValidId( calendar.ActiveTimeChartId ) )
				openButton.Enabled	= true;
			else
				openButton.Enabled	= false;
		}
	}
	/// <summary>
	/// Any change to the time chart list rebuilds the combo contents, whatever the change type.
	/// </summary>
	private void OnTimeChartsListChanged( object sender, System.ComponentModel.ListChangedEventArgs e )
	{
		RefreshTimeChartList();
	}
	private void OnModelRefresh( object sender, System.EventArgs e )
	{
		// A model refresh updates every view of the model, not just this one.
		Model.UpdateAllViews();
	}
	private void OnOpenActiveView( object sender, System.EventArgs e )
	{
		( ( IView )calendar.ActiveView ).ActivateView();
	}
	private void OnOpenButtonClick( object sender, System.EventArgs e )
	{
		// The selected time chart opens with no peek form and no persistence. OpenViewForObject
		// returns early when the selected value is not a valid id.
		OpenViewForObject( timeChartCombo.GetSelectedValue(), false, false );
	}
	private void OnNewTimeChartButtonClick( object sender, System.EventArgs e )
	{
		MainDatabaseConnection();
	}
	private void OnDataChanged( object sender, RecordChangeArgs e )
	{
		// Refreshes are skipped while suppressed or while the model is busy, which avoids
		// rebuilding the schedule in the middle of an operation.
		if ( suppressRefresh || Model.IsBusy() )
			return;

		RefreshSchedule();
	}
	private void OnTodayButtonClick( object sender, System.EventArgs e )
	{
		// The Today button jumps to the current date and then focuses the schedule, like the
		// Return key in the navigator.
		ScheduleArea.SetActiveDay( System.DateTime.Today );
		ScheduleArea.Focus();
	}
	private void OnMonthViewLeave( object sender, System.EventArgs e )
	{
		// Clearing the selection on leave means the navigator keeps no highlighted range once
		// focus moves away.
		monthView.CalendarInfo.SelectedDateRanges.Clear();
	}
	private void OnNavigatorItemDoubleClicked( object sender, RecordEventArgs e )
	{
		AchieveMainForm	oSelector	= base.GetMainForm() as AchieveMainForm;

		if ( oSelector != null )
		{
			// Projects go to SelectTaskInView and task records go by id to SelectTaskById. Any
			// other data, or a missing main form, does nothing.
			if ( e.GetPassData() is ProjectEntity )
				oSelector.SelectTaskInView( ( ProjectEntity )e.GetPassData() );
			else if ( e.GetPassData() is TaskRecord )
				oSelector.SelectTaskById( ( ( TaskRecord )e.GetPassData() ).TaskId );
		}
	}
	private void OnRefocusCalendar( object sender, System.EventArgs e )
	{
		// Clearing the pending flag first stops OnLeave from refocusing a second time for the same
		// request.
		needsRefresh	= false;
		ScheduleArea.SetFocus();
	}
	/// <summary>
	/// This pairs with OnEndUpdate. Each BeginBatchUpdate needs a matching end for the calendar to
	/// resume.
	/// </summary>
	private void OnBeginUpdate( object sender, System.EventArgs e )
	{
		if ( calendar != null )
			calendar.BeginBatchUpdate();
	}
	private void OnEndUpdate( object sender, System.EventArgs e )
	{
		// Like OnBeginUpdate, the call is skipped when there is no calendar.
		if ( calendar != null )
			calendar.EndBatchUpdate();
	}
	private void OnDockLayoutChanged( object sender, System.EventArgs e )
	{
		Dalriza.Model.Preferences	colData	= ViewContainerData;
		
		// The dock layout is saved every time it changes, so each view restores its own
		// arrangement.
		if ( colData != null )
			colData.SetProperty( StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒭᓘᓌᓔᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ"), DockPaneHelper.SaveLayout( dockManager ) );
	}
	#endregion

	static ScheduleView()
	{
		// The router is static and shared by every ScheduleView instance. RouteCommand relies on
		// it being set before any command arrives.
		Router	= new AttributeCommandRouter( typeof( ScheduleView ), null, null);
	}
}
