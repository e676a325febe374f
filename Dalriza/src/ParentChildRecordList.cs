using System;
using System.Collections;
using System.ComponentModel;

/// <summary>
/// Record list that keeps its records in parent/child order.
/// </summary>
public abstract class ParentChildRecordList : DataViewRecordList
{
    #region Attributes

    /// <summary>
    /// Counts mapping rebuilds; every twentieth rebuild drops the child lists instead of only
    /// emptying them.
    /// </summary>
    protected int RebuildCount = 0;

    /// <summary>
    /// Maps a parent record id to the ArrayList of its child records.
    /// </summary>
    protected Hashtable ChildrenByParent = new Hashtable(10); // key is record ids...
    /// <summary>
    /// Maps a child record id to its parent record.
    /// </summary>
    protected Hashtable ParentByChild = new Hashtable(10); // key is record ids...

    /// <summary>
    /// Kept so the table's ParentChildChanged event stays hooked for the life of this list.
    /// </summary>
    private WeakParentListener parentChildChangeReceiver;

    private bool m_inParentChildChange = false;

    #endregion Attributes

    #region Constructor

    public ParentChildRecordList()
    {
    }
    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// Re-sorts after the table reports a parent/child change; IsParentChildChanging is true only
    /// while this runs, even if it throws.
    /// </summary>
    public override void ParentChildChange()
    {
        try 
        {
            this.m_inParentChildChange = true;

            this.InvalidateCache();
            this.PerformInternalSort(true);
        }
        catch (Exception ex)
        {
            // The error is reported, not rethrown, so a failing sort never reaches the table's
            // event raiser.
            ModelApplication.Instance.ReportException(ex, false);
        }
        finally
        {
            this.m_inParentChildChange = false;
        }
    }
    /// <summary>
    /// Returns null for top-level records or when no mapping has been built yet.
    /// </summary>
    public override DataRecord GetParentRecord(DataRecord rec)
    {
        return this.ParentByChild[rec.RecordId] as DataRecord;
    }
    public override bool HasChildrenInCollection(DataRecord rec)
    {
        ArrayList list = ChildrenByParent[rec.RecordId] as ArrayList;
        return (list != null && list.Count > 0);
    }
    /// <summary>
    /// May return null when the record has no children in the collection.
    /// </summary>
    public override ArrayList GetChildrenInCollection(DataRecord rec)
    {
        return (this.ChildrenByParent[rec.RecordId] as ArrayList);
    }
    /// <summary>
    /// Walks up the chain of parents; a top-level record counts as having all parents expanded.
    /// </summary>
    public override bool AreAllParentsExpanded(DataRecord rec)
    {
        for (DataRecord current = this.GetParentRecord(rec); current != null; current = this.GetParentRecord(current))
        {
            if (!current.GetExpansionState())
            {
                return false;
            }
        }
        return true;
    }
    #endregion Public Methods

