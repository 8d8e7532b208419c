/*
 * Provides a message-window command, in the erase subgroup, that calls the helper's Delete. It
 * runs only when the window has text and the caret is not at its end.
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
    internal class DeleteCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{3B3BD42E-E1B6-4a2a-BE68-EDB977C7523F}";

        public DeleteCommand()
            : base(
            CommandID,
            MessageWindowResource.DeleteCommandName,
            MessageWindowResource.DeleteCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EraseSubGroup) { }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // Both conditions must hold. With 5 characters and the caret at 5, nothing happens.
            // With the caret at 4, Delete is called.
            if (Document.ActiveMessageWindow.TextLength > 0 &&
                Document.ActiveMessageWindow.CaretPosition < Document.ActiveMessageWindow.TextLength)
                Document.MessageWindowHelper.Delete();
        }

        #endregion
    }
}
