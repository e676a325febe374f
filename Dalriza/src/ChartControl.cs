/// <summary>
/// The schedule chart as the appointment drag handlers see it: it lays out and paints the
/// appointments in columns (IAppointmentRenderer) and repaints itself. A control that implements
/// it gets Invalidate(bool) from Control.
/// </summary>
public interface ChartControl : IAppointmentRenderer
{
	void Invalidate(bool invalidateChildren);
}
