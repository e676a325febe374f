/*
 * Keeps one project's time commitment for one week in a resource's planner in its own fields
 * instead of a data row. An entry is built either from an existing ProjectTimeCommitment or from a
 * project, resource and week start, and SaveToDatabase writes the committed time, units and MVP
 * flag back, creating a ScheduleRecord when none is usable. Committed time and percentage are two
 * views of one value: setting either recomputes the other from the resource's available work time
 * in the week, except while the base record reports IsEdit. BeginEdit snapshots the editable
 * values, CancelEdit restores them and EndEdit ends the project's edit as well. Parent links are
 * kept as an id resolved through ParentCollection, and moving the entry between
 * PIProjectCollection instances unregisters it from the old one and registers it with the new one.
 */
using System;
using System.Collections;
using System.Reflection;

using Dalriza;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Outlook = Microsoft.Office.Interop.Outlook;

/// Represents the scheduling data of a project in the planner, including
/// its weekly time commitment and the resource it belongs to.
public partial class ProjectScheduleEntry : ScheduleRecordBase
{
	/// <summary>
	/// The project's id, which RecordId returns and by which the collection finds this entry.
	/// </summary>
	private Guid _entryId;
	/// <summary>
	/// Id of the parent entry in the same collection; Guid.Empty when the entry has no parent
	/// there.
	/// </summary>
	private Guid _parentId;
	private DateTime _startDate;
	private ProjectEntity _project;
	private Resource _parentPerson;
	/// <summary>
	/// Planner owner whose IsFocusArea decides whether the project's result area counts as focus.
	/// </summary>
	private ITimeCommitmentOwner _parentResultArea;
	private ProjectTimeCommitment _projectTimeCommitment;
	private TimeDuration _commitedAmount;
	private Dalriza.TimeDurationUnits _commitedAmountDurationUnits;
	private TimeDuration _effortRemaining;
	private Dalriza.TimeDurationUnits _effortRemainingDurationUnits;
	/// <summary>
	/// Holds the time already placed in appointments for this commitment, as summed by
	/// RefreshScheduledTime; TimeRemaining subtracts it from the committed amount.
	/// </summary>
	private TimeDuration _timeRemaining;
	/// <summary>
	/// Share of the week's available time, stored in the integer form PercentConverter converts to
	/// and from fractions.
	/// </summary>
	private int _actualDedication;
	/// <summary>
	/// Cached effective priority; a value below 1 means it is recomputed on the next
	/// LAPPriorityText read.
	/// </summary>
	private int _lapPriority;
	/// <summary>
	/// Cached block scheduling priority; -1 means it must be recomputed on the next read.
	/// </summary>
	private int _blockSchedulePriority = -1;
	private bool _isMVP;
	private bool _scheduled;
	private bool _expanded = true;
	/// <summary>
	/// True between BeginEdit and EndEdit or CancelEdit; IsEdit returns it, and CancelEdit restores
	/// the snapshots only while it is set.
	/// </summary>
	private bool _editing;
	private Hashtable _properties;
	/// <summary>
	/// Snapshots taken by BeginEdit for CancelEdit to restore.
	/// </summary>
	private int _oldCompleted;
	private TimeDuration _oldAllotted;
	private Dalriza.TimeDurationUnits _oldAllottedDU;
	private bool _oldIsMVP;
	private DateTime _oldDeadline;
	private ProjectStatus _oldStatus;
	private string _oldName;

	/// <summary>
	/// The entry of one week's time commitment of a project, in the planner of the given owner
	/// (the focus areas decide which of the project's result areas count as focus). The entry's id
	/// is its project's id, the key the planner's list finds entries by.
	/// </summary>
	public ProjectScheduleEntry(ITimeCommitmentOwner owner, ProjectTimeCommitment commitment)
	{
		_parentResultArea = owner;
		_projectTimeCommitment = commitment;
		_entryId = commitment.ProjectId;
		_project = commitment.Project;
		_parentPerson = commitment.Resource;
		_startDate = commitment.WeekStart;
		_commitedAmount = commitment.TimeCommitment;
		_commitedAmountDurationUnits = commitment.TimeCommitmentUnits;
		_isMVP = commitment.IsMVP;
		// Runs last because it needs the resource, week start and committed amount assigned above
		// to derive the percentage.
		OnSetAllotted();
	}

