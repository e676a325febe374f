/*
 * Keeps chart areas from a TimeChartAreaRecordList and hands out TimeChartAreaWeekViewItem objects
 * that place each area on concrete dates. GetTimeChartAreasInRange walks each day of a range and
 * looks up the areas grouped under that weekday. It gets one item per area through
 * GetTimeChartAreaInstance, which reuses a cached item only when its start date matches and
 * otherwise builds and caches a new one. The constructor subscribes to the list's change
 * notifications; a change updates or drops the cached items, resets the weekday grouping for a
 * lazy rebuild, and raises InstanceDataUpdated.
 */
using System;
using System.ComponentModel;
using System.Collections;

public partial class TimeChartCache
{
    /// <summary>
    /// mohashInstances maps each instance entity to its built TimeChartAreaWeekViewItem for one date;
    /// mohashTimeChartAreasByDayOfWeek groups the stored areas by weekday and is rebuilt lazily
    /// once set to null.
    /// </summary>
    protected EventHandler mobjInstanceDataUpdated;
    protected Hashtable mohashInstances;
    protected Hashtable mohashTimeChartAreasByDayOfWeek;
    protected TimeChartAreaRecordList mobjTimeChartDataProvider;

    /// <summary>
    /// The weekday table stays null here and is built on first use. The provider must not be null,
    /// since its handler is registered at once.
    /// </summary>
    public TimeChartCache(TimeChartAreaRecordList objTimeChartDataProvider)
    {
        mohashInstances = new Hashtable();
        mobjTimeChartDataProvider = objTimeChartDataProvider;
        mobjTimeChartDataProvider.AddListChangedHandler(
            new ListChangedEventHandler(OnListDataChanged));
    }

    /// <summary>
    /// Both ends are inclusive and compared as full DateTime values, so Monday 00:00 to Wednesday
    /// 00:00 visits three days. A start of Monday 10:00 with an end of Wednesday 09:00 leaves out
    /// Wednesday. Each item gets dtmStartDate as its range start, and an end before the start
    /// returns an empty list.
    /// </summary>
    public virtual ArrayList GetTimeChartAreasInRange(
        DateTime dtmStartDate, DateTime dtmEndDate)
    {
        ArrayList arylInstancesInRange = new ArrayList();
        // This has to run before the loop, because a list change may have reset the weekday table
        // to null.
        InitializeTimeChartCache();
        for (DateTime dtmCurrent = dtmStartDate;
            dtmCurrent <= dtmEndDate; dtmCurrent = dtmCurrent.AddDays(1))
        {
            ArrayList arylTimeChartAreas =
                (ArrayList)mohashTimeChartAreasByDayOfWeek[dtmCurrent.DayOfWeek];
            foreach (ChartItem objTimeChartArea
                in arylTimeChartAreas)
            {
                TimeChartAreaWeekViewItem objInstance =
                    GetTimeChartAreaInstance(
                    objTimeChartArea, dtmCurrent, dtmStartDate);
                arylInstancesInRange.Add(objInstance);
            }
        }

        return arylInstancesInRange;
    }

    /// <summary>
    /// Returns null when the provider adds no record. Weekday is taken from dtmStartTime rather
    /// than dtmStartDay, and the new area's item is fetched or built like any other.
    /// </summary>
    public virtual TimeChartAreaWeekViewItem CreateNewTimeChartArea(
        DateTime dtmStartDay, DateTime dtmStartTime, DateTime dtmEndTime)
    {
        ChartItem newTimeChartArea =
            (ChartItem)mobjTimeChartDataProvider.AddNewRecord(false);
        if (newTimeChartArea == null)
            return null;

        newTimeChartArea.BeginEdit();
        newTimeChartArea.StartTime = dtmStartTime;
        newTimeChartArea.SetDuration(dtmStartTime, dtmEndTime);
        newTimeChartArea.Weekday = dtmStartTime.DayOfWeek;
        newTimeChartArea.WeekOffset = 0;
        newTimeChartArea.EndEdit();

        return GetTimeChartAreaInstance(
            newTimeChartArea, dtmStartTime, dtmStartDay);
    }

    /// <summary>
    /// Drops only the cached items and keeps the weekday grouping, so later calls build fresh items
    /// from the same areas.
    /// </summary>
    public virtual void RefreshInstances()
    {
        mohashInstances.Clear();
    }

