/*
 * Binds the shared battery column button logic to the first battery, index 0 in the BatteryUtils
 * device list, under its own type ID and resource name and description.
 */
namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public class Battery1StatusColumnButton : BatteryStatusColumnButton
  {
    private const int _batteryIndex = 0;

    public static string ButtonTypeID
    {
      get { return "{D7655FA6-7846-4254-A9F0-FD792C6ABF39}"; }
    }

    public Battery1StatusColumnButton()
      :base( ButtonTypeID, Properties.MiscResources.Battery1StatusColumnButtonName, Properties.MiscResources.Battery1StatusColumnButtonDescription )
    {
    }

    protected override int BatteryIndex
    {
      get { return _batteryIndex; }
    }
  }
}
