/*
 * Defines the authorization list button type whose buttons each show the request message of one
 * entry in the document's authorization list. The entry is picked by the AuthListScroll offset
 * plus the button's list index. This type registers no default command.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization
{
    public class AuthMessageListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public static string ButtonId
        {
            get
            {
                return "{4D3F72B7-13F2-4C28-A0AE-7408457FD5AD}";
            }
        }


        public AuthMessageListButtonType()
            : base(ButtonId, Resources.AuthMessageItem, Resources.AuthMessageButtonTypeDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
        {
            // Only list mode is set here; unlike the name and picture types, DefaultCommands is
            // left as the base sets it.
            this.IsList = true;
        }


        /// <summary>
        /// on list view selection.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // Resizes the shared page from this type's highest list index, then shows the
            // document's authorization message for the entry at offset plus list index.
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, this.ID, Document.AuthListScroll, Document.GetAuthorizationMessage);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            // Default attributes: no visibility or highlight rule is applied here.
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the message-list label numbered with the 1-based list position.
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Resources.AuthMsgListItem);
        }
    }
}
