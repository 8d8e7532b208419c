/*
 * Makes the album behind a pressed list button the current album. The command works only from
 * buttons and lists the two button type IDs it serves. Execute checks the pressed button's type
 * against that list and passes the button's ListIndex to the album manager.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ActivateAlbum : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{C6B2D3EB-EA97-435a-A7C4-EAE30D62EFF5}";

        public ActivateAlbum()
            :base(CommandID, Resources.CommandActivateAlbumName, Resources.CommandActivateAlbumDescription,
                Resources.PluginName, Resources.AlbumsSubGroup)
        {
            ButtonOnlyCommand = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{D3890AC3-E451-4ead-A22A-07CDBFE9B22C}");
            ConnectedButtonTypeIDs.Add("{5BEA0460-59D3-4b10-AE4F-F93C9E8837EF}");
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.PressedButton;

            // Nothing happens when there is no pressed button.
            if (button == null)
            {
                return;
            }

            string buttonTypeId = button.ButtonType.ButtonTypeID;
            // Presses from buttons of any other type are ignored.
            if (ConnectedButtonTypeIDs.Contains(buttonTypeId))
            {
                Document.PictureLibrary.AlbumManager.SetCurrentByIndex(button.ButtonType.ListIndex, Plugin.DisplayDocument);
            }
        }
    }
}
