using System;
using System.Collections;

/// <summary>
/// Keeps the schedule entries of all sources neat and sorted, and steps
/// through them.
/// </summary>
public class ScheduleNavigator {
    #region INITIALIZATION
    /// <summary>
    /// Basic constructor.
    /// </summary>
    public ScheduleNavigator() {}
    #endregion INITIALIZATION

    #region PUBLIC METHODS
    /// <summary>
    /// Returns the selected entry, selecting the first unscheduled one if
    /// nothing is selected yet.
    /// </summary>
    public ProjectScheduleEntry GetCurrent() {
        // A negative index, such as the -1 left by Reset or Rebuild(false), means nothing is
        // selected yet, so a first pick is made here.
        if (this.GetCurrentIndex() < 0) {
            this.MoveToFirstUnscheduled();
        }
        // MoveToFirstUnscheduled can leave the index equal to Count when no entry qualifies; this
        // range check turns that into a null result.
        if (this.GetCurrentIndex() >= 0 && this.GetCurrentIndex() < this.displayList.Count) {
            return (ProjectScheduleEntry)this.displayList[this.GetCurrentIndex()];
        }
        return null;
    }

    /// <summary>
    /// Adds a source to the collection of sources.
    /// </summary>
    public void AddSource(PIProjectCollection list) {
        this.specialDateLists.Add(list);
        list.Changed += new EventHandler(this.SpecialDateListChanged);
    }

    /// <summary>
    /// Rebuilds the list and clears any selected entry.
    /// </summary>
    public void Reset() {
        this.Rebuild(false);
        this.SetCurrentIndex(-1);
    }

    /// <summary>
    /// Starts the navigator and builds the list the first time.
    /// </summary>
    public void Initialize() {
        // managerLocked marks the navigator as started. Until Initialize runs, Rebuild, the Move
        // methods and HasNext/HasPrevious do nothing or return false.
        if (!this.managerLocked) {
            this.managerLocked = true;
            this.Rebuild(false);
        }
    }

    /// <summary>
    /// Selects the first entry that actually has unscheduled time.
    /// </summary>
    /// <returns>Returns True if a valid entry is found and
    /// selected.</returns>
    public bool MoveToFirstUnscheduled() {
        if (this.managerLocked) {
            // Rebuild(false) sets the index to -1 before the search starts.
            this.Rebuild(false);

            // Force the first non-empty.
            int index = 0;
            foreach (ProjectScheduleEntry jD in this.displayList) {
                if (jD.HasUnscheduledTime) {
                    break;
                }
                index++;
            }
            // When no entry has unscheduled time, index ends at Count. It is stored anyway, and
            // false is returned.
            this.SetCurrentIndex(index);
            return (index < this.displayList.Count);
        }
        return false;
    }

    /// <summary>
    /// Selects the next entry that actually has workload assigned
    /// to it.
    /// </summary>
    /// <param name="emptySelect">When true, only entries that also have
    /// unscheduled time are selected after the current one.</param>
    /// <returns>Returns True if another valid entry is found and
    /// selected.</returns>
    public bool MoveNext(bool emptySelect) {
        if (this.managerLocked) {
            // Start at the next and end up at start.
            int startSelect = 0;
            int thisSelect = this.GetCurrentIndex();
            // The first pass wraps around. It looks before the current entry for one that is not
            // scheduled but has unscheduled time, and such an entry wins over any later one. With
            // an index of -1 this loop does not run.
            for (startSelect = 0; startSelect < thisSelect; startSelect++) {
                ProjectScheduleEntry jD = (ProjectScheduleEntry)this.displayList[startSelect];
                if (!jD.Scheduled && jD.HasUnscheduledTime) {
                    break;
                }
            }
            if (startSelect < thisSelect) {
                this.SetCurrentIndex(startSelect);
                return true;
            }

            // Now the rest of them to the end.
            int totalSelect = this.displayList.Count;
            // The second pass uses a different test: committed time, plus unscheduled time when
            // emptySelect is true.
            for (startSelect = thisSelect + 1; startSelect < totalSelect; startSelect++) {
                ProjectScheduleEntry jD = (ProjectScheduleEntry)this.displayList[startSelect];
                if (jD.HasCommittedTime && (!emptySelect || jD.HasUnscheduledTime)) {
                    break;
                }
            }
            // When nothing matches, Count is stored as the index and false is returned.
            this.SetCurrentIndex(startSelect);
            return (startSelect < this.displayList.Count);
        }
        return false;
    }

    /// <summary>
    /// Selects the previous entry that actually has workload assigned
    /// to it.
    /// </summary>
    /// <returns>Returns True if another valid entry is found and
    /// selected.</returns>
    public bool MovePrevious() {
        if (this.managerLocked) {
            // Do the actual previous now.
            int type = this.GetCurrentIndex() - 1;
            // From an index of -1 the loop starts at -2 and does not run. When nothing matches,
            // the index becomes -1 and the selection is cleared.
            for (; type >= 0; type--) {
                ProjectScheduleEntry jD = (ProjectScheduleEntry)this.displayList[type];
                if (jD.HasCommittedTime) {
                    break;
                }
            }
            this.SetCurrentIndex(type);
            return (type >= 0);
        }
        return false;
    }

