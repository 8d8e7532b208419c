/*
 * Shows the number of pending authorization requests on one button. UpdateButton reads the count
 * from the document and uses it for both visibility and text, while the setup view shows a fixed
 * caption.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization
{
    /// <summary>
    /// Shows the number of pending authorization requests and hides itself when there are none.
    /// </summary>
    public class TotalAuthRequestButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{62FB9DD7-971B-4D34-B357-D7C6D084C235}";
            }
        }


        public TotalAuthRequestButtonType()
            : base(ButtonTypeID, Resources.TotalAuthRequestsName, Resources.TotalAuthRequestsDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
        {
        }

        /// <summary>
        /// Does nothing when the display has no button with this id; otherwise the count is read
        /// once for both visibility and text.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                var totalCount = Document.TotalAuthRequestsCount();
                // Built from the button's current attributes so only visibility changes.
                new ButtonAttributes(currentButton)
                {
                    // A count of 0 hides the button, while 3 keeps it visible.
                    Visible = new Tristate(totalCount > 0)
                }.ApplyButtonAttributes(currentButton);
                // Written even at zero, so a hidden button still holds "0".
                currentButton.TextObject.Text = totalCount.ToString();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the type's name with locked normal text, not a live count.
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Resources.TotalAuthRequestsName);
        }
    }
}
