/*
 * Undoes the last edit in the message window by calling the document's message window helper. The
 * command has no dialog and uses no properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using System.Windows.Forms;

namespace LanriNia.Communicator.MessageWindow
{
    internal class UndoAction : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{E933EE2C-076C-4a97-9A70-E405059B4D13}";
      
        /// <summary>
        /// Unlike the other commands, this constructor leaves HasDialog unset, and there are no
        /// ShowDialog or GetDetails overrides here.
        /// </summary>
        public UndoAction()
            : base(CommandID,
                MessageWindowResource.UndoActionName,
                MessageWindowResource.UndoActionDescription,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.EditSubGroupe)
        {

        }

        /// <summary>
        /// The properties argument is ignored; each call performs one undo on the helper.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.MessageWindowHelper.Undo();
        }

    }
}
