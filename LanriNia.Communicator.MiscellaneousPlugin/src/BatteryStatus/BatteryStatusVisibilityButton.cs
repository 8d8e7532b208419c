/*
 * Button whose only job is visibility: it is shown when the battery chosen in its edit panel
 * exists and reports itself valid, and hidden otherwise. It does no charge-range check. Selection,
 * storage as a one-based SelectedBattery property and parsing work the same way as in the battery
 * text button.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Power;

namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public  class BatteryStatusVisibilityButton : PluginButtonTypeClass<MiscellaneousPlugin>
  {
    #region Private variables.
    private const string _selectedBatteryPropertyName = "SelectedBattery";
    #endregion

    #region Public properties

    public static string ButtonTypeID
    {
      get { return "{D3603B8B-C46C-42a2-83CF-3D9C13846DD6}"; }
    }
    #endregion

    #region Constructors
    public BatteryStatusVisibilityButton()
      : base( ButtonTypeID, MiscResources.BatteryStatusVisibilityButtonName, MiscResources.BatteryStatusVisibilityButtonDescription, MiscResources.MiscelaneousGroupName, MiscResources.BatterySubGroup )
    {
    }
    #endregion

    #region Private variables

    private BatteryDeviceUserControl _userControl;
    #endregion

    #region Public methods

    public override void UpdateButton( int buttonID, List<IProperty> properties )
    {
      // The timer is shared with the other battery buttons and is started by whichever of them
      // updates first.
      if ( !Document.BatteryStatusUpdateTimer.Enabled )
        Document.BatteryStatusUpdateTimer.Start();
      

      var button = Document.DisplayDocument.Display.GetButtonFromID( buttonID );

      var selectedBatteryIndex = ParseSelectedBattery( properties );

      // The property "1" gives index 0. An absent or non-numeric value gives 0 and index -1, so
      // the device is null and the button is hidden.
      var battery = BatteryUtils.GetBatteryDevice( selectedBatteryIndex - 1 );

      ButtonAttributes attributes = new ButtonAttributes( button );

      if( battery == null || !battery.IsValid )
        attributes.Visible = Tristate.False;
      else
        attributes.Visible = Tristate.True;

      attributes.ApplyButtonAttributes( button );
    }

    public override ButtonPropertiesUserControl StartEdit( List<IProperty> properties )
    {
      // The panel is reused across StartEdit calls until StopEdit clears it.
      if( _userControl == null )
        _userControl = new BatteryDeviceUserControl();

      // A stored value matching neither 1 nor 2, including the 0 from a failed parse, is passed to
      // the combo box as it is.
      _userControl.SelectedItem = ParseSelectedBattery( properties );

      return _userControl;
    }

    public override List<IProperty> StopEdit()
    {
      List<IProperty> properties = new List<IProperty>();

      if( _userControl != null )
        properties.Add( new PropertyClass( _selectedBatteryPropertyName, _userControl.SelectedItem.ToString() ) );

      // Dropping the panel means a later StartEdit begins with a new control preselected to 1, and
      // the stored value is applied after that.
      _userControl = null;

      return properties;
    }
    #endregion

    #region Private methods

    private int ParseSelectedBattery( List<IProperty> properties )
    {
      string batteryValue = base.GetPropertyValue( properties, _selectedBatteryPropertyName, string.Empty );

      int selectedBattery;
      int.TryParse( batteryValue, out selectedBattery );

      return selectedBattery;
    }
    #endregion
  }
}
