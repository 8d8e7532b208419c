/*
 * Moves the chooser one folder above the folder being shown.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Command to move up one folder in the folder hierarchy
    /// </summary>
    class UpToParentCommand : PluginBase.PluginCommandClass<FileChooserDocument>
    {
        internal const string commandID = "{3F488DF0-DEE6-4D7C-9F9F-E16D18C99418}";

        internal UpToParentCommand()
            : base(commandID, Properties.Resources.UpToParentCommandName, Properties.Resources.UpToParentCommandDescription, Properties.Resources.GroupName, Properties.Resources.Files)
        {
        }

        override public void Execute(List<PluginBase.IProperty> properties)
        {
            // OnBackCommand handles both a selected file and a selected folder, and it does
            // nothing once a drive root is reached.
            Document.OnBackCommand();
        }
    }
}
