/*
 * Provides a message-window command, in the edit subgroup, that asks the helper to copy the
 * message-window text. It takes no properties and has no dialog.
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
    internal class CopyMessageWindowTextCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{41E3BEEF-0D27-4aac-A5F7-E4A3F0B60A05}";

        public CopyMessageWindowTextCommand()
            : base(
            CommandID, 
            MessageWindowResource.CopyMessageWindowTextCommandName,
            MessageWindowResource.CopyMessageWindowTextCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EditSubGroupe)
        {
        }

        #region IPluginCommandClass Members

        /// <summary>
        /// Unlike the erase commands, this makes no text-length check, so Copy is called even when
        /// the window is empty.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.MessageWindowHelper.Copy();
        }

        #endregion
    }
}
