/*
 * Appointment that also clones itself as a time-chart area, used by the time-chart members of
 * IAppointmentRenderer.
 */
using System;

public interface ITimeChartAppointment : IAppointment, IComparable {
    ITimeChartAppointment CloneTimeChartArea();
}
