/*
 * Presents the records of a table that fit this collection's selection criteria as a lazily
 * loaded, cached ICollection. Every reading member first calls CheckCache, which drops the cache
 * when the table revision differs from cachedRevision or a cached record reports itself invalid,
 * and then reloads through GetRecords. GetRecords asks GetTable for the table and runs SelectBase
 * with GetSelectCriteria. Subclasses supply the table, the criteria and AssociateRecord, and may
 * override BreakAssociation. Associate, RemoveAssociation, RemoveAt and Clear change links and
 * then invalidate the cache, so the next read reloads from the table instead of editing the list
 * in place.
 */
using System;
using System.Collections;

public abstract class RecordCollection : ICollection, IEnumerable
{
    /// <summary>
    /// Table revision captured at the last load; VerifyTableRevision compares it with the table's
    /// current TableRevision to detect changes made elsewhere.
    /// </summary>
    protected long cachedRevision;
    protected bool cacheValid;
    /// <summary>
    /// Result of the last SelectBase call; null before the first load and after each invalidation,
    /// which is why every reader tests it before use.
    /// </summary>
    protected ArrayList cachedRecords;

    public RecordCollection()
    {
        this.cacheValid = false;
    }

    protected abstract void AssociateRecord(DataRecord record);
    /// <summary>
    /// Detaches a record from the collection's owner. Collections whose records are linked through
    /// separate link records override it; by default nothing is changed on the record.
    /// </summary>
    protected virtual void BreakAssociation(DataRecord record)
    {
    }
    /// <summary>
    /// The order matters: revision check, then a validity scan, then reload. For example, with
    /// cacheValid true and revision 5 cached, a table now at revision 6 clears the cache and causes
    /// one fresh SelectBase.
    /// </summary>
    public virtual void CheckCache()
    {
        this.VerifyTableRevision();
        if (this.cacheValid && (this.cachedRecords != null))
        {
            foreach (DataRecord record in this.cachedRecords)
            {
                // A single record whose IsValid is false forces a full reload, even when the
                // revision still matches.
                if (!record.IsValid)
                {
                    this.InvalidateCache();
                    break;
                }
            }
        }
        if (!this.cacheValid)
        {
            this.cachedRevision = this.GetRecords();
            this.cacheValid = true;
        }
    }

