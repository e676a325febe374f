/*
 * Runs a five-page weekly planning wizard and holds the state its pages share through
 * WeekPlannerInfo.DetailSyncEnabled: the week start, sorted appointment and project lists, one
 * commitment collection per user resource, the set of focus areas and the selected object.
 * LoadFormGeneralData checks the user's resources, builds the lists and gathers each resource's
 * commitments into one ScheduleNavigator. GetProjectTimeCommitments caches a collection per
 * resource and marks the form dirty whenever one changes. SaveFormGeneralData saves every cached
 * collection and records the plan as made through the week's last day.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

public partial class WeekPlannerForm : WizardForm, ITimeCommitmentOwner {
  /// <summary>
  /// Base page type; DetailSyncEnabled casts the page's host form, so hosting the page in another
  /// form type throws InvalidCastException.
  /// </summary>
  public class WeekPlannerInfo : WizardForm.WizardPage {
    /// <summary>
    /// Hook for pages that must react to a new week start; the calendar page overrides it.
    /// </summary>
    public virtual void WeekStartChanged() { }

    public WeekPlannerForm DetailSyncEnabled => (WeekPlannerForm)base.InformationForm;
  } // end of WeekPlannerForm.WeekPlannerInfo class

  #region Variable declaration

  private static AttributeCommandRouter commandHandlers;

  private Container components;
  private UltraToolbarsManager _tmgrUltraToolbarsManager;
  private UltraStatusBar _ultraStatusBar;
  private ActiproSoftware.UIStudio.TabStrip.TabStrip _utabctrlTabStrip;

  private Control _introductionPage;
  private Control _focusAreasPage;
  private Control _timeChartPage;
  private Control _commitmentsPage;
  private Control _summaryPage;

  private bool _mIsFirstLoad;
  private RecordSet _appointmentList;
  private DateTime _weekStart;
  private ProjectCollection _projects;
  /// <summary>
  /// Commitment collections keyed by ResourceId, filled lazily by GetProjectTimeCommitments.
  /// </summary>
  private Hashtable _timeCommitments;
  private ScheduleNavigator _commitmentSet;
  private object _selectedObject;
  /// <summary>
  /// Keys are ResultAreaId values; only the presence of a key is used.
  /// </summary>
  private Hashtable _focusAreas;

  #endregion // end of variable declarations

  #region Constructors

  static WeekPlannerForm() {
    commandHandlers = new AttributeCommandRouter(typeof(WeekPlannerForm), null, null);
  }

  #endregion

  #region Overridables

  protected override bool RouteFormCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handlingMode, object handlerArglist) {
    bool command_Handled = commandHandlers.Handle(this, command, handlingMode, handlerArglist);
    if (!command_Handled) command_Handled = base.RouteFormCommand(command, handlingMode, handlerArglist);
    return (command_Handled);
  } // end of RouteCommand frmatform override

  public override long GetCommandContextId() {
    return (long)Dalriza.Achieve.CommandContexts.WeeklyPlanningWizard;
  } // end of GetCommandContextId method

  protected override DialogResult VerifyClose() {
    return DialogResult.Yes;
  } // end of VerifyClose method

  protected override void InitializeFormControls() {
    AddStandardMenus(false, -1, false, true, false, true);
    AddWizardMenu(2, false, true);
    AddWizardMenuTool("ToolsGoalProgress", "&Goal Progress...");
    // Tab ids 0 to 4 follow the page order, and the introduction page is shown first.
    RegisterTab(0L, _introductionPage);
    RegisterTab(1L, _focusAreasPage);
    RegisterTab(2L, _timeChartPage);
    RegisterTab(3L, _commitmentsPage);
    RegisterTab(4L, _summaryPage);
    SetActiveTab(_introductionPage);
    base.InitializeFormControls();
  } // end of InitializeFormControls method

  protected override bool LoadFormGeneralData() {
    // The user's work and personal resources are made sure of before any list is built, as the
    // plan is kept per resource.
    Document.IssueResourceCheck();
    if (_mIsFirstLoad) {
      _mIsFirstLoad = false;
    }

    // Rebuilt on every load with two sort keys, then filled by Refresh.
    _appointmentList = new RecordSet(MainDatabase, null);
    _appointmentList.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
    _appointmentList.AddSort(StringDecoder.Decode("ᒲᓖᓙᓘᓛᓝᓊᓗᓌᓎ"), false);
    _appointmentList.Refresh();

    // The project list is built before commitments, because each new PIProjectCollection takes
    // _projects.
    _projects = new ProjectCollection(MainDatabase, null);
    _projects.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
    _projects.Refresh();

    ArrayList resources = new ArrayList();
    Document.GetUserResources().AddResources(resources);

    ScheduleNavigator navigator = new ScheduleNavigator();
    PIProjectCollection commitments;
    // Each resource's collection is added to the navigator before it loads; Reset runs only after
    // every source has been loaded.
    foreach (Resource resource in resources) {
      commitments = GetProjectTimeCommitments(resource);
      navigator.AddSource(commitments);
      commitments.Load();
    }
    navigator.Reset();
    _commitmentSet = navigator;
    return true;
  } // end of LoadFormGeneralData method

  protected override void SaveFormGeneralData() {
    base.SaveFormGeneralData();
    // Every cached collection is saved, not just those of the resources found on the last load.
    foreach (PIProjectCollection commitments in _timeCommitments.Values) {
      commitments.Save();
    }
    // Records the plan through the week's seventh day; a week starting on a Monday is planned
    // through that Sunday.
    Document.SetPlannedUntil(_weekStart.AddDays(6d));
  } // end of SaveFormGeneralData method

  protected override void UpdateDocumentViews() {
    if (Document != null) {
      Document.BeginUpdate();
      try {
        Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Model);
        Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Model);
      } finally {
        Document.EndUpdate();
      }
    }
  } // end of UpdateDocumentViews method

  protected override void Dispose(bool disposing) {
    if (disposing) {
      if (components != null) components.Dispose();

      if (_commitmentSet != null) {
        // Detaches the commitment sources from the navigator when the form is disposed.
        _commitmentSet.ClearSources();
        _commitmentSet = null;
      } // end of if
    } // end of if

    base.Dispose(disposing);
  }

  protected override UltraToolbarsManager ToolbarsManager => _tmgrUltraToolbarsManager;

  protected override UltraStatusBar StatusBar => _ultraStatusBar;

  protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip => _utabctrlTabStrip;

  protected override int ApplicationFormId => 190;

  #endregion // end of Overridables

  #region Public method group

  /// <summary>
  /// Drops the time, then steps back to the most recent firstDayOfWeek. A Wednesday (3) with Monday
  /// (1) first gives offset 2, so two days back. A Sunday (0) with Monday first gives offset -1, so
  /// AddDays(-1 - 7 + 2)... rather AddDays(1 - 7) = -6, which is the Monday six days before.
  /// </summary>
  public static DateTime GetWeekStart(DateTime date, DayOfWeek firstDayOfWeek) {
    date = date.Date;
    int dayOffset = (int)date.DayOfWeek - (int)firstDayOfWeek;
    if (date.DayOfWeek == firstDayOfWeek) return date;
    if (dayOffset > 0) return date.AddDays(-dayOffset);
    return date.AddDays(-dayOffset - 7);
  } // end of GetWeekStart method

  public virtual PIProjectCollection GetProjectTimeCommitments(Resource resource) {
    // Repeat calls for a resource return the same collection, so pages and SaveFormGeneralData all
    // see one set of edits.
    PIProjectCollection commitments = (PIProjectCollection)_timeCommitments[resource.ResourceId];
    if (commitments == null) {
      commitments = new PIProjectCollection(Document, _projects, resource, GetWeekStartDate(), this);
      // Any change to a collection marks the wizard dirty.
      commitments.Changed += delegate { SetDirty(true); };
      _timeCommitments[resource.ResourceId] = commitments;
    }
    return commitments;
  } // end of GetProjectTimeCommitments method

  public bool IsFocusArea(ResultArea resultArea) {
    return resultArea != null && _focusAreas.ContainsKey(resultArea.ResultAreaId);
  } // end of IsFocusArea method

  /// <summary>
  /// A null area is ignored, and the commitment set is rebuilt only when the area's membership
  /// actually changes, never for a repeat of the current state.
  /// </summary>
  public void SetFocusArea(ResultArea resultArea, bool isFocusArea) {
    if (resultArea == null) return;

    if (isFocusArea) {
      if (!_focusAreas.ContainsKey(resultArea.ResultAreaId)) {
        _focusAreas[resultArea.ResultAreaId] = true;
        GetCommitmentSet().Rebuild(true);
      }
    } else if (_focusAreas.ContainsKey(resultArea.ResultAreaId)) {
      _focusAreas.Remove(resultArea.ResultAreaId);
      GetCommitmentSet().Rebuild(true);
    }
  } // end of SetFocusArea method

  public void TypedInformationForm() {
    // Switches the wizard to the time chart page.
    SetActiveTab(_timeChartPage);
  } // end of TypedInformationForm method

  /// <summary>
  /// Goal Progress in the wizard: the goals due for a weekly review are stepped through for the
  /// planned week (a guess at the lost opener of the review dialog).
  /// </summary>
  [Command((long)Dalriza.Achieve.Commands.ToolsGoalProgress)]
  protected void OnGoalProgress(CommandInfo command) {
    using (ReviewScheduleDialog review = new ReviewScheduleDialog(Document, true, _weekStart)) {
      AppInfo.ShowDialog(review, this);
    }
  }

  public RecordSet GetAppointmentList() {
    return _appointmentList;
  }

  public DateTime GetWeekStartDate() {
    return _weekStart;
  }

  public ScheduleNavigator GetCommitmentSet() {
    return _commitmentSet;
  }

  public object GetSelectedObject() {
    return _selectedObject;
  }

  /// <summary>
  /// Set by the calendar page's selection and by the time chart picker; read back by the picker on
  /// load and on entry.
  /// </summary>
  public void SetSelectedObject(object selectedObject) {
    _selectedObject = selectedObject;
  }

  #endregion

} // End of WeekPlannerForm class.
