/*
 * Provides a message-window command, in the erase subgroup, that asks the helper to remove one
 * character before the caret. Execute first checks the active message window's text length, so an
 * empty window is left as it is.
 */
#region

using System.Collections.Generic;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using IProperty = LanriNia.Communicator.PluginBase.IProperty;

#endregion

namespace LanriNia.Communicator.MessageWindow
{
    internal class BackspaceCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{2998A07E-CC83-4337-BCD5-E4D14FFA6630}";

        /// <summary>
        /// Level = 1 is set, as in the other erase commands except DeleteCommand.
        /// </summary>
        public BackspaceCommand()
            : base(
            CommandID,
            MessageWindowResource.BackspaceCommandName,
            MessageWindowResource.BackspaceCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EraseSubGroup) { Level = 1; }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // A text length of 0 skips the helper call, so BackSpace runs only when there is text.
            if (Document.ActiveMessageWindow.TextLength > 0) Document.MessageWindowHelper.BackSpace();
        }

        #endregion
    }
}