    /// <summary>
    /// Writes records in cache order starting at index; the array needs room for Count items from
    /// there, or SetValue throws.
    /// </summary>
    public virtual void CopyTo(Array array, int index)
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            foreach (DataRecord record in this.cachedRecords)
            {
                array.SetValue(record, index++);
            }
        }
    }

    /// <summary>
    /// Compares with Matches rather than by reference, so a different instance that matches is
    /// found. Returns -1 when nothing matches or no list is loaded.
    /// </summary>
    public int IndexOf(DataRecord record)
    {
        this.CheckCache();
        int index = 0;
        if (this.cachedRecords != null)
        {
            foreach (DataRecord other in this.cachedRecords)
            {
                if (record.Matches(other))
                {
                    return index;
                }
                index++;
            }
        }
        return -1;
    }

    protected virtual void InvalidateCache()
    {
        this.cacheValid = false;
        this.cachedRecords = null;
    }

    public virtual Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
    {
        return null;
    }

    /// <summary>
    /// The base GetTable returns null, so a subclass must override it before this can run. The
    /// returned revision is what CheckCache stores.
    /// </summary>
    protected virtual long GetRecords()
    {
        IRecordTable table = this.GetTable();
        ArrayList records = table.SelectBase(this.GetSelectCriteria());
        if (this.cachedRecords != null)
        {
            this.cachedRecords.Clear();
            this.cachedRecords = null;
        }
        this.cachedRecords = records;
        this.cachedRevision = table.TableRevision;
        return this.cachedRevision;
    }

    public virtual IRecordTable GetTable()
    {
        return null;
    }

    /// <summary>
    /// Invalidating after the link is made lets the new record appear on the next read.
    /// </summary>
    public void Associate(DataRecord record)
    {
        this.AssociateRecord(record);
        this.InvalidateCache();
    }

    /// <summary>
    /// Enumerates the cached list itself; with no list loaded, the shared empty enumerator yields
    /// nothing.
    /// </summary>
    public virtual IEnumerator GetEnumerator()
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            return this.cachedRecords.GetEnumerator();
        }
        return RecordCollection.emptyEnumerator;
    }

    /// <summary>
    /// Returns a new shallow copy, so callers can change the list without touching the cache.
    /// </summary>
    public ArrayList CopyRecords()
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            return new ArrayList(this.cachedRecords);
        }
        return new ArrayList(0);
    }

    /// <summary>
    /// Skips the cache entirely. It merges the caller's criteria with this collection's own
    /// criteria and queries the table directly.
    /// </summary>
    public ArrayList SelectRecords(Dalriza.Record.RecordSelectCriteria criteria)
    {
        Dalriza.Record.RecordSelectCriteria criteria2 = new Dalriza.Record.RecordSelectCriteria(true);
        criteria2.AddCriteria(criteria);
        criteria2.AddCriteria(this.GetSelectCriteria());
        return this.GetTable().SelectBase(criteria2);
    }

    /// <summary>
    /// True only when the cache was valid and still matches the table revision; a stale cache is
    /// dropped as a side effect.
    /// </summary>
    public virtual bool VerifyTableRevision()
    {
        if (this.cacheValid && (this.GetTable().TableRevision != this.cachedRevision))
        {
            this.InvalidateCache();
            return false;
        }
        return this.cacheValid;
    }

    public long GetCachedRevision()
    {
        return this.cachedRevision;
    }

    /// <summary>
    /// Breaks the link on the cached instance that matched, not on the argument, and stops at the
    /// first match. No match leaves everything unchanged.
    /// </summary>
    public void RemoveAssociation(DataRecord record)
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            foreach (DataRecord other in this.cachedRecords)
            {
                if (record.Matches(other))
                {
                    this.BreakAssociation(other);
                    this.InvalidateCache();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// index refers to the cached list; an out-of-range value throws from the ArrayList indexer.
    /// The else branch runs when no list is loaded.
    /// </summary>
    public virtual void RemoveAt(int index)
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            this.BreakAssociation((DataRecord) this.cachedRecords[index]);
            this.InvalidateCache();
        }
        else
        {
            throw new ArgumentException(StringDecryptor.Decrypt("ᓒᓗᓍᓎᓡᒉᓘᓞᓝᒉᓘᓏᒉᓛᓊᓗᓐᓎ"), StringDecryptor.Decrypt("ᓒᓗᓍᓎᓡ"));
        }
    }

    /// <summary>
    /// Walks a snapshot array, so changes an override makes to the cache cannot upset the loop.
    /// Invalidation happens even when nothing was loaded.
    /// </summary>
    public virtual void Clear()
    {
        this.CheckCache();
        if (this.cachedRecords != null)
        {
            object[] objArray = new object[this.cachedRecords.Count];
            this.cachedRecords.CopyTo(objArray);
            foreach (DataRecord record in objArray)
            {
                this.BreakAssociation(record);
            }
        }
        this.InvalidateCache();
    }

    public bool Contains(DataRecord record)
    {
        return (this.IndexOf(record) >= 0);
    }

    public bool IsSynchronized
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Reading Count may trigger a reload from the table.
    /// </summary>
    public int Count
    {
        get
        {
            this.CheckCache();
            if (this.cachedRecords != null)
            {
                return this.cachedRecords.Count;
            }
            return 0;
        }
    }

    public object SyncRoot
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Setting this to true without loading makes CheckCache skip the reload and keep whatever
    /// cachedRecords holds.
    /// </summary>
    public virtual bool CacheValid
    {
        get
        {
            return this.cacheValid;
        }
        set
        {
            this.cacheValid = value;
        }
    }

    /// <summary>
    /// This is the live cache, not a copy, and may be null.
    /// </summary>
    public virtual ArrayList CachedRecords
    {
        get
        {
            this.CheckCache();
            return this.cachedRecords;
        }
    }

    /// <summary>
    /// Guards only against an empty cache; on a non-empty cache an out-of-range index throws from
    /// the ArrayList indexer instead.
    /// </summary>
    public DataRecord this[int index]
    {
        get
        {
            this.CheckCache();
            if (this.Count > 0)
            {
                return (DataRecord) this.cachedRecords[index];
            }
            throw new ArgumentException(StringDecryptor.Decrypt("ᓒᓗᓟᓊᓕᓒᓍᒉᓒᓗᓍᓎᓡ"), StringDecryptor.Decrypt("ᓒᓗᓍᓎᓡ"));
        }
    }

    /// <summary>
    /// Holds no state, so all instances share one enumerator.
    /// </summary>
    private static RecordCollection.EmptyEnumerator emptyEnumerator = new RecordCollection.EmptyEnumerator();

    public class EmptyEnumerator : IEnumerator
    {
        public void Reset()
        {
        }

        public bool MoveNext()
        {
            return false;
        }

        public object Current
        {
            get
            {
                return null;
            }
        }
    }
}
