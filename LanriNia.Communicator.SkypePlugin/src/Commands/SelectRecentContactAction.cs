/*
 * Selects a contact in the recent list from the list button that was pressed, and clears that
 * contact's unread messages and missed call. The pressed button's list slot is turned into an
 * absolute index by adding the list's scroll offset. The layout is refreshed afterwards in every
 * case.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    public class SelectRecentContactAction : PluginCommandClass<SkypeDocument> {
        public static string CommandID {
            get { return "{175016ED-7B5F-449D-8446-2942E428994E}"; }
        }

        public SelectRecentContactAction()
            : base(CommandID,
                   Resources.SelectRecentContactCommandName,
                   Resources.SelectRecentContactCommandDescription,
                   Resources.MainGroupName,
                   Resources.RecentCategory) {
        }

        public override void Execute(List<IProperty> properties) {
            var pressedButton = Plugin.DisplayDocument.PressedButton;
            // Only pressed buttons whose type is one of the recent-list types pick a contact;
            // other buttons skip straight to the layout refresh.
            bool isRecentListButton = pressedButton != null && pressedButton.ButtonType.ButtonTypeID.IsOneOf(ButtonTypeExtensions.RecentListButtons);

            if (isRecentListButton) {
                // The button's slot is relative to the visible part of the list, so the scroll
                // offset is added: slot 2 with scroll index 5 selects item 7.
                int selectedIndex = pressedButton.ButtonType.ListIndex + Document.RecentListScroll.CurrentScrollIndex;

                // Slots past the end of a short list, for example slot 3 when only 2 items exist,
                // change nothing.
                if (selectedIndex < Document.RecentListScroll.TotalItemsCount) {
                    Document.SelectedRecentIndex = selectedIndex;
                    // Both deletions act on the contact just stored in SelectedRecentIndex, so
                    // that assignment must come first.
                    Document.DeleteSelectedUnreadRecentMessages();

                    Document.DeleteSelectedRecentMissedCall();
                }
            }

            // Runs even when nothing was selected, so the display is redrawn after any press.
            Plugin.UpdateLayoutAfterContactSelection();
        }
    }
}