    /// <summary>
    /// The key used for the cache comes from the area's SetStartTime. A miss, or a cached item for
    /// another date, leads to a new item being created and stored under that key.
    /// </summary>
    public virtual TimeChartAreaWeekViewItem GetTimeChartAreaInstance(
        ChartItem objTimeChartArea,
        DateTime dtmStartDateTime, DateTime dtmStartDayIntervalRange)
    {
        Dalriza.WeekView.CompositeKey objInstanceEntity =
            objTimeChartArea.SetStartTime(dtmStartDateTime);
        TimeChartAreaWeekViewItem objInstance =
            GetTimeChartAreaInstance(objInstanceEntity, dtmStartDateTime);
        if (objInstance == null)
        {
            objInstance = CreateTimeChartAreaInstance(objInstanceEntity,
                objTimeChartArea, dtmStartDateTime, dtmStartDayIntervalRange);
        }

        return objInstance;
    }

    protected virtual void InitializeTimeChartCache()
    {
        // Every weekday gets a list, even an empty one, so the cast in GetTimeChartAreasInRange
        // always finds a list. Areas are grouped by Weekday alone, and WeekOffset plays no part
        // here.
        if (mohashTimeChartAreasByDayOfWeek == null)
        {
            mohashTimeChartAreasByDayOfWeek = new Hashtable();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Sunday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Monday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Tuesday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Wednesday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Thursday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Friday] = new ArrayList();
            mohashTimeChartAreasByDayOfWeek[DayOfWeek.Saturday] = new ArrayList();

            foreach (ChartItem objTimeChartArea
                in mobjTimeChartDataProvider)
            {
                ArrayList objChartAreaArrayList =
                    (ArrayList)mohashTimeChartAreasByDayOfWeek[objTimeChartArea.Weekday];
                objChartAreaArrayList.Add(objTimeChartArea);
            }
        }
    }

    /// <summary>
    /// Only the date part is compared, so an item for the same day at another time is still
    /// returned. An item for a different day is removed, and null is returned just as for a miss.
    /// </summary>
    protected virtual TimeChartAreaWeekViewItem GetTimeChartAreaInstance(
        Dalriza.WeekView.CompositeKey objInstanceEntity, DateTime objStartDateTime)
    {
        TimeChartAreaWeekViewItem objInstance =
            (TimeChartAreaWeekViewItem)mohashInstances[objInstanceEntity];
        if (objInstance != null)
        {
            if (objInstance.GetStartDateTime().Date == objStartDateTime.Date)
            {
                return objInstance;
            }
            else
            {
                mohashInstances.Remove(objInstanceEntity);
                return null;
            }
        }
        return null;
    }

    /// <summary>
    /// The new item replaces any earlier item stored under the same key.
    /// </summary>
    protected virtual TimeChartAreaWeekViewItem CreateTimeChartAreaInstance(
        Dalriza.WeekView.CompositeKey objInstanceEntity, ChartItem objTimeChartArea,
        DateTime dtmStartDateTime, DateTime dtmStartDayIntervalRange)
    {
        TimeChartAreaWeekViewItem newInstance =
            new TimeChartAreaWeekViewItem(
                objInstanceEntity, objTimeChartArea, 
                dtmStartDateTime, dtmStartDayIntervalRange);
        mohashInstances[objInstanceEntity] = newInstance;
        return newInstance;
    }

    #region Event Management

    public event EventHandler InstanceDataUpdated
    {
        add { mobjInstanceDataUpdated += value; }
        remove { mobjInstanceDataUpdated -= value; }
    }

    protected virtual void OnInstanceDataUpdated(EventArgs e)
    {
        if (mobjInstanceDataUpdated != null)
            mobjInstanceDataUpdated(this, e);
    }

    /// <summary>
    /// On ItemChanged the existing items are kept and told to Update, and the grouping is dropped
    /// because an area's Weekday may differ now. Every other kind except ItemMoved clears all
    /// cached items as well. Both paths reset state before raising InstanceDataUpdated, so
    /// listeners that read back get a rebuilt grouping.
    /// </summary>
    private void OnListDataChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
        switch (e.ListChangedType)
        {
            case ListChangedType.ItemChanged:
                foreach (TimeChartAreaWeekViewItem objTimeChartAreaInstance
                    in mohashInstances.Values)
                {
                    objTimeChartAreaInstance.Update();
                }
                mohashTimeChartAreasByDayOfWeek = null;
                OnInstanceDataUpdated(EventArgs.Empty);
                break;
            
            case ListChangedType.ItemMoved:
                // only list order has changed, do nothing
                break;

            default:
                mohashInstances.Clear();
                mohashTimeChartAreasByDayOfWeek = null;
                OnInstanceDataUpdated(EventArgs.Empty);
                break;
        }
    }


    #endregion
}
