/*
 * Lists the five history periods, from yesterday to one year.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonProperties
{
    public enum HistoryPeriod
    {
        Yesterday,
        Days30,
        Months3,
        Months6,
        Year
    }
}
