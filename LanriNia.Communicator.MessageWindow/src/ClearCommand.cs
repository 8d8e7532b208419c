/*
 * Provides a message-window command, in the erase subgroup, that asks the helper to clear the
 * message window. Execute checks the active window's text length first, so an already empty window
 * is not cleared again.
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
    internal class ClearCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{CF7D1C0D-F3B8-41d1-AA24-A99701DBD3E1}";

        public ClearCommand()
            : base(
            CommandID,
            MessageWindowResource.ClearCommandName,
            MessageWindowResource.ClearCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EraseSubGroup) { Level = 1; }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // Clear is called only when TextLength is greater than 0.
            if (Document.ActiveMessageWindow.TextLength > 0) Document.MessageWindowHelper.Clear();
        }

        #endregion
    }
}
