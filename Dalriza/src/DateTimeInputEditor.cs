/*
 * Provides a date-entry editor built on the Infragistics DateTimeEditor, plus several helper
 * types. DateTimeInputEditor installs DateDataFilter, which turns typed text into dates through
 * ParseDate and turns dates back into short text through FormatDate. DataRecord.EmptyDate is shown
 * as "today" and is handed to the owner as an empty string. Each owner is wrapped once in a
 * DateEditorOwner that reports string data and the same short-year formats. TimeSlot places a
 * fixed-length slot in a day by date, hour and slot index, and does stepping and comparison
 * arithmetic on it. ContainerRecord is a persisted record whose fields round-trip by matching
 * names, and RowIndex keeps a primary-key lookup of a DataTable current through the table's change
 * events.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Infragistics.Win;

/// <summary>
/// Identifies one slot of a day by its date part, its hour and its slot index within that hour; the
/// index is not a minute count. Slots per hour are always taken as 60 divided by the slot length,
/// using integer division.
/// </summary>
public struct TimeSlot : IInsertionPosition, IComparable
{
	DateTime m_date;
	int m_hour;
	int m_minute;
	/// <summary>
	/// Slot length in minutes; ToDateTime, Shift and SlotsBetween derive slots per hour from it.
	/// </summary>
	int m_minutes;

	/// <summary>
	/// With end set, the instant is treated as an exclusive end: with 15-minute slots, 10:30 gives
	/// slot 2 and then steps back to slot 1, the 10:15–10:30 slot.
	/// </summary>
	public TimeSlot( DateTime date, int minutes, bool end )
	{
		m_date = date.Date;
		m_hour = date.Hour;
		// Integer division gives the slot index: with 15-minute slots, minute 37 becomes 2.
		m_minute = date.Minute / minutes;
		m_minutes = minutes;
		if ( end )
		{
			StepBack( 1, minutes );
		}
	}

	public TimeSlot( DateTime date, int minutes )
	{
		m_date = date.Date;
		m_hour = date.Hour;
		m_minute = date.Minute / minutes;
		m_minutes = minutes;
	}

	/// <summary>
	/// Orders by date, then hour, then slot index, and slot length is not compared. Any argument
	/// that is not a TimeSlot makes this instance report itself as the smaller one.
	/// </summary>
	public int CompareTo( object obj )
	{
		if ( obj is TimeSlot )
		{
			TimeSlot m = (TimeSlot) obj;
			if ( m_date.Date == m.m_date.Date )
			{
				if ( m_hour == m.m_hour )
				{
					return m_minute.CompareTo( m.m_minute );
				}
				else
					return m_hour.CompareTo( m.m_hour );
			}
			else
				return m_date.CompareTo( m.m_date );
		}
		else
			return -1;
	}

	/// <summary>
	/// Compares date, hour and slot index only, so slots of different lengths that share an index
	/// still match.
	/// </summary>
	public bool Matches( IInsertionPosition ob )
	{
		if ( ob is TimeSlot )
		{
			var m = (TimeSlot) ob;
			return m_date.Date == m.m_date.Date && m_hour == m.m_hour && m_minute == m.m_minute;
		}
		return false;
	}

	/// <summary>
	/// Moves back count slots, borrowing from the hour. At hour 0 slot 0 it stops instead of
	/// crossing into the previous day, so the date never changes. minutes becomes the stored slot
	/// length, and the current index is not rescaled.
	/// </summary>
	public void StepBack( int count, int minutes )
	{
		m_minutes = minutes;
		int incr = 60 / minutes;
		for ( int i = 0; i < count; i++ )
		{
			if ( m_minute > 0 )
				m_minute--;
			else if ( m_hour > 0 )
			{
				m_hour--;
				m_minute = incr - 1;
			}
		}
	}

	/// <summary>
	/// Mirror of StepBack: it carries into the next hour and stops at the last slot of hour 23
	/// without changing the date.
	/// </summary>
	public void StepForward( int count, int minutes )
	{
		m_minutes = minutes;
		int incr = 60 / minutes;
		for ( int i = 0; i < count; i++ )
		{
			if ( m_minute < incr - 1 )
				m_minute++;
			else if ( m_hour < 23 )
			{
				m_hour++;
				m_minute = 0;
			}

		}
	}
	/// <summary>
	/// Returns true when the given day's position lies from m1 through m2 inclusive. CompareWith
	/// reads hourMinutes as an hour and markMinutes as a slot index.
	/// </summary>
	static public bool IsWithin( TimeSlot m1, TimeSlot m2, DateTime day, int hourMinutes, int markMinutes )
	{
		int c1 = m1.CompareWith( day, hourMinutes, markMinutes );
		int c2 = m2.CompareWith( day, hourMinutes, markMinutes );
		if ( c1 <= 0 && c2 >= 0 )
			return true;
		return false;
	}
	/// <summary>
	/// Each slot is compared with the mark on its own day. On a single day both bounds must hold,
	/// as in IsWithin. Across days either bound alone is enough: a mark at or after m1 on m1's day,
	/// or at or before m2 on m2's day.
	/// </summary>
	static public bool Overlaps( TimeSlot m1, TimeSlot m2, int hourMinutes, int markMinutes  )
	{
		DateTime d1 = m1.Day;
		DateTime d2 = m2.Day;
		if ( d1 == d2 )
		{
			if ( m1.CompareWith( d1, hourMinutes, markMinutes ) <= 0 
			&& m2.CompareWith( d2, hourMinutes, markMinutes ) >= 0 )
				return true;
		}
		else
		{
			if ( m1.CompareWith( d1, hourMinutes, markMinutes ) <= 0 )
				return true;
			if ( m2.CompareWith( d2, hourMinutes, markMinutes ) >= 0 )
				return true;
		}
		return false;
	}

	/// <summary>
	/// Returns -1, 0 or 1 for this slot against the given day's hour and slot index. The time part
	/// of other is dropped, and a different date decides the result before hour or slot is looked
	/// at.
	/// </summary>
	public int CompareWith( DateTime other, int hourMinutes, int markMinutes )
	{
		other = other.Date;
		if ( m_date == other )
		{
			if ( m_hour < hourMinutes ) return -1;
			if ( m_hour > hourMinutes ) return 1;
			return m_minute.CompareTo( markMinutes );
		}
		else if ( m_date < other )
			return -1;
		else
			return 1;
	}

	/// <summary>
	/// Slots per hour come from the stored length before m_minutes is replaced by minutes. Example
	/// with 15-minute slots, end set, hour 23 slot 3: 23:45 less 1 ms plus 15 minutes gives
	/// 23:59:59.999 on the same day rather than the next midnight.
	/// </summary>
	public DateTime ToDateTime( int minutes, bool end )
	{
		int incr = 60 / m_minutes;
		m_minutes = minutes;
		DateTime x = this.Day;
		x = x.AddHours( m_hour );
		x = DateUtil.AddMinutesSafe( x, m_minute * minutes );
		if ( end && m_hour == 23 && m_minute == incr - 1 )
			x = x.AddMilliseconds( -1.0 );
		if ( end ) x = DateUtil.AddMinutesSafe( x, minutes );
		return x;
	}
	public DateTime ToDateTime( int minutes )
	{
		return ToDateTime( minutes, false );
	}

	/// <summary>
	/// Moves by a signed number of slots, not minutes, carrying into hours and days. Example with
	/// 15-minute slots at hour 23 slot 3, Shift(10): that is 2 hours and 2 slots. Slot 5 overflows
	/// to hour 26 slot 1, and hour 26 overflows to the next day, hour 2 slot 1, which is 02:15.
	/// </summary>
	public void Shift( int minutes )
	{
		int minutesEntry = 60 / m_minutes;
		int hourIncr = minutes / minutesEntry;
		// Whole days are taken here; the hour carry below can add or remove one more day.
		int dayIncr = hourIncr / 24;

		minutes %= minutesEntry;

		if ( m_minute + minutes >= minutesEntry )
		{
			hourIncr++;
			minutes -= minutesEntry;
		}
		else if ( m_minute + minutes < 0 )
		{
			hourIncr--;
			minutes += minutesEntry;
		}

		// Keeps only the hours left after whole days, so a single range check below is enough.
		hourIncr %= 24;

		if ( m_hour + hourIncr >= 24 )
		{
			dayIncr++;
			hourIncr -= 24;
		}
		else if ( m_hour + hourIncr < 0 )
		{
			dayIncr--;
			hourIncr += 24;
		}

		m_date = m_date.AddDays( dayIncr );
		m_hour += hourIncr;
		m_minute += minutes;
	}

	public static readonly TimeSlot Empty = new TimeSlot( DateTime.MinValue, 15 );
	/// <summary>
	/// Returns the signed slot count from m2 to m1 using m1's slot length; it is positive when m1
	/// is later. Example with 15-minute slots: m1 on the next day at hour 0 slot 0 and m2 at hour
	/// 23 slot 3 give 96 - 92 - 3 = 1.
	/// </summary>
	static public int SlotsBetween( TimeSlot m1, TimeSlot m2 )
	{
		int minutes = 60 / m1.m_minutes;
		TimeSpan ts = m1.m_date - m2.m_date;
		int total = ts.Days * 24 * minutes;
		total += ( m1.m_hour - m2.m_hour ) * minutes;
		total += m1.m_minute - m2.m_minute;
		return total;
	}

	public DateTime Day{ get{ return m_date.Date; } set { m_date = value.Date; } }
	public int Hour { get { return m_hour; } set { m_hour = value; } }
	/// <summary>
	/// Slot exposes the slot index, not minutes; the Hour and Slot setters apply no range checks.
	/// </summary>
	public int Slot { get { return m_minute; } set { m_minute = value; } }
}
/// <summary>
/// Persisted record holding a container id, a data value and an active flag. For a field to
/// round-trip, its name must be identical in PersistedField, PreSaveObjectData and SetObjectData.
/// </summary>
[PersistentClass( "{154889D1-5FA3-429d-8876-160787E016CC}", 0, Dalriza.Model.Persistence.StoreStructureLayout.Fixed )]
[Serializable]
public class ContainerRecord : IObjectDataBinder, ISaveHooks
{
	[ PersistedField( "ContainerId", 0 ) ]
	object m_containerId;
	[ PersistedField( "Data", 0 ) ]
	object m_data;
	[ PersistedField( "IsActive", 0 ) ]
	bool m_isActive;

	/// <summary>
	/// Private, so outside code must go through the validating constructor.
	/// </summary>
	private ContainerRecord(){}
    
	/// <summary>
	/// Both values must pass StoreHeader.IsPersistable, or ArgumentException is thrown before
	/// anything is stored. IsActive starts false.
	/// </summary>
	public ContainerRecord(object containerId, object data)
	{
		if ( !StoreHeader.IsPersistable( containerId ) )
		{
			throw new ArgumentException( "The supplied containerId is not a string representing a GUID." );
		}
		if ( !StoreHeader.IsPersistable( data ) )
		{
			throw new ArgumentException( "The supplied data is not a string representing a GUID.", "data" );
		}
		m_containerId = containerId;
		m_data = data;
	}

	/// <summary>
	/// Writes all three fields under the same names that SetObjectData switches on.
	/// </summary>
	bool ISaveHooks.PreSaveObjectData(SaveContext dbi)
	{
		dbi.AddFieldData("ContainerId", 0, m_containerId );
		dbi.AddFieldData("Data", 0, m_data );
		dbi.AddFieldData("IsActive", 0, m_isActive);
		return false;
	}
	void ISaveHooks.PostSaveObjectData(SaveContext dbi)
	{
	}
	bool IObjectDataBinder.PerformAutomaticBinding(BindingContext binder, string fieldName, int index)
	{
		return false;
	}
	/// <summary>
	/// Assigns a loaded field by name, and unknown names are ignored. A value for IsActive that is
	/// not a bool makes the cast throw. Values set here skip the IsPersistable check.
	/// </summary>
	void IObjectDataBinder.SetObjectData(BindingContext binder, string fieldName, int index, object value, bool isDelayed)
	{
		switch(fieldName)
		{
			case "ContainerId":
				m_containerId = value; break;
			case "Data":
				m_data = value; break;
			case "IsActive":
				m_isActive = (bool)value; break;
		}
	}

	/// <summary>
	/// Serializes the whole object through BinaryFormatterWrapper; MemoryStream.ToArray still
	/// returns the bytes after Close.
	/// </summary>
	public virtual byte[] Save()
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		BinaryFormatterWrapper ds = new BinaryFormatterWrapper();
		ds.Save( ms, this );
		ms.Close();
		return ms.ToArray();
	}
	/// <summary>
	/// Returns null when the bytes deserialize to something other than a ContainerRecord.
	/// </summary>
	static public ContainerRecord Load( byte[] data )
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream( data );
		BinaryFormatterWrapper ds = new BinaryFormatterWrapper();
		ContainerRecord ldi = ds.Load( ms ) as ContainerRecord;
		ms.Close();
		return ldi;
	}

	/// <summary>
	/// Unlike Data, this setter stores any value without an IsPersistable check.
	/// </summary>
	public object ContainerId { get{ return m_containerId; } set { m_containerId = value; } }
	public object Data { get{ return m_data; } set { if ( !StoreHeader.IsPersistable( value ) ) { throw new ArgumentException( "The supplied data is not a string representing a GUID." , "value" ); } m_data = value; } }
	public bool IsActive { get{ return m_isActive; } set { m_isActive = value; } }
}
/// <summary>
/// Mutable box for one object, so its value can be replaced through a shared reference.
/// </summary>
public class ValueHolder
{
	object m_tagObject;

	public ValueHolder( object tagObject )
	{
		m_tagObject = tagObject;
	}

	public object Value
	{
		get{ return m_tagObject; }
		set{ m_tagObject = value; }
	}
}
/// <summary>
/// Reports its value type as string; the DateDataFilter set in the constructor does all conversion
/// between text and dates.
/// </summary>
public class DateTimeInputEditor : Infragistics.Win.DateTimeEditor
{
	public DateTimeInputEditor()
	{
		DataFilter = new DateDataFilter();
	}

	/// <summary>
	/// The regexes below are built on first property access and then cached in these statics.
	/// </summary>
	static Regex daysRegex;
	static Regex lamerRegex;
	static Regex fuzzMatch;
	static Regex hairyRegex;

	static Regex dayRegex
	{
		get
		{
			if ( daysRegex == null )
			{
				// The lookahead rejects any following character, and Singleline lets . match
				// newlines too. So a day number from 1 to 31 matches only at the very end of the
				// text, as in "5" or "x 12".
				daysRegex = new Regex(@"(01|02|03|04|05|06|07|08|09|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31)(?!(.|:|/))(?![0-9])", RegexOptions.Singleline );
			}
			return daysRegex;
		}
	}
	static Regex separatedSimpleDateRegex
	{
		get
		{
			if ( lamerRegex == null )
			{
				// Matches a number from 1 to 31, a '/', then a number from 1 to 32. It is not
				// anchored, so it also matches inside a three-part date.
				lamerRegex = new Regex(@"(01|02|03|04|05|06|07|08|09|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31)[/](01|02|03|04|05|06|07|08|09|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32)", RegexOptions.Singleline );
			}
			return lamerRegex;
		}
	}

	static Regex FuzzMatch
	{
		get
		{
			if(null == fuzzMatch)
			{
				// Matches text that starts with d, then one of '+', '|' or '-', then optional
				// digits, as in "d+3" or "d-2". Group 1 holds the sign and the digits.
				fuzzMatch = new Regex(@"^d([+|-]\d*)");
			}
			return fuzzMatch;
		}
	}

	static Regex separatedComplexDateRegex
	{
		get
		{
			if ( hairyRegex == null )
			{
				// Matches number/number/ followed by at least two digits. Callers rebuild the
				// match from its three groups, which drops any text around it.
				hairyRegex = new Regex(@"(01|02|03|04|05|06|07|08|09|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31)[/](01|02|03|04|05|06|07|08|09|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32)[/]([0-9]{2,})" );
			}
			return hairyRegex;
		}
	}

	/// <summary>
	/// Only text containing '/' is changed. It is trimmed, the culture's date separator is mapped
	/// to '/', a three-part date is extracted, and '/' is mapped back. With separator '.', "
	/// 1/2/2024 x" becomes "1.2.2024"; text without '/' comes back untrimmed.
	/// </summary>
	public static string NormalizeDateText( string textEntry )
	{
		string result = textEntry;
		if( result.IndexOf( '/' ) >= 0)
		{
			result = result.Trim();
			if( result.IndexOf( '/' ) >= 0 )
			{
				string currentSeparator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
				if(currentSeparator != "/" && !StringUtil.IsNullOrEmpty( currentSeparator ))
					result = result.Replace( currentSeparator, "/" );

				Match match3p = separatedComplexDateRegex.Match( result );
				if(match3p.Success)
				{
					result = match3p.Result( @"${1}/${2}/${3}" );
					if ( StringUtil.IsBlank( result ) )
						return result;
				}

				if(currentSeparator != "/" && !StringUtil.IsNullOrEmpty( currentSeparator ))
					result = result.Replace( "/", currentSeparator );
			}
		}
		return result;
	}

	/// <summary>
	/// DataRecord.EmptyDate and any value that is not a DateTime both format as "today". Dates
	/// within 10 years of the current year use the short date pattern with "yyyy" cut to "yy", so
	/// "M/d/yyyy" becomes "M/d/yy".
	/// </summary>
	public static object FormatDate( object value )
	{
		if( value is DateTime )
		{
			string format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

			DateTime dt = (DateTime) value;
			if(dt == DataRecord.EmptyDate)
			{
				return "today";
			}

			if(Math.Abs( dt.Year - DateTime.Today.Year ) <= 10)
			{
				format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				string dateFormat = format.Replace("yyyy", "yy" );
				format = dateFormat;
			}

			return dt.ToString( format );
		}
		return "today";
	}

	/// <summary>
	/// Tries, in order: a "d±N" offset from today, a trailing day number read as a duration, the
	/// empty markers, then DateTime.Parse. success turns false only when DateTime.Parse throws, and
	/// DataRecord.EmptyDate is then returned.
	/// </summary>
	public static object ParseDate( string value, ref bool success )
	{
		success = true;
		Match m = FuzzMatch.Match( value );
		if ( m.Success )
		{
			string numString = m.Result("${1}");
			if ( StringUtil.IsBlank( numString ) )
				return DateTime.Today;
			// A sign without digits, such as "d+", fails int.Parse and falls back to 0, which
			// gives today.
			int days = 0;

			try
			{
				days = int.Parse( numString );
			}
			catch
			{
				days = 0;
			}
			return DateTime.Today.AddDays( days );
		}

		m = dayRegex.Match( value );
		if ( m.Success )
		{
			try
			{
				// The duration is floored to whole days and added to today. If ParseDuration
				// throws, parsing goes on with the steps below.
				TimeSpan duration = DateUtil.ParseDuration( value, true );
				return DateTime.Today.AddDays( Math.Floor( duration.TotalDays ) );
			}
			catch
			{
			}
		}

		// The normalized copy only decides fuzzyReversal and the blank case; DateTime.Parse below
		// still receives the original value.
		string updatedValue = value;
		bool fuzzyReversal = false;

		try
		{
			string currentDateSeparator = 
				System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
			if ( currentDateSeparator != "/" && !StringUtil.IsNullOrEmpty( currentDateSeparator ) )
				updatedValue = updatedValue.Replace( currentDateSeparator, "/" );

			if(updatedValue.IndexOf( '/' ) >= 0)
			{
				updatedValue = updatedValue.Trim();
			}
			if ( updatedValue.IndexOf( '/' ) >= 0 )
			{
				m = separatedComplexDateRegex.Match( updatedValue );
				if(m.Success)
				{
					updatedValue = m.Result( "${1}/${2}/${3}" );
					if ( StringUtil.IsBlank( updatedValue ) )
						return DataRecord.EmptyDate;
				}
			}

			// Set whenever the text contains an n/n pair, with or without a year. An exception
			// while normalizing leaves it false.
			fuzzyReversal = separatedSimpleDateRegex.IsMatch( updatedValue ); 
		}
		catch
		{
		}
		// A "today"/"Today" prefix, blank text and "//" all mean the empty date.
		if ( value.StartsWith("today") || value.StartsWith("Today") )
		{
			return DataRecord.EmptyDate;
		}
		if ( StringUtil.IsBlank( value ) )
			return DataRecord.EmptyDate;
		if ( value.Equals( "//" ) )
			return DataRecord.EmptyDate;

		try
		{
			// Parsed with the current culture; any time part is dropped on return.
			DateTime dt = DateTime.Parse( value );

			// For entries with an n/n pair, a parsed month earlier than the current month in the
			// current year moves one year ahead. For example, month 2 entered while today is in
			// month 6 gives next year's date.
			if ( fuzzyReversal )
			{
				DateTime today = DateTime.Today;
				if ( dt.Month < today.Month && dt.Year == today.Year )
				{
					dt = dt.AddYears( 1 );
				}
			}

			return dt.Date;
		}
		catch
		{
			success = false;
		}
		return DataRecord.EmptyDate;
	}

	/// <summary>
	/// Holds one DateEditorOwner per owner passed to GetEmbeddableElement; entries stay until
	/// OnDispose clears them.
	/// </summary>
	Hashtable m_itemMap = new Hashtable();

	/// <summary>
	/// Passes the cached wrapper in place of owner, so the base editor reads format, data type and
	/// nullability from DateEditorOwner.
	/// </summary>
	public override EmbeddableUIElementBase GetEmbeddableElement(Infragistics.Win.UIElement containerElement, Infragistics.Win.EmbeddableEditorOwnerBase owner, object value, bool performAutoSizeCalculation, bool isEmbeddableInEditMode, bool needEditAppearance, bool isPrintLayout, EmbeddableUIElementBase oldElement)
	{
		DateEditorOwner mappedOwner = m_itemMap[ owner ] as DateEditorOwner;
		if ( mappedOwner == null )
		{
			mappedOwner = new DateEditorOwner( owner );
			m_itemMap[ owner ] = mappedOwner;
		}
		return base.GetEmbeddableElement (containerElement, mappedOwner, value, performAutoSizeCalculation, isEmbeddableInEditMode, needEditAppearance, isPrintLayout, oldElement);
	}
	/// <summary>
	/// When editing starts on the "today" placeholder, the text is cleared so the user types into
	/// an empty box.
	/// </summary>
	protected override void OnAfterEnterEditMode()
	{
		base.OnAfterEnterEditMode ();
		string s = CurrentEditText;
		if ( s != null )
		{
			if ( s.StartsWith("today") || s.StartsWith("Today") )
			{
				this.SetText( string.Empty );
			}
		}
	}
	protected override void OnDispose()
	{
		m_itemMap.Clear();
		base.OnDispose ();
	}

	// Override the value type to string for this editor.
	public override Type ExpectedType
	{
		get
		{
			return typeof(string);
		}
		// The value reaches the base class, but the getter still always reports string.
		set
		{
			// Pass through to the base class.
			base.ExpectedType = value;
		}
	}
	/// <summary>
	/// Set as the editor's DataFilter; in each direction it marks e.Handled wherever it produced
	/// the value.
	/// </summary>
	public class DateDataFilter : IEditorDataFilter
	{
		public object Convert(EditorDataFilterConvertArgs e)
		{
			switch( e.Direction )
			{
				// Display text comes from FormatDate, so the empty date shows as "today".
				case ConversionDirection.EditorToDisplay:
					e.Handled = true;
					return DateTimeInputEditor.FormatDate( e.Value );
				case ConversionDirection.DisplayToEditor:
					if( e.Value is string )
					{
						string originalTextEntry = (string) e.Value;
						// Blank text is accepted as the empty date without calling ParseDate.
						if(StringUtil.IsBlank( originalTextEntry ))
						{
							e.Handled = true;
							e.IsValid = true;
							return DataRecord.EmptyDate;
						}
						else
						{
							bool success = true;
							e.Handled = true;
							// e.IsValid takes ParseDate's success, so text that cannot be parsed
							// is flagged invalid while DataRecord.EmptyDate is still returned.
							object result = DateTimeInputEditor.ParseDate(originalTextEntry, ref success );
							e.IsValid = success;
							return result;
						}
					}
					else
					{
						// Non-string values pass through with e.Handled left unchanged.
						return e.Value;
					}
				// The owner receives text: the value is parsed, then reformatted. "today", which
				// is the empty date and also the result of a failed parse, is sent as an empty
				// string.
				case ConversionDirection.EditorToOwner:
					if( e.Value is string )
					{
						e.Handled = true;
						bool success = true;
						object result = DateTimeInputEditor.ParseDate( (string) e.Value, ref success );
						e.IsValid = success;
						object res = DateTimeInputEditor.FormatDate( result );
						
						string resString = res as string;
						if ( resString != null )
						{
							if ( resString.StartsWith("today") || resString.StartsWith( "Today" ) )
							{
								return string.Empty;
							}
						}

						return res;
					}
					else
					{
						return e.Value;
					}
				case ConversionDirection.OwnerToEditor:
					// Pass through.
					return e.Value;
			}
			// Any other direction yields null.
			return null;
		}
	}
	/// <summary>
	/// Overrides format, nullability, data type and minimum value on top of the owner given to the
	/// base class.
	/// </summary>
	public class DateEditorOwner : EditorOwnerForwarder
	{
		public DateEditorOwner( Infragistics.Win.EmbeddableEditorOwnerBase owner ) : base( owner ){}
		/// <summary>
		/// DateTime.MinValue, not DataRecord.EmptyDate, selects the "today" format. Other dates
		/// follow the same 10-year yy rule as FormatDate, and values that are not dates use the
		/// base result.
		/// </summary>
		public override void GetFormatInfo(object value, out string format, out System.IFormatProvider formatProvider)
		{
			object _val = this.GetValue( value );

			if ( _val is DateTime )
			{
				DateTime dt = (DateTime)_val;
				if ( dt == DateTime.MinValue )
				{
					format = "today";
					formatProvider = null;
					return;
				}
				string fmt;
				if ( Math.Abs( dt.Year - DateTime.Today.Year ) <= 10 )
				{
					System.Globalization.DateTimeFormatInfo info = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
					string _fmt = info.ShortDatePattern;
					fmt = _fmt.Replace( "yyyy", "yy" );
					format = fmt;
					formatProvider = null;
					return;
				}
				format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				formatProvider = null;
				return;
			}
			base.GetFormatInfo (value, out format, out formatProvider);
		}
		/// <summary>
		/// Every value is nullable, the data is reported as string, and no minimum value applies.
		/// </summary>
		public override bool IsNullable(object value)
		{
			return true;
		}
		public override Type GetDataType(object value)
		{
			return typeof(string);
		}
		public override object GetMinValue(object value)
		{
			return null;
		}
	}
}
/// <summary>
/// Maps primary-key values to rows of a DataTable. SetTable and Refresh rebuild the map, and the
/// table's column-changing, row-deleting and row-changed events keep it current in between.
/// </summary>
public class RowIndex
{
	System.Data.DataTable m_table = null;
	System.Data.DataColumn m_primaryColumn = null;
	int m_primaryOrdinal = -1;
	Hashtable m_rows = new Hashtable();

	public RowIndex( System.Data.DataTable table )
	{
		this.SetTable( table );
	}

	public System.Data.DataRow FindRow( object rowId )
	{
		return m_rows[ rowId ] as System.Data.DataRow;
	}

	/// <summary>
	/// Handlers are removed from the old table first, so its edits stop reaching this index. The
	/// table must have a primary key, because PrimaryKey[0] throws IndexOutOfRangeException
	/// otherwise; only the key's first column is indexed. Passing null empties the index.
	/// </summary>
	public void SetTable( System.Data.DataTable table )
	{
		if ( m_table != null )
		{
			m_table.ColumnChanging -= new System.Data.DataColumnChangeEventHandler (OnColumnChanging);
			m_table.RowDeleting -= new System.Data.DataRowChangeEventHandler (OnRowDeleting);
			m_table.RowChanged -= new System.Data.DataRowChangeEventHandler (OnRowChanged);
		}
		m_table = table;
		if ( table != null )
		{
			table.ColumnChanging += new System.Data.DataColumnChangeEventHandler (OnColumnChanging);
			table.RowDeleting += new System.Data.DataRowChangeEventHandler (OnRowDeleting);
			table.RowChanged += new System.Data.DataRowChangeEventHandler (OnRowChanged);
			m_primaryColumn = table.PrimaryKey[ 0 ];
			m_primaryOrdinal = m_primaryColumn.Ordinal;
		}
		Rebuild();
	}

	public void Refresh()
	{
		Rebuild();
	}

	internal void IndexRow( System.Data.DataRow row )
	{
		if ( m_table == null && m_primaryOrdinal >= 0 )
		{
			AddToIndex( row, row[ m_primaryOrdinal ] );
		}
	}

	/// <summary>
	/// If the index does not already map the record's id to its row, every entry pointing at that
	/// row is removed and the row is added under the id. A re-keyed row therefore keeps one entry,
	/// and another row under that id is replaced. Null records are ignored.
	/// </summary>
	public void UpdateRecord( DataRecord bdi )
	{
		DataRecord rs = bdi;
		if ( rs != null )
		{
			System.Data.DataRow row = rs.DataRow;
			object id = bdi.RecordId;
			System.Data.DataRow r = FindRow( id );
			if ( r == null || !r.Equals( row ) )
			{
				RemoveRow( row );
				AddToIndex( row, id );
			}
		}
	}

	/// <summary>
	/// Indexes every row except Deleted and Detached ones; with duplicate keys the later row wins.
	/// </summary>
	protected void Rebuild()
	{
		m_rows.Clear();
		if ( m_table != null )
		{
			object id;
			foreach ( System.Data.DataRow row in m_table.Rows )
			{
				if ( row.RowState != System.Data.DataRowState.Deleted && row.RowState != System.Data.DataRowState.Detached )
				{
					id = row[ m_primaryColumn ];
					AddToIndex( row, id );
				}
			}
		}
	}

	/// <summary>
	/// Overwrites any row already stored under id.
	/// </summary>
	protected void AddToIndex( System.Data.DataRow row, object id )
	{
		m_rows[ id ] = row;
	}
	/// <summary>
	/// Removes by key only and never checks row, so whatever row holds the key is dropped.
	/// </summary>
	protected void RemoveFromIndex( System.Data.DataRow row, object id )
	{
		m_rows.Remove( id );
	}
	/// <summary>
	/// Finds keys by a full scan and collects them first, because a Hashtable cannot be changed
	/// while it is enumerated.
	/// </summary>
	protected void RemoveRow( System.Data.DataRow row )
	{
		ArrayList removeIds = new ArrayList();
		foreach ( DictionaryEntry de in m_rows )
		{
			if ( row.Equals( de.Value ) )
			{
				removeIds.Add( de.Key );
			}
		}
		foreach ( object id in removeIds )
		{
			m_rows.Remove( id );
		}
	}
	public System.Data.DataTable Table 
	{ 
		get{ return m_table; } 
	}
	public bool HasTable
	{
		get{ return m_table != null; }
	}
	// Event handlers
	private void OnColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
	{
		// ColumnChanging fires before the value changes, so e.Row[e.Column] is still the old key.
		// The old key is removed and ProposedValue is indexed, except for detached or deleted
		// rows.
		if ( e.Column.Equals( m_primaryColumn ) )
		{
			RemoveFromIndex( e.Row, e.Row[ e.Column ] );
			switch( e.Row.RowState )
			{
				case System.Data.DataRowState.Detached:
					break;
				case System.Data.DataRowState.Deleted:
					break;
				default:
					AddToIndex( e.Row, e.ProposedValue );
					break;
			}
		}
	}
	private void OnRowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
	{
		// The row is not deleted yet, so its key can still be read.
		if ( e.Action == System.Data.DataRowAction.Delete )
		{
			RemoveFromIndex( e.Row, e.Row[ m_primaryColumn ] );
		}
	}
	private void OnRowChanged(object sender, System.Data.DataRowChangeEventArgs e)
	{
		// New rows are indexed under their key.
		if ( e.Action == System.Data.DataRowAction.Add )
		{
			AddToIndex( e.Row, e.Row[ m_primaryColumn ] );
		}
		else if ( e.Action == System.Data.DataRowAction.Rollback || e.Action == System.Data.DataRowAction.Commit )
		{
			if ( e.Row != null )
			{
				// After Commit or Rollback, the resulting row state decides whether the row is
				// re-indexed or dropped.
				switch( e.Row.RowState )
				{
					case System.Data.DataRowState.Unchanged:
					case System.Data.DataRowState.Added:
					case System.Data.DataRowState.Modified:
						AddToIndex( e.Row, e.Row[ m_primaryColumn ] );
						break;
					case System.Data.DataRowState.Detached:
					case System.Data.DataRowState.Deleted:
						// Removal scans by row, because a Deleted row's current key cannot be
						// read.
						RemoveRow( e.Row );
						break;
				}
			}
		}
	}
}
