/*
 * Edit panel for the battery buttons: a drop-down list that offers battery numbers 1 and 2 and
 * preselects 1. The button classes read and write its value as a one-based int.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public partial class BatteryDeviceUserControl : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl
  {
    public BatteryDeviceUserControl()
    {
      InitializeComponent();

      InitBatteries();
    }

    private void InitBatteries()
    {
      _comboBoxBatteryDevices.Items.Clear();

      // The numbers are one-based; the buttons subtract 1 to get the device index.
      _comboBoxBatteryDevices.Items.Add( 1 );
      _comboBoxBatteryDevices.Items.Add( 2 );

      _comboBoxBatteryDevices.SelectedIndex = 0;
    }

    public int SelectedItem
    {
      get
      {
        return (int)_comboBoxBatteryDevices.SelectedItem;
      }
      set
      {
        _comboBoxBatteryDevices.SelectedItem = value;
      }
    }
  }
}
