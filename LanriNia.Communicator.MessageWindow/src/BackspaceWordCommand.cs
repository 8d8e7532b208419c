/*
 * Provides a message-window command, in the erase subgroup, that asks the helper to remove a word
 * before the caret. As with single-character backspace, Execute does nothing while the active
 * message window holds no text.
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
    internal class BackspaceWordCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{32705320-6C26-4e68-874E-A333428BD3D8}";

        /// <summary>
        /// Level = 1 is set here, matching BackspaceCommand, ClearCommand and DeleteLineCommand.
        /// </summary>
        public BackspaceWordCommand()
            : base(
            CommandID,
            MessageWindowResource.BackspaceWordCommandName,
            MessageWindowResource.BackSpaceWordCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EraseSubGroup) { Level = 1; }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // The helper is called only when TextLength is above 0.
            if (Document.ActiveMessageWindow.TextLength > 0) Document.MessageWindowHelper.BackSpaceWord();
        }

        #endregion
    }
}
