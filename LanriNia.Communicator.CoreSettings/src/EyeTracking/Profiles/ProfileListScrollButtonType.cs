/*
 * Shows the profile list's scroll button only when the profiles need more than one page. On each
 * update it first clamps the shared scroll level. It then sets the button visible or hidden from
 * MaxScrollLevel and writes the attributes back to the button. Its default command is
 * ProfileListScrollCommand.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListScrollButtonType : PluginButtonTypeClass<CoreSettingsDocument>
    {
        public static string ButtonTypeID => @"{100FB8C6-38CF-483e-900D-690DA8ABF3DD}";

        public ProfileListScrollButtonType() : base(ButtonTypeID, Resources.EyeTrackingProfileListScrollButtonTypeName, Resources.EyeTrackingProfileListScrollButtonTypeDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup)
        {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(ProfileListScrollCommand.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            Document.ProfileHandler.ProfileListHandler.CheckPagingIsValid();
            var btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            ButtonAttributes buttonAttributes;
            // A MaxScrollLevel of 0 means every profile fits on a single page, so there is nothing
            // to scroll to.
            if (Document.ProfileHandler.ProfileListHandler.MaxScrollLevel == 0)
            {
                // Attributes are built from the button's current ones, and only visibility is
                // changed before they are applied back.
                buttonAttributes = new ButtonAttributes(btn);
                buttonAttributes.Visible = LanriNia.Communicator.Utilities.Tristate.False;
                buttonAttributes.ApplyButtonAttributes(btn);
            }
            else
            {
                buttonAttributes = new ButtonAttributes(btn);
                buttonAttributes.Visible = LanriNia.Communicator.Utilities.Tristate.True;
                buttonAttributes.ApplyButtonAttributes(btn);
            }
        }

    }
}