	/// <summary>
	/// The entry of a project that has no time commitment of the resource for the week yet;
	/// SaveToDatabase makes the commitment.
	/// </summary>
	public ProjectScheduleEntry(ITimeCommitmentOwner owner, ProjectEntity project, Resource resource, DateTime weekStart)
	{
		_parentResultArea = owner;
		_entryId = project.ProjectId;
		_project = project;
		_parentPerson = resource;
		_startDate = weekStart;
		// Committed amount and percentage keep their defaults until set.
		_commitedAmountDurationUnits = Dalriza.TimeDurationUnits.Hours;
	}

	public ProjectTimeCommitment GetTimeCommitment()
	{
		return _projectTimeCommitment;
	}

	/// <summary>
	/// Writes the entry's commitment (time, units, MVP) to its ProjectTimeCommitment record, making
	/// the record first if the project has none for the week, and returns the record's id (the tag
	/// of the appointments placed for it).
	/// </summary>
	public Guid SaveToDatabase()
	{
		// A commitment record is made when there is none or the held one is no longer valid.
		if (_projectTimeCommitment == null || !_projectTimeCommitment.IsValid)
		{
			// Without a valid project or a resource nothing is written and Guid.Empty is returned.
			if (_project == null || !_project.IsValid || _parentPerson == null) return Guid.Empty;
			_projectTimeCommitment = new ScheduleRecord(_project.Database);
			_projectTimeCommitment.ProjectId = _project.ProjectId;
			_projectTimeCommitment.ResourceId = _parentPerson.ResourceId;
			// Only the date part of the week start is stored.
			_projectTimeCommitment.WeekStart = _startDate.Date;
		}
		// Each value is compared first so that an unchanged value is not assigned to the record.
		if (_projectTimeCommitment.TimeCommitment.TotalMinutes != _commitedAmount.TotalMinutes)
			_projectTimeCommitment.TimeCommitment = _commitedAmount;
		if (_projectTimeCommitment.TimeCommitmentUnits != _commitedAmountDurationUnits)
			_projectTimeCommitment.TimeCommitmentUnits = _commitedAmountDurationUnits;
		if (_projectTimeCommitment.IsMVP != _isMVP)
			_projectTimeCommitment.IsMVP = _isMVP;
		return _projectTimeCommitment.ProjectTimeCommitmentId;
	}

	/// <summary>
	/// The work time of the entry's resource in the entry's week, after its calendar.
	/// </summary>
	protected virtual TimeDuration GetAvailableTime()
	{
		TimeDuration available = new TimeDuration(0);
		if (_parentPerson == null || !_parentPerson.IsValid) return available;
		CalendarRecord calendar = _parentPerson.Calendar;
		// Sums seven days from the start date, each day's work time passed through the resource's
		// calendar; without a valid resource the total is zero.
		for (int day = 0; day < 7; day++)
		{
			DateTime date = _startDate.Date.AddDays(day);
			available.Add(_parentPerson.ApplyCalendarHours(date, calendar, _parentPerson.GetDayWorkTime(date.DayOfWeek), 10000, 10000));
		}
		return available;
	}

	/// <summary>
	/// The committed time changed: the percentage follows as its share of the resource's time in
	/// the week.
	/// </summary>
	private void OnSetAllotted()
	{
		int available = GetAvailableTime().TotalMinutes;
		// Example: 2400 available minutes and 600 committed give the fraction 0.25, converted by
		// PercentConverter; with no available time the percentage is 0, avoiding a division by
		// zero.
		_actualDedication = (available > 0) ? PercentConverter.FractionToBasisPoints((double)_commitedAmount.TotalMinutes / available) : 0;
	}