    #region Protected Methods
    protected override void Initialize()
    {
        // The listener holds this list only weakly, so the table event alone does not keep it
        // alive.
        parentChildChangeReceiver = new WeakParentListener(this, DatabaseTable);
    }
    /// <summary>
    /// Places each root record followed by all of its descendants, depth first, and fires a Reset
    /// only when the order changed and fFireListChanged is set.
    /// </summary>
    protected override bool PerformInternalSort(bool fFireListChanged)
    {
        if (!SupportsParentChildRelationships)
        {
            return base.PerformInternalSort(fFireListChanged);
        }

        // The inner list and the view disagree in size, so no sort is done; during an update the
        // sort is flagged to run later.
        if (this.InnerList.Count != this.dataView.Count)
        {
            // We've experienced some odd behavior where we're trying to perform a sort in
            // the middle of updating - at those times we actually just want to fake it out 
            // and say that we need to perform a sort the next time we're not updating...
            //
            if (this.PerformingUpdate)
            {
                this.m_Needs_Sort = true;
                return false;
            }
            
            return false;
        }

        int currentCount = this.dataView.Count;

        if (this.SupportsParentChildRelationships)
        {
            // Mappings must be rebuilt before the walk, since GetParentRecord and AddChildRecords
            // read them.
            this.RebuildParentChildMappings();
        }

        int i = 0;
        bool fNeedsReset = false;
        bool fListOrderModified = false;
        int iCollectionIndex = 0;

        // Slots are overwritten in place; iCollectionIndex is the next slot to fill.
        ArrayList hookInList = this.GetUngroupedList(ref fListOrderModified);
        for (i = 0; i < currentCount; i++)
        {
            DataRecord rec = this.FindMatchingRecord(this.dataView[i], true);
            if (rec != null)
            {
                // Child records are skipped here because AddChildRecords places them right after
                // their parent.
                if (this.GetParentRecord(rec) == null)
                {
                    if (iCollectionIndex < currentCount)
                    {
                        if (hookInList[iCollectionIndex] != rec)
                        {
                            hookInList[iCollectionIndex] = rec;
                            fNeedsReset = true;
                        }
                        rec.SetCollectionIndex(iCollectionIndex);
                        iCollectionIndex++;

                        if (this.AddChildRecords(rec, hookInList, ref iCollectionIndex))
                        {
                            fNeedsReset = true;
                        }
                    }
                    else
                    {
                        // More roots than slots means the list is out of step, so a reset is
                        // forced.
                        fNeedsReset = true;
                    }
                }
                // - Else we don't want to do anything with it - its children
                //   will be handled when the hierarchy is discovered...
            }
            else
            {
                
                // advance the hook in index
                iCollectionIndex++;
                // A view row without a matching record still takes a slot so later rows keep their
                // positions.
                fNeedsReset = true;
            }
        }
        
        if (fNeedsReset)
        {
            // Although we may have just swapped pointers, we'll
            // want to make sure the inner list is properly synced with the
            // ungrouped list in order to make it work with the proper sorting...
            fListOrderModified = true;
            // When the ungrouped list is a separate list, its order is copied into the inner list
            // so grouping sees it.
            if (!Object.ReferenceEquals(hookInList, this.InnerList))
            {
                for (int iRec = 0; iRec < currentCount; iRec++)
                {
                    this.InnerList[iRec] = hookInList[iRec];
                }
            }
        }

        // Group By sorting can be done at the same time...
        if (this.PerformInternalGroupBySorting(this.InnerList, !fListOrderModified, true))
        {
            fNeedsReset = true;
        }

        if (fNeedsReset)
        {
            if (fFireListChanged)
            {
        	    this.OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1));
                return true;
            }
        }
        
        return false;
    }
    /// <summary>
    /// Rebuilds both maps from the view; only records whose parent is also in the collection are
    /// linked.
    /// </summary>
    protected virtual void RebuildParentChildMappings()
    {
        this.ParentByChild.Clear();

        // Every twentieth call, for example calls 0, 20 and 40, drops all lists; other calls empty
        // them and keep them for reuse.
        if ((this.RebuildCount % 20)==0)
        {
            // Clearing all the array lists can be an expensive operation, especially when
            // you end up creating all of them again because you have a large collection - so
            // only doing it every once in a while
            this.ChildrenByParent.Clear();
        }
        else
        {
            foreach(ArrayList list in this.ChildrenByParent.Values)
            {
                list.Clear();
            }
        }

        int count = this.dataView.Count;
        int i;
		
        for (i = 0; i < count; i++)
        {
            DataRecord rec = this.FindMatchingRecord(this.dataView[i], true);
            if (rec != null && rec.HasPotentialParentInCollection())
            {
                DataRecord parent = this.FindParentRecord(rec);
                if (parent != null)
                {
                    this.ParentByChild[rec.RecordId] = parent;
                    this.AddChildRecord(parent, rec);
                }
            }
        }
        // Incremented after the rebuild so the first call (count 0) always does a full clear.
        this.RebuildCount++;
    }
    protected virtual DataRecord FindParentRecord(DataRecord rec)
    {
        return this.FindRecordMatchingId(rec.ParentId);
    }
    protected virtual void AddChildRecord(DataRecord parent, DataRecord child)
    {
        ArrayList children = this.ChildrenByParent[parent.RecordId] as ArrayList;
        if (children == null)
        {
            children = new ArrayList();
            ChildrenByParent[parent.RecordId] = children;
        }

        children.Add(child);
    }

    /// <summary>
    /// Recursively places the children of rec and their descendants from iCollectionIndex on;
    /// returns true if any slot changed or overflowed.
    /// </summary>
    protected virtual bool AddChildRecords(DataRecord rec, ArrayList hookInList, ref int iCollectionIndex)
    {
        ArrayList children = this.ChildrenByParent[rec.RecordId] as ArrayList;

        bool fNeedsReset = false;

        // Go through each of the child records for the specified record.
        //
        if (children != null && children.Count > 0)
        {
            int recCount = hookInList.Count;
            foreach(DataRecord child in children)
            {
                if (iCollectionIndex < recCount)
                {
                    if (hookInList[iCollectionIndex] != child)
                    {
                        hookInList[iCollectionIndex] = child;
                        fNeedsReset = true;
                    }
                    child.SetCollectionIndex(iCollectionIndex);
                }
                else
                {
                    // The index still advances past the end so the caller sees the overflow and
                    // forces a reset.
                    fNeedsReset = true;
                }
                iCollectionIndex++;

                // Now go through each of their children...
                if (this.AddChildRecords(child, hookInList, ref iCollectionIndex))
                {
                    fNeedsReset = true;
                }
            }
        }

        return fNeedsReset;
    }

    /// <summary>
    /// Without filters every record is visible; with filters a passing child is hidden when its
    /// parent is hidden, unless the filter shows children of hidden parents.
    /// </summary>
    protected override bool CheckRecordVisibility(DataRecord rec)
    {
        if (this.IsUsingFilters())
        {
            bool beenThere = base.CheckRecordVisibility(rec);

            if (beenThere && this.SupportsParentChildRelationships && ! this.FilterObject.ShowChildrenOfHiddenParents)
            {
                // Okay, now lets make sure its parent is also visible - if its parent isn't
                // visible, then this isn't either -
                beenThere = this.IsParentVisible(rec);
            }

            return beenThere;
        }

        return true;
    }
    /// <summary>
    /// Checks only the direct parent; its own visibility check covers the parents above it.
    /// </summary>
    protected virtual bool IsParentVisible(DataRecord rec)
    {
        DataRecord parent = this.GetParentRecord(rec);

        // If no parent - then it wouldn't evaluate to true...
        //
        if (parent == null)
            return true;

        return this.IsRecordVisible(parent);
    }
    /// <summary>
    /// Clears cached visibility for rec and its parents; clears the whole cache and returns true
    /// when a parent's visibility flipped, since its children depend on it.
    /// </summary>
    protected override bool ClearVisibilityCache(DataRecord rec)
    {
        if (rec != null)
        {
            // Read before the base clear so the old visibility can be compared.
            object existingVis = this.lookedAtHash[rec.RecordId];
            base.ClearVisibilityCache(rec);
            rec.ClearVisibilityCache();

            bool fNeedsClear;

            if (this.SupportsParentChildRelationships)
            {
                if (this.HasChildrenInCollection(rec))
                {
                    fNeedsClear = this.IsRecordVisible(rec);

                    if (existingVis == null || ((bool)existingVis != fNeedsClear))
                    {
                        this.ClearVisibilityCache();
                        return true;
                    }
                }
                

                DataRecord parentRec = this.GetParentRecord(rec);
                if (parentRec != null)
                {
                    // Moves up to the parent, since its cached state may depend on this record.
                    return this.ClearVisibilityCache(parentRec);
                }
            }
        }
        return false;
    }
    #endregion Protected Methods

    #region Public Properties

    /// <summary>
    /// Indicates if the collection supports parent/child relationships.
    /// </summary>
    public override bool SupportsParentChildRelationships
    {
        get 
        {
            return true;
        }
    }
    #endregion Public Properties

    #region Public Properties

    /// <summary>
    /// Indicates whether the collection is in the middle of a parent/child change...
    /// </summary>
    public bool IsParentChildChanging
    {
        get { return this.m_inParentChildChange; }
    }

    #endregion

    #region Inner classes

    /// <summary>
    /// Relays the table's parent/child change to the list without keeping the list alive.
    /// </summary>
    protected class WeakParentListener : IDisposable
    {
        private WeakReference collectionReference;

        private IRecordTable table;

        public WeakParentListener(ParentChildRecordList collection, IRecordTable table)
        {
            this.collectionReference = new WeakReference(collection, false); 
            this.table = table;
            table.ParentChildChanged += new EventHandler(this.HandleParentChildChanged);
        }
        
        public virtual void Dispose()
        {
            if (this.table != null)
            {
                this.table.ParentChildChanged -= new EventHandler(this.HandleParentChildChanged);
                this.table = null;
            }
        }

        private void HandleParentChildChanged(object sender, System.EventArgs e)
        {
            if (this.collectionReference.IsAlive)
            {
                ParentChildRecordList hookCollection = this.collectionReference.Target as ParentChildRecordList;
                if (hookCollection != null)
                {
                    hookCollection.ParentChildChange();
                    return;
                }
            }
            else
            {
                // Get rid of the reference to the database...
                //
                this.table.ParentChildChanged -= new EventHandler(this.HandleParentChildChanged);
                this.table = null;
                this.collectionReference.Target = null;
                this.collectionReference = null;
            }
        }

    }

    #endregion Inner classes
}
