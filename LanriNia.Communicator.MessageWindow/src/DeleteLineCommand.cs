/*
 * Provides a message-window command, in the erase subgroup, that asks the helper to delete a line.
 * As with the other erase commands, Execute does nothing while the active message window holds no
 * text.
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
    internal class DeleteLineCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{73833B76-2965-4c4d-BEF8-4AC7C59F7161}";

        public DeleteLineCommand()
            : base(
            CommandID,
            MessageWindowResource.DeleteLineCommandName,
            MessageWindowResource.DeleteLineCommandDescription,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EraseSubGroup)
        {
        }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // DeleteLine is reached only when TextLength is above 0.
            if (Document.ActiveMessageWindow.TextLength > 0) Document.MessageWindowHelper.DeleteLine();
        }

        #endregion
    }
}
