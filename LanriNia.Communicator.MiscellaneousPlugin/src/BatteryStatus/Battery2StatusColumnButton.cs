/*
 * Binds the shared battery column button logic to the second battery, index 1 in the BatteryUtils
 * device list, under its own type ID and resource name and description.
 */
namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public class Battery2StatusColumnButton : BatteryStatusColumnButton
  {
    private const int _batteryIndex = 1;

    public static string ButtonTypeID
    {
      get { return "{8A87F0A5-3B2E-4404-A552-8E6202D98B40}"; }
    }

    public Battery2StatusColumnButton()
      :base( ButtonTypeID, Properties.MiscResources.Battery2StatusColumnButtonName, Properties.MiscResources.Battery2StatusColumnButtonDescription )
    {
    }

    protected override int BatteryIndex
    {
      get { return _batteryIndex; }
    }
  }
}
