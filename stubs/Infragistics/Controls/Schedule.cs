// Working replacement written from this project's callers: a month view that shows several months and lets the user
// pick a day, with the calendar look that colours it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum ViewStyle { Standard, Office2003 }

    /// <summary>Colours shared by the calendar controls that use it.</summary>
    public class UltraCalendarLook : Component
    {
        private AppearanceBase selectedDayAppearance;
        private AppearanceBase todayAppearance;
        private ViewStyle viewStyle = ViewStyle.Standard;
        internal event EventHandler Changed;

        public UltraCalendarLook()
        {
        }

        public UltraCalendarLook(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public AppearanceBase SelectedDayAppearance { get { return selectedDayAppearance; } set { selectedDayAppearance = value; OnChanged(); } }
        public AppearanceBase TodayAppearance { get { return todayAppearance; } set { todayAppearance = value; OnChanged(); } }
        public ViewStyle ViewStyle { get { return viewStyle; } set { viewStyle = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A day of the calendar.</summary>
    public class Day
    {
        private readonly DateTime date;
        public Day(DateTime date) { this.date = date.Date; }
        public DateTime Date { get { return date; } }
    }

    /// <summary>A run of selected days.</summary>
    public class DateRange
    {
        private readonly DateTime startDate;
        private readonly DateTime endDate;
        public DateRange(DateTime startDate, DateTime endDate) { this.startDate = startDate.Date; this.endDate = endDate.Date; }
        public DateTime StartDate { get { return startDate; } }
        public DateTime EndDate { get { return endDate; } }
    }

    public class SelectedDateRanges : System.Collections.IEnumerable
    {
        private readonly List<DateRange> ranges = new List<DateRange>();
        internal event EventHandler Cleared;

        public int Count { get { return ranges.Count; } }
        public DateRange this[int index] { get { return ranges[index]; } }

        /// <summary>Unselects every day.</summary>
        public void Clear()
        {
            ranges.Clear();
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }

        internal void Set(DateTime start, DateTime end)
        {
            ranges.Clear();
            ranges.Add(new DateRange(start, end));
        }

        public System.Collections.IEnumerator GetEnumerator() { return ranges.GetEnumerator(); }
    }

    /// <summary>The active day and the selected days of a calendar control.</summary>
    public class CalendarInfo
    {
        private Day activeDay = new Day(DateTime.Today);
        private readonly SelectedDateRanges selectedDateRanges = new SelectedDateRanges();

        public Day ActiveDay { get { return activeDay; } set { activeDay = value ?? new Day(DateTime.Today); } }
        public SelectedDateRanges SelectedDateRanges { get { return selectedDateRanges; } }
    }

    /// <summary>Several months side by side; a click makes a day active and selects it.</summary>
    public class UltraMonthViewMulti : MonthCalendar, ISupportInitialize
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private readonly CalendarInfo calendarInfo = new CalendarInfo();
        private UltraCalendarLook calendarLook;
        private ContentAlignment calendarAlign = ContentAlignment.MiddleCenter;

        public UltraMonthViewMulti()
        {
            MaxSelectionCount = 1;
            // The month calendar under Mono draws its day names, week numbers and day numbers only in a font whose
            // line fits its day cells; at the 8.25 point default they are left out.
            Font = new Font(Font.FontFamily, 8f);
            calendarInfo.SelectedDateRanges.Cleared += delegate
            {
                // Nothing stays highlighted: only the active day is kept as the calendar's own date.
                SetSelectionRange(calendarInfo.ActiveDay.Date, calendarInfo.ActiveDay.Date);
            };
        }

        [Browsable(false)]
        public CalendarInfo CalendarInfo { get { return calendarInfo; } }

        public UltraCalendarLook CalendarLook
        {
            get { return calendarLook; }
            set
            {
                if (calendarLook != null)
                    calendarLook.Changed -= OnLookChanged;
                calendarLook = value;
                if (calendarLook != null)
                    calendarLook.Changed += OnLookChanged;
                OnLookChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Where the months sit when the control is larger than they need.</summary>
        public ContentAlignment CalendarAlign { get { return calendarAlign; } set { calendarAlign = value; } }

        /// <summary>The number of months across and down.</summary>
        public Size MonthDimensions
        {
            get { return CalendarDimensions; }
            set { CalendarDimensions = value; }
        }

        public bool WeekNumbersVisible
        {
            get { return ShowWeekNumbers; }
            set { ShowWeekNumbers = value; }
        }

        private void OnLookChanged(object sender, EventArgs e)
        {
            if (calendarLook == null)
                return;
            AppearanceBase selected = calendarLook.SelectedDayAppearance;
            if (selected != null && !selected.BackColor.IsEmpty)
                TitleBackColor = selected.BackColor;
            if (selected != null && !selected.ForeColor.IsEmpty)
                TitleForeColor = selected.ForeColor;
            AppearanceBase today = calendarLook.TodayAppearance;
            ShowTodayCircle = today == null || today.BorderColor.IsEmpty || today.BorderColor.A > 0;
        }

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            calendarInfo.ActiveDay = new Day(drevent.Start);
            calendarInfo.SelectedDateRanges.Set(drevent.Start, drevent.End);
            base.OnDateChanged(drevent);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_LBUTTONDBLCLK)
                OnDoubleClick(EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