    /// <summary>
    /// Passes the given source on to every list.
    /// </summary>
    public void Broadcast(CalendarSource source) {
        foreach (PIProjectCollection list in this.specialDateLists) {
            list.SetSource(source);
        }
    }

    /// <summary>
    /// Clears the sources down to empty.
    /// </summary>
    public void ClearSources() {
        // Each list is cleared before it is dropped. The Changed handlers added in AddSource are
        // not detached here.
        foreach (PIProjectCollection list in this.specialDateLists) {
            list.Clear();
        }
        this.specialDateLists.Clear();
    }

    /// <summary>
    /// Clears and repopulates the list with the entries of all sources.
    /// </summary>
    public void Rebuild(bool reselect) {
        if (this.managerLocked) {
            ProjectScheduleEntry jD = null;
            if (reselect) {
                // The current entry is captured before Clear, because the index only has meaning
                // in the old order.
                jD = this.GetCurrent();
            }
            this.displayList.Clear();

            foreach (PIProjectCollection list in this.specialDateLists) {
                foreach (ProjectScheduleEntry td in list) {
                    // Priorities are reset before the sort, so BlockPriorityComparer works on
                    // fresh values.
                    td.ResetBlockSchedulePriority();
                    this.displayList.Add(td);
                }
            }
            // Pass comparer so that we get what we want.
            this.displayList.Sort(new BlockPriorityComparer());

            // Need to not let deleted or errantly created entries cause the
            // selection change.
            if (reselect) {
                if (jD != null) {
                    // An entry no longer in any source is not found, and the selection falls back
                    // to the first unscheduled entry.
                    int index = this.displayList.IndexOf(jD); 
                    if (index >= 0) {
                        this.SetCurrentIndex(index);
                    } else {
                        this.MoveToFirstUnscheduled();
                    }
                } else {
                    this.MoveToFirstUnscheduled();
                }
            } else {
                this.SetCurrentIndex(-1);
            }
        }
    }

    /// <summary>
    /// Adds a handler for the changed event.
    /// </summary>
    public void AddChangedHandler(EventHandler value) {
        this.youAreChanged += value;
    }

    /// <summary>
    /// Removes a handler for the changed event.
    /// </summary>
    public void RemoveChangedHandler(EventHandler value) {
        this.youAreChanged -= value;
    }

    /// <summary>
    /// Changed event processing base method.
    /// </summary>
    protected void OnChanged(EventArgs e) {
        if (this.youAreChanged != null) {
            this.youAreChanged(this, e);
        }
    }
    #endregion PUBLIC METHODS

    #region SELECTION PROPERTIES
    /// <summary>
    /// The selected entry in terms of the displayList.
    /// </summary>
    public int GetCurrentIndex() {
        return this.selectedSpecificDateIndex;
    }

    /// <summary>
    /// Sets the selected entry in terms of the displayList.
    /// </summary>
    public void SetCurrentIndex(int value) {
        this.selectedSpecificDateIndex = value;
    }

    /// <summary>
    /// Merely checks that there are entries after this one.
    /// </summary>
    public bool HasNext() {
        // This mirrors MoveNext(false) without moving the selection.
        if (this.managerLocked) {
            // Do the actual next now.
            int sel = 0;
            int val = this.GetCurrentIndex();
            for (sel = 0; sel < val; sel++) {
                ProjectScheduleEntry jD = (ProjectScheduleEntry)this.displayList[sel];
                if (!jD.Scheduled && jD.HasUnscheduledTime) {
                    break;
                }
            }
            if (sel < val) {
                return true;
            }

            int typed = this.displayList.Count;
            for (sel = val + 1; sel < typed; sel++) {
                ProjectScheduleEntry cImpl = (ProjectScheduleEntry)this.displayList[sel];
                if (cImpl.HasCommittedTime) {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Merely checks that there are entries prior to this one.
    /// </summary>
    public bool HasPrevious() {
        if (this.managerLocked) {
            // Have to cover for the -1 case.  It's automatic.
            int val = 0;
            for (val = this.GetCurrentIndex() - 1; val >= 0; val--) {
                ProjectScheduleEntry jD = (ProjectScheduleEntry)this.displayList[val];
                if (jD.HasCommittedTime) {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Forwards along the Changed event.
    /// </summary>
    private void SpecialDateListChanged(object sender, EventArgs e) {
        // The list is rebuilt before the event is raised, so handlers see the new list and
        // selection. The Rebuild call itself does nothing until the navigator is started.
        this.Rebuild(true);
        if (this.managerLocked) {
            this.OnChanged(e);
        }
    }
    #endregion SELECTION PROPERTIES

    #region INSTANCE VARIABLES
    private ArrayList displayList = new ArrayList();
    private ArrayList specialDateLists = new ArrayList();
    private int selectedSpecificDateIndex = -1;
    private bool managerLocked;
    private EventHandler youAreChanged;
    #endregion INSTANCE VARIABLES
}
