/*
 * Shows a "from–to of total" position line for the authorization list on one button. It reads the
 * shared AuthListScroll offset and total, and it measures the page from the layout of the
 * contact-name list buttons on the active page. The text is rebuilt on every update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization
{
    public class AuthRequestsScrollStatusButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{B312DA88-4E35-4C81-A0F9-7D0BD3CB72A4}";
            }
        }


        public AuthRequestsScrollStatusButtonType()
            : base(ButtonTypeID, Resources.ScrollStatus, Resources.AuthListScrollStatusButtonTypeDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
        {
        }


        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                // Cleared first, so an empty list leaves the button blank instead of showing stale
                // text.
                currentButton.TextObject.Text = String.Empty;
                if (Document.AuthListScroll.TotalItemsCount > 0)
                {
                    // The start position is 1-based; the end adds the highest name-button list
                    // index (page size minus one) and is capped at the total. With offset 10,
                    // highest index 4 and 12 items, the start is 11 and the end 15 is capped to
                    // 12, giving 11, 12 and 12.
                    int startItem = Document.AuthListScroll.CurrentScrollIndex + 1;
                    int endItem = startItem + Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(AuthContactNameListButtonType.ButtonId);
                    endItem = endItem > Document.AuthListScroll.TotalItemsCount ? Document.AuthListScroll.TotalItemsCount : endItem;
                    currentButton.TextObject.Text = String.Format(Resources.ScrollStatusText, startItem, endItem, Document.AuthListScroll.TotalItemsCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the fixed scroll-status label.
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Resources.ScrollStatus);
        }
    }
}
