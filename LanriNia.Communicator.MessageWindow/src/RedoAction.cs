using System.Collections.Generic;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MessageWindow
{
    /// <summary>
    /// Redoes the last change and pushes it on the undostack.
    /// This Action has no dialog since it has only one setting.
    /// </summary>
    class RedoAction : PluginCommandClass<MessageWindowPlugin>
    {
        /// <summary>
        /// This ID identifies the command; changing it would detach saved buttons that use it.
        /// </summary>
        private const string CommandID = "{130C3497-785F-47f9-BA71-932A44AD2D37}";

        /// <summary>
        /// Creates a new instance of the RedoAction by calling the baseclass constructor with specific properties.
        /// </summary>
        public RedoAction()
            : base(CommandID, MessageWindowResource.RedoActionName, MessageWindowResource.RedoActionDescription
                , MessageWindowResource.MessageWindowGroupName, MessageWindowResource.EditSubGroupe)
        {

        }

        /// <summary>
        /// Performs the actual execution, in this case redoing the last undone change in the message window.
        /// </summary>
        /// <param name="properties">The plugindata stored in the textnode</param>
        public override void Execute(List<IProperty> properties)
        {
            // Takes no properties; it always acts on the document's message window helper,
            // whatever was stored.
            Document.MessageWindowHelper.Redo();
        }
    }
}
