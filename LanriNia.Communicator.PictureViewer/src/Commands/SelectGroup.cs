/*
 * Button-only command that runs when one of the folder list buttons is pressed. It turns the
 * button's position into an index in the browser's item list, selects that item, and then resets
 * the folder list scrolling.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SelectGroup : PluginCommandClass< PictureViewerDocument>
    {
        public const string CommandID = "{6602D638-FF45-4930-921B-330F12312815}";

        public SelectGroup()
            : base(CommandID, Resources.CommandSelectFolderName, Resources.CommandSelectFolderDescription,
                    Resources.PluginName, Resources.PictureBrowserFoldersSubGroup)
        {
            this.ButtonOnlyCommand = true;

            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(ScrollOnlyGroups.GroupListID);
        }

        public override void Execute( List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.PressedButton;

            if (btn == null)
            {
                return;
            }

            string id = btn.ButtonType.ButtonTypeID;

            // Only presses on the folder list buttons are handled; any other button falls through
            // with no effect.
            if (ConnectedButtonTypeIDs.Contains(id))
            {
                PageHandler armh = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");//must use Name to differentiate types

                if (armh != null)
                {
                    int itemIndex = btn.ButtonType.ListIndex;

                    Item it = ((PictureViewerFilter)armh.LastFilter).OutputItems.GetAt(0);

                    // Maps the on-screen position to an item index by adding one when the list
                    // starts with a ".." item, then adding the current scroll level. For example,
                    // button 2 with ".." present and scroll level 4 selects item 7.
                    if (it != null && it.ID == "..")
                    {
                        itemIndex = itemIndex + 1;
                    }
                    itemIndex = itemIndex + Document.OtherListsScrollManager.GetScrollLevel(ScrollOnlyGroups.GroupListID);

                    armh.SelectItemByIndex(itemIndex);

                    // Scrolling goes back to the start after a selection.
                    Document.OtherListsScrollManager.SetScrolling(ScrollType.reset, 0, 0, ScrollOnlyGroups.GroupListID);
                }
            }
        }
    }
}
