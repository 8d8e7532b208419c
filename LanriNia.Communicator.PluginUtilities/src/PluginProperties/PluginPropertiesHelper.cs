/*
 * Asks the given dialogs object for a picture and keeps the old path when the dialog returns
 * exactly string.Empty.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.PluginProperties
{
    public class PluginPropertiesHelper
    {
        public static string BrowseForPicture(string selectedPath, IDialogs dialogs)
        {
            var picturename = dialogs.BrowseForPicture();
                
            return picturename != string.Empty ? picturename : selectedPath;
        }
    }
}
