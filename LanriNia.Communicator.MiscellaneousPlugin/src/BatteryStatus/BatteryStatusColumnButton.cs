/*
 * Base for battery level columns: each button in a list of this type stands for an equal slice of
 * 0–100 %. A button is shown only while the charge lies above the start of its slice. Subclasses
 * pick the battery through BatteryIndex. Each update starts the shared battery timer, reads the
 * device through BatteryUtils and sets visibility on the display object.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities.Power;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  public abstract class BatteryStatusColumnButton : SelectableListButtonTypeClass<MiscellaneousPlugin>
  {
    protected abstract int BatteryIndex { get; }

    protected BatteryStatusColumnButton( string id, string name, string description )
      : base( id, name, description, MiscResources.MiscelaneousGroupName, MiscResources.BatterySubGroup )
    {
    }

    protected override void UpdateButtonAfterSelection( int buttonID, List<IProperty> properties )
    {
      if( !Document.BatteryStatusUpdateTimer.Enabled )
        Document.BatteryStatusUpdateTimer.Start();

      var displayDocument = Plugin.DisplayDocument;
      var button = displayDocument.Display.GetButtonFromID( buttonID );

      if( button != null )
      {
        var maxListIndex = displayDocument.Display.ActivePage.GetHighestListIndexByType( ID );
        // A highest index of 3 gives listCount 4 and multiplier 25. At 60 % charge, indexes 0, 1
        // and 2 (0, 25 and 50) stay visible and index 3 (75) is hidden.
        var listCount = maxListIndex + 1;
        // A highest index below 0 leaves listCount at 0 or less, so nothing changes and no
        // division by zero happens.
        if( listCount > 0 )
        {
          var multiplier = 100 / (double)( listCount );

          var listIndex = button.ButtonType.ListIndex;

          var batteryDevice = BatteryUtils.GetBatteryDevice( BatteryIndex );
          
          IDisplayObject displayObject;
          try
          {
            displayObject = (IDisplayObject)button;
          }
          catch( System.Exception )
          {
            // If the button is not a display object, its visibility is left as it was.
            return;
          }

          displayObject.Visible = ( batteryDevice != null && batteryDevice.IsValid && ( listIndex * multiplier ) < batteryDevice.PercentCapacityLeft );

          if( batteryDevice != null && batteryDevice.IsValid )
          {
            // Charge readings outside 0–100 hide the button even when the slice test passed.
            if( batteryDevice.PercentCapacityLeft < 0 || batteryDevice.PercentCapacityLeft > 100 )
            {
              displayObject.Visible = false;
            }
          }
        }
      }
    }

    protected override ButtonAttributes GetSelectedItemButtonAttributes( IDisplayButton button, List<IProperty> properties )
    {
      var buttonAttributes = new ButtonAttributes();

      return buttonAttributes;
    }

    /// <summary>
    /// Returning false means no list item is ever treated as selected.
    /// </summary>
    protected override bool IsSelectedItem( int buttonListIndex )
    {
      return false;
    }

    public override void UpdateButtonSetupView( int buttonID, List<IProperty> properties )
    {
      var button = Document.DisplayDocument.Display.GetButtonFromID( buttonID );

      if( button != null )
      {
        button.Selectable = false;
      }
    }
  }
}
