using System;
using System.Collections;

/// <summary>
/// The appointment forms open on the document are information forms kept by appointment key (one per appointment, or
/// per occurrence of a series), so opening the same appointment again activates its form.
/// </summary>
public partial class DocumentModel
{
    /// <summary>
    /// The information form id appointments open under (AppointmentForm's command context).
    /// </summary>
    internal const int AppointmentFormId = 1000;

    /// <summary>
    /// One appointment form per appointment occurrence.
    /// </summary>
    internal static string AppointmentFormKey(Dalriza.WeekView.CompositeKey key)
    {
        return key.AppointmentId + "/" + key.RecurrenceId + "/" + key.RangeStart;
    }

    /// <summary>
    /// The appointment form open on the key; null when none is.
    /// </summary>
    public AppointmentForm FindAppointmentForm(Dalriza.WeekView.CompositeKey key)
    {
        return GetInformationForm(AppointmentFormId, AppointmentFormKey(key)) as AppointmentForm;
    }

    /// <summary>
    /// Keeps the form under the key until it closes.
    /// </summary>
    public void RegisterAppointmentForm(Dalriza.WeekView.CompositeKey key, AppointmentForm form)
    {
        RegisterInformationForm(AppointmentFormId, AppointmentFormKey(key), form);
    }

    /// <summary>
    /// A title or place name as it is kept: without leading or trailing blanks and with each run of
    /// blanks inside it cut to one space (the appointment page's location box).
    /// </summary>
    public string TrimTitle(string text)
    {
        if (text == null)
        {
            return string.Empty;
        }
        return System.Text.RegularExpressions.Regex.Replace(text.Trim(), @"\s+", " ");
    }
}
