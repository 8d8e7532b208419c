/*
 * Controls a keystroke button type whose button is visible only while DesktopPlugin.CapsLock is
 * true. Each update looks up the display button by its ID and sets its visibility from that static
 * flag. In setup view the same button gets fixed text from the resources instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Desktop.Properties;



namespace LanriNia.Communicator.Desktop {
  class ShowWhenCapsLockButtonType : PluginButtonTypeClass<DesktopPlugin> {
    #region BUTTON TYPE CONSTANRS AND FUNCTIONS #################################################
    /// <summary>
    /// Constant string passed to the base constructor, so every instance registers under this one
    /// ID.
    /// </summary>
    public static string ButtonTypeID {
      get { return "{B837656F-59D9-4c40-BDA2-004D4578BF5F}"; }
    }
    public ShowWhenCapsLockButtonType()
      : base(
        ButtonTypeID,              // PLUGIN ID
        DesktopResources.ShowWhenCapsButtonTypeName,
        DesktopResources.ShowWhenCapsButtonTypeDescription,
        DesktopResources.DesktopGroupName,          // BUTTON TYPE GROUP NAME
        DesktopResources.KeystrokesSubGroup)         // BUTTON TYPE SUB-GROUP NAME
    {
    }
    #endregion

    #region BUTTON ACTION EVENTS #################################################
    /// <summary>
    /// The properties list is not read, so visibility depends only on the plugin flag. A buttonID
    /// with no display button is ignored.
    /// </summary>
    public override void UpdateButton(int buttonID, List<IProperty> properties) {
      DisplayButton disButton = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
      if (disButton != null) {
        IDisplayObject disButtonObj = (IDisplayObject)disButton;
        if (DesktopPlugin.CapsLock)
          disButtonObj.Visible = true;
        else
          disButtonObj.Visible = false;
      }
    }

    public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
      DisplayButton disButton = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
      if (disButton != null) {
        // The text is fixed, and LockNormalText is set at the same time for the same button.
        disButton.FixedSetupViewText = DesktopResources.CapsLockOnOff;
        disButton.LockNormalText = true;
      }
    }

    #endregion
  }
}
