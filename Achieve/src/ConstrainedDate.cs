/*
 * Holds a date that can be fenced by an optional earliest (backward) and latest (forward) day. It
 * also holds three undo actions that snapshot a task's or project's expected effort, result area
 * or actuals, and a sorted child list for outline nodes. Each undo action captures the old values
 * when it is constructed. On Undo it saves the current values before writing the old ones back, so
 * Redo can restore them. Every action works on the entity's MainInstance, not the object passed
 * in. The child collection keeps its ArrayList ordered by an OutlineSorter using binary-search
 * insertion and links each child back through SetParent.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalriza;
using Dalriza.Achieve.PTA;

#region ConstrainedDate

/// <summary>
/// Limits compare by date part only, and each limit is honoured only while its bit is set in
/// m_ConstraintType. A limit field whose flag is clear is ignored whatever it holds.
/// </summary>
public class ConstrainedDate
{
	private DateTime m_Date;
	private DateConstraintType m_ConstraintType;
	/// <summary>
	/// Inclusive day limits, stored without a time part by ApplyConstraint and ResetConstraints, so
	/// comparing them against a value's Date works at day granularity.
	/// </summary>
	private DateTime m_BackwardDate;
	private DateTime m_ForwardDate;

	/// <summary>
	/// Starts at today's date with a zero time of day.
	/// </summary>
	public ConstrainedDate() {
		m_Date = DateTime.Today;
	}
	public ConstrainedDate(DateTime date) {
		m_Date = date;
	}
	/// <summary>
	/// Copies the flags and both limits, so the copy is clamped the same way; the fields are value
	/// types, so later changes to either object do not affect the other.
	/// </summary>
	public ConstrainedDate(ConstrainedDate copyFrom) {
		m_Date = copyFrom.m_Date;
		m_ConstraintType = copyFrom.m_ConstraintType;
		m_BackwardDate = copyFrom.m_BackwardDate;
		m_ForwardDate = copyFrom.m_ForwardDate;
	}
	/// <summary>
	/// Besides clearing the flags, widens both limits to the full DateTime range, so a flag later
	/// switched back on through Constraint does not revive an old, narrower limit.
	/// </summary>
	public void ResetConstraints() {
		m_ConstraintType = DateConstraintType.None;
		m_ForwardDate = DateTime.MaxValue.Date;
		m_BackwardDate = DateTime.MinValue.Date;
	}
	/// <summary>
	/// Goes through the Date setter, so the result is clamped on both sides and the time of day is
	/// kept; a negative value moves back.
	/// </summary>
	public void MoveForwardDays(double days) {
		this.Date = m_Date.AddDays(days);
	}
	/// <summary>
	/// Only the date part of the argument is compared: with a limit of day 10, day 10 at 18:00
	/// passes because its Date equals the limit.
	/// </summary>
	public bool IsWithinForwardLimit(DateTime on) {
		// If not constrained, then always return true.
		if (!this.IsForwardConstrained) {
			return true;
		}
		// Make sure our value <= the forward constrained date
		return (on.Date <= m_ForwardDate);
	}
	/// <summary>
	/// Tests the move without changing m_Date; the time of day cannot make the test fail because
	/// only the date part is compared.
	/// </summary>
	public bool CanMoveForwardDays(double days) {
		if (!this.IsForwardConstrained) {
			return true;
		}
		return this.IsWithinForwardLimit(m_Date.AddDays(days));
	}
	public bool IsWithinBackwardLimit(DateTime on) {
		// If not constrained, then always return true.
		if (!this.IsBackwardConstrained) {
			return true;
		}
		// Make sure our value >= the backward constrained date
		return (on.Date >= m_BackwardDate);
	}
	/// <summary>
	/// The count is negated before the check: a date on day 5 moved back 3 days is tested as day 2
	/// against the backward limit.
	/// </summary>
	public bool CanMoveBackwardDays(double days) {
		if (!this.IsBackwardConstrained) {
			return true;
		}
		return this.IsWithinBackwardLimit(m_Date.AddDays(-days));
	}
	/// <summary>
	/// Clamps against the forward limit only, unlike the Date setter; a value past the limit is
	/// replaced by the limit itself at midnight, so its time of day is lost.
	/// </summary>
	public void SetDateForward(DateTime on) {
		if (this.IsForwardConstrained) {
			if (on.Date > m_ForwardDate) {
				m_Date = m_ForwardDate;
			} else {
				m_Date = on;
			}
		} else {
			m_Date = on;
		}
	}
	public void MoveForwardDateOnly(double days) {
		MoveForward(days, false);
	}
	/// <summary>
	/// With keepTime false the target is truncated to midnight before clamping: day 3 at 14:00 plus
	/// 1.5 days is day 5 at 02:00, stored as day 5 at 00:00.
	/// </summary>
	public void MoveForward(double days, bool keepTime) {
		this.SetDateForward((keepTime) ? m_Date.AddDays(days) : m_Date.AddDays(days).Date);
	}
	/// <summary>
	/// Mirror of SetDateForward: clamps against the backward limit only, and an earlier value
	/// becomes the limit at midnight.
	/// </summary>
	public void SetDateBackward(DateTime on) {
		if (this.IsBackwardConstrained) {
			if (on.Date < m_BackwardDate) {
				m_Date = m_BackwardDate;
			} else {
				m_Date = on;
			}
		} else {
			m_Date = on;
		}
	}
	public void MoveBackwardDays(double days) {
		MoveBackward(days, false);
	}
	/// <summary>
	/// Subtracts the days, then optionally drops the time before clamping against the backward
	/// limit.
	/// </summary>
	public void MoveBackward(double days, bool keepTime) {
		this.SetDateBackward((keepTime) ? m_Date.AddDays(-days) : m_Date.AddDays(-days).Date);
	}

	/// <summary>
	/// Limits only ever narrow. With a backward limit of day 5, a new day 3 leaves it at day 5,
	/// while day 7 moves it to day 7. A type carrying both bits sets both limits to the same day
	/// and pins the window. m_Date is not re-clamped here, so it can sit outside the new window
	/// until it is next set.
	/// </summary>
	public void ApplyConstraint(DateConstraintType dateConstraintType, DateTime dateConstraint) {
		// Safely adjust any Backward or Forward constraints.  Constraints are cummulative, so
		// the width of the date window can only be security narrowed with each added constraint.
		if ((dateConstraintType & DateConstraintType.Backward) != 0) {
			// If the new constraint is not closer than our beginning, use the new date
			if (IsBackwardConstrained) {
				if (m_BackwardDate < dateConstraint.Date) {
					m_BackwardDate = dateConstraint.Date;
				}
			} else {
				// The first backward constraint is taken as given, because the field may still
				// hold a value left from before the flag was set.
				m_BackwardDate = dateConstraint.Date;
			}
			// Set our date constraint flags
			m_ConstraintType |= DateConstraintType.Backward;
		}
		if ((dateConstraintType & DateConstraintType.Forward) != 0) {
			// If the new constraint is not closer than our ending, use the new date
			if (IsForwardConstrained) {
				// Keeps the earlier of the two forward days, so the window can only shrink from
				// the top.
				if (m_ForwardDate > dateConstraint.Date) {
					m_ForwardDate = dateConstraint.Date;
				}
			} else {
				m_ForwardDate = dateConstraint.Date;
			}
			// Set our date constraint flags
			m_ConstraintType |= DateConstraintType.Forward;
		} 
	}

	/// <summary>
	/// The backward limit is checked first and the forward limit second. If the limits cross, the
	/// forward limit wins: with backward day 8, forward day 6 and value day 7, the result is day 6.
	/// A value inside the window keeps its time of day, while a clamped one becomes midnight.
	/// </summary>
	public DateTime Date {
		get { return m_Date; }
		set {
			DateTime newDate = value;
			if (this.IsBackwardConstrained && (value.Date < m_BackwardDate)) {
				newDate = m_BackwardDate;
			}
			if (IsForwardConstrained && (value.Date > m_ForwardDate)) {
				newDate = m_ForwardDate;
			}
			m_Date = newDate;
		}
	}

	/// <summary>
	/// Replaces the flags without touching the limit fields, so setting a bit here turns on
	/// whatever day that field already holds.
	/// </summary>
	public DateConstraintType Constraint {
		get { return m_ConstraintType; }
		set { m_ConstraintType = value; }
	}

	public bool IsForwardConstrained {
		get { return ((m_ConstraintType & DateConstraintType.Forward) != 0); }
	}

	public bool IsBackwardConstrained {
		get { return ((m_ConstraintType & DateConstraintType.Backward) != 0); }
	}
}
#endregion ConstrainedDate

#region ExpectedEffortUndoCommand

/// <summary>
/// Must be constructed before the edit, because it reads the expected costs and efforts from the
/// record passed in as the values Undo restores.
/// </summary>
public	class ExpectedEffortUndoCommand : UndoAction
{
	private TaskRecord m_MainInstance;

	private TimeDuration m_ExpectedEffortLow;
	private TimeDuration m_ExpectedEffortBest;
	private TimeDuration m_ExpectedEffortHigh;

	private TimeDurationUnits m_ExpectedEffortLowUnits;
	private TimeDurationUnits m_ExpectedEffortBestUnits;
	private TimeDurationUnits m_ExpectedEffortHighUnits;

	private decimal m_ExpectedCostLow;
	private decimal m_ExpectedCostHigh;

	/// <summary>
	/// Filled only by Undo from the values present at that moment, so Redo restores correct values
	/// only after an Undo has run.
	/// </summary>
	private TimeDuration m_AdjNewExpectedEffortLow;
	private TimeDuration m_AdjNewExpectedEffortBest;
	private TimeDuration m_AdjNewExpectedEffortHigh;

	private TimeDurationUnits m_AdjNewExpectedEffortLowUnits;
	private TimeDurationUnits m_AdjNewExpectedEffortBestUnits;
	private TimeDurationUnits m_AdjNewExpectedEffortHighUnits;

	private decimal m_AdjNewExpectedCostLow;
	private decimal m_AdjNewExpectedCostHigh;

	public ExpectedEffortUndoCommand(TaskRecord mainInstance)
	{
		// The main instance must itself be a TaskRecord; otherwise the cast throws
		// InvalidCastException.
		m_MainInstance = (TaskRecord)mainInstance.MainInstance;

		m_ExpectedCostHigh = mainInstance.ExpectedCostHigh;
		m_ExpectedCostLow = mainInstance.ExpectedCostLow;
		m_ExpectedEffortBest = mainInstance.ExpectedEffortBest;
		m_ExpectedEffortBestUnits = mainInstance.ExpectedEffortBestUnits;
		m_ExpectedEffortHigh = mainInstance.ExpectedEffortHigh;
		m_ExpectedEffortHighUnits = mainInstance.ExpectedEffortHighUnits;
		m_ExpectedEffortLow = mainInstance.ExpectedEffortLow;
		m_ExpectedEffortLowUnits = mainInstance.ExpectedEffortLowUnits;
	}

	/// <summary>
	/// A missing or invalid main instance disables both Undo and Redo.
	/// </summary>
	public override bool CanUndo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}

	public override bool Undo()
	{
		if (this.CanUndo()) {
			TaskRecord im = m_MainInstance;

			// Reads the current values before overwriting them, so Redo can put back exactly what
			// this Undo replaces.
			m_AdjNewExpectedCostHigh = im.ExpectedCostHigh;
            m_AdjNewExpectedCostLow = im.ExpectedCostLow;
            m_AdjNewExpectedEffortBest = im.ExpectedEffortBest;
            m_AdjNewExpectedEffortBestUnits = im.ExpectedEffortBestUnits;
            m_AdjNewExpectedEffortHigh = im.ExpectedEffortHigh;
            m_AdjNewExpectedEffortHighUnits = im.ExpectedEffortHighUnits;
            m_AdjNewExpectedEffortLow = im.ExpectedEffortLow;
            m_AdjNewExpectedEffortLowUnits = im.ExpectedEffortLowUnits;
			
			// Back out the changes to this Dim now.
			im.ExpectedCostHigh = m_ExpectedCostHigh;
			im.ExpectedCostLow = m_ExpectedCostLow;
			im.ExpectedEffortBest = m_ExpectedEffortBest;
			im.ExpectedEffortBestUnits = m_ExpectedEffortBestUnits;
			im.ExpectedEffortHigh = m_ExpectedEffortHigh;
			im.ExpectedEffortHighUnits = m_ExpectedEffortHighUnits;
			im.ExpectedEffortLow = m_ExpectedEffortLow;
			im.ExpectedEffortLowUnits = m_ExpectedEffortLowUnits;
		}
		return false;
	}
	public override bool CanRedo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}
	public override bool Redo()
	{
		if (this.CanRedo()) {
			TaskRecord im = m_MainInstance;

			// Put the changes back now for this Dim.
			im.ExpectedCostHigh = m_AdjNewExpectedCostHigh;
			im.ExpectedCostLow = m_AdjNewExpectedCostLow;
			im.ExpectedEffortBest = m_AdjNewExpectedEffortBest;
			im.ExpectedEffortBestUnits = m_AdjNewExpectedEffortBestUnits;
			im.ExpectedEffortHigh = m_AdjNewExpectedEffortHigh;
			im.ExpectedEffortHighUnits = m_AdjNewExpectedEffortHighUnits;
			im.ExpectedEffortLow = m_AdjNewExpectedEffortLow;
			im.ExpectedEffortLowUnits = m_AdjNewExpectedEffortLowUnits;
		}
		return false;
	}
}
#endregion ExpectedEffortUndoCommand

#region ResultAreaUndoCommand

/// <summary>
/// The old result area id is passed in because the project already holds the new one, while the
/// parent project id is read from the project at construction time.
/// </summary>
public class ResultAreaUndoCommand : UndoAction
{
	private ProjectEntity m_MainInstance;
	private object m_OldResultAreaId;
	private Guid m_OldParentProjectId;
	private object m_AdjNewResultAreaId;
	private Guid m_AdjNewParentProjectId;

	public ResultAreaUndoCommand(ProjectEntity project, object oldResultAreaId)
	{
		m_MainInstance = (ProjectEntity)project.MainInstance;
		m_OldResultAreaId = oldResultAreaId;
		m_OldParentProjectId = project.ParentProjectId;
	}
	public override bool CanUndo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}
	public override bool Undo()
	{
		if (this.CanUndo()) {
			ProjectEntity project = m_MainInstance;
			// Saved as an object from ResultAreaId, so Redo's unboxing needs that property to hold
			// a Guid.
			m_AdjNewResultAreaId = project.ResultAreaId;
			m_AdjNewParentProjectId = project.ParentProjectId;
			
			// Unboxing requires the stored object to be a boxed Guid; a null or any other type
			// throws.
			project.ResultAreaId = (Guid)m_OldResultAreaId;
			project.ParentProjectId = m_OldParentProjectId;
		}
		return false;
	}
	public override bool CanRedo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}
	public override bool Redo()
	{
		if (this.CanRedo()) {
			ProjectEntity project = m_MainInstance;
			project.ResultAreaId = (Guid)m_AdjNewResultAreaId;
			project.ParentProjectId = m_AdjNewParentProjectId;
			
		}
		return false;
	}
}
#endregion ResultAreaUndoCommand

#region ActualsUndoCommand

/// <summary>
/// Captures status, cost, effort, start and completion dates, and remaining effort with its units
/// from the project passed in, before the actuals are edited.
/// </summary>
public class ActualsUndoCommand : UndoAction
{
	private ProjectEntity m_MainInstance;
	private TimeDuration m_AdjOldEffortLeft;
	private TimeDurationUnits m_AdjOldEffortLeftUnits;
	private ProjectStatus m_AdjOldProjectStatus;
	private DateTime m_AdjOldActualStartDate;
	private DateTime m_AdjOldCompletedDate;
	private TimeDuration m_AdjOldActualEffort;
	private decimal m_AdjOldActualCost;

	private TimeDuration m_AdjNewEffortLeft;
	private TimeDurationUnits m_AdjNewEffortLeftUnits;
	private ProjectStatus m_AdjNewProjectStatus;
	private DateTime m_AdjNewActualStartDate;
	private DateTime m_AdjNewCompletedDate;
	private TimeDuration m_AdjNewActualEffort;
	private decimal m_AdjNewActualCost;

	public ActualsUndoCommand(ProjectEntity project)
	{
		m_MainInstance = (ProjectEntity)project.MainInstance;
		
		// Save off old values 
		m_AdjOldProjectStatus = project.Status;
		m_AdjOldActualCost = project.ActualCost;
		m_AdjOldActualEffort = project.ActualEffort;
		m_AdjOldActualStartDate = project.ActualStartDate;
		m_AdjOldCompletedDate = project.CompletedDate;
		m_AdjOldEffortLeft = project.EffortLeft;
		m_AdjOldEffortLeftUnits = project.EffortLeftUnits;
	}
	public override bool CanUndo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}
	public override bool Undo()
	{
		if (this.CanUndo()) {
			ProjectEntity project = m_MainInstance;
			m_AdjNewCompletedDate = project.CompletedDate;
			m_AdjNewActualEffort = project.ActualEffort;
			m_AdjNewActualCost = project.ActualCost;
			m_AdjNewEffortLeft = project.EffortLeft;
			m_AdjNewEffortLeftUnits = project.EffortLeftUnits;
			m_AdjNewActualStartDate = project.ActualStartDate;
			m_AdjNewProjectStatus = project.Status;

			// Back out the changes to this instance now.
			project.Status = m_AdjOldProjectStatus;
			project.ActualCost = m_AdjOldActualCost;
			project.ActualEffort = m_AdjOldActualEffort;
			project.ActualStartDate = m_AdjOldActualStartDate;
			project.CompletedDate = m_AdjOldCompletedDate;
			project.EffortLeft = m_AdjOldEffortLeft;
			project.EffortLeftUnits = m_AdjOldEffortLeftUnits;
			// Runs only after all seven fields are restored, so the check sees a consistent set
			// rather than a half-restored one.
			project.PerformConsistencyCheck();
		}
		return false;
	}
	public override bool CanRedo()
	{
		if (m_MainInstance == null) {
			return false;
		}
		return m_MainInstance.IsValid;
	}
	public override bool Redo()
	{
		if (this.CanRedo()) {
			ProjectEntity project = m_MainInstance;
			project.Status = m_AdjNewProjectStatus;
			project.ActualCost = m_AdjNewActualCost;
			project.ActualEffort = m_AdjNewActualEffort;
			project.ActualStartDate = m_AdjNewActualStartDate;
			project.CompletedDate = m_AdjNewCompletedDate;
			project.EffortLeft = m_AdjNewEffortLeft;
			project.EffortLeftUnits = m_AdjNewEffortLeftUnits;
			// Same ordering as in Undo: all fields first, then the consistency check.
			project.PerformConsistencyCheck();
			
		}
		return false;
	}
}
#endregion ActualsUndoCommand

#region SortableItemCollection

/// <summary>
/// Serves either a parent node's children or an outline view's top level, depending on which
/// constructor is used. At the top level m_thisProj stays null, so children get a null parent.
/// </summary>
public class SortableItemCollection : System.Collections.IEnumerable
{
    private OutlineView m_outlineView;
    private RecordNode m_thisProj;
    private System.Collections.ArrayList m_arrayListChild;
    /// <summary>
    /// Set true after each Sort and RemoveAll.
    /// </summary>
    private bool m_isSorted = true;

    /// <summary>
    /// Shared by every instance and returned for an empty collection, so callers must not add to
    /// the shared empty list.
    /// </summary>
    static EmptyEnumerator s_noChildren = new EmptyEnumerator();
    static ArrayList s_noChildren2 = new ArrayList(0);

    public SortableItemCollection (
        RecordNode parentProj)
    {
        m_thisProj = parentProj;
    }

    public SortableItemCollection(
        OutlineView outlineView)
    {
        m_outlineView = outlineView;
    }

    #region IEnumerable Members

    /// <summary>
    /// Enumerates the live list, so adding or removing children during enumeration makes the
    /// ArrayList enumerator throw InvalidOperationException.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator ()
    {
        if (m_arrayListChild != null) {
            return m_arrayListChild.GetEnumerator();
        }
        return s_noChildren;
    }

    /// <summary>
    /// Returns a snapshot that is safe to iterate while the collection changes. An empty collection
    /// returns the shared empty list, not a new one.
    /// </summary>
    public ArrayList CopyItems()
    {
        if (m_arrayListChild != null)
        {
            return new ArrayList(m_arrayListChild);
        }
        return s_noChildren2;       // a shared, empty ArrayList instance
    }

    /// <summary>
    /// Returns a value indicating whether the specified node is
    /// in the collection.
    /// </summary>
    public bool Contains(RecordNode proj) {
        if (m_arrayListChild != null) {
            return (m_arrayListChild.Contains(proj));
        }
        return false;
    }

    /// <summary>
    /// Children are deselected on insert, unless the parent node reports it is loading data; at the
    /// top level they are always deselected.
    /// </summary>
    public void AddItem(
        RecordNode childProj, 
        OutlineSorter projectSort) 
    {
        this.InsertItem(childProj, projectSort);
        if ((m_thisProj == null) || ! m_thisProj.IsLoadingData()) {
            childProj.IsSelected = false;
        }
    }
    /// <summary>
    /// Detaches and reselects every child before the list is cleared, then lets the parent refresh
    /// its visibility now that it has no children.
    /// </summary>
    public void RemoveAll() {
        if (m_arrayListChild != null && m_arrayListChild.Count > 0) {
            foreach (RecordNode proj in m_arrayListChild) {
                proj.SetParent(null, this);
                proj.IsSelected = true;
            }
            m_arrayListChild.Clear();
            m_isSorted = true;
            if (m_thisProj != null) {
                m_thisProj.UpdateParentVisibility(null);
            }
        }
    }
    /// <summary>
    /// Scans the list pairwise first and skips the ArrayList sort when no pair is out of order.
    /// </summary>
    public void Sort(OutlineSorter childSort) {
        if (m_arrayListChild != null && childSort != null) {
            bool alreadySorted = IsSorted(childSort);
            if (! alreadySorted) {
                m_arrayListChild.Sort (childSort);
            }
            m_isSorted = true;
        }
    }
    /// <summary>
    /// Only the child's two neighbours are compared, which assumes the rest of the list is still
    /// sorted. For example, in [1,5,9] the 5 changes to 10. It compares greater than 9, so it is
    /// removed, the search in [1,9] returns ~2, and it is inserted at 2, giving [1,9,10]. Sort then
    /// verifies the whole order.
    /// </summary>
    public bool ReorderItem(RecordNode child, OutlineSorter childSort) {
        if (childSort == null) {
            return false;
        }
        if (m_arrayListChild != null) {
            int prevCount = m_arrayListChild.Count;
            int indexOfChild = m_arrayListChild.IndexOf(child);
            if (indexOfChild >= 0) {	// This node is indeed our child
                bool sortedChanged = false;
                // This child's sorting has changed, so we need
                // to determine if its new sorting condition is
                // consistent with its order in the list
                if (indexOfChild > 0) {
                    if (childSort.Compare(m_arrayListChild[indexOfChild - 1], m_arrayListChild[indexOfChild]) > 0) {
                        sortedChanged = true;
                    }
                }
                if (! sortedChanged && indexOfChild < prevCount - 1) {
                    if (childSort.Compare(m_arrayListChild[indexOfChild], m_arrayListChild[indexOfChild + 1]) > 0) {
                        sortedChanged = true;
                    }
                }
                if (sortedChanged) {
                    m_arrayListChild.Remove(child);
                    int newIndex = m_arrayListChild.BinarySearch(child, childSort);
                    if (newIndex < 0) {
                        newIndex = ~newIndex;
                    }
                    m_arrayListChild.Insert(newIndex, child);
                    Sort(childSort);
                }
                return sortedChanged;
            }
        }
        return false;
    }

    /// <summary>
    /// A null sorter counts as sorted, and so do lists of zero or one item, because the loop then
    /// never runs.
    /// </summary>
    protected bool IsSorted(OutlineSorter childSort) {
        if (childSort == null) {
            return true;
        }
        bool alreadySorted = true;
        if (m_arrayListChild != null) {
            int count = m_arrayListChild.Count;
            for (int i = 1; i < count; i ++) { // check ea consecutive pair
                if (childSort.Compare(m_arrayListChild[i - 1], m_arrayListChild[i]) > 0) {
                    // pair found out of order, so it needs sorting
                    alreadySorted = false;
                    break;
                }
            }
        }
        return alreadySorted;
    }
    #endregion

    /// <summary>
    /// Adds a child to the child collection.
    /// </summary>
    /// <remarks>
    /// The child is sorted by the specified sorting property.
    /// </remarks>
    protected void InsertItem(
        RecordNode childProj, 
        OutlineSorter childSort) 
    {
        if (m_arrayListChild == null) {
            m_arrayListChild = new System.Collections.ArrayList();
        }
        if (childSort == null) {
            m_arrayListChild.Add(childProj);
        } else {
            // Sort the child in its proper order into the list
            int index = m_arrayListChild.BinarySearch(childProj, childSort);
            // A negative result is the complement of the insertion point: inserting B into [A,C]
            // returns -2, and ~(-2) is 1. On a duplicate, the index of an equal item is used and
            // the child goes beside it. The search is valid only while the list is already sorted
            // by the same sorter.
            if (index < 0) {
                index = ~index;
            }
            m_arrayListChild.Insert(index, childProj);
        }
        // Links the child to the parent node, or to null for a top-level collection, and to this
        // collection.
        childProj.SetParent(m_thisProj, this);
    }

    /// <summary>
    /// Remove the child from the list.
    /// </summary>
    internal void RemoveItem (
        RecordNode childProj,
        bool childOk)
    {
        // With childOk false the child leaves the list but keeps its parent link.
        if (m_arrayListChild != null) {
            m_arrayListChild.Remove(childProj);
            if (childOk) {
                childProj.SetParent(null, this);
            }
        }
    }

    /// <summary>
    /// Gets the number of children.
    /// </summary>
    public int Count {
        get {
            if (m_arrayListChild == null) {
                return 0;
            }
            return m_arrayListChild.Count;
        }
    }

    /// <summary>
    /// Creates the list on first access, as InsertItem does, so an empty collection costs no
    /// ArrayList.
    /// </summary>
    private ArrayList Items {
        get {
            if (m_arrayListChild == null) {
                m_arrayListChild = new System.Collections.ArrayList();
            }
            return m_arrayListChild;
        }
    }

    /// <summary>
    /// An enumerator that never yields: MoveNext is always false and Current is null, so one shared
    /// instance serves every empty collection.
    /// </summary>
    public class EmptyEnumerator : System.Collections.IEnumerator {
        #region IEnumerator Members

        public void Reset ()
        {}

        public object Current {
            get { return null; }
        }

        public bool MoveNext ()
        {
            return false;
        }
        #endregion
    }
}
#endregion SortableItemCollection
