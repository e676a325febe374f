/*
 * Represents one row of a task chooser list: an entry holding a score, a priority multiplier and a
 * priority value, plus overridable members that report neutral defaults (empty text, no date,
 * empty ids, false flags) until a subclass supplies record data. An entry orders itself through
 * CompareTo. It ranks by score, treats scores within 0.001 as equal, and then falls back to
 * multiplier, sibling ordinal and project. The nested TaskChooserSorter reads primary, secondary
 * and tertiary sort sources from a TaskChooserOptions object and routes each through
 * CompareBySource, using CompareTo only when the options carry no sort source. The owning
 * TaskChooserState is passed to the constructor and can be replaced later through
 * SetParentCollection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using Dalriza.Achieve.PTA.TaskChooser;
using Infragistics.Win.UltraWinTree;

public class TaskChooserEntry :
    DataRecord, IComparable, IRecordGridNotifiable, IKeywordsAccessor
{
    /// <summary>
    /// One shared zero-length array is handed out by RecordGridCellNotifications, so no new array
    /// is built on each read.
    /// </summary>
    private static readonly short[] emptyNotificationSet = new short[0];
    /// <summary>
    /// Lazily built map from property name to PropertyInfo, shared by every instance and subclass;
    /// it stays null until the first GetProperty call fills it.
    /// </summary>
    private static Hashtable propertyTable;

    private TaskChooserState parentCollection;
    /// <summary>
    /// Main ranking key for CompareTo and CompareScore; two scores within 0.001 of each other count
    /// as a tie.
    /// </summary>
    private double entryScore;
    /// <summary>
    /// Starts at 1 so an entry whose multiplier was never set still has a neutral value for the
    /// tie-break comparisons and for ScoreText.
    /// </summary>
    private double priorityMultiplier = 1d;
    /// <summary>
    /// Holds -1 until SetSortOrdinal assigns a position.
    /// </summary>
    private int sortOrdinal = -1;
    /// <summary>
    /// Matches the default of Priority and TCPriority; only LowestAncestorPriority and ScoreText
    /// read it, both through PriorityToText.
    /// </summary>
    private int priorityValue = 100000;
    private bool marked;
    private string displayLabel = string.Empty;

    public TaskChooserEntry(TaskChooserState cat)
    {
        this.parentCollection = cat;
    }

    public virtual bool HasRecordGridCellNotifications
    {
        get
        {
            return false;
        }
    }

    public virtual short[] RecordGridCellNotifications
    {
        get
        {
            return emptyNotificationSet;
        }
    }

    public virtual string GetKeywords()
    {
        return this.Keywords;
    }

    public virtual void SetKeywords(string kw)
    {
        this.Keywords = kw;
    }

    /// <summary>
    /// Orders entries for a plain sort. Clearly different scores go highest first; near-equal
    /// scores fall through to the multiplier, then sibling ordinal, then same-project multiplier.
    /// Any object that is not an entry, null included, makes this entry sort first with -1.
    /// </summary>
    public int CompareTo(object anOther)
    {
        TaskChooserEntry otherEntry = anOther as TaskChooserEntry;
        if (otherEntry != null)
        {
            int retVal = 0;

            // Example: scores 2.0005 and 2.0 differ by 0.0005, which is within the 0.001
            // tolerance, so the tie-break path runs instead of the score comparison.
            if (AreClose(this.entryScore, otherEntry.entryScore, 0.001))
            {
                if (retVal == 0)
                {
                    // Negating both multipliers puts the larger one first: with 2.0 against 1.5,
                    // -2.0 is less than -1.5, so this entry sorts ahead.
                    double negativeMultiplier = -this.PriorityMultiplier();
                    retVal = negativeMultiplier.CompareTo(-otherEntry.PriorityMultiplier());
                }

                if (retVal == 0)
                {
                    object parentId = this.ParentId;
                    // Children of the same parent keep their ordinal order from GetOrdinal, so
                    // siblings stay in sequence once score and multiplier tie.
                    if ((parentId != null) && (parentId.Equals(otherEntry.ParentId)))
                    {
                        return this.GetOrdinal().CompareTo(otherEntry.GetOrdinal());
                    }

                    if (this.ProjectId.Equals(otherEntry.ProjectId))
                    {
                        return this.PriorityMultiplier().CompareTo(otherEntry.PriorityMultiplier());
                    }
                }

                return retVal;
            }

            // Negation gives descending score order: with 5 against 3, -5 compares below -3 and
            // the result is -1, so the higher score comes first.
            retVal = ((double) -entryScore).CompareTo(-otherEntry.EntryScore);

            return retVal;
        }

        return -1;
    }

    public virtual bool IsSelectable(TaskChooserOptions jt, DocumentModel pc)
    {
        return true;
    }

    public virtual bool IsSelectableAsChildEntry(TaskChooserOptions jt, DocumentModel pc)
    {
        return true;
    }

    public virtual void RefreshScore()
    {
    }

    /// <summary>
    /// An entry can be linked to a parent only when its ParentId passes DataRecord.IsValidId.
    /// </summary>
    public override bool HasPotentialParentInCollection()
    {
        return DataRecord.IsValidId(this.ParentId);
    }

    public override void SetParent(DataRecord parent)
    {
    }

    public virtual void SetParentRecordId(object parentId)
    {
    }

    public virtual void AdjustParentTreeAppearance(UltraTreeNode tn)
    {
    }

    public virtual bool MatchesDateFilter(TaskChooserOptions jt, DocumentModel pc)
    {
        return true;
    }

    public virtual bool MatchesProjectBlock(Guid id)
    {
        return id.Equals(this.ProjectId);
    }

    public virtual bool MatchesTaskBlock(Guid id)
    {
        return false;
    }

    public virtual bool ShouldReplaceSameProjectEntry(TaskChooserEntry tr)
    {
        return false;
    }

    public virtual bool AllProviderTaskDependenciesCompletedOrCancelled()
    {
        return true;
    }

    public virtual bool HasValidAncestorDeadline(Hashtable anEntry)
    {
        return false;
    }

    public virtual bool IsInBranch(ArrayList familyBlock, Hashtable lookup)
    {
        return false;
    }

    public virtual bool MatchesContext(Regex rgxContext, TaskChooserOptions jt)
    {
        return false;
    }

    /// <summary>
    /// Returns null when the name is unknown, because the table lookup is cast with as. The table
    /// is collected from TaskChooserEntry itself, so properties that exist only on a subclass are
    /// not included.
    /// </summary>
    public virtual PropertyInfo GetProperty(string propertyName)
    {
        if (propertyTable == null)
        {
            propertyTable = new Hashtable();
            DataRecord.CollectProperties(propertyTable, typeof(TaskChooserEntry));
        }
        return propertyTable[propertyName] as PropertyInfo;
    }

    /// <summary>
    /// Applies two replacements in sequence: each occurrence of the first decoded marker is
    /// replaced, and then each occurrence of the second, on the text that results.
    /// </summary>
    protected static string ReplaceMarkers(string text)
    {
        text = text.Replace(StringDecoder.Decode("ᒥᒥ"), StringDecoder.Decode("ᒑᒑᓇᓅᓜᒓᒒᓥᒑᒗᒓᒕᓅᓜᒓᒒᒒ"));
        return text.Replace(StringDecoder.Decode("ᒧᒧ"), StringDecoder.Decode("ᒑᒑᓅᓜᒓᒍᒒᓥᒑᓅᓜᒓᒑᒨᒦᒕᒒᒒᒒ"));
    }

    /// <summary>
    /// A null task never matches; otherwise the decision rests on the task's project through
    /// MatchesRecordFilter.
    /// </summary>
    protected static bool MatchesCategoryFilter(TaskRecord task, ArrayList list, Hashtable lookup)
    {
        if (task == null)
        {
            return false;
        }
        return MatchesRecordFilter(task.Project, list, lookup);
    }

    /// <summary>
    /// A null project never matches; otherwise the project's own IsInUpdateScope check decides
    /// against the given list and lookup.
    /// </summary>
    protected static bool MatchesRecordFilter(ProjectEntity project, ArrayList list, Hashtable lookup)
    {
        if (project == null)
        {
            return false;
        }
        return project.IsInUpdateScope(list, lookup);
    }

    protected void SetPriorityValue(int value)
    {
        priorityValue = value;
    }

    public virtual DataRecord EntryRecord
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// The id of the entry's record; RecordId follows it.
    /// </summary>
    public virtual Guid Id
    {
        get
        {
            return Guid.Empty;
        }
    }

    /// <summary>
    /// The project the entry's record belongs to; entries of one project rank next to each other.
    /// </summary>
    public virtual Guid ProjectId
    {
        get
        {
            return Guid.Empty;
        }
    }

    /// <summary>
    /// The earliest deadline of the entry and its ancestors; no date when none has one.
    /// </summary>
    public virtual DateTime EarliestDeadline
    {
        get
        {
            return DataRecord.MinDateTime;
        }
    }

    /// <summary>
    /// The tolerance is inclusive: a difference exactly equal to it still counts as close.
    /// </summary>
    protected static bool AreClose(double value1, double value2, double tolerance)
    {
        return Math.Abs(value1 - value2) <= tolerance;
    }

    /// <summary>
    /// Reads return Id, so RecordId is the Guid a subclass reports, and Guid.Empty by default.
    /// Writes are ignored.
    /// </summary>
    public override object RecordId
    {
        get
        {
            return this.Id;
        }
        set
        {
        }
    }

    /// <summary>
    /// Fixed record type code, shared by every entry unless a subclass overrides it.
    /// </summary>
    public override int RecordType
    {
        get
        {
            return 2348721;
        }
    }

    [Label("EntryScore")]
    public virtual double EntryScore
    {
        get
        {
            return entryScore;
        }
        set
        {
            entryScore = value;
        }
    }

    /// <summary>
    /// Picks a text bucket from the number of days between EarliestDeadline and today's date. The
    /// order is past, exactly today, then thresholds of 1.1, 7.1, 14.1 and 30.1 days, then anything
    /// later. A date that fails IsValidDate gets the final text.
    /// </summary>
    [Label("DeadlineStatus")]
    public virtual string DeadlineStatus
    {
        get
        {
            DateTime date = this.EarliestDeadline;
            DateTime today = DateTime.Today;
            // The difference is taken before the validity check but is only used once the date has
            // proved valid.
            TimeSpan ts = date - today;

            if (DataRecord.IsValidDate(date))
            {
                if (date < today)
                {
                    return StringDecoder.Decode("ᒚᒖᒸᓟᓎᓛᓍᓞᓎ");
                }
                // This is an exact match on midnight today. A deadline later today, such as today
                // at 15:00, is not equal, so its TimeSpan of about 0.6 days lands in the 1.1-day
                // bucket.
                if (date == today)
                {
                    return StringDecoder.Decode("ᒛᒖᒭᓞᓎᒉᒽᓘᓍᓊᓢ");
                }
                if (ts.TotalDays <= 1.1)
                {
                    return StringDecoder.Decode("ᒜᒖᒭᓞᓎᒉᒽᓘᓖᓘᓛᓛᓘᓠ");
                }
                // Example: a deadline 5 days from today gives TotalDays 5, which fails the 1.1
                // test and passes the 7.1 test.
                if (ts.TotalDays <= 7.1)
                {
                    return StringDecoder.Decode("ᒝᒖᒭᓞᓎᒉᒷᓎᓡᓝᒉᒠᒉᒭᓊᓢᓜ");
                }
                if (ts.TotalDays <= 14.1)
                {
                    return StringDecoder.Decode("ᒞᒖᒭᓞᓎᒉᒷᓎᓡᓝᒉᒚᒝᒉᒭᓊᓢᓜ");
                }
                if (ts.TotalDays <= 30.1)
                {
                    return StringDecoder.Decode("ᒟᒖᒭᓞᓎᒉᒷᓎᓡᓝᒉᒜᒙᒉᒭᓊᓢᓜ");
                }

                return StringDecoder.Decode("ᒠᒖᒭᓞᓎᒉᒪᓏᓝᓎᓛᒉᒜᒙᒉᒭᓊᓢᓜ");
            }

            return StringDecoder.Decode("ᒡᒖᒷᓘᒉᒭᓎᓊᓍᓕᓒᓗᓎ");
        }
    }

    protected double PriorityMultiplier()
    {
        return priorityMultiplier;
    }

    protected void SetPriorityMultiplier(double eval)
    {
        priorityMultiplier = eval;
    }

    /// <summary>
    /// Built from the private priorityValue set through SetPriorityValue, not from the Priority
    /// property.
    /// </summary>
    [Label("LowestAncestorPriority")]
    public virtual string LowestAncestorPriority
    {
        get
        {
            return ScheduleRecordBase.PriorityToText(priorityValue);
        }
    }

    public virtual bool IsProject
    {
        get
        {
            return false;
        }
    }

    public override bool IsValid
    {
        get
        {
            return false;
        }
    }

    public virtual bool IsOverdue
    {
        get
        {
            return false;
        }
    }

    public virtual bool ValidEffortLeft
    {
        get
        {
            return true;
        }
    }

    public virtual bool IsBehindSchedule
    {
        get
        {
            return false;
        }
    }

    public virtual string Name
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    /// <summary>
    /// Converts between the AbbreviatedState enum and its descriptive text through EnumDescription
    /// in both directions, so setting the text assigns the matching enum value.
    /// </summary>
    [Label("StateText")]
    public virtual string StateText
    {
        get
        {
            return EnumDescription.GetName(this.AbbreviatedState);
        }
        set
        {
            this.AbbreviatedState = (AbbreviatedStateEnum)EnumDescription.GetValue(typeof(AbbreviatedStateEnum), value, true);
        }
    }

    [Label("AbbreviatedState")]
    public virtual AbbreviatedStateEnum AbbreviatedState
    {
        get
        {
            return AbbreviatedStateEnum.NS;
        }
        set
        {
        }
    }

    /// <summary>
    /// Each read builds a new combo item that snapshots Name, IsExpanded and this entry. A null
    /// assignment resets the name to empty and marks the entry expanded.
    /// </summary>
    [Label("Name")]
    public virtual ExpansionComboItem NameLevelExpansionCombo
    {
        get
        {
            return new ExpansionComboItem(this);
        }
        set
        {
            if (value != null)
            {
                this.Name = value.Name;
                this.IsExpanded = value.IsExpanded;
            }
            else
            {
                this.Name = string.Empty;
                this.IsExpanded = true;
            }
        }
    }

    public virtual int Priority
    {
        get
        {
            return 100000;
        }
    }

    [Label("PriorityText")]
    public virtual string PriorityText
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    [Label("TCPriorityText")]
    public virtual string TCPriorityText
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    [Label("Focus")]
    public virtual bool Focus
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    public virtual int TCPriority
    {
        get
        {
            return 100000;
        }
    }

    public virtual TimeDuration EffortLeft
    {
        set
        {
        }
    }

    [Label("EffortLeftText")]
    public virtual string EffortLeftText
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    [Label("Deadline")]
    public virtual DateTime Deadline
    {
        get
        {
            return DataRecord.MinDateTime;
        }
        set
        {
        }
    }

    [Label("ScheduleStatusText")]
    public virtual string ScheduleStatusText
    {
        get
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Expansion state is kept through the inherited GetExpansionState and SetExpansionState, not
    /// in a field of this class.
    /// </summary>
    public virtual bool IsExpanded
    {
        get
        {
            return GetExpansionState();
        }
        set
        {
            SetExpansionState(value);
        }
    }

    /// <summary>
    /// Looks the parent up in ParentCollection by ParentId. It returns null when there is no
    /// collection or the id is not valid. Assigning goes to SetParent, which does nothing unless a
    /// subclass overrides it.
    /// </summary>
    public override DataRecord ParentRecord
    {
        get
        {
            if (this.ParentCollection != null)
            {
                object id = this.ParentId;

                if (DataRecord.IsValidId(id))
                {
                    return this.ParentCollection.FindRecordMatchingId(id);
                }
            }

            return null;
        }
        set
        {
            SetParent(value);
        }
    }

    public virtual TaskChooserResultAreaCategoryFilter ResultAreaCategory
    {
        get
        {
            return TaskChooserResultAreaCategoryFilter.AllResultAreas;
        }
    }

    /// <summary>
    /// Combines the priority text, the score and the multiplier into one string, each number
    /// formatted with its own format string.
    /// </summary>
    [Label("ScoreText")]
    public virtual string ScoreText
    {
        get
        {
            return string.Format(StringDecoder.Decode("ᓤᒙᓦᒣᓤᒚᓦᒉᒑᓤᒛᓦᒒ"), ScheduleRecordBase.PriorityToText(priorityValue), entryScore.ToString(StringDecoder.Decode("ᓏᒛ")), priorityMultiplier.ToString(StringDecoder.Decode("ᓏᒞ")));
        }
    }

    /// <summary>
    /// Returns the state object given to the constructor or to SetParentCollection, which may be
    /// null.
    /// </summary>
    protected TaskChooserState ChooserState()
    {
        return this.parentCollection;
    }

    protected void SetParentCollection(TaskChooserState cat)
    {
        this.parentCollection = cat;
    }

    public virtual string ParentTreeDisplayText
    {
        get
        {
            return this.Name;
        }
    }

    [Label("Keywords")]
    public virtual string Keywords
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    [Label("TargetStartDate")]
    public virtual DateTime TargetStartDate
    {
        get
        {
            return DataRecord.MinDateTime;
        }
        set
        {
        }
    }

    [Label("DeferredDate")]
    public virtual DateTime DeferredDate
    {
        get
        {
            return DataRecord.MinDateTime;
        }
        set
        {
        }
    }

    [Label("TargetEndDate")]
    public virtual DateTime TargetEndDate
    {
        set
        {
        }
    }

    [Label("AssigneeText")]
    public virtual string AssigneeText
    {
        get
        {
            return string.Empty;
        }
        set
        {
        }
    }

    public virtual bool HasDeadline
    {
        get
        {
            return false;
        }
    }

    public int SortOrdinal()
    {
        return sortOrdinal;
    }

    public void SetSortOrdinal(int value)
    {
        sortOrdinal = value;
    }

    public bool IsMarked()
    {
        return marked;
    }

    public void SetMarked(bool value)
    {
        marked = value;
    }

    public string DisplayLabel()
    {
        return displayLabel;
    }

    public void SetDisplayLabel(string value)
    {
        displayLabel = value;
    }

    /// <summary>
    /// Grid item passed through NameLevelExpansionCombo; the base receives the entry's expansion
    /// flag, its name and the entry itself.
    /// </summary>
    public class ExpansionComboItem : DataRecord.GridRecord
    {
        public ExpansionComboItem(TaskChooserEntry anotherTLR)
            : base(anotherTLR.IsExpanded, anotherTLR.Name, anotherTLR)
        {
        }
    }

    public class PlaceholderEntry
    {
        public PlaceholderEntry()
        {
        }
    }

    /// <summary>
    /// Comparer driven by a TaskChooserOptions object. It applies up to three user-chosen sort
    /// sources in order and falls back to the parent-ordinal and project tie-breaks.
    /// </summary>
    public class TaskChooserSorter : IComparer
    {
        private TaskChooserOptions myJobType;

        public TaskChooserSorter(TaskChooserOptions jt)
        {
            myJobType = jt;
        }

        /// <summary>
        /// Routes one sort source to its comparison. None, and any value not listed, returns 0,
        /// which hands the decision to the next sort level.
        /// </summary>
        public int CompareBySource(TaskChooserEntry c1, TaskChooserEntry c2, TaskChooserSortSource sortSource, bool sortOrderIsAscending)
        {
            switch (sortSource)
            {
                case TaskChooserSortSource.Context:
                    return this.CompareKeywords(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.Deadline:
                    return this.CompareDeadline(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.DeferredDate:
                    return this.CompareDeferredDate(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.ItemPriority:
                    return this.CompareItemPriority(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.None:
                    return 0;
                case TaskChooserSortSource.PriorityMultiplier:
                    return this.ComparePriorityMultiplier(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.Score:
                    return this.CompareScore(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.TargetStartDate:
                    return this.CompareTargetStartDate(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.TCPriority:
                    return this.CompareTCPriority(c1, c2, sortOrderIsAscending);
                case TaskChooserSortSource.EarliestDeadline:
                    return this.CompareEarliestDeadline(c1, c2, sortOrderIsAscending);
            }
            return 0;
        }

        /// <summary>
        /// Case-insensitive comparison; swapping the arguments gives descending order instead of
        /// negating the result.
        /// </summary>
        public int CompareKeywords(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            if (sortOrderIsAscending)
            {
                return string.Compare(c1.Keywords, c2.Keywords, true);
            }

            return string.Compare(c2.Keywords, c1.Keywords, true);
        }

        public int CompareDeadline(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            DateTime d1 = c1.Deadline;
            DateTime d2 = c2.Deadline;

            return CompareDates(d1, d2, sortOrderIsAscending);
        }

        public int CompareEarliestDeadline(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            DateTime d1 = c1.EarliestDeadline;
            DateTime d2 = c2.EarliestDeadline;

            return CompareDates(d1, d2, sortOrderIsAscending);
        }

        public int CompareDeferredDate(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            DateTime d1 = c1.DeferredDate;
            DateTime d2 = c2.DeferredDate;

            return CompareDates(d1, d2, sortOrderIsAscending);
        }

        /// <summary>
        /// Invalid dates always go to the end of an ascending sort and to the front of a descending
        /// one. Example: a valid d1 against an invalid d2 gives -1 when ascending (d1 first) and 1
        /// when descending. Two invalid dates compare equal.
        /// </summary>
        public int CompareDates(DateTime d1, DateTime d2, bool sortOrderIsAscending)
        {
            if (DataRecord.IsValidDate(d1))
            {
                if (DataRecord.IsValidDate(d2))
                {
                    // both are valid dates
                    if (sortOrderIsAscending)
                    {
                        return d1.CompareTo(d2);
                    }

                    return d2.CompareTo(d1);
                }

                // only d1 is a valid date
                if (sortOrderIsAscending)
                {
                    return -1;
                }

                return 1;
            }
            if (DataRecord.IsValidDate(d2))
            {
                // d1 is an invalid date, d2 is valid

                if (sortOrderIsAscending)
                {
                    return 1;
                }

                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Entries whose EntryRecord exists and is valid are ordered by the record's own
        /// PriorityCompare. One with a valid record sorts before one without, regardless of
        /// direction.
        /// </summary>
        public int CompareItemPriority(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            if ((c1.EntryRecord != null) && (c1.EntryRecord.IsValid) && (c2.EntryRecord != null) && (c2.EntryRecord.IsValid))
            {
                if (sortOrderIsAscending)
                {
                    return c1.EntryRecord.PriorityCompare(c2.EntryRecord, false);
                }

                return c2.EntryRecord.PriorityCompare(c1.EntryRecord, false);
            }

            if ((c1.EntryRecord != null) && (c1.EntryRecord.IsValid))
            {
                return -1;
            }
            if ((c2.EntryRecord != null) && (c2.EntryRecord.IsValid))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Scores within 0.001 count as equal so the secondary and tertiary sources can decide.
        /// Only clearly different scores are ordered by direction.
        /// </summary>
        public int CompareScore(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            if (AreClose(c1.entryScore, c2.entryScore, 0.001))
            {
                return 0;
            }
            if (sortOrderIsAscending)
            {
                return c1.entryScore.CompareTo(c2.entryScore);
            }

            return c2.entryScore.CompareTo(c1.entryScore);
        }

        /// <summary>
        /// Direction is set by argument order, ascending putting the smaller multiplier first.
        /// </summary>
        public int ComparePriorityMultiplier(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            if (sortOrderIsAscending)
            {
                double d1 = c1.PriorityMultiplier();
                return d1.CompareTo(c2.PriorityMultiplier());
            }

            return c2.PriorityMultiplier().CompareTo(c1.PriorityMultiplier());
        }

        public int CompareTargetStartDate(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            DateTime d1 = c1.TargetStartDate;
            DateTime d2 = c2.TargetStartDate;

            return CompareDates(d1, d2, sortOrderIsAscending);
        }

        /// <summary>
        /// Integer comparison of TCPriority; swapping operands reverses the order.
        /// </summary>
        public int CompareTCPriority(TaskChooserEntry c1, TaskChooserEntry c2, bool sortOrderIsAscending)
        {
            if (sortOrderIsAscending)
            {
                return c1.TCPriority.CompareTo(c2.TCPriority);
            }

            return c2.TCPriority.CompareTo(c1.TCPriority);
        }

        /// <summary>
        /// Two entries are compared through the configured sort levels. An entry sorts before a
        /// non-entry or null, and two non-entries compare equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            TaskChooserEntry a = x as TaskChooserEntry;
            TaskChooserEntry b = y as TaskChooserEntry;

            if ((b != null) && (a != null))
            {
                // Options with no sort source use the entry's own score-based CompareTo.
                if (!myJobType.HasSortSource)
                {
                    return a.CompareTo(b);
                }

                TaskChooserSortSource ss0 = myJobType.SortSource;
                int result = CompareBySource(a, b, ss0, myJobType.SortSourceAscending);

                // The secondary source is consulted only on a primary tie, and the tertiary only
                // when the secondary also ties.
                if (result == 0)
                {
                    TaskChooserSortSource ss1 = myJobType.SortSourceSecondary;
                    result = CompareBySource(a, b, ss1, myJobType.SortSourceSecondaryAscending);

                    if (result == 0)
                    {
                        TaskChooserSortSource ss2 = myJobType.SortSourceTertiary;
                        result = CompareBySource(a, b, ss2, myJobType.SortSourceTertiaryAscending);
                    }
                }

                // When all three levels tie, siblings keep their ordinal order and entries of the
                // same project go by ascending multiplier. Entries of different projects with
                // different parents stay at 0.
                if (result == 0)
                {
                    object parentIdA = a.ParentId;

                    if ((parentIdA != null) && (parentIdA.Equals(b.ParentId)))
                    {
                        return a.GetOrdinal().CompareTo(b.GetOrdinal());
                    }

                    if (a.ProjectId.Equals(b.ProjectId))
                    {
                        return a.PriorityMultiplier().CompareTo(b.PriorityMultiplier());
                    }
                }

                return result;
            }

            if (a != null)
            {
                return -1;
            }

            if (b != null)
            {
                return 1;
            }

            return 0;
        }
    }
}
