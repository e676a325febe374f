using System;

/// <summary>
/// The hours of the working day the planning wizards' week charts show (as the week schedule's
/// defaults: 08:00 to 18:00). Kept in the application's preferences under "Options/WorkDay/...".
/// </summary>
public partial class DocumentModel
{
    public DateTime WorkDayStart
    {
        get { return GetOption("WorkDay/Start", new DateTime(2006, 1, 1, 8, 0, 0)); }
        set { SetOption("WorkDay/Start", value); }
    }

    public DateTime WorkDayEnd
    {
        get { return GetOption("WorkDay/End", new DateTime(2006, 1, 1, 18, 0, 0)); }
        set { SetOption("WorkDay/End", value); }
    }
}
