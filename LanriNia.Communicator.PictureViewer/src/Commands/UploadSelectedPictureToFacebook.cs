/*
 * Command that passes the most selected picture to other plugins as an upload notification, or
 * shows a message when no picture is selected.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using System.IO;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    class UploadSelectedPictureToFacebook : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{A1A28CB8-3A48-4e4c-88EB-18E174877C66}";

        public UploadSelectedPictureToFacebook()
            : base(CommandID, Resources.CommandUploadSelectedPictureToFacebookName,
            Resources.CommandUploadSelectedPictureToFacebookDescription, Resources.PluginName, Resources.FacebookSubgroup)
        { }

        public override void Execute(List<IProperty> properties)
        {
            List<string> strings = new List<string>();

            // The cast assumes GetMostSelected returns a Picture; any other type makes the cast
            // throw.
            Picture pic = (Picture)(Document.PictureLibrary.GetMostSelected());

            if (pic != null)
            {
                // The list carries the path at index 0 and the description at index 1, and this
                // layout is sent with the FacebookUploadPictureSelected notification.
                strings.Add(pic.Path);
                strings.Add(pic.Description);

                Plugin.PluginHandler.NotifyOtherPlugins(PluginsNotifyConstants.FacebookUploadPictureSelected, strings);
            }
            else
            {
                CommunicatorMessageBox.Show(Resources.PluginName, Resources.MessageNoPictureSelected);
            }
        }
    }
}
