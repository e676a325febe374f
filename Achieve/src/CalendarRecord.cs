using System;
using System.Data;

using Dalriza.Record;

public class CalendarRecord : CalendarBase {
  #region Construction, Cloning
  /// <summary>
  /// Default constructor
  /// </summary>
  public CalendarRecord( ProjectDataSet database )
    : base( database ) {
    Init();
  }


  /// <summary>
  /// Constructor from a CalendarRecord
  /// </summary>
  /// <param name="source"></param>
  public CalendarRecord( CalendarRecord source )
    : base( source ) {
    Init();
  }


  /// <summary>
  /// Constructor to use for DataRowView
  /// </summary>
  /// <param name="rowView"></param>
  /// <param name="collection"></param>
  public CalendarRecord( DataRowView rowView, DataViewRecordList collection )
    : base( rowView, collection ) {
    Init();
  }


  /// <summary>
  /// Constructor to use for DataRow.
  /// </summary>
  /// <param name="row"></param>
  public CalendarRecord( DataRow row )
    : base( row ) {
    // Note that we purposely do not call Init() here in order to optimize performance when
    // creating Calendar objects in another class.
  }


  void Init() {
  }
  #endregion


  #region Business methods
  /// <summary>
  /// Sets the base calendar of this calendar.
  /// </summary>
  public void TypedInformationForm() {
    // Replaces whatever base calendar was set before with the one looked up from Database.
    this.BaseCalendar = GetBaseCalendar( Database );
  }


  /// <summary>
  /// Gets the properties from this object, or another "daughter" calendar object if
  /// it's appropriate.
  /// </summary>
  public TimeDuration GetWorkingTime( DateTime dt, TimeDuration that ) {
    // Does a special date match this date?
    if ( this.SpecialDates.Count > 0 ) {
      // Special dates are checked in collection order, and the first one that matches wins.
      foreach ( SpecialDate cs in this.SpecialDates ) {
        if ( cs.MatchesDate( dt ) ) {
          return cs.GetProperties(); // If so, use their properties.
        }
      }
    }

    // See if this is the requested properties (we don't have to search further).
    if ( this.IsBaseCalendar ) {
      return that;
    }

    // Otherwise, use inheritance to provide defaults.
    if ( this.BaseCalendar != null ) {
      // Walks up the base-calendar chain until a special date matches or the chain ends. With no
      // base calendar, that is returned unchanged.
      return this.BaseCalendar.GetWorkingTime( dt, that );
    } else {
      return that;
    }
  }

  /// <summary>
  /// The base calendar every calendar falls back on (the one with the fixed BaseCalendarId), made
  /// on first use.
  /// </summary>
  public static CalendarRecord GetBaseCalendar( ProjectDataSet database ) {
    CalendarRecord calendar = database.Calendars.FindById( BaseCalendarId );
    if ( calendar == null ) {
      calendar = new CalendarRecord( database );
      calendar.CalendarId = BaseCalendarId;
      calendar.IsBaseCalendar = true;
    }
    return calendar;
  }
  #endregion

  ///
  /// Constants
  ///
  public static readonly Guid BaseCalendarId = new Guid( StringDecoder.Decode( "ᓤᒚᒜᒜᒙᒙᒛᒡᒭᒖᒮᒪᒮᒢᒖᒝᓋᒠᒠᒖᒢᒞᒭᒝᒖᒯᒢᒫᒝᒠᒫᒭᒝᒠᒛᒠᒠᓦ" ) );

  public class CalendarOptions : CalendarBase.CalendarMarker {
    public CalendarOptions() {
    }
  }
}
