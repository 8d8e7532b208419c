/*
 * Button that shows one battery's remaining charge as text, such as "57 %". It hides itself when
 * that battery is missing, invalid or reports a value outside 0–100. The battery is chosen in a
 * BatteryDeviceUserControl between StartEdit and StopEdit and stored as a one-based
 * SelectedBattery property. Each update parses that property and turns it into a device index for
 * BatteryUtils.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Power;

namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public class BatteryStatusTextButton : PluginButtonTypeClass<MiscellaneousPlugin>
  {
    #region Public properties

    public static string ButtonTypeID
    {
      get { return "{94C32E50-142F-44bc-9D0B-887306070987}"; }
    }
    #endregion

    #region Constructors
    public BatteryStatusTextButton()
      : base( ButtonTypeID, MiscResources.BatteryStatusTextButtonName, MiscResources.BatteryStatusTextButtonDescription, MiscResources.MiscelaneousGroupName, MiscResources.BatterySubGroup )
    {
    }
    #endregion
    #region Private variables.
    /// <summary>
    /// The value stored under this name is one-based: "2" selects device index 1.
    /// </summary>
    private const string SelectedBatteryPropertyName = "SelectedBattery";
    #endregion

    #region Private variables
    private BatteryDeviceUserControl _userControl;
    #endregion

    #region Public methods

    public override void UpdateButton( int buttonID, List<IProperty> properties )
    {
      // The timer lives on the document and is shared by all battery button types; any update
      // starts it when it is stopped.
      if ( !Document.BatteryStatusUpdateTimer.Enabled ) 
        Document.BatteryStatusUpdateTimer.Start();
      

      var button = Document.DisplayDocument.Display.GetButtonFromID( buttonID );

      var selectedBatteryIndex = ParseSelectedBattery( properties );

      // A missing or unparsable property parses to 0, which gives index -1. BatteryUtils returns
      // null for that index, so the button is hidden.
      var battery = BatteryUtils.GetBatteryDevice( selectedBatteryIndex - 1 );

      ButtonAttributes attributes = new ButtonAttributes( button );

      if( battery != null && battery.IsValid )
      {
        if( battery.PercentCapacityLeft < 0 || battery.PercentCapacityLeft > 100 )
        {
          attributes.Visible = Tristate.False;
          attributes.ApplyButtonAttributes(button);
          // Only this path clears the text; when the battery is missing or invalid, the previous
          // text is kept while the button is hidden.
          button.TextObject.Text = string.Empty;
          return;
        }
        attributes.Visible = Tristate.True;
        attributes.ApplyButtonAttributes( button );

        button.TextObject.Text = battery.PercentCapacityLeft + " %";
      }
      else
      {
        attributes.Visible = Tristate.False;
        attributes.ApplyButtonAttributes( button );
      }

    }

    public override void UpdateButtonSetupView( int buttonID, List<IProperty> properties )
    {
      var button = Document.DisplayDocument.Display.GetButtonFromID( buttonID );

      if( button != null )
      {
        button.FixedSetupViewText = MiscResources.BatteryStatusTextButtonSetupViewText;
        // The setup view shows a fixed resource text rather than a live charge figure.
        button.LockNormalText = true;
      }
    }

    public override ButtonPropertiesUserControl StartEdit( List<IProperty> properties )
    {
      // The panel is created lazily and reused until StopEdit drops it, so each edit session after
      // a stop gets a fresh control.
      if( _userControl == null )
        _userControl = new BatteryDeviceUserControl();

      _userControl.SelectedItem = ParseSelectedBattery( properties );

      return _userControl;
    }

    public override List<IProperty> StopEdit()
    {
      List<IProperty> properties = new List<IProperty>();

      if( _userControl != null )
        properties.Add( new PropertyClass( SelectedBatteryPropertyName, _userControl.SelectedItem.ToString() ) );

      // Without a prior StartEdit the list is returned empty. Clearing the field makes the next
      // StartEdit build a new panel.
      _userControl = null;

      return properties;
    }
    #endregion

    #region Private methods

    private int ParseSelectedBattery( List<IProperty> properties )
    {
      string batteryValue = base.GetPropertyValue( properties, SelectedBatteryPropertyName, string.Empty );

      int selectedBattery;
      // On failure TryParse leaves 0, which no battery number uses.
      int.TryParse( batteryValue, out selectedBattery );

      return selectedBattery;
    }
    #endregion
  }
}
