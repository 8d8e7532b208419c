/*
 * Ends a chooser invocation without a file. When a document and display exist, it sends
 * NOTIFY_ENABLE_PLUGIN with the invoker's key and an empty path, then clears LastInvoker.
 */
using LanriNia.Communicator.PluginBase;
using System.Collections.Generic;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Command to cancel the invoke of the FileChooser plugin 
    /// </summary>
    class CancelCommand : PluginCommandClass<FileChooserDocument>
    {
        internal const string commandID = "{215D283D-269B-40F8-A890-6039B2C972E3}";
        internal CancelCommand()
            : base(commandID, Properties.Resources.CancelCommandName, Properties.Resources.CancelCommandDescription, Properties.Resources.GroupName, Properties.Resources.Files)
        {
        }

        override public void Execute(List<IProperty> properties)
        {
            // Nothing is sent while no document or no display document is attached.
            if (Document != null && Plugin.DisplayDocument != null)
            {
                List<string> parameters = new List<string>();
                parameters.Add(Document.LastInvoker);
                // The empty string takes the slot where FileItemChosenCommand sends the chosen
                // file path.
                parameters.Add(string.Empty);

                Plugin.PluginHandler.NotifyOtherPlugins(PluginsNotifyConstants.NOTIFY_ENABLE_PLUGIN, parameters);
                Document.LastInvoker = string.Empty;
            }
        }
    }
}
