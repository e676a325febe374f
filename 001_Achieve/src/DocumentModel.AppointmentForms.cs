using System;
using System.Collections;

/// <summary>
/// The appointment forms open on the document, by appointment key (one per appointment, or per
/// occurrence of a series), so opening the same appointment again activates its form.
/// </summary>
public partial class DocumentModel
{
    private Hashtable appointmentForms = new Hashtable();

    /// <summary>
    /// The appointment form open on the key; null when none is.
    /// </summary>
    public AppointmentForm FindAppointmentForm(Dalriza.WeekView.CompositeKey key)
    {
        return appointmentForms[key] as AppointmentForm;
    }

    /// <summary>
    /// Keeps the form under the key until it closes.
    /// </summary>
    public void RegisterAppointmentForm(Dalriza.WeekView.CompositeKey key, AppointmentForm form)
    {
        appointmentForms[key] = form;
        form.Closed += delegate(object sender, EventArgs e)
        {
            if (appointmentForms[key] == sender)
            {
                appointmentForms.Remove(key);
            }
        };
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
