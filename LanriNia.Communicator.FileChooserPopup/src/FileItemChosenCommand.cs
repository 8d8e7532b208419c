/*
 * Hands the selected file back to the plugin that opened the chooser. It sends
 * NOTIFY_ENABLE_PLUGIN with the invoker's key and the file's full path, then clears LastInvoker.
 */
using PluginBase = LanriNia.Communicator.PluginBase;
using System.Collections.Generic;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Command to select a file item from the FileChooser and notify all forms after selection is done.
    /// </summary>
    class FileItemChosenCommand : PluginBase.PluginCommandClass<FileChooserDocument>
    {
        internal const string commandID = "{BB332EF8-CDF9-4E28-B98A-C43CF4069269}";
        internal FileItemChosenCommand()
            : base(commandID, Properties.Resources.FileItemChosenCommandName, Properties.Resources.FileItemChosenCommandDescription, Properties.Resources.GroupName, Properties.Resources.Files)
        {
        }

        override public void Execute(List<PluginBase.IProperty> properties)
        {
            // Folders and items with an empty path are not sent, so executing this on a folder
            // selection does nothing. CurrentFileItemSelected must be set, which Reset does
            // whenever its folder exists.
            if (Document != null 
                && Plugin.DisplayDocument != null
                && Document.CurrentFileItemSelected.FilePath != ""
                && Document.CurrentFileItemSelected.FileType != FileChooserDocument.FileType.Folder)
            {
                List<string> parameters = new List<string>();
                parameters.Add(Document.LastInvoker);
                parameters.Add(Document.CurrentFileItemSelected.FilePath);

                Plugin.PluginHandler.NotifyOtherPlugins(PluginBase.PluginsNotifyConstants.NOTIFY_ENABLE_PLUGIN, parameters);
                Document.LastInvoker = string.Empty;
            }
        }

    }
}