	/// <summary>
	/// The percentage changed: the committed time follows as that share of the resource's time in
	/// the week.
	/// </summary>
	private void OnSetEffortCompleted()
	{
		int available = GetAvailableTime().TotalMinutes;
		// Inverse of OnSetAllotted: 2400 available minutes at a fraction of 0.25 give 600 minutes,
		// rounded to whole minutes.
		_commitedAmount = new TimeDuration((int)Math.Round(available * PercentConverter.BasisPointsToFraction(_actualDedication)));
	}

	/// <summary>
	/// The entry has no row: its parent is the entry of its nearest ancestor project in the list.
	/// </summary>
	public override void RestoreParentState(object state)
	{
		// Any state that is not a valid id clears the parent, so HasPotentialParentInCollection
		// then returns false.
		_parentId = DataRecord.IsValidId(state) ? (Guid)state : Guid.Empty;
	}

	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(_parentId);
	}

	public virtual DataRecord FindParentInCollection(RecordListBase collection)
	{
		if (DataRecord.IsValidId(_parentId))
		{
			return collection.FindRecordMatchingId(_parentId);
		}
		return null;
	}

	public override bool IsEdit
	{
		get { return _editing; }
	}

	public override RecordListBase ParentCollection
	{
		get { return base.ParentCollection; }
		set
		{
			// The old collection is read before the base value changes so the entry is
			// unregistered from it before being registered with the new one.
			PIProjectCollection collection = base.ParentCollection as PIProjectCollection;
			if (collection != null) collection.RegisterEntry(this, false);
			base.ParentCollection = value;
			collection = value as PIProjectCollection;
			if (collection != null) collection.RegisterEntry(this, true);
		}
	}

	public override object RecordId
	{
		get { return this.GetEntryId(); }
	}

	public override object ParentId
	{
		get { return _parentId; }
	}

	public override DataRecord ParentRecord
	{
		get
		{
			// Resolves the parent id in the current collection on each read; null without a
			// collection or a valid parent id.
			if (ParentCollection != null && DataRecord.IsValidId(_parentId))
			{
				return ParentCollection.FindRecordMatchingId(_parentId);
			}
			return null;
		}
		set
		{
			SetParent(value);
		}
	}

	public override int RecordType
	{
		get { return 0; }
	}

	public DateTime GetStartDate()
	{
		return _startDate;
	}

	public void SetStartDate(DateTime value)
	{
		_startDate = value;
	}

	public Guid GetEntryId()
	{
		return _entryId;
	}

	public void SetEntryId(Guid value)
	{
		_entryId = value;
	}

	public ProjectEntity GetProjectTask()
	{
		// An invalid project is reported as null.
		if (_project == null || !_project.IsValid) return null;
		return _project;
	}

	public void SetProjectTask(ProjectEntity value)
	{
		_project = value;
	}

	public Resource GetResource()
	{
		return _parentPerson;
	}

	public void SetResource(Resource value)
	{
		_parentPerson = value;
	}

	public Guid GetParentId()
	{
		return _parentId;
	}

	public void SetParentId(Guid value)
	{
		_parentId = value;
		ParentChanged();
	}

	public TimeDuration GetCommittedTime()
	{
		return _commitedAmount;
	}

	public void SetCommittedTime(TimeDuration value)
	{
		// Changes are detected by total minutes only, so a value of equal length raises no
		// DataChanged.
		if (_commitedAmount.TotalMinutes != value.TotalMinutes)
		{
			_commitedAmount = value;
			// While the base record is in edit the percentage is not recomputed from the new time.
			if (!base.IsEdit) OnSetAllotted();
			this.OnDataChanged();
		}
	}

	public Dalriza.TimeDurationUnits GetTimeUnits()
	{
		return _commitedAmountDurationUnits;
	}

	public void SetTimeUnits(Dalriza.TimeDurationUnits value)
	{
		if (_commitedAmountDurationUnits != value)
		{
			_commitedAmountDurationUnits = value;
			this.OnDataChanged();
		}
	}

	/// <summary>
	/// Carries the entry's expansion state and name together for one grid cell; the
	/// NameLevelExpansionCombo setter applies both back.
	/// </summary>
	public class NameExpansionCombo : DataRecord.GridRecord
	{
		public NameExpansionCombo(ProjectScheduleEntry entry)
			: base(entry.GetIsExpanded(), entry.Name, entry)
		{
		}
	}

	public class ProjectEntryTag
	{
		public ProjectEntryTag()
		{
		}
	}

	[Label("ProjectName")]
	public virtual NameExpansionCombo NameLevelExpansionCombo
	{
		get
		{
			return new NameExpansionCombo(this);
		}
		set
		{
			if (value != null)
			{
				SetIsExpanded(value.IsExpanded);
				if ( (_project != null) && _project.IsValid )
				{
					_project.Name = value.Name;
				}
			}
			else
			{
				// A null value resets the entry to expanded.
				SetIsExpanded(true);
			}
		}
	}

	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(GetPriority());
		}
		set
		{
			if( _project != null && _project.IsValid )
			{
				_project.PriorityText = value;
				// Clearing the cached effective priority makes LAPPriorityText recompute it after
				// the priority change.
				_lapPriority = 0;
			}
		}
	}

	[Label("LAPPriorityText")]
	public virtual string LAPPriorityText
	{
		get
		{
			if ( _project != null && _project.IsValid )
			{
				// A focus project shows its own priority; any other shows its effective priority,
				// computed once and cached in _lapPriority.
				if (_project.Focus)
				{
					return ScheduleRecordBase.PriorityToText(_project.GetPriority());
				}
				if (_lapPriority < 1)
				{
					_lapPriority = _project.GetEffectivePriority(true, true);
				}
				return ScheduleRecordBase.PriorityToText(_lapPriority);
			}
			else
			{
				return String.Empty;
			}
		}
	}

	public string Name
	{
		get
		{
			if (_project == null || !_project.IsValid) return String.Empty;
			else return _project.Name;
		}
	}

	public string ResourceName
	{
		get
		{
			if (_parentPerson == null || !_parentPerson.IsValid) return String.Empty;
			else return _parentPerson.ResourceName;
		}
	}

	[Label("EffortLeftText")]
	public virtual string EffortLeftText
	{
		get
		{
			return _effortRemaining.FormatWithUnitNameDefault(_effortRemainingDurationUnits);
		}
	}

	[Label("ResultAreaName")]
	public virtual string ResultAreaName
	{
		get
		{
			if ( (_project != null) && _project.IsValid )
			{
				ResultArea ra = _project.ResultArea;
				if (ra != null)
				{
					// Result areas the owner treats as focus are shown through a format string
					// instead of the plain name.
					if ( (_parentResultArea != null) && _parentResultArea.IsFocusArea(ra) )
					{
						return String.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒑᒯᒪᒒ"), ra.Name);
					}
					else
					{
						return ra.Name;
					}
				}
				else return String.Empty;
			}
			else
			{
				return String.Empty;
			}
		}
	}

	[Label("TimeCommitmentText")]
	public virtual string TimeCommitmentText
	{
		get
		{
			return _commitedAmount.FormatWithUnitNameDefault( _commitedAmountDurationUnits );
		}
		set
		{
			Dalriza.TimeDurationUnits durationUnits;
			// The parsed text yields both the duration and its units; each setter raises
			// DataChanged only if its value changed.
			this.SetCommittedTime(TimeDuration.ParseWithFlags(value, out durationUnits, false, true));
			this.SetTimeUnits(durationUnits);
		}
	}

	[Label("ScheduleStatus")]
	public virtual string ScheduleStatus
	{
		get
		{
			if ( (_project == null) || !_project.IsValid )
			{
				return String.Empty;
			}
			else
			{
				return _project.ScheduleStatusText;
			}
		}
	}

	[Label("Deadline")]
	public virtual DateTime Deadline
	{
		// Write-only; the value is passed to the project only when it is valid.
		set
		{
			if ( (_project != null) && _project.IsValid )
			{
				_project.Deadline = value;
			}
		}
	}

	public int GetPercentage()
	{
		return _actualDedication;
	}

	public void SetPercentage(int value)
	{
		if (_actualDedication != value)
		{
			_actualDedication = value;
			// While the base record is in edit the committed time is not recomputed from the new
			// percentage.
			if (!base.IsEdit) OnSetEffortCompleted();
			this.OnDataChanged();
		}
	}

	public double GetPercentageFraction()
	{
		return PercentConverter.BasisPointsToFraction(this.GetPercentage());
	}

	public void SetPercentageFraction(double value)
	{
		this.SetPercentage(PercentConverter.FractionToBasisPoints(value));
	}

	[Label("PercentageText")]
	public virtual string PercentageText
	{
		get
		{
			return PercentConverter.FormatPercentWhole(this.GetPercentage());
		}
		set
		{
			this.SetPercentage(PercentConverter.ParsePercent(value));
		}			
	}

	public PIProjectCollection PIProjectCollection
	{
		get { return this.ParentCollection as PIProjectCollection;	}
	}

	public bool GetIsExpanded()
	{
		return _expanded;
	}

	public void SetIsExpanded(bool value)
	{
		_expanded = value;
	}

	[Label("IsMVP")]
	public virtual bool IsMVP
	{
		get { return _isMVP; }
		set
		{
			if (value != _isMVP)
			{
				_isMVP = value;
				// MVP status adds to the block scheduling priority, so its cache is cleared.
				this.ResetBlockSchedulePriority();
				this.OnDataChanged();
			}
		}
	}

	[Label("Status")]
	public virtual int Status
	{
		get
		{
			if ( (_project == null) || !_project.IsValid )
			{
				return 0;
			}
			else
			{
				return _project.StatusAsint;
			}
		}
		set
		{
			if ( (_project != null) && _project.IsValid )
			{
				_project.StatusAsint = value;
			}
		}
	}

	[Label("AbbreviatedStatusText")]
	public virtual string AbbreviatedStatusText
	{
		get
		{
			if ( (_project == null) || !_project.IsValid )
			{
				return StringDecoder.Decode("ᒷᒼ");
			}
			else
			{
				return _project.AbbreviatedStatusText;
			}

		}
		set
		{
			if ( (_project != null) && _project.IsValid )
			{
				_project.AbbreviatedStatusText = value;
			}
		}
	}

	[Label("TaskCountText")]
	public virtual string TaskCountText
	{
		get
		{
			if ( (_project == null) || !_project.IsValid )
			{
				return StringDecoder.Decode("ᒙ");
			}
			else
			{
				return _project.ActiveTaskCountText;
			}
		}
	}

	[Label("ResultAreaCategory")]
	public virtual string ResultAreaCategory
	{
		get
		{
			if ( (_project != null) && _project.IsValid )
			{
				ResultArea ra = _project.ResultArea;
				if ( (ra != null) && ra.IsValid)
				{
					return ra.CategoryName;
				}
			}
			return StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ");
		}
	}

	public virtual int BlockSchedulePriority
	{
		get
		{
			// Returns the cached value until ResetBlockSchedulePriority sets it back to -1.
			if ( _blockSchedulePriority >= 0)
			{
				return _blockSchedulePriority;
			}
			int priority = 0;
			int mvpComponent = 0;
			int focusComponent = 0;
			if ( (_project != null) && _project.IsValid )
			{
				double priorityMultiplier = GetBlockSchedulingPriorityMultiplier(_project);
				ResultArea ra = _project.ResultArea;
				if (this.IsMVP)
				{
					mvpComponent = 5000;
				}
				if ( (ra != null) && (_parentResultArea != null) && _parentResultArea.IsFocusArea(ra) )
				{
					focusComponent = 2500;
				}
				// Example: an MVP project in a focus area with a multiplier of 0.5 gives (10000 +
				// 5000 + 2500) × 0.5 = 8750; an invalid project gives 0, which is cached too.
				priority = (int) ((10000 + mvpComponent + focusComponent) * priorityMultiplier);
			}
			_blockSchedulePriority = priority;
			return priority;
		}
	}

	public virtual  bool Scheduled
	{
		get { return _scheduled; }
		set { _scheduled = value; }
	}

	public virtual bool HasUnscheduledTime
	{
		get
		{
			// True when less time is placed in appointments than is committed.
			return this._timeRemaining.TotalMinutes < _commitedAmount.TotalMinutes;
		}
	}

	public virtual bool HasCommittedTime
	{
		get
		{
			return _commitedAmount.HasValue;
		}
	}

	public virtual TimeDuration TimeRemaining
	{
		get
		{
			// Committed minutes minus minutes already placed: 600 committed with 240 scheduled
			// gives 360.
			return new TimeDuration(_commitedAmount.TotalMinutes - _timeRemaining.TotalMinutes);
		}
	}

	public virtual string TimeRemainingText
	{
		get
		{
			return this.TimeRemaining.FormatWithUnitName( Dalriza.TimeDurationUnits.Minutes, 2 );

		}
	}

	#region PI data change monitoring

	public override void BeginEdit()
	{
		// Snapshots the entry's values, and the project's deadline, status and name, so CancelEdit
		// can put them back.
		_editing = true;
		base.BeginEdit();
		_oldCompleted = _actualDedication;
		_oldAllotted = _commitedAmount;
		_oldAllottedDU = _commitedAmountDurationUnits;
		_oldIsMVP = _isMVP;
		if ( (_project != null) && _project.IsValid )
		{
			_project.BeginEdit();
			_oldDeadline = _project.Deadline;
			_oldStatus = _project.Status;
			_oldName = _project.Name;
		}
	}

	public override void CancelEdit()
	{
		base.CancelEdit();
		// Restores only when an edit was begun, then clears the cached priority because the MVP
		// flag may have changed back.
		if (_editing)
		{
			_actualDedication = _oldCompleted;
			_commitedAmount = _oldAllotted;
			_commitedAmountDurationUnits = _oldAllottedDU;
			_isMVP = _oldIsMVP;
			this.ResetBlockSchedulePriority();
			if ( (_project != null) && _project.IsValid )
			{
				_project.CancelEdit();
				// Project values are reassigned after the project's own CancelEdit.
				_project.Deadline = _oldDeadline;
				_project.Status = _oldStatus;
				_project.Name = _oldName;
			}
			_editing = false;
		}
	}

	public override void EndEdit(bool success)
	{
		base.EndEdit(success);
		_editing = false;
		if ( (_project != null) && _project.IsValid )
		{
			// Ends the project's edit, passing true to it.
			_project.EndEdit(true);
		}
	}

	// Links this entry to the entry of the nearest ancestor project found
	// in the collection.
	public virtual void InitializeParentInfo()
	{
		if ( (_project != null) && _project.IsValid && (this.PIProjectCollection != null) )
		{
			if (_project.HasPotentialParentInCollection())
			{
				Guid potentialParentId = _project.ParentProjectId;
				ProjectEntity tp = _project.ParentProject;
				// Looks first for an entry of the direct parent project.
				ProjectScheduleEntry po = this.PIProjectCollection.GetPIProjectFromId(_project.ParentProjectId);
				// Loop through all ancestors until the parent is found.
				if( po == null && DataRecord.IsValidId(potentialParentId) )
				{
					// Walks up the ancestor projects until one has an entry in the collection; if
					// the chain ends first, the entry gets no parent. Example: with the
					// grandparent listed but not the parent, the entry attaches to the
					// grandparent's entry.
					while (po == null && tp != null)
					{
						tp = tp.ParentProject; 
						if (tp != null)
						{
							po = this.PIProjectCollection.GetPIProjectFromId(tp.ProjectId);
						}
						else
						{
							po = null;
							break;
						}
					}
				}
				SetParent(po);
			}
			else
			{
				SetParent(null);
			}
		}
	}

	public override void SetExpansionState(bool expanded)
	{
		SetIsExpanded(expanded);
	}

	public override bool GetExpansionState()
	{
		return  GetIsExpanded();
	}

	public override System.Int32 GetPriority()
	{
		if ( (_project != null) && _project.IsValid )
		{
			return _project.Priority;
		}
		else
		{
			// Fallback priority when there is no valid project.
			return 100000;
		}
	}
	public override System.Boolean GetPriorityCompleted()
	{
		return (_project != null) && _project.IsValid && _project.GetPriorityCompleted();
	}
	/// <summary>
	/// Called when the scheduler determines that it needs to be refreshed.
	/// </summary>
	public virtual void RefreshScheduledTime(CalendarSource outlook)
	{
		// Starts from zero each refresh; without a commitment record the scheduled time stays
		// zero.
		this._timeRemaining.Reset();
		if (this._projectTimeCommitment != null)
		{
			Guid ptcid = _projectTimeCommitment.ProjectTimeCommitmentId;
			DateTime start = this.GetStartDate();
			// Appointments from the week start through the sixth day after it.
			ArrayList pip = outlook.GetAppointmentsInRange(start, start.AddDays(6));
			foreach ( ScheduleWeekViewItem pi in pip )
			{
				// Only appointments tagged with this commitment's id count toward the scheduled
				// time.
				if ( pi.AppointmentPTCTag.Equals(ptcid) )
				{
					this._timeRemaining.Add(new TimeDuration(pi.GetDuration()));
				}
			}
		}
	}

	/// <summary>
	/// Returns an array containing the child records for this record, as per
	/// our data relationships
	/// </summary>
	public override System.Collections.ArrayList GetChildRecords()
	{
		if ( this.ParentCollection != null )
		{
			// Children are resolved by the collection; without one the list is empty.
			return ParentCollection.GetChildrenInCollection(this);
		}
		else
		{
			return new ArrayList(0);
		}
	}
	#endregion //PI Data Change monitoring

	public void ResetBlockSchedulePriority()
	{
		_blockSchedulePriority = -1;
	}

	public override PropertyInfo GetProperty(string tableFieldName)
	{
		if (_properties == null)
		{
			// The property map is built once per instance by reflecting over the runtime type,
			// then reused.
			_properties = new Hashtable();
			DataRecord.CollectProperties(_properties, this.GetType());
		}
		return (PropertyInfo)_properties[tableFieldName];
	}

	protected virtual double GetBlockSchedulingPriorityMultiplier(ProjectEntity tp)
	{
		// The multiplier is the product of the weights of the project and each ancestor project,
		// then of its result area and each ancestor area; weights of 0.9 and 0.8 give 0.72. An
		// invalid project gives 1.0.
		if (tp == null || !tp.IsValid) return 1.0;
		ResultArea ra = tp.ResultArea;
		double priorityMultiplier = 1.0;
		int priority = 0;
		while (tp != null)
		{
			priority = tp.Priority;
			priorityMultiplier = priorityMultiplier * (GetPriorityWeight(priority));
			tp = tp.ParentProject;
		}
		while (ra != null)
		{
			priority = ra.Priority;
			priorityMultiplier = priorityMultiplier * (GetPriorityWeight(priority));
			ra = ra.ParentResultArea;
		}
		return priorityMultiplier;
	}

	protected double GetPriorityWeight(int priority)
	{
		// Within the low range, priority 1 weighs 1.0, action priorities 0.99, and others 1 − 0.25
		// × priority / 2500, so 1000 gives 0.9; outside it the weight is 1 − priority / 10100, so
		// 5050 gives 0.5.
		Dalriza.Record.PriorityRange priorityRange = DataRecord.GetPriorityRange(priority);
		double priorityValue = priority; 
		if (priorityRange == PriorityRange.Low)
		{
			if (priority == 1)
				return 1.0;
			if (DataRecord.IsActionPriority(priority))
				return .99;
			return 1.0 - (.25) * (priorityValue/2500);
		}
		return 1.0 - 1.0 * (priorityValue/10100);
	}

	#region Public Properties and Events

	/// <summary>
	/// DataChanged Event notifies a change of this entry
	/// </summary>
	public event EventHandler DataChanged;
	protected virtual void OnDataChanged()
	{
		// Raised only when at least one handler is attached.
		if (this.DataChanged != null) DataChanged(this, EventArgs.Empty);
	}
	#endregion //Properties and Events

	public bool IsPrivate()
	{
		// An entry is private when its valid project's sensitivity is anything other than Normal.
		return _project != null && _project.IsValid && !(_project.Sensitivity == ProjectSensitivity.Normal);
	}
}
