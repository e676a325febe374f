/*
 * Wraps a metric's data row and adds computations over its tracking entries and its recurrence
 * schedule. Entry-based members (current value, cumulative texts and differences, last entry date)
 * all read the collection from GetEntries, which is built on first use and cached in the record.
 * The recurrence settings are stored as separate fields, and GetRecurrence rebuilds a
 * RecurrenceRule from them each time a date is needed; the reminder and schedule-status members
 * all go through GetNextReminderDate. Static helpers compute a day's contribution target, parse
 * numbers and look up owner titles. RecurrenceList is a record list over the data set's
 * recurrences table that yields RecurrenceOccurrence records.
 */
using System;
using System.Drawing;
using System.Collections;
using Dalriza.Achieve.DGP;
using Dalriza.Record;
using System.Data;
using Dalriza.Common.Recurrence;

[Caption("Title")]
public class MetricRecord : MetricBase
{
 public MetricRecord(ProjectDataSet dataSet) : base(dataSet)
 {
  lastExpiredReminderDate = DateTime.MinValue;
  emptyId = Int32.MinValue;
  InitializeMetric();
 }
 public MetricRecord(MetricRecord source) : base(source)
 {
  lastExpiredReminderDate = DateTime.MinValue;
  emptyId = Int32.MinValue;
  InitializeMetric();
 }
 public MetricRecord(DataRowView rowView, DataViewRecordList collection) : base(rowView, collection)
 {
  lastExpiredReminderDate = DateTime.MinValue;
  emptyId = Int32.MinValue;
  InitializeMetric();
 }
 /// <summary>
 /// Unlike the other constructors, this one does not call InitializeMetric.
 /// </summary>
 public MetricRecord(DataRow row) : base(row)
 {
  lastExpiredReminderDate = DateTime.MinValue;
  emptyId = Int32.MinValue;
 }
 /// <summary>
 /// zeroInterval is the zero-length interval that GetFirstRecurrenceDate passes to
 /// TryGetOccurrenceInWindow.
 /// </summary>
 static MetricRecord()
 {
  zeroInterval = new TimeSpan(0);
  baseDate = new DateTime(2000, 1, 1, 0, 0, 0);
 }
 void InitializeMetric()
 {
 }
 /// <summary>
 /// Uses the parameterless double.ToString, so the current culture's number format applies.
 /// </summary>
 public static string FormatNumber(double value)
 {
  return value.ToString();
 }
 /// <summary>
 /// NumberStyles.Float with a null provider parses with the current culture and allows a sign, a
 /// decimal point and an exponent but not thousands separators: "1e3" gives 1000, while "1,000"
 /// fails. When throwOnError is false, a failed parse returns 0, the same result as the text "0".
 /// </summary>
 public static double ParseNumber(string text, bool throwOnError)
 {
  double result;
  bool parsed = double.TryParse(text, System.Globalization.NumberStyles.Float, null, out result);
  if (parsed)
  {
   return result;
  }
  if (throwOnError)
  {
   throw new ArgumentException(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓊᓛᓐᓎᓝᒉᓟᓊᓕᓞᓎᒉᓏᓘᓛᓖᓊᓝ"), string.Empty, null);
  }
  return 0;
 }
 /// <summary>
 /// Applies the same parse rules as ParseNumber and reports only whether the text is a number,
 /// discarding the value.
 /// </summary>
 public static bool ParseOwnerType(string text)
 {
  double result;
  bool parsed = double.TryParse(text, System.Globalization.NumberStyles.Float, null, out result);
  if (parsed)
  {
   return true;
  }
  return false;
 }
 /// <summary>
 /// Selects one date's target according to targetType. None yields a target only for a Total metric
 /// that has a total, Default and ByWeekday return the matching fixed value, and Automatic raises
 /// the metric's latest earlier entry by an amount or a percentage. Any other targetType returns 0.
 /// </summary>
 public static double GetContributionTarget(DateTime date,Guid metricId,MetricType type,bool hasTotal,double total,bool distributeTotal,DateTime startDate,DateTime endDate,double startValue,MetricContributionTargetType targetType,double defaultTarget,double mondayTarget,double tuesdayTarget,double wednesdayTarget,double thursdayTarget,double fridayTarget,double saturdayTarget,double sundayTarget,MetricContributionTargetAutoIncreaseType increaseType,double increaseValue,AutoContributionTargetIncreaseFrom increaseFrom,double minimumTarget,double maximumTarget,ArrayList entries)
 {
  MetricContributionTargetType selectedType = targetType;
  switch (selectedType)
  {
   case MetricContributionTargetType.None:
    if (hasTotal && type==MetricType.Total)
    {
     if (!distributeTotal)
     {
      return total;
     }
     // With distributeTotal set, the total is reached gradually between startDate and endDate
     // rather than applying in full from the start.
     return GetDistributedTarget(date,startDate,endDate,startValue,total);
    }
    return 0;
   case MetricContributionTargetType.Default:
    return defaultTarget;
   case MetricContributionTargetType.ByWeekday:
    switch (date.DayOfWeek)
    {
     case DayOfWeek.Monday:
      return mondayTarget;
     case DayOfWeek.Tuesday:
      return tuesdayTarget;
     case DayOfWeek.Wednesday:
      return wednesdayTarget;
     case DayOfWeek.Thursday:
      return thursdayTarget;
     case DayOfWeek.Friday:
      return fridayTarget;
     case DayOfWeek.Saturday:
      return saturdayTarget;
     case DayOfWeek.Sunday:
      return sundayTarget;
     default:
      return 0;
    }
   case MetricContributionTargetType.Automatic:
    // A zero increaseType means no automatic increase, and the default target is then returned
    // without the minimum and maximum clamp.
    if (increaseType != 0)
    {
     MetricTrackingEntryRecord lastEntry = null;
     // Finds the latest entry of this metric dated at or before date, skipping NewTotal entries;
     // because the comparison is >=, entries with equal times resolve to the later one in list
     // order.
     foreach (MetricTrackingEntryRecord entry in entries)
     {
      if (entry.MetricId==metricId && entry.Type!=MetricTrackingEntryType.NewTotal)
      {
       if (lastEntry == null || entry.EntryDateTime >= lastEntry.EntryDateTime)
       {
        if (entry.EntryDateTime <= date)
        {
         lastEntry = entry;
        }
       }
      }
     }
     // With no earlier entry, the default target is still clamped at the end.
     double target = defaultTarget;
     if (lastEntry != null)
     {
      double baseValue = lastEntry.Value;
      // When increaseFrom is its zero value, the increase is applied to the last entry's target
      // rather than to its recorded value.
      if (increaseFrom == 0)
      {
       baseValue = lastEntry.Target;
      }
      if (increaseType == MetricContributionTargetAutoIncreaseType.Amount)
      {
       target = baseValue + increaseValue;
      }
      else
      {
       // Percentage increase: a base of 200 with increaseValue 5 gives 200 + 200 * 0.05 = 210.
       target = baseValue + baseValue * (increaseValue / 100);
      }
     }
     // Clamps to the range from minimumTarget to maximumTarget; if the minimum exceeds the
     // maximum, the maximum wins.
     return Math.Min(maximumTarget, Math.Max(target, minimumTarget));
    }
    return defaultTarget;
   default:
    return 0;
  }
 }
 public double GetMetricValue()
 {
  return CalculateValue(Type, this, null);
 }
 /// <summary>
 /// A caller can pass an already loaded collection to avoid reloading; null uses the metric's
 /// cached one. Total and Instance metrics take the last entry's value, Cumulative asks the last
 /// entry for a running total over the collection, and no entries gives 0.
 /// </summary>
 public static double CalculateValue(MetricType type, MetricRecord metric, EntryCollection entries)
 {
  if (entries == null)
  {
   entries = metric.GetEntries();
  }
  int count = entries.Count;
  switch (type)
  {
   case MetricType.Total:
   case MetricType.Instance:
    if (count > 0)
    {
     return ((MetricTrackingEntryRecord)entries[count - 1]).Value;
    }
    return 0;
   case MetricType.Cumulative:
    if (count > 0)
    {
     MetricTrackingEntryRecord lastEntry = (MetricTrackingEntryRecord)entries[count - 1];
     return lastEntry.GetTotalValue(metric, entries);
    }
    return 0;
   default:
    return 0;
  }
 }
 public virtual DateTime GetReminderTime()
 {
  return GetReminderDueTime();
 }
 /// <summary>
 /// With fromLastDate the search steps past the given date; otherwise the input date is ignored and
 /// the first occurrence from RecurrenceStart onward is returned.
 /// </summary>
 public virtual bool GetNextReminderDate(bool fromLastDate, ref DateTime date)
 {
  if (fromLastDate)
  {
   return GetNextRecurrenceDate(ref date);
  }
  return GetFirstRecurrenceDate(RecurrenceStart, DateTime.MaxValue, ref date);
 }
 /// <summary>
 /// Recomputes the reminder state. The due time is stored as last expired before
 /// HasNextReminderDate is read, because that check searches from the stored value. A due time that
 /// is still in the past after advancing one occurrence is replaced by yesterday, so the next
 /// search starts from yesterday rather than from a stale date.
 /// </summary>
 public void TypedInformationForm()
 {
  if (HasRecurrence && HasReminder)
  {
   DateTime reminderTime = GetReminderDueTime();
   LastExpiredReminderDateTime = reminderTime;
   DateTime today = DateTime.Today;
   if (reminderTime < today)
   {
    GetNextReminderDate(true, ref reminderTime);
    if (reminderTime < today)
    {
     LastExpiredReminderDateTime = today.AddDays(-1);
    }
   }
   if (!HasNextReminderDate)
   {
    HasReminder = false;
    return;
   }
  }
  else
  {
   // Without both recurrence and a reminder, the reminder is switched off and today counts as
   // already expired.
   HasReminder = false;
   LastExpiredReminderDateTime = DateTime.Today;
  }
 }
 /// <summary>
 /// The share of a total target due by date: the target grows in a straight line from startValue
 /// on startDate to total on endDate, and stays at total afterwards.
 /// </summary>
 static double GetDistributedTarget(DateTime date, DateTime startDate, DateTime endDate, double startValue, double total)
 {
  if (date <= startDate)
  {
   return startValue;
  }
  if (date >= endDate || endDate <= startDate)
  {
   return total;
  }
  // Example: start Jan 1 at 0, end Jan 11 at 100, date Jan 6 gives elapsed 5 of length 10, so 50.
  // The endDate <= startDate test above keeps length from being zero or negative here.
  double elapsed = (date - startDate).TotalDays;
  double length = (endDate - startDate).TotalDays;
  return startValue + (total - startValue) * elapsed / length;
 }
 /// <summary>
 /// The metric's recurrence as a rule, or null when the metric does not recur.
 /// </summary>
 public RecurrenceRule GetRecurrence()
 {
  if (!HasRecurrence)
  {
   return null;
  }
  // An open-ended range is handed to the rule as DateTime.MaxValue.
  DateTime rangeEnd = HasRecurrenceRangeEnd ? RecurrenceRangeEnd : DateTime.MaxValue;
  return new RecurrenceRule(RecurrenceStart, RecurrencePattern, RecurrencePeriod, RecurrenceData1, RecurrenceData2, RecurrenceRangeType, RecurrenceRangePeriod, rangeEnd);
 }
 /// <summary>
 /// Stores the rule's values in the metric (for the old yearly floating pattern the period holds the
 /// month); null switches the recurrence off.
 /// </summary>
 public void SetRecurrence(RecurrenceRule recurrence)
 {
  if (recurrence == null)
  {
   HasRecurrence = false;
   return;
  }
  HasRecurrence = true;
  RecurrenceStart = recurrence.StartDate;
  RecurrencePattern = recurrence.Pattern;
  RecurrencePeriod = recurrence.Pattern == RecurrencePattern.YearlyFloatingOld ? recurrence.YearlyFloatingMonth : recurrence.Interval;
  RecurrenceData1 = recurrence.DayMask;
  RecurrenceData2 = recurrence.SecondaryValue;
  RecurrenceRangeType = recurrence.Range;
  RecurrenceRangePeriod = recurrence.Occurrences;
  // Only an AfterDate range keeps an end date; every other range stores MinDateTime.
  RecurrenceRangeEnd = recurrence.Range == RecurrenceRange.AfterDate ? recurrence.EndDate : DataRecord.MinDateTime;
 }
 /// <summary>
 /// Moves date on to the metric's next recurrence date after it; false when the recurrence has ended.
 /// </summary>
 bool GetNextRecurrenceDate(ref DateTime date)
 {
  RecurrenceRule recurrence = GetRecurrence();
  if (recurrence == null)
  {
   return false;
  }
  // The forward search is bounded only by DateTime.MaxValue.
  return recurrence.TryGetNextOccurrence(DateTime.MaxValue, ref date);
 }
 /// <summary>
 /// Sets date to the first recurrence date from start to end; false when there is none.
 /// </summary>
 bool GetFirstRecurrenceDate(DateTime start, DateTime end, ref DateTime date)
 {
  RecurrenceRule recurrence = GetRecurrence();
  if (recurrence == null)
  {
   return false;
  }
  return recurrence.TryGetOccurrenceInWindow(start, zeroInterval, start, end, ref date);
 }
 /// <summary>
 /// The time the reminder is next due: the time of day of ReminderTime on the first recurrence
 /// date after the last expired reminder (or the first one when none has expired yet). A metric
 /// without recurrence is due at ReminderTime itself; one whose recurrence has ended never is.
 /// </summary>
 public DateTime GetReminderDueTime()
 {
  if (!HasRecurrence)
  {
   return ReminderTime;
  }
  DateTime date = LastExpiredReminderDateTime.Date;
  if (!GetNextReminderDate(HasLastExpiredReminderDateTime, ref date))
  {
   // MaxValue stands for never due, so any comparison with today places it in the future.
   return DateTime.MaxValue;
  }
  return date.Date.Add(ReminderTime.TimeOfDay);
 }
 /// <summary>
 /// The date of the metric's latest tracking entry, or MinDateTime when it has none.
 /// </summary>
 DateTime GetLastEntryDate()
 {
  EntryCollection entries = GetEntries();
  DateTime lastDate = DataRecord.MinDateTime;
  foreach (MetricTrackingEntryRecord entry in entries)
  {
   if (entry.EntryDateTime > lastDate)
   {
    lastDate = entry.EntryDateTime;
   }
  }
  return lastDate;
 }
 /// <summary>
 /// Overdue when the metric is active and recurs, and the recurrence date after its latest entry
 /// (the first one when there is no entry) lies before today.
 /// </summary>
 public virtual MetricScheduleStatus ScheduleStatus
 {
  get
  {
   // LastDate rescans every entry on each access.
   if (Active && HasRecurrence)
   {
    DateTime lastDate = LastDate;
    DateTime date = lastDate.Date;
    // ScheduleRecordBase.HasDate decides whether to step on from the last entry or to take the
    // first occurrence.
    if (GetNextReminderDate(ScheduleRecordBase.HasDate(lastDate), ref date) && date < DateTime.Today)
    {
     return MetricScheduleStatus.Overdue;
    }
   }
   return MetricScheduleStatus.OnSchedule;
  }
 }
 /// <summary>
 /// The title of the metric's owner: a goal or a dream (with MetricOwnerType.None both are tried),
 /// or an empty string when there is no such record.
 /// </summary>
 public static string GetOwnerText(ProjectDataSet database, Guid ownerId, MetricOwnerType ownerType)
 {
  if (database == null || !DataRecord.IsValidId(ownerId))
  {
   return string.Empty;
  }
  // For MetricOwnerType.None both tables are searched, goals first, so a goal wins when the id
  // exists in both.
  if (ownerType != MetricOwnerType.Dream)
  {
   ProjectRecord goal = database.Goals.FindById(ownerId);
   if (goal != null)
   {
    return goal.Title;
   }
  }
  if (ownerType != MetricOwnerType.Goal)
  {
   DreamRecord dream = database.Dreams.FindById(ownerId);
   if (dream != null)
   {
    return dream.Title;
   }
  }
  return string.Empty;
 }
 /// <summary>
 /// Lets the user pick the metric's owner among the document's goals and dreams; false when the
 /// pick is cancelled.
 /// </summary>
 public static bool SelectOwner(DocumentModel document, out Guid ownerId)
 {
  ownerId = Guid.Empty;
  // The using block disposes the dialog; ownerId stays Guid.Empty when the dialog is cancelled or
  // nothing is selected.
  using (GoalSelectionDialog dialog = new GoalSelectionDialog())
  {
   dialog.LoadOwners(document);
   if (AppInfo.ShowDialog(dialog, null) == System.Windows.Forms.DialogResult.OK && dialog.HasSelectedNode())
   {
    ownerId = dialog.GetSelectedOwnerId();
    return true;
   }
  }
  return false;
 }
 /// <summary>
 /// OnSchedule maps to green, Overdue to red, and any other status to black.
 /// </summary>
 public static Color GetScheduleColor(MetricScheduleStatus status,DocumentModel document)
 {
  MetricScheduleStatus selectedStatus = status;
  switch (selectedStatus)
  {
   case MetricScheduleStatus.OnSchedule:
    return Color.Green;
   case MetricScheduleStatus.Overdue:
    return Color.Red;
   default:
    return Color.Black;
  }
 }
 public EntryCollection GetEntries()
 {
  // Built on the first call and kept in entryCollection for every later call, so all entry-based
  // members of this record share one collection.
  if (entryCollection == null)
  {
   RecordSelectCriteria criteria = new RecordSelectCriteria(true);
   // The criteria filter on a field equal to this metric's MetricId and add a single sort, so the
   // last element is the one the cumulative members read as the latest.
   criteria.AddRecordIdFilter(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), RecordFilterOperator.Equals, MetricId);
   criteria.AddSort(new RecordSelectSort(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒭᓊᓝᓎᒽᓒᓖᓎ"), true));
   entryCollection = new EntryCollection(Database, criteria);
  }
  return entryCollection;
 }
 [Label("LastDate")]
 public virtual DateTime LastDate
 {
  get
  {
   return GetLastEntryDate();
  }
 }
 [Label("ScheduleStatusText")][FieldNameAttribute("ScheduleStatusText")]
 public virtual string ScheduleStatusText
 {
  get
  {
   return EnumDescription.GetName(ScheduleStatus);
  }
 }
 [Label("OwnerText")][FieldNameAttribute("OwnerText")]
 public virtual string OwnerText
 {
  get
  {
   return GetOwnerText(Database, OwnerId, OwnerType);
  }
 }
 /// <summary>
 /// Starts from the same date as GetReminderDueTime; a metric without recurrence never has a next
 /// reminder.
 /// </summary>
 public virtual bool HasNextReminderDate
 {
  get
  {
   if (HasRecurrence)
   {
    DateTime date = LastExpiredReminderDateTime.Date;
    if (GetNextReminderDate(HasLastExpiredReminderDateTime, ref date))
    {
     return true;
    }
    return false;
   }
   return false;
  }
 }
 [Label("IsCumulative")][FieldNameAttribute("IsCumulative")]
 public virtual bool IsCumulative
 {
  get
  {
   return Type == MetricType.Cumulative;
  }
 }
 /// <summary>
 /// Instance metrics show the running target total over all entries, Total metrics show the last
 /// entry's own target text, and other types or no entries give an empty string.
 /// </summary>
 [FieldNameAttribute("CumulativeTargetTotalText")][Label("CumulativeTargetTotalText")]
 public virtual string CumulativeTargetTotalText
 {
  get
  {
   EntryCollection entries = GetEntries();
   int count = entries.Count;
   if (count > 0)
   {
    MetricTrackingEntryRecord lastEntry = (MetricTrackingEntryRecord)entries[count - 1];
    if (Type == MetricType.Instance)
    {
     return lastEntry.GetTotalTarget(this, entries).ToString();
    }
    if (Type == MetricType.Total)
    {
     return lastEntry.TargetText;
    }
   }
   return string.Empty;
  }
 }
 /// <summary>
 /// Mirrors CumulativeTargetTotalText with values instead of targets.
 /// </summary>
 [FieldNameAttribute("CumulativeActualTotalText")][Label("CumulativeActualTotalText")]
 public virtual string CumulativeActualTotalText
 {
  get
  {
   EntryCollection entries = GetEntries();
   int count = entries.Count;
   if (count > 0)
   {
    MetricTrackingEntryRecord lastEntry = (MetricTrackingEntryRecord)entries[count - 1];
    if (Type == MetricType.Instance)
    {
     return lastEntry.GetTotalValue(this, entries).ToString();
    }
    if (Type == MetricType.Total)
    {
     return lastEntry.ValueText;
    }
   }
   return string.Empty;
  }
 }
 /// <summary>
 /// Example: a running target of 120 and a running value of 100 give "-20"; any type other than
 /// Instance gives an empty string.
 /// </summary>
 [FieldNameAttribute("CumulativeDifferenceTotalText")][Label("CumulativeDifferenceTotalText")]
 public virtual string CumulativeDifferenceTotalText
 {
  get
  {
   EntryCollection entries = GetEntries();
   int count = entries.Count;
   if (Type == MetricType.Instance && count > 0)
   {
    double target = ((MetricTrackingEntryRecord)entries[count - 1]).GetTotalTarget(this, entries);
    double value = ((MetricTrackingEntryRecord)entries[count - 1]).GetTotalValue(this, entries);
    return (value - target).ToString();
   }
   return string.Empty;
  }
 }
 /// <summary>
 /// With no Instance entries the result is true, so an empty metric counts as non-negative; a
 /// difference of exactly 0 is also true.
 /// </summary>
 [Label("IsCumulativeDifferenceTotalPositive")][FieldNameAttribute("IsCumulativeDifferenceTotalPositive")]
 public virtual bool IsCumulativeDifferenceTotalPositive
 {
  get
  {
   EntryCollection entries = GetEntries();
   int count = entries.Count;
   if (Type == MetricType.Instance && count > 0)
   {
    double target = ((MetricTrackingEntryRecord)entries[count - 1]).GetTotalTarget(this, entries);
    double value = ((MetricTrackingEntryRecord)entries[count - 1]).GetTotalValue(this, entries);
    double difference = value - target;
    return difference >= 0;
   }
   return true;
  }
 }
 public class MetricPlaceholder : MetricBase.MetricPlaceholder
 {
  public MetricPlaceholder()
  {
  }
 }
 private DateTime lastExpiredReminderDate;
 private long emptyId;
 /// <summary>
 /// Cache filled by GetEntries.
 /// </summary>
 private EntryCollection entryCollection;
 private static TimeSpan zeroInterval;
 private static DateTime baseDate;
}
/// <summary>
/// Record list over the data set's recurrences table whose rows become RecurrenceOccurrence
/// records.
/// </summary>
public class RecurrenceList : DataViewRecordList
{
 public RecurrenceList(ProjectDataSet dataSet, RecordSelectCriteria criteria)
 {
  // The collection is registered with the recurrences table before Initialize runs.
  dataSet.Recurrences.InitializeCollection(this, criteria);
  Initialize();
 }
 /// <summary>
 /// Selects matching rows from the table and maps each one to the record this list already holds
 /// for that row; rows that have no record in the list are dropped.
 /// </summary>
 public ArrayList FindRecords(RecordSelectCriteria criteria)
 {
  ArrayList rows = Database.Recurrences.SelectBase(criteria);
  ArrayList records = new ArrayList(rows.Count);
  foreach (DataRecord item in rows)
  {
   DataRecord record = FindMatchingRecord(item.DataRow);
   if (record != null)
   {
    records.Add(record);
   }
  }
  return records;
 }
 /// <summary>
 /// Must agree with GetRecordComponentType, which reports the same RecurrenceOccurrence type.
 /// </summary>
 protected override DataRecord CreateRecord(DataRowView rowView)
 {
  return new RecurrenceOccurrence(rowView, this);
 }
 protected override Type GetRecordComponentType()
 {
  return typeof(RecurrenceOccurrence);
 }
 public virtual ProjectDataSet Database
 {
  get
  {
   return database;
  }
  set
  {
   database = value;
  }
 }
 /// <summary>
 /// Reads the database field directly, so it needs Database to have been set.
 /// </summary>
 public override IRecordTable DatabaseTable
 {
  get
  {
   return database.Recurrences;
  }
 }
 private ProjectDataSet database;
}
