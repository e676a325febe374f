// The tests reach the program's internal classes (the Google Calendar sync, the iCalendar
// formatter) directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Achieve.Tests")]
