/*
 * Helpers shared by the plugin's button types. Id lists group button types into list families that
 * can be tested with IsOneOf. Extension methods on IPlugin find a display button by id and fill
 * its setup-view text, list text or picture. The list helpers also reset a Scroll's page size from
 * the active page layout before computing the item index, so the scroll's ItemsPerPage always
 * follows the button type whose update ran last. SetDefaultVisibility supplies the shared rule
 * that hides list buttons beyond the item count.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;
using System;
using System.Linq;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes
{
    public static class ButtonTypeExtensions
    {
        /// <summary>
        /// Each family list mixes literal ids with ids taken from button type classes; IsOneOf
        /// compares against them exactly.
        /// </summary>
        public static readonly List<string> ContactListButtons =
            new List<string>()
                {
                    "{ADB78121-B815-4CDB-A0FE-EF3835F47683}",
                    Contact.ContactNameListButtonType.ButtonId,
                    "{270A7198-C8A7-4237-86CC-A68862D581B6}",
                    "{D14E5FCA-AB7B-4CB2-B106-4A503C0389BB}",
                    "{4BCF63C3-01C7-4C64-A04B-1B36762F696E}"
                };
        public static readonly List<string> RecentListButtons =
           new List<string>()
                {
                    Recent.RecentContactNameButtonType.ButtonId,
                    Recent.RecentContactOnlineStatusButtonType.ButtonId,
                    Recent.RecentConversationBackgroundButtonType.ButtonId,
                    Recent.RecentConversationLastDateButtonType.ButtonId,
                    Recent.RecentContactPictureButtonType.ButtonId
                };
        public static readonly List<string> SearchListButtons =
            new List<string>()
                {
                    Search.FoundContactLocationButtonType.ButtonId,
                    "{AA974D2C-A6A9-4A26-B556-83DA786BC9DC}",
                    Search.FoundContactNameButtonType.ButtonId,
                    Search.FoundContactBackgroundButtonType.ButtonId
                };
        public static readonly List<string> AuthListButtons =
            new List<string>()
                {
                    Authorization.AuthContactNameListButtonType.ButtonId,
                    Authorization.AuthContactPictureListButtonType.ButtonId,
                    Authorization.AuthorizationBackgroundListButtonType.ButtonId,
                   
                };
        public static readonly List<string> ParticipantListButtons =
           new List<string>()
                {
                    "{40DD9765-CB59-455E-8959-C3183CD67405}",
                    Participant.ParticipantListScrollStatusButtonType.ButtonTypeID,
                    Participant.ParticipantNameListButtonType.ButtonId,
                    "{7672B8BC-D1CF-45FF-BFEA-DA076555C9A7}",
                    "{36AA91E1-1436-4EC0-AEE4-EF1B557DF8CD}"
                };

        /// <summary>
        /// Replaces "%1%" in the label with the 1-based list position, so list index 0 shows "1"; a
        /// label without "%1%" is used unchanged.
        /// </summary>
        public static void UpdateListButtonTextView(this IPlugin plugin, int buttonID, string buttonText)
        {
            DisplayButton currentButton = plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                int listIndex = currentButton.ButtonType.ListIndex + 1;
                var viewText = buttonText.Replace("%1%", listIndex.ToString());
                currentButton.FixedSetupViewText = viewText;
                currentButton.LockNormalText = true;
            }
        }


        /// <summary>
        /// The document method receives the absolute item index, which is the scroll offset plus
        /// the button's list index, and its returned string becomes the button text.
        /// </summary>
        public static void UpdateListButtonTextAfterSelection(this IPlugin plugin, int buttonID, string pluginButtonId, Scroll scroll, Func<int, string> updateAction)
        {
            DisplayButton currentButton = plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (currentButton != null)
            {
                // The page size comes from the highest list index of this type on the active page
                // plus one; with buttons at indexes 0–4, that is 5.
                scroll.ItemsPerPage = plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(pluginButtonId) + 1;
                int currentIndex = scroll.CurrentScrollIndex + currentButton.ButtonType.ListIndex;
                currentButton.TextObject.Text = updateAction.Invoke(currentIndex);
            }
        }

        /// <summary>
        /// Same index logic as the text variant, but the returned string is stored as the button's
        /// picture file name.
        /// </summary>
        public static void UpdateListButtonPictureAfterSelection(this IPlugin plugin, int buttonID, string pluginButtonId, Scroll scroll, Func<int, string> updateAction)
        {
            DisplayButton currentButton = plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                scroll.ItemsPerPage = plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(pluginButtonId) + 1;
                int currentIndex = scroll.CurrentScrollIndex + currentButton.ButtonType.ListIndex;
                currentButton.PictureFileName = updateAction.Invoke(currentIndex);
            }
        }

        /// <summary>
        /// For non-list buttons the label is used as-is, with no position substituted.
        /// </summary>
        public static void UpdateSingleButtonView(this IPlugin plugin, int buttonId, string buttonText)
        {
            DisplayButton button = plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            if (button != null)
            {
                button.FixedSetupViewText = buttonText;
                button.LockNormalText = true;
            }
        }

        public static void SetDefaultVisibility(this LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes attributes, int currentIndex, int maxIndex)
        {
            // With 5 items, index 5 or above is hidden; below that Visible is left as the
            // attributes already had it, so this rule only ever hides.
            if (currentIndex >= maxIndex)
            {
                attributes.Visible = new LanriNia.Communicator.Utilities.Tristate(false);
            }
        }

        /// <summary>
        /// True when the button type id is one of the ids of a list family.
        /// </summary>
        public static bool IsOneOf(this string buttonTypeId, IEnumerable<string> buttonTypeIds)
        {
            // For List<string> arguments this uses the default string equality, which is ordinal
            // and case-sensitive, so ids must match their casing exactly.
            return buttonTypeIds.Contains(buttonTypeId);
        }
    }
}
