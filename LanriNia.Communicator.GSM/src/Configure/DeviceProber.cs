/*
 * Shows the device search dialog over the given owner and returns its collection's SelectedPort.
 * On cancel, it reads SelectedPort from the empty collection created here.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.Configure
{
  public class DeviceProber
  {
    public DeviceProber()
      : base()
    {

    }
    public int ProbeForDevice(IWin32Window owner)
    {
      ConnectedDevicesCollection count = new ConnectedDevicesCollection();

      SearchForDeviceDialog form = new SearchForDeviceDialog();
      form.ConnectedDevices = count;

      if (form.ShowDialog(owner) == DialogResult.OK)
      {
        count = form.ConnectedDevices;
      }

      return count.SelectedPort;
    }

  }
}
