
/*
 * Declares LogF with five members numbered 0 to 4, and LogModule with only TaskScheduler, numbered
 * 0.
 */
namespace Dalriza.Achieve
{
    public enum LogF
	{
		BaseFeature = 0,
		TaskScheduling = 1,
		TaskPrioritization = 2,
		ResourceAllocation = 3,
		ResourceReservation = 4
	}

    public enum LogModule
	{
		TaskScheduler = 0
	}
}
